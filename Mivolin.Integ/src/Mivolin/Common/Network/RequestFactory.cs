/*
 * Creates HttpWebRequest objects behind an interface, so WebRequestHelper can be given a different
 * factory.
 */
using System.Net;

namespace Mivolin.Common.Network
{
    public interface IRequestFactory
    {
        HttpWebRequest Create(string uri);
    }

    public class RequestFactory : IRequestFactory
    {
        public HttpWebRequest Create(string uri)
        {
            // A scheme other than http or https, such as file:, yields another WebRequest type,
            // and this cast then throws InvalidCastException.
            return (HttpWebRequest)WebRequest.Create(uri);
        }
    }
}
