using System.Xml;

namespace Mivolin.Common.Network
{
    public interface IFileDownloader
    {
        XmlDocument DownloadXMLDocument(string url);
    }

    /// <summary>
    /// Downloads an XML file from a URL (or reads it from a path).
    /// </summary>
    public class FileDownloader : IFileDownloader
    {
        public XmlDocument DownloadXMLDocument(string url)
        {
            var document = new XmlDocument();
            document.Load(url);
            return document;
        }
    }
}
