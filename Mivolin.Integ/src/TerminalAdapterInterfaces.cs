/*
 * Declares the COM contracts through which a POS drives the terminal adapter, plus the contracts
 * for the transaction dialog runner and the API log. The COM interfaces are IDispatch-only, so
 * late-bound clients call members by DispId. Those numbers are the binding contract, and changing
 * or reusing one changes what an existing client calls. ITerminalAdapterHeadless continues
 * ITerminalAdapter's numbering at 13, while the events and Easyclaim interfaces each count from 1
 * on their own. The Easyclaim claim methods return an ITransactionResult, while the adapter
 * methods return only a bool.
 */
using System.Runtime.InteropServices;
using Mivolin.Integ.Domain;
using Mivolin.Integ.Domain.RequestManagers.Requests;
using Mivolin.Integ.UI;

namespace Mivolin.Integ
{
    /// <summary>
    /// Takes one Error, the same parameter as ITerminalAdapterEvents.ErrorOccured.
    /// </summary>
    public delegate void ErrorOccuredEventHandler(Error error);

    /// <summary>
    /// Interface for the asynchronous operation of the Mivolin Integration Library; results come
    /// back through ITerminalAdapterEvents.
    /// </summary>
    [Guid("6E1B3D5F-9A27-4C48-B0E6-1F8D2A7C3B94")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ITerminalAdapter
    {
        /// <summary>
        /// Amounts are whole cents in an int, so the largest amount is 2147483647 cents,
        /// $21,474,836.47.
        /// </summary>
        [DispId(1)]
        bool Purchase(int amountInCents, int cashOutInCents);
        /// <summary>
        /// Each MidTid variant takes mid and tid strings before the same arguments as its plain
        /// form.
        /// </summary>
        [DispId(2)]
        bool PurchaseMidTid(string mid, string tid, int amountInCents, int cashOutInCents);
        [DispId(3)]
        bool Refund(int amountInCents);
        [DispId(4)]
        bool RefundMidTid(string mid, string tid, int amountInCents);
        [DispId(5)]
        bool OpenTab(int tabLimitInCents);
        [DispId(6)]
        bool OpenTabMidTid(string mid, string tid, int tabLimitInCents);
        [DispId(7)]
        bool IssueGiftCard(int amountInCents);
        [DispId(8)]
        bool IssueGiftCardMidTid(string mid, string tid, int amountInCents);
        /// <summary>
        /// The version comes in three calls, each returning one part as a string.
        /// </summary>
        [DispId(9)]
        string VersionNumberMajor();
        [DispId(10)]
        string VersionNumberMinor();
        [DispId(11)]
        string VersionNumberPatch();
        /// <summary>
        /// Typed as object, so a COM client can pass any object or VARIANT, and the implementation
        /// decides how to read it.
        /// </summary>
        [DispId(12)]
        void SetPOSInformation(object posInformation);
    }

    /// <summary>
    /// Events of TerminalAdapter for COM clients.
    /// </summary>
    [Guid("B2D4F6A8-3C5E-4A17-9D0B-5E7F1C3A8D26")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ITerminalAdapterEvents
    {
        /// <summary>
        /// These DispIds count from 1 and are separate from ITerminalAdapter's.
        /// </summary>
        [DispId(1)]
        void ReceiptReturned(Receipt receipt);
        [DispId(2)]
        void TransactionCompleted(Transaction transactionDetails);
        [DispId(3)]
        void ErrorOccured(Error errorMessage);
        [DispId(4)]
        void TransactionStarted(TerminalAdapterMainForm form);
    }

    /// <summary>
    /// TerminalAdapter without its dialog: messages and questions go to the POS through
    /// ITerminalAdapterHeadlessEvents, and the POS answers and cancels here.
    /// </summary>
    [Guid("D8F0A2C4-6E3B-4D59-A1C7-9B2E4F6D0A83")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ITerminalAdapterHeadless : ITerminalAdapter
    {
        /// <summary>
        /// Continues after ITerminalAdapter's last DispId of 12, because reusing 1 to 12 here would
        /// clash with the inherited members.
        /// </summary>
        [DispId(13)]
        void AnswerQuestion(string answer);
        [DispId(14)]
        void AttemptCancel();
    }

    /// <summary>
    /// A separate COM interface whose DispIds count from 1; its claim methods return an
    /// ITransactionResult instead of a bool.
    /// </summary>
    [Guid("4A6C8E0B-2F5D-4B31-8C9A-7E1D3F5B2C07")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ITerminalAdapterEasyclaim
    {
        [DispId(1)]
        ITransactionResult BulkBillClaim(string payload, bool rightsAssigned);
        [DispId(2)]
        ITransactionResult BulkBillClaimMidTid(string merchantID, string terminalID, string payload, bool rightsAssigned);
        [DispId(3)]
        ITransactionResult FullyPaidClaim(string payload);
        [DispId(4)]
        ITransactionResult FullyPaidClaimMidTid(string merchantID, string terminalID, string payload);
        [DispId(5)]
        ITransactionResult PartPaidClaim(string payload);
        [DispId(6)]
        ITransactionResult PartPaidClaimMidTid(string merchantID, string terminalID, string payload);
        /// <summary>
        /// The same member as ITerminalAdapter.SetPOSInformation, but DispId 7 here, since each
        /// interface numbers its own members.
        /// </summary>
        [DispId(7)]
        void SetPOSInformation(object posInformation);
    }

    /// <summary>
    /// Runs a transaction in the transaction dialog and returns it once the dialog has closed.
    /// </summary>
    public interface ITerminalAdapterFormCreator
    {
        Transaction ProcessTransactionWithMainForm(TransactionRequest transactionRequest);
    }

    /// <summary>
    /// What the adapters write to the log about the calls a POS makes.
    /// </summary>
    public interface IAPILog
    {
        /// <summary>
        /// Two overloads: one records whether the request was accepted and one does not.
        /// </summary>
        void LogRequest(TransactionRequest transactionRequest, bool accepted, string interfaceName);
        void LogRequest(TransactionRequest transactionRequest, string interfaceName);
        void LogCompletedEvent(Transaction transaction);
        void LogEasyClaimComplete(Transaction transaction);
        void LogErrorEvent(Error error);
        void LogReceiptEvent(Receipt receipt);
        void LogMessageDisplayStatusEvent(string status);
        void LogQuestionAskedEvent(Question question);
        void LogReportRequest(ReconciliationReportRequest reportRequest);
        void LogReportResponse(IReport report);
        void LogSettlementRequest(Request settlementRequest);
        void LogSettlementResponse(ISettlementResult settlementResult);
        void LogCompletionRequest(CompletionRequest request);
        void LogCompletionResponse(ICompletionResult result, CompletionRequest request);
        void LogCompletedSync(Transaction transaction);
    }
}
