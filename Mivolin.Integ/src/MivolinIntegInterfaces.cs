using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Mivolin.Integ.Domain;
using Mivolin.Integ.Domain.Printing;
using Mivolin.Integ.Domain.RequestManagers;
using Mivolin.Integ.UI;
using Mivolin.Integ.Domain.RequestManagers.Requests;

namespace Mivolin.Integ
{
    public delegate void TransactionStartedEventHandler(TerminalAdapterMainForm form);
    public delegate void TransactionCompletedEventHandler(Transaction transaction);
    public delegate void ReceiptReturnedEventHandler(Receipt receipt);
    public delegate void QuestionAskedEventHandler(Question question);
    public delegate void NewMessageEventHandler(string message);


    /// <summary>
    /// Interface for the synchronous operation of the Mivolin Integration Library
    /// </summary>
    [Guid("DADA718E-2D3D-4c66-826B-92E97E06621C")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ITerminalAdapterSync
    {
        /// <summary>
        /// Runs a purchase transaction synchronously. Execution of this method 
        /// does not return until the transaction has finished.
        /// </summary>
        /// <param name="amountInCents">The price of the purchase in cents, must be greater than zero</param>
        /// <param name="cashOutInCents">The amount to cash out in cents.  
        /// Use 0 for no cashout, or > 0 for cashout transactions.</param>
        /// <returns>A transaction result object</returns>
        [DispId(1)]
        ITransactionResult Purchase(int amountInCents, int cashOutInCents);

        /// <summary>
        /// Runs a refund transaction synchronously. Execution of this method 
        /// does not return until the transaction has finished.
        /// </summary>
        /// <param name="amountInCents">The price of the purchase in cents, must be greater than zero</param>
        /// <returns>A transaction result object</returns>
        [DispId(2)]
        ITransactionResult Refund(int amountInCents);

        /// <summary>
        /// Runs a OpenTab transaction synchronously. Execution of this method 
        /// does not return until the transaction had finished.
        /// </summary>
        /// <param name="tabLimitInCents">The tab amount limit in cents, must be greater than zero</param>
        /// <returns>A transaction result object</returns>
        [DispId(3)]
        ITransactionResult OpenTab(int tabLimitInCents);

        /// <summary>
        /// Sets information about the POS system.
        /// </summary>
        /// <param name="posInformation">A POSInformation object containing 
        /// information about the POS system</param>
        [DispId(4)]
        void SetPOSInformation(object posInformation);
    }

    /// <summary>
    /// Interface for an event handler for the Mivolin Integration Library
    /// </summary>
    [Guid("83BA43B6-D847-447A-B9DA-56FBD4856F82")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ITerminalAdapterHeadlessEvents
    {
        /// <summary>
        /// Notification that a receipt has been generated during a transaction and needs to 
        /// be displayed to the user. 
        /// </summary>
        /// <param name="receipt">Receipt object containing the text of the receipt</param>
        [DispId(1)]
        void ReceiptReturned(Receipt receipt);

        /// <summary>
        /// Signals the end of a transaction
        /// </summary>
        /// <param name="transactionDetails">Transaction object containing transaction details</param>
        [DispId(2)]
        void TransactionCompleted(Transaction transactionDetails);

        /// <summary>
        /// The error reported if something goes wrong in the transaction or print process
        /// </summary>
        /// <param name="errorMessage">Error object containing information about the error</param>
        [DispId(3)]
        void ErrorOccured(Error errorMessage);

        /// <summary>
        /// Allows the user to be told what is currently happening in the terminal as it is happening.
        /// </summary>
        /// <param name="message">A string containing details about the operations currently being performed</param>
        [DispId(4)]
        void NewMessage(string message);

        /// <summary>
        /// Signals that a question needs to be answered by the user.
        /// </summary>
        /// <param name="question">Question object containing the question and its possible answers</param>
        [DispId(5)]
        void QuestionAsked(Question question);
    }

    /// <summary>
    /// COM callers bind report methods by these DispIds, so renumbering or reordering them breaks
    /// existing late-bound clients.
    /// </summary>
    [Guid("5D120499-66A7-4252-96F6-907E8EF9C438")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ITerminalAdapterReports
    {
        /// <summary>
        /// The date is passed as a yyyyMMdd string, for example "20240131"; the format is not
        /// checked here.
        /// </summary>
        [DispId(1)]
        IReport ReconciliationReportSummary(string yyyyMMdd);

        [DispId(2)]
        IReport ReconciliationReportDetailed(string yyyyMMdd);

        /// <summary>
        /// The MidTid overloads select a merchant and terminal explicitly; the plain versions take
        /// no merchant or terminal ID.
        /// </summary>
        [DispId(3)]
        IReport ReconciliationReportSummaryMidTid(string merchantID, string terminalID, string yyyyMMdd);

        [DispId(4)]
        IReport ReconciliationReportDetailedMidTid(string merchantID, string terminalID, string yyyyMMdd);
        /// <summary>
        /// Transaction reports share the same date and MidTid pattern as the reconciliation reports
        /// above.
        /// </summary>
        [DispId(5)]
        IReport TransactionSummaryReport(string yyyyMMdd);

        [DispId(6)]
        IReport TransactionDetailedReport(string yyyyMMdd);

        [DispId(7)]
        IReport TransactionSummaryReportMidTid(string merchantID, string terminalID, string yyyyMMdd);

        [DispId(8)]
        IReport TransactionDetailedReportMidTid(string merchantID, string terminalID, string yyyyMMdd);

    }

    /// <summary>
    /// Settlement is exposed as its own COM interface with a fixed Guid; changing the Guid breaks
    /// registered clients.
    /// </summary>
    [Guid("00932C96-0853-4885-BA22-43D7A085610A")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ITerminalAdapterSettlement
    {
        /// <summary>
        /// Settles manually without a merchant or terminal ID; the MidTid overload names them
        /// explicitly.
        /// </summary>
        [DispId(1)]
        ISettlementResult ManuallySettle();

        [DispId(2)]
        ISettlementResult ManuallySettleMidTid(string merchantID, string terminalID);
    }
    /// <summary>
    /// The same DispId pattern applies: 1 is the plain call and 2 is the MidTid variant, so keep
    /// the numbering stable.
    /// </summary>
    [Guid("AD385A3A-C5D6-4CFF-AA44-F5C42793609A")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ITerminalAdapterTipping
    {
        /// <summary>
        /// For Hospitality merchants.
        /// Completes a tip which was added at sale or pre-authed.
        /// Returns a transaction result, which will include the transaction 
        /// reference for the tip completion, and receipts.
        /// </summary>
        [DispId(1)]
        ITipCompletionResult CompleteTip(string tipCompletionReference, int tipAmount);

        /// <summary>
        /// For Hospitality merchants.
        /// Completes a tip which was added at sale or pre-authed.
        /// Returns a transaction result, which will include the transaction 
        /// reference for the tip completion, and receipts.
        /// </summary>
        [DispId(2)]
        ITipCompletionResult CompleteTipMidTid(string tipCompletionReference, int tipAmount, string merchantID, string terminalID);

    }

    /// <summary>
    /// Unlike tipping, the MidTid overloads here put the merchant and terminal IDs before the
    /// reference and amount.
    /// </summary>
    [Guid("C4DFD8C4-6B59-4A53-BDA3-362C6FDA958D")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ITerminalAdapterTabCompletion
    {
        /// <summary>
        /// For Hospitality merchants.
        /// Completes a Tab which was previously opened, finalising the TAB amount. 
        /// Returns a TabCompletionResult object, which will include the transaction 
        /// reference for the tab completion, and receipts.
        /// </summary>
        /// <param name="tabCompletionReference">Tab completion reference</param>
        /// <param name="tabAmount">Final tab amount in cents</param>
        [DispId(1)]
        ITabCompletionResult CloseTab(string tabCompletionReference, int tabAmount);

        /// <summary>
        /// For Hospitality merchants.
        /// Completes a Tab which was previously opened, finalising the TAB amount. 
        /// Returns a TabCompletionResult object, which will include the transaction 
        /// reference for the tab completion, and receipts.
        /// </summary>
        /// <param name="merchantID">Merchant ID</param>
        /// <param name="terminalID">Terminal ID</param>
        /// <param name="tabCompletionReference">Tab completion reference</param>
        /// <param name="tabAmount">Final tab amount in cents</param>
        [DispId(2)]
        ITabCompletionResult CloseTabMidTid(string merchantID, string terminalID, string tabCompletionReference, int tabAmount);

        /// <summary>
        /// For Hospitality merchants.
        /// Void a TAB which was previously opened. 
        /// Returns a TabCompletionResult object, which will include the transaction 
        /// reference for the tab completion, and receipts.
        /// </summary>
        /// <param name="tabCompletionReference">Tab completion reference</param>
        [DispId(3)]
        ITabCompletionResult VoidTab(string tabCompletionReference);

        /// <summary>
        /// For Hospitality merchants.
        /// Void a TAB which was previously opened. 
        /// Returns a TabCompletionResult object, which will include the transaction 
        /// reference for the tab completion, and receipts.
        /// </summary>
        /// <param name="merchantID">Merchant ID</param>
        /// <param name="terminalID">Terminal ID</param>
        /// <param name="tabCompletionReference">Tab completion reference</param>
        [DispId(4)]
        ITabCompletionResult VoidTabMidTid(string merchantID, string terminalID, string tabCompletionReference);

    }
}
