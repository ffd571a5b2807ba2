/*
 * Downloads an XML document through an IFileDownloader, which is a FileDownloader unless the
 * setter replaces it. It then evaluates an XPath against the document and returns the Value of
 * every match or of the first match.
 */
using System.Collections.Generic;
using System.Xml;
using Mivolin.Common.Network;

namespace Mivolin.Common.XML
{
    public class XmlDownloader : IXmlDownloader
    {
        private IFileDownloader _fileDownloader = new FileDownloader();

        public IFileDownloader FileDownloader
        {
            set { _fileDownloader = value; }
        }

        public IList<string> DownloadFileForNodeList(string xmlFileToDownlaod, string xpath)
        {
            IList<string> returnListValue = new List<string>();

            XmlDocument xmlLoader = _fileDownloader.DownloadXMLDocument(xmlFileToDownlaod);

            // XmlNode.Value is null for element nodes, so the XPath should select attributes or
            // text nodes to yield text.
            XmlNodeList nodes = xmlLoader.SelectNodes(xpath);
            if (nodes != null)
            {
                foreach (XmlNode node in nodes)
                    returnListValue.Add(node.Value);
            }

            return returnListValue;
        }

        public string DownloadFileForSingleNode(string xmlFileToDownlaod, string xpath)
        {
            var xmlLoader = _fileDownloader.DownloadXMLDocument(xmlFileToDownlaod);


            // SelectSingleNode returns null when nothing matches, and so does this.
            XmlNode xmlNode = xmlLoader.SelectSingleNode(xpath);

            return xmlNode == null ? null : xmlNode.Value;
        }
    }
}
