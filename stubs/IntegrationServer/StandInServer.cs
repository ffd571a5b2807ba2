// Stand-in for the Mivolin integration server (which relays to the payment terminals and can't be
// had here). It answers the paths the library's request managers build under
// /terminals/<MID>/<TID>/, computing each answer from the requests it was sent, and stores log
// uploads PUT to /mivolin/ on port 80.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;

namespace IntegrationServerStandIn
{
    public class StandInServer
    {
        /// <summary>The key the Report Generator offers; valid for every terminal.</summary>
        public const string TEST_KEY = "mivolin123";

        private readonly object _lock = new object();
        private readonly HttpListener _listener = new HttpListener();
        private readonly HttpListener _uploadListener = new HttpListener();
        private readonly int _pollDelay;
        private readonly Dictionary<string, string> _keys = new Dictionary<string, string>();
        private readonly Dictionary<string, string> _posNames = new Dictionary<string, string>();
        private readonly Dictionary<string, StandInTransaction> _transactions = new Dictionary<string, StandInTransaction>();
        private readonly Dictionary<string, StandInTransaction> _tipReferences = new Dictionary<string, StandInTransaction>();
        private readonly Dictionary<string, StandInTransaction> _tabs = new Dictionary<string, StandInTransaction>();
        private readonly Dictionary<string, string> _settledDays = new Dictionary<string, string>();
        private readonly Dictionary<string, byte[]> _uploads = new Dictionary<string, byte[]>();
        private int _sequence = 1000;

        /// <param name="pollDelay">Milliseconds the terminal takes for each step of a transaction.</param>
        public StandInServer(int port, int pollDelay)
        {
            _pollDelay = pollDelay;
            _listener.Prefixes.Add(string.Format("http://localhost:{0}/", port));
            _uploadListener.Prefixes.Add("http://localhost:80/mivolin/");
        }

        /// <summary>Log files uploaded, by file name.</summary>
        public IDictionary<string, byte[]> Uploads
        {
            get { lock (_lock) return new Dictionary<string, byte[]>(_uploads); }
        }

        /// <summary>
        /// Uploads go to port 80 (where the library sends them) unless the port is the server's
        /// own or another listener has it.
        /// </summary>
        public void Start()
        {
            _listener.Start();
            new Thread(() => Listen(_listener)) { IsBackground = true }.Start();
            if (_listener.Prefixes.Contains("http://localhost:80/"))
                return;
            try { _uploadListener.Start(); }
            catch (Exception e) when (e is HttpListenerException || e is System.Net.Sockets.SocketException) { return; }
            new Thread(() => Listen(_uploadListener)) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _listener.Close();
            if (_uploadListener.IsListening)
                _uploadListener.Close();
        }

        private void Listen(HttpListener listener)
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(state => Serve(context));
            }
        }

        private void Serve(HttpListenerContext context)
        {
            int status;
            string body = string.Empty;
            try
            {
                status = Route(context.Request, ref body);
            }
            catch (Exception e)
            {
                status = 500;
                body = e.Message;
            }
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private int Route(HttpListenerRequest request, ref string body)
        {
            string[] path = request.Url.AbsolutePath.Trim('/').Split('/');
            string method = request.HttpMethod;
            if (path[0] == "mivolin" && path.Length == 2 && method == "PUT")
                return Upload(path[1], request);
            if (path[0] != "terminals" || path.Length < 3)
                return 404;

            NameValueCollection fields = Fields(request);
            string terminal = path[1] + "/" + path[2];
            string resource = path.Length > 3 ? path[3] : string.Empty;
            int special;

            if (resource == "key" && method == "GET")
                return Pair(terminal, fields["posname"], ref body);
            if (resource == "reconciliationReports" && (special = SpecialStatus(path[1], "500", "504") ?? SpecialStatus(path[2], "403") ?? 0) != 0)
                return special;
            if (resource == "manualSettlement" && path[2] == "333")
                return Settlement(terminal, "ALREADY_SETTLED", "Already settled today", ref body);
            if (resource == "manualSettlement" && (special = SpecialStatus(path[2], "202", "400", "500") ?? 0) != 0)
                return special;
            if (!KeyValid(terminal, fields["key"]))
                return 403;
            // The terminal takes its time over each step of a transaction.
            if ((resource == "transactions" || resource == "easyclaim") && method == "GET")
                Thread.Sleep(_pollDelay);

            lock (_lock)
            {
                switch (resource)
                {
                    case "":
                        return Answer(ref body, "terminal", "name", string.Format("Terminal {0} ({1})", path[2], PosName(terminal)));
                    case "transactions":
                    case "easyclaim":
                        return Transaction(terminal, resource == "easyclaim", path.Skip(4).ToArray(), method, fields, ref body);
                    case "completions":
                        return CompleteTip(path.Length > 4 ? path[4] : string.Empty, fields, ref body);
                    case "tabs":
                        return CompleteTab(path.Length > 4 ? path[4] : string.Empty, method, fields, ref body);
                    case "reconciliationReports":
                        return Report(terminal, path.Length > 4 ? path[4] : string.Empty, fields["reportType"], ref body);
                    case "manualSettlement":
                        return Settle(terminal, ref body);
                }
            }
            return 404;
        }

        private static int? SpecialStatus(string id, params string[] statuses)
        {
            return statuses.Contains(id) ? int.Parse(id) : (int?)null;
        }

        private int Upload(string fileName, HttpListenerRequest request)
        {
            var content = new MemoryStream();
            request.InputStream.CopyTo(content);
            lock (_lock)
                _uploads[fileName] = content.ToArray();
            return 201;
        }

        private int Pair(string terminal, string posName, ref string body)
        {
            lock (_lock)
            {
                string key = Guid.NewGuid().ToString("N").Substring(0, 16);
                _keys[terminal] = key;
                _posNames[terminal] = posName;
                return Answer(ref body, "pairing", "result", key);
            }
        }

        private bool KeyValid(string terminal, string key)
        {
            lock (_lock)
            {
                string issued;
                return key == TEST_KEY || (_keys.TryGetValue(terminal, out issued) && issued == key);
            }
        }

        private string PosName(string terminal)
        {
            string posName;
            return _posNames.TryGetValue(terminal, out posName) ? posName : "not paired";
        }

        private int Transaction(string terminal, bool easyclaim, string[] rest, string method, NameValueCollection fields, ref string body)
        {
            if (rest.Length == 0 && method == "POST")
            {
                var transaction = new StandInTransaction(terminal, easyclaim, fields);
                _transactions[transaction.Id] = transaction;
                return 200;
            }
            StandInTransaction found;
            if (rest.Length == 0 || !_transactions.TryGetValue(rest[0], out found) || found.Terminal != terminal)
                return 410;
            if (rest.Length == 2 && rest[1] == "input" && method == "POST")
                return found.Input(fields["input"]) ? 200 : 410;
            if (rest.Length == 1 && method == "DELETE")
                return found.Cancel() ? 200 : 409;
            if (rest.Length == 1 && method == "GET")
            {
                if (found.Advance())
                    Completed(found);
                body = found.ToXml();
                return 200;
            }
            return 404;
        }

        /// <summary>
        /// An approved purchase can take a tip, an approved open tab be closed or voided.
        /// </summary>
        private void Completed(StandInTransaction transaction)
        {
            string reference = (++_sequence).ToString();
            transaction.Reference = "REF" + reference;
            if (transaction.Result != "APPROVED")
                return;
            transaction.AuthorisationCode = (100000 + _sequence).ToString();
            if (transaction.Easyclaim)
                transaction.EasyclaimTransactionID = "EC" + reference;
            else if (transaction.Kind == "purchase")
                _tipReferences[transaction.TipCompletionReference = "TIP" + reference] = transaction;
            else if (transaction.Kind == "openTab")
                _tabs[transaction.CompletionReference = "TAB" + reference] = transaction;
        }

        private int CompleteTip(string reference, NameValueCollection fields, ref string body)
        {
            StandInTransaction purchase;
            long tip;
            if (!_tipReferences.TryGetValue(reference, out purchase) || purchase.TipAmount > 0 || !long.TryParse(fields["tipAmount"], out tip) || tip <= 0)
                return 400;
            purchase.TipAmount = tip;
            return Answer(ref body, "tip-completion", "result", "APPROVED");
        }

        private int CompleteTab(string reference, string method, NameValueCollection fields, ref string body)
        {
            StandInTransaction tab;
            if (!_tabs.TryGetValue(reference, out tab) || tab.TabState != null)
                return 400;
            if (method == "DELETE")
            {
                tab.TabState = "VOIDED";
                return Answer(ref body, "void-tab", "result", "APPROVED");
            }
            long amount;
            if (method != "POST" || !long.TryParse(fields["tabAmount"], out amount) || amount <= 0 || amount > tab.Amount)
                return 400;
            tab.TabState = "CLOSED";
            tab.TabAmount = amount;
            return Answer(ref body, "close-tab", "result", "APPROVED");
        }

        private int Settle(string terminal, ref string body)
        {
            string today = DateTime.Today.ToString("yyyyMMdd");
            string settled;
            if (_settledDays.TryGetValue(terminal, out settled) && settled == today)
                return Settlement(terminal, "ALREADY_SETTLED", "Already settled today", ref body);
            _settledDays[terminal] = today;
            return Settlement(terminal, "SUCCESS", "Settlement successful", ref body);
        }

        private int Settlement(string terminal, string result, string message, ref string body)
        {
            body = string.Format("<manual-settlement><result>{0}</result><message>{1}</message><currentTerminalBusinessDay>{2:yyyyMMdd}</currentTerminalBusinessDay></manual-settlement>",
                result, message, DateTime.Today.AddDays(1));
            return 200;
        }

        /// <summary>
        /// A summary (count and total a kind) or a detailed report (a line a transaction) of the
        /// transactions this terminal completed that day, as XML or as marked-up text.
        /// </summary>
        private int Report(string terminal, string file, string reportType, ref string body)
        {
            string[] name = file.Split('.');
            DateTime day;
            if (name.Length != 2 || !DateTime.TryParseExact(name[0], "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out day))
                return 400;
            bool detail = reportType == "detail";
            List<StandInTransaction> done = _transactions.Values
                .Where(t => t.Terminal == terminal && t.CompletedAt.HasValue && t.CompletedAt.Value.Date == day)
                .OrderBy(t => t.CompletedAt).ToList();
            var groups = done.Where(t => t.Result == "APPROVED").GroupBy(t => t.Kind);
            var text = new StringBuilder();
            if (name[1] == "xml")
            {
                text.AppendFormat("<reconciliation-report type=\"{0}\" date=\"{1}\" terminal=\"{2}\">", detail ? "detail" : "summary", name[0], terminal);
                if (detail)
                    foreach (StandInTransaction t in done)
                        text.AppendFormat("<transaction reference=\"{0}\" type=\"{1}\" amount=\"{2}\" tip=\"{3}\" result=\"{4}\" time=\"{5:HH:mm:ss}\"/>", t.Reference, t.Kind, t.Amount, t.TipAmount, t.Result, t.CompletedAt);
                else
                    foreach (var g in groups)
                        text.AppendFormat("<total type=\"{0}\" count=\"{1}\" amount=\"{2}\"/>", g.Key, g.Count(), g.Sum(t => t.Amount + t.TipAmount));
                text.Append("</reconciliation-report>");
            }
            else
            {
                text.AppendLine("LARGE_CENTRED: TRANSACTION REPORT");
                text.AppendLine("MEDIUM_CENTRED: " + (detail ? "DETAILED" : "SUMMARY"));
                text.AppendLine("MEDIUM: DATE " + day.ToString("dd/MM/yyyy"));
                text.AppendLine("MEDIUM: TERMINAL " + terminal);
                text.AppendLine("NEW_LINE");
                if (detail)
                    foreach (StandInTransaction t in done)
                        text.AppendLine(string.Format("SMALL: {0:HH:mm:ss} {1} {2} {3} {4}", t.CompletedAt, t.Reference, t.Kind.ToUpper(), Dollars(t.Amount + t.TipAmount), t.Result));
                else
                    foreach (var g in groups)
                    {
                        text.AppendLine(string.Format("MEDIUM_BOLD: {0} x{1}", g.Key.ToUpper(), g.Count()));
                        text.AppendLine("MEDIUM_RIGHT: " + Dollars(g.Sum(t => t.Amount + t.TipAmount)));
                    }
                text.Append("FORM_FEED");
            }
            body = text.ToString();
            return 200;
        }

        private static int Answer(ref string body, string element, string child, string value)
        {
            body = string.Format("<{0}><{1}>{2}</{1}></{0}>", element, child, SecurityElement.Escape(value));
            return 200;
        }

        internal static string Dollars(long cents)
        {
            return string.Format(CultureInfo.InvariantCulture, "${0:0.00}", cents / 100m);
        }

        /// <summary>
        /// The query string's fields and, for a form post, the body's.
        /// </summary>
        private static NameValueCollection Fields(HttpListenerRequest request)
        {
            var fields = new NameValueCollection(request.QueryString);
            if (request.HasEntityBody && request.HttpMethod != "PUT")
            {
                string form = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
                foreach (string pair in form.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] nameValue = pair.Split(new[] { '=' }, 2);
                    fields[Uri.UnescapeDataString(nameValue[0])] = nameValue.Length > 1 ? Uri.UnescapeDataString(nameValue[1].Replace('+', ' ')) : string.Empty;
                }
            }
            return fields;
        }
    }
}
