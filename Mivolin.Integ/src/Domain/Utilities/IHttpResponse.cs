/*
 * HTTP reply abstraction: the status code, plus the body read as XML or as text.
 */
using System.Net;
using System.Xml;

namespace Mivolin.Integ.Domain.Utilities
{
    public interface IHttpResponse
    {
        HttpStatusCode StatusCode { get; }

        XmlDocument GetResponseXml();

        string GetResponseText();
    }
}
