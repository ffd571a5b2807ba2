// Stand-in for the Mivolin integration server: one transaction on a stand-in terminal, which
// advances a step each time it is polled.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Security;
using System.Text;

namespace IntegrationServerStandIn
{
    class StandInTransaction
    {
        private readonly List<string> _messages = new List<string>();
        private readonly List<KeyValuePair<string, bool>> _receipts = new List<KeyValuePair<string, bool>>();
        private readonly bool _integratedReceipt;
        private readonly long _cashout;
        private int _step;
        private bool _awaitingSignature;
        private string _answer;
        private bool _cancelled;

        public StandInTransaction(string terminal, bool easyclaim, NameValueCollection fields)
        {
            Terminal = terminal;
            Easyclaim = easyclaim;
            Id = fields["transactionId"];
            Kind = fields["type"];
            _integratedReceipt = fields["integratedReceipt"] != "false";
            Amount = Number(fields["purchaseAmount"]) + Number(fields["refundAmount"]) + Number(fields["tabLimit"]);
            _cashout = Number(fields["cashoutAmount"]);
            if (easyclaim)
                Kind = "easyclaim " + fields["type"] + (fields["rightsAssigned"] == "true" ? " (rights assigned)" : string.Empty);
        }

        public string Id { get; private set; }
        public string Terminal { get; private set; }
        public string Kind { get; private set; }
        public bool Easyclaim { get; private set; }
        public long Amount { get; private set; }
        public string Result { get; private set; }
        public DateTime? CompletedAt { get; private set; }
        public string Reference { get; set; }
        public string AuthorisationCode { get; set; }
        public string TipCompletionReference { get; set; }
        public string CompletionReference { get; set; }
        public string EasyclaimTransactionID { get; set; }
        public long TipAmount { get; set; }
        public string TabState { get; set; }
        public long TabAmount { get; set; }

        /// <summary>
        /// The terminal's next step; true when this step completed the transaction.
        /// </summary>
        public bool Advance()
        {
            if (CompletedAt.HasValue)
                return false;
            if (_cancelled)
                return Complete("CANCELLED");
            if (_awaitingSignature)
                return _answer != null && Complete(_answer == "YES" ? "APPROVED" : "DECLINED");
            _step++;
            if (_step == 1)
                _messages.Add(Easyclaim ? "Present Medicare card" : "Present card");
            else if (_step == 2)
                _messages.Add("Processing");
            else if (!Easyclaim && Amount % 100 == 8)
            {
                _awaitingSignature = true;
                _messages.Add("Check signature");
                AddReceipt("SIGNATURE REQUIRED", true);
            }
            else
                return Complete(!Easyclaim && Amount % 100 == 51 ? "DECLINED" : "APPROVED");
            return false;
        }

        public bool Input(string answer)
        {
            if (!_awaitingSignature || _answer != null)
                return false;
            _answer = answer;
            return true;
        }

        public bool Cancel()
        {
            if (CompletedAt.HasValue)
                return false;
            _cancelled = true;
            return true;
        }

        private bool Complete(string result)
        {
            Result = result;
            CompletedAt = DateTime.Now;
            _messages.Add(result);
            AddReceipt(result, false);
            return true;
        }

        private void AddReceipt(string footer, bool signatureRequired)
        {
            if (!_integratedReceipt)
                return;
            var text = new StringBuilder();
            text.AppendLine("STAND-IN TERMINAL " + Terminal);
            text.AppendLine(Kind.ToUpper());
            if (!Easyclaim)
                text.AppendLine("AMOUNT " + StandInServer.Dollars(Amount));
            if (_cashout > 0)
                text.AppendLine("CASH OUT " + StandInServer.Dollars(_cashout));
            text.Append(footer);
            _receipts.Add(new KeyValuePair<string, bool>(text.ToString(), signatureRequired));
        }

        public string ToXml()
        {
            var xml = new StringBuilder();
            xml.AppendFormat("<transaction id=\"{0}\" status=\"{1}\"><messages>", Escape(Id), CompletedAt.HasValue ? "COMPLETE" : "PENDING");
            foreach (string message in _messages)
                xml.AppendFormat("<message text=\"{0}\"/>", Escape(message));
            xml.Append("</messages>");
            if (_awaitingSignature && _answer == null && !_cancelled)
                xml.Append("<question text=\"Signature OK?\"><option value=\"YES\"/><option value=\"NO\"/></question>");
            xml.Append("<receipts>");
            foreach (KeyValuePair<string, bool> receipt in _receipts)
                xml.AppendFormat("<receipt signature-required=\"{0}\">{1}</receipt>", receipt.Value ? "true" : "false", Escape(receipt.Key));
            xml.Append("</receipts>");
            if (CompletedAt.HasValue)
            {
                xml.AppendFormat("<result>{0}</result><card><type>VISA</type></card><transaction-reference>{1}</transaction-reference>", Result, Reference);
                Element(xml, "authorisation-code", AuthorisationCode);
                Element(xml, "tip-completion-reference", TipCompletionReference);
                Element(xml, "completion-reference", CompletionReference);
                Element(xml, "easyclaim-transaction-id", EasyclaimTransactionID);
            }
            return xml.Append("</transaction>").ToString();
        }

        private static void Element(StringBuilder xml, string name, string value)
        {
            if (value != null)
                xml.AppendFormat("<{0}>{1}</{0}>", name, Escape(value));
        }

        private static string Escape(string value)
        {
            return SecurityElement.Escape(value ?? string.Empty);
        }

        private static long Number(string value)
        {
            long number;
            return long.TryParse(value, out number) ? number : 0;
        }
    }
}
