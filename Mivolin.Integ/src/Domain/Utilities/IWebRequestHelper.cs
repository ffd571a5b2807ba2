/*
 * Wraps HTTP calls behind one contract: POST, GET and DELETE by URI, a file PUT, and POST and GET
 * variants with different timeouts, each returning an IHttpResponse.
 */
using System.Collections.Specialized;
using System.IO;

namespace Mivolin.Integ.Domain.Utilities
{
    public interface IWebRequestHelper
    {
        IHttpResponse PostWebRequest(string uri, string parameters);
        /// <summary>
        /// Only this variant accepts extra request headers.
        /// </summary>
        IHttpResponse PostWebRequestLongTimeout(string uri, string parameters, NameValueCollection extraHeaders);
        IHttpResponse GetWebRequest(string uri);
        IHttpResponse GetWebRequestNoTimeout(string uri);
        IHttpResponse DeleteWebRequest(string uri);
        IHttpResponse PutFileWebRequest(string uri, FileInfo filename);
        IHttpResponse PostWebRequestNoTimeout(string uri, string parameters);
    }
}
