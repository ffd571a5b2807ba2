/*
 * A WebException subclass that stores a WebExceptionStatus, an HTTP status code and the response
 * in its own fields. Callers read them through GetWebExceptionStatus, GetHttpExceptionStatus and
 * Response.
 */
using System.Net;

namespace Mivolin.Integ.Domain
{
    public class WebRequestException : WebException
    {
        private readonly HttpStatusCode _httpStatus;
        private readonly WebExceptionStatus _webExceptionStatus;
        private readonly WebResponse _response;

        public WebRequestException(WebException e)
        {
            _webExceptionStatus = e.Status;
            _response = e.Response;
            // Only a response whose exact type is HttpWebResponse supplies a status code;
            // otherwise _httpStatus stays at its default of 0.
            if (e.Response != null && e.Response.GetType() == typeof(HttpWebResponse))
                _httpStatus = ((HttpWebResponse)e.Response).StatusCode;
        }

        public WebRequestException(WebExceptionStatus webExceptionStatus)
        {
            _webExceptionStatus = webExceptionStatus;
        }

        public WebRequestException(HttpStatusCode httpStatusCode)
        {
            // An HTTP status given alone is recorded as ProtocolError, the WebExceptionStatus for
            // errors reported by the server.
            _webExceptionStatus = WebExceptionStatus.ProtocolError;
            _httpStatus = httpStatusCode;
        }

        public WebResponse Response
        { get { return _response; } }

        public WebExceptionStatus GetWebExceptionStatus()
        { return _webExceptionStatus; }
        public HttpStatusCode GetHttpExceptionStatus()
        { return _httpStatus; }
    }
}
