/*
 * Formats integration API activity into readable log4net Info entries. It covers incoming
 * transaction, report, settlement and completion requests, the events raised while a transaction
 * runs, and the results that come back. One ILog is obtained from LogProvider at construction and
 * shared by every method, so the instance keeps no other state and its methods can be called in
 * any order. The request methods branch on MerchantInformationSupplied to add MID and TID for
 * multi-merchant requests. LogRequest also writes a separator, the assembly version and any POS
 * details ahead of its main line.
 */
using log4net;
using Mivolin.Common.Utility;
using Mivolin.Integ.Domain;
using Mivolin.Integ.Domain.RequestManagers.Requests;

namespace Mivolin.Integ
{
    public class APILogger : IAPILog
    {
        private readonly ILog _logger;

        public APILogger()
        {
            _logger = new LogProvider().Logger;
        }

        /// <summary>
        /// Writes four entries per call: the separator, the version, the POS details or a note that
        /// they are absent, then one composed line. For a single-merchant Purchase on interface
        /// "COM", that line is "(COM API)", the received phrase, "Purchase request - ",
        /// LogMessagePiece() and, where it applies, the accepted or rejected suffix.
        /// transactionRequest and interfaceName must be non-null, since their members are read
        /// without checks.
        /// </summary>
        public void LogRequest(TransactionRequest transactionRequest, bool accepted, string interfaceName)
        {
            _logger.InfoFormat("-----------------");
            _logger.InfoFormat("Mivolin Version: {0}", MivolinVersion.VersionNumber());

            // POSInformation is optional; when it is null a placeholder line is written instead of
            // reading its fields.
            if (transactionRequest.POSInformation != null)
                _logger.InfoFormat("POSInformation - Vendor: '{0}', Name: '{1}', Version: '{2}', Site Ref: '{3}'", transactionRequest.POSInformation.ProductVendor, transactionRequest.POSInformation.ProductName, transactionRequest.POSInformation.ProductVersion, transactionRequest.POSInformation.SiteReference);
            else
                _logger.InfoFormat("No POSInformation object supplied");


            string logMessage = "(" + interfaceName + " API) recieved a ";

            if (transactionRequest.MerchantInformationSupplied)
                logMessage += string.Format("Multi Merchant {0} request - MID: {1}, TID: {2}, ", transactionRequest.TransactionType, transactionRequest.MerchantID, transactionRequest.TerminalID);
            else
                logMessage += string.Format("{0} request - ", transactionRequest.TransactionType);

            // LogMessagePiece supplies the details for the request type, and they are appended
            // after the type and any MID/TID.
            logMessage += transactionRequest.LogMessagePiece();

            // insert check of interfaceName condition - if EasyClaim send different log
            if (interfaceName.IndexOf("Sync") == -1 && interfaceName.IndexOf("EasyClaim") == -1)
            {
                // The suffix is added only when interfaceName contains neither "Sync" nor
                // "EasyClaim", matched as a case-sensitive substring. So "UI Sync" and "EasyClaim"
                // requests end right after the details.
                if (accepted == true)
                    logMessage += " and accepted it for processing.";
                else
                    logMessage += " and rejected it becuase the TTA is already processing another transaction.";
            }

            _logger.Info(logMessage);
        }

        /// <summary>
        /// Passes accepted as false, so for interfaces other than Sync or EasyClaim the line ends
        /// with the rejected suffix. The accepted wording is only available through the
        /// three-argument overload.
        /// </summary>
        public void LogRequest(TransactionRequest transactionRequest, string interfaceName)
        {
            LogRequest(transactionRequest, false, interfaceName);
        }

        public void LogCompletedEvent(Transaction transaction)
        {
            _logger.InfoFormat("Event: Transaction Completed - TxnID: {0}, Result: {1}", transaction.ID,
                               transaction.Result);
        }

        public void LogEasyClaimComplete(Transaction transaction)
        {
            _logger.InfoFormat("EasyClaim Transaction Completed - TxnID: {0}, Result: {1}", transaction.ID,
                               transaction.Result);
        }

        /// <summary>
        /// Errors are written at Info level like every other entry here, together with whether the
        /// transaction had started.
        /// </summary>
        public void LogErrorEvent(Error error)
        {
            _logger.InfoFormat("Event: Error - {0}, Transaction Started: {1}", error.ErrorMessage,
                               error.TransactionStarted);
        }

        public void LogReceiptEvent(Receipt receipt)
        {
            _logger.InfoFormat("Event: Receipt Returned - Signature Required: {0}", receipt.SignatureRequired);
        }

        public void LogMessageDisplayStatusEvent(string status)
        {
            _logger.InfoFormat("Event: New Status - {0}", status);
        }

        public void LogQuestionAskedEvent(Question question)
        {
            _logger.InfoFormat("Event: Question Asked - '{0}', Answers: {1}", question.Text,
                               question.GetAnswersCommaDelimited());
        }

        public void LogReportRequest(ReconciliationReportRequest reportRequest)
        {
            // The yyyyMMdd property is logged as the report date; MID and TID are added only for
            // multi-merchant requests.
            if (reportRequest.MerchantInformationSupplied)
                _logger.InfoFormat("Multi Merchant Report: {0} Reconciliation Report Requested for {1}, MID: {2}, TID: {3}", reportRequest.ReportType, reportRequest.yyyyMMdd, reportRequest.MerchantID, reportRequest.TerminalID);
            else
                _logger.InfoFormat("Report: {0} Reconciliation Report Requested for {1}", reportRequest.ReportType, reportRequest.yyyyMMdd);
        }

        public void LogReportResponse(IReport report)
        {
            _logger.InfoFormat("Report Returned: {0} Return {1}", report.GetName(), report.GetStatus());
        }

        public void LogSettlementRequest(Request settlementRequest)
        {
            if (settlementRequest.MerchantInformationSupplied)
                _logger.InfoFormat("Multi Merchant Manual Settlement Requested - MID: {0}, TID: {1}", settlementRequest.MerchantID, settlementRequest.TerminalID);
            else
                _logger.InfoFormat("Manual Settlement Requested");
        }

        public void LogSettlementResponse(ISettlementResult settlementResult)
        {
            // When an error occurred only its message is logged; the result, business day and
            // message are read only on success.
            if (settlementResult.ErrorOccurred())
                _logger.InfoFormat("Manual Settlement Error: {0}", settlementResult.GetError().GetErrorMessage());
            else
                _logger.InfoFormat("Manual Settlement Returned: Result: {0}, Current Terminal Business Day: {1}, Message: {2}", settlementResult.GetResult(), settlementResult.GetCurrentTerminalBusinessDay(), settlementResult.GetMessage());
        }

        public void LogCompletionRequest(CompletionRequest request)
        {
            if(request.MerchantInformationSupplied)
                _logger.InfoFormat("Multi Merchant {0} Requested - MID: {1}, TID: {2}, Reference: {3}, Amount: {4}", request.Description, request.MerchantID, request.TerminalID, request.CompletionReference, request.Amount);
            else
                _logger.InfoFormat("{0} Requested - Reference: {1}, Amount: {2}", request.Description, request.CompletionReference, request.Amount);
        }

        /// <summary>
        /// The description, reference and amount come from the original request; only the result is
        /// taken from the response.
        /// </summary>
        public void LogCompletionResponse(ICompletionResult result, CompletionRequest request)
        {
            _logger.InfoFormat("{0} Returned - Reference: {1}, Amount: {2}, Result: {3}", request.Description, request.CompletionReference, request.Amount, result.GetResult());
        }

        public void LogCompletedSync(Transaction transaction)
        {
            _logger.InfoFormat("(UI Sync): Returning Transaction Completed - TxnID: {0}, Result: {1}", transaction.ID, transaction.Result);            
        }
    }
}
