/*
 * Each public method builds an HttpWebRequest through the factory with a method, a timeout and
 * optional headers, writes an optional body, then reads the whole reply as text. POST bodies are
 * the parameter string encoded as a UTF-8 form, while PUT streams a file. Calls that go through
 * Send accept only 200 OK, but the file upload accepts any status that GetResponse returns.
 * Network failures and error replies are rethrown as WebRequestException.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;
using Mivolin.Integ.Domain;
using Mivolin.Integ.Domain.Utilities;

namespace Mivolin.Common.Network
{
    /// <summary>
    /// Sends the requests to the integration server. An answer other than success comes back as
    /// a WebRequestException.
    /// </summary>
    public class WebRequestHelper : IWebRequestHelper
    {
        /// <summary>
        /// Both are in milliseconds: 30 seconds for ordinary calls and 120 seconds for the
        /// long-timeout POST.
        /// </summary>
        private const int TIMEOUT = 30000;
        private const int LONG_TIMEOUT = 120000;

        private readonly IRequestFactory _requestFactory;

        public WebRequestHelper(IMivolinConfigurationProvider config, IRequestFactory requestFactory)
        {
            _requestFactory = requestFactory;
        }

        public IHttpResponse PostWebRequest(string uri, string parameters)
        {
            return Send(uri, "POST", parameters, null, TIMEOUT);
        }

        public IHttpResponse PostWebRequestLongTimeout(string uri, string parameters, NameValueCollection extraHeaders)
        {
            return Send(uri, "POST", parameters, extraHeaders, LONG_TIMEOUT);
        }

        public IHttpResponse PostWebRequestNoTimeout(string uri, string parameters)
        {
            // Timeout.Infinite (-1) lets the call wait with no limit, both for the response and
            // for stream reads and writes.
            return Send(uri, "POST", parameters, null, Timeout.Infinite);
        }

        public IHttpResponse GetWebRequest(string uri)
        {
            return Send(uri, "GET", null, null, TIMEOUT);
        }

        public IHttpResponse GetWebRequestNoTimeout(string uri)
        {
            return Send(uri, "GET", null, null, Timeout.Infinite);
        }

        public IHttpResponse DeleteWebRequest(string uri)
        {
            return Send(uri, "DELETE", null, null, TIMEOUT);
        }

        public IHttpResponse PutFileWebRequest(string uri, FileInfo filename)
        {
            HttpWebRequest request = Create(uri, "PUT", null, TIMEOUT);
            // onlyOK is false here, so a status other than 200, such as 201 Created, is returned
            // rather than thrown.
            return Receive(request, false, () =>
            {
                using (Stream body = request.GetRequestStream())
                using (FileStream file = filename.OpenRead())
                    file.CopyTo(body);
            });
        }

        private IHttpResponse Send(string uri, string method, string parameters, NameValueCollection extraHeaders, int timeout)
        {
            HttpWebRequest request = Create(uri, method, extraHeaders, timeout);
            return Receive(request, true, () =>
            {
                // GET and DELETE pass null and send no body. An empty string still sets
                // ContentLength to 0 and opens the stream.
                if (parameters == null)
                    return;
                // Example: "a=1&b=2" becomes 7 bytes, so ContentLength is 7; it must match the
                // number of bytes written.
                byte[] body = Encoding.UTF8.GetBytes(parameters);
                // ContentType and ContentLength are set before GetRequestStream, because headers
                // can't be changed once the stream is open.
                request.ContentType = "application/x-www-form-urlencoded";
                request.ContentLength = body.Length;
                using (Stream stream = request.GetRequestStream())
                    stream.Write(body, 0, body.Length);
            });
        }

        private HttpWebRequest Create(string uri, string method, NameValueCollection extraHeaders, int timeout)
        {
            HttpWebRequest request = _requestFactory.Create(uri);
            request.Method = method;
            request.Timeout = timeout;
            // The same value bounds both the wait for a response and each read or write on the
            // streams.
            request.ReadWriteTimeout = timeout;
            if (extraHeaders != null)
                request.Headers.Add(extraHeaders);
            return request;
        }

        /// <summary>
        /// Writes the body, then reads the reply. With onlyOK, a success status other than 200
        /// (such as 202 Accepted) is an error too.
        /// </summary>
        private static IHttpResponse Receive(HttpWebRequest request, bool onlyOK, Action writeBody)
        {
            IHttpResponse received;
            try
            {
                // Runs inside the try, so a connection failure while the body is being written is
                // wrapped as well.
                writeBody();
                using (var response = (HttpWebResponse)request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream()))
                    received = new HttpResponse(response.StatusCode, reader.ReadToEnd());
            }
            catch (WebException e)
            {
                // Covers timeouts, refused connections and 4xx or 5xx replies, all of which
                // HttpWebRequest raises as WebException.
                throw new WebRequestException(e);
            }
            // Checked after the response is disposed, using the status already copied into
            // HttpResponse.
            if (onlyOK && received.StatusCode != HttpStatusCode.OK)
                throw new WebRequestException(received.StatusCode);
            return received;
        }

        /// <summary>
        /// Holds the status and body text copied out before the HttpWebResponse is disposed, so
        /// callers can still read them afterwards.
        /// </summary>
        private class HttpResponse : IHttpResponse
        {
            private readonly HttpStatusCode _statusCode;
            private readonly string _text;

            public HttpResponse(HttpStatusCode statusCode, string text)
            {
                _statusCode = statusCode;
                _text = text;
            }

            public HttpStatusCode StatusCode
            {
                get { return _statusCode; }
            }

            public XmlDocument GetResponseXml()
            {
                var document = new XmlDocument();
                // Parsed from the stored text on every call, so a reply that isn't XML throws
                // XmlException here rather than when it was received.
                document.LoadXml(_text);
                return document;
            }

            public string GetResponseText()
            {
                return _text;
            }
        }
    }
}
