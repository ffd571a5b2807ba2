/*
 * Parses a server XML reply into a new Transaction using XPath queries. Each scalar field takes
 * the text of the first matching node anywhere in the document. A missing node gives an empty
 * string, or zero for the tip amount, so a sparse reply yields empty fields rather than nulls.
 * List fields such as messages, question options and receipts collect every match in document
 * order.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace Mivolin.Integ.Domain
{
    public class TransactionTransformer
    {
        #region Public Methods

        public static Transaction TransformXmlToTransaction(XmlDocument doc)
        {
            // Initializer assignments run in the order written. TerminalMessagesStrings appends to
            // the new transaction's empty message list. Question is always non-null, with empty
            // text when the reply has no question.
            var transaction = new Transaction {
                Status = AttributeOrNodeValue(doc, "//transaction/@status"),
                ID = AttributeOrNodeValue(doc, "//transaction/@id"),
                Question = new Question
                                (   
                                AttributeOrNodeValue(doc, "//question/@text"), 
                                NodeValues(doc, "//question/option/@value")
                                ),
                TerminalMessagesStrings = NodeValues(doc, "//message/@text"),
                Receipts = GetReceipts(doc),
                CardType = AttributeOrNodeValue(doc, "//card/type"),
                AuthorisationCode = AttributeOrNodeValue(doc, "//authorisation-code"),
                EasyclaimTransactionID = AttributeOrNodeValue(doc, "//easyclaim-transaction-id"),
                ReferenceNumber = AttributeOrNodeValue(doc, "//transaction-reference"),
                Result = AttributeOrNodeValue(doc, "//result"),
                TipAmount = AttributeOrNodeValueAsInteger(doc, "//tip-amount"),
                TipCompletionReference = AttributeOrNodeValue(doc, "//tip-completion-reference"),
                CompletionReference = AttributeOrNodeValue(doc, "//completion-reference"),
                ExtraData = GetInnerXML(doc, "//extra-data"),
            };

            return transaction;
        }
        #endregion

        #region Private Methods

        private static List<Receipt> GetReceipts(XmlDocument doc)
        {
            List<Receipt> receipts = new List<Receipt>();
            XmlNodeList nodeList = doc.SelectNodes("//receipts/receipt");
            foreach (XmlNode node in nodeList)
            {
                Receipt receipt = new Receipt();
                // InnerText joins the text of all descendant nodes of the receipt element.
                receipt.Text = node.InnerText;

                // The comparison is against "true", so any other value, or no signature-required
                // attribute, means false.
                XmlAttribute signatureRequired = node.Attributes["signature-required"];
                receipt.SignatureRequired = signatureRequired != null && signatureRequired.Value == Boolean.TrueString.ToLower();
                receipts.Add(receipt);
            }
            return receipts;
        }

        private static List<String> NodeValues(XmlDocument doc, String xpath)
        {
            List<String> messages = new List<String>();
            XmlNodeList nodeList = doc.SelectNodes(xpath);
            // The callers here select attributes (@text, @value), whose Value is the attribute
            // text; an element node's Value would be null.
            if (nodeList != null)
            {
                foreach (XmlNode node in nodeList)
                    messages.Add(node.Value);
            }
            return messages;
        }

        public static String AttributeOrNodeValue(XmlDocument doc, String xpath)
        {
            String result = String.Empty;
            // SelectSingleNode returns the first match in document order, and InnerText gives the
            // text of either an attribute or an element.
            XmlNode node = doc.SelectSingleNode(xpath);
            if (node != null)
                result = node.InnerText;
            return result;
        }

        public static int AttributeOrNodeValueAsInteger(XmlDocument doc, String xpath)
        {
            int result = 0;
            String attributeOrNode = AttributeOrNodeValue(doc, xpath);

            try
            {
                // A missing node gives 0 and text such as "12" gives 12. Non-numeric or
                // out-of-range text throws inside the try, the exception is discarded, and the
                // result is also 0.
                if (String.IsNullOrEmpty(attributeOrNode))
                    attributeOrNode = "0";

                result = Convert.ToInt32(attributeOrNode);
            }
            catch
            { }

            return result;
        }

        public static String GetInnerXML(XmlDocument doc, String xpath)
        {
            String result = String.Empty;
            XmlNode node = doc.SelectSingleNode(xpath);
            // InnerXml keeps the child markup, so extra-data comes back as an XML fragment rather
            // than as flattened text.
            if (node != null)
                result = node.InnerXml;
            return result;
        }
        #endregion
    }
}
