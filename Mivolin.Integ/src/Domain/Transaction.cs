/*
 * Holds the client-side state of one payment transaction: status, question, terminal and custom
 * messages, receipts, card and reference details, and any error. The XML transformer fills it in
 * from a server reply. Messages merges server-sent terminal messages with locally added custom
 * messages, placing each custom message after the message whose Guid it names, and rebuilds the
 * list on every read. Status and Result are free strings, and Completed, ResultObtained and
 * HasBeenStarted are derived from them. The Get methods mirror properties for COM clients, which
 * see only the ITransaction members.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.XPath;
using log4net;
using Mivolin.Common.Utility;
using Mivolin.Common.Utility.CompactFramework.Hacks;
using Mivolin.Integ.Domain.RequestManagers.Responses;

namespace Mivolin.Integ.Domain
{
    [ComVisible(true)]
    [Guid("3869DC56-A74C-4d14-929D-E3CB1116A258")]
    [ClassInterface(ClassInterfaceType.None)]
    public class Transaction : ITransaction
    {
        #region interface members

        [ComVisible(true)]
        public String GetCardType()
        {
            return CardType;
        }

        [ComVisible(true)]
        public String[] GetReceipts()
        {
            // Copies the receipt texts into a new array, one entry per receipt in stored order; an
            // empty receipt list gives an empty array.
            List<String> receipts = this.GetReceiptsAsStrings();
            return receipts.ToArray();
        }

        [ComVisible(true)]
        public String GetStatus()
        {
            return Status;
        }

        [ComVisible(true)]
        public String GetResult()
        {
            return Result;
        }

        [ComVisible(true)]
        public String GetTransactionReference()
        {
            return ReferenceNumber;
        }

        [ComVisible(true)]
        public String GetAuthorisationCode()
        {
            return AuthorisationCode;
        }
        [ComVisible(true)]
        public String GetEasyclaimTransactionID()
        {
            return easyclaimTransactionID;
        }

        [ComVisible(true)]
        public String GetTipCompletionReference()
        {
            return TipCompletionReference;
        }

        [ComVisible(true)]
        public String GetCompletionReference()
        {
            return CompletionReference;
        }

        public String GetID()
        {
            return ID;
        }

        private int _tipAmount = 0;
        public int TipAmount
        {
            get { return _tipAmount; }
            set { _tipAmount = value; }
        }

        public int GetTipAmount()
        {
            return _tipAmount;
        }

        private String _completionReference;
        public String CompletionReference
        {
            get { return _completionReference; }
            set { _completionReference = value; }
        }

        private String _tipCompletionReference;
        public String TipCompletionReference
        {
            get { return _tipCompletionReference; }
            set { _tipCompletionReference = value; }
        }

        private bool _isEasyclaim;
        public bool IsEasyclaim
        {
            get { return _isEasyclaim; }
            set { _isEasyclaim = value; }
        }

        private string _extraData;
        public string ExtraData
        {
            get { return _extraData; }
            set { _extraData = value; }
        }

        [ComVisible(true)]
        public String GetExtraData()
        {
            return _extraData;
        }
        #endregion interface members

        #region Constants
        /// <summary>
        /// Status and result values; inside this class only COMPLETE is tested, by Completed.
        /// </summary>
        public const String APPROVED = "APPROVED";
        public const String CANCELLED = "CANCELLED";
        public const String COMPLETE = "COMPLETE";
        public const String DECLINED = "DECLINED";
        public const String PENDING = "PENDING";
        public const String REVERSAL_FAILED = "REVERSAL_FAILED";
        public const String REVERSED = "REVERSED";
        #endregion

        #region private variables
        private List<String> _answers = new List<String>();
        private String _authorisationCode = String.Empty;
        private String _cardType = String.Empty;
        private List<CustomMessage> _customMessages = new List<CustomMessage>();
        private String _id = String.Empty;
        private List<Receipt> _receipts = new List<Receipt>();
        private String _referenceNumber = String.Empty;
        private String _result = String.Empty;
        private String _status = String.Empty;
        private List<Message> _terminalMessages = new List<Message>();
        private IList<Error> _updateErrorsSinceComplete = new List<Error>();
        private String easyclaimTransactionID = String.Empty;
        private Error _error;
        /// <summary>
        /// Kept in step with _question only by the Question setter, so assign the question through
        /// the property.
        /// </summary>
        private bool _hasQuesion;
        private Question _question;

        #endregion

        public Error Error
        {
            get { return _error; }
            set { _error = value; }
        }

        public IList<Error> UpdateErrorsSinceComplete
        {
            get { return _updateErrorsSinceComplete; }
            set { _updateErrorsSinceComplete = value; }
        }

        public List<Receipt> Receipts
        {
            get { return _receipts; }
            set { _receipts = value; }
        }

        public Receipt NewestReceipt
        {
            // Last receipt in the list, or the default (null for a reference type) when there are
            // none.
            get { return GetLatestItem(Receipts); }
        }

        public String Status
        {
            get { return _status; }
            set { _status = value; }
        }

        public String ID
        {
            get { return _id; }
            set { _id = value; }
        }


        public bool HasQuestion
        {
            get { return _hasQuesion; }
        }

        public Question Question
        {
            get { return _question; }
            set
            {
                _question = value;
                // A question counts only if its text is non-empty. The transformer always builds a
                // Question, so a reply with no question arrives as empty text and leaves
                // HasQuestion false.
                _hasQuesion = _question != null && !string.IsNullOrEmpty(_question.Text);
            }
        }

        public String Result
        {
            get { return _result; }
            set { _result = value; }
        }

        public bool Completed
        {
            // Exact, case-sensitive match with COMPLETE; any other status, APPROVED included, is
            // not completed.
            get { return Status == COMPLETE; }
        }

        public bool ResultObtained
        {
            // True once any non-empty result is present, whatever its value.
            get { return !string.IsNullOrEmpty(_result); }
        }

        public String CardType
        {
            get { return _cardType; }
            set { _cardType = value; }
        }

        public String ReferenceNumber
        {
            get { return _referenceNumber; }
            set { _referenceNumber = value; }
        }
        public String EasyclaimTransactionID
        {
            get 
            {
                return easyclaimTransactionID;
            }
            set
            {
                easyclaimTransactionID = value;
            }
        }

        public String AuthorisationCode
        {
            get { return _authorisationCode; }
            set { _authorisationCode = value; }
        }

        public List<Message> Messages
        {
            get
            {
                // A fresh list on every read, so editing the returned list does not change the
                // stored messages, and every read pays for a full rebuild.
                List<Message> allMessages = new List<Message>();
                allMessages.AddRange(TerminalMessages);
                foreach (CustomMessage cm in CustomMessages)
                {
                    // Each custom message is inserted right after the message with the matching
                    // Guid. Example: terminal messages A, B and a custom message bound to A give
                    // A, custom, B. With no match, the unbound placement rule picks the index.
                    int insertPosition = FindIndexOfMessageWithGuid(cm.MessageGuidToComeAfter, allMessages) + 1;
                    allMessages = InsertOrAppendMessage(allMessages, cm, insertPosition);
                }
                return allMessages;
            }
        }

        public String CurrentMessage
        {
            get
            {
                String text = String.Empty;
                // Text of the last terminal message only; custom messages are ignored, and the
                // result is an empty string when there are no terminal messages.
                Message message = GetLatestItem(TerminalMessages);
                if (message != null)
                    text = message.Text;
                return text;
            }
        }

        public List<Message> TerminalMessages
        {
            get { return _terminalMessages; }
            set { _terminalMessages = value; }
        }

        public List<String> TerminalMessagesStrings
        {
            // Appends one Message per string to the existing terminal messages instead of
            // replacing them; there is no getter.
            set
            {
                foreach (String result in value)
                    TerminalMessages.Add(new Message(result));
            }
        }

        public List<CustomMessage> CustomMessages
        {
            get { return _customMessages; }
            set { _customMessages = value; }
        }

        private List<Message> InsertOrAppendMessage(List<Message> allMessages, CustomMessage customMessage, int indexToInsertAt)
        {
            // An index at or past the end appends, so a position one past the last message still
            // works.
            if (indexToInsertAt < allMessages.Count)
                allMessages.Insert(indexToInsertAt, customMessage);
            else
                allMessages.Add(customMessage);
            return allMessages;
        }

        private int FindIndexOfMessageWithGuid(Guid guid, IList<Message> messages)
        {
            // When Guids repeat, the first match wins.
            for (int i = 0; i < messages.Count; i++)
            {
                if (messages[i].Guid == guid)
                    return i;
            }
            // No message has the wanted Guid, so the placement depends on where the first
            // non-custom message sits.
            return FindNextPlaceToInsertUnBoundCustomMessage(messages);
        }

        private int FindNextPlaceToInsertUnBoundCustomMessage(IList<Message> messages)
        {
            // Returns the index just before the first message whose exact type is not
            // CustomMessage. If the list is empty or every message is a CustomMessage, it returns
            // Count. Example: [T1, T2] returns -1, and the caller adds 1, so the custom message is
            // inserted at the front.
            for (int i = 0; i < messages.Count; i++)
            {
                if (messages[i].GetType() != typeof(CustomMessage))
                    return i - 1;
            }
            return messages.Count;
        }

        private List<String> GetReceiptsAsStrings()
        {
            List<String> result = new List<String>();
            foreach (Receipt receipt in Receipts)
                result.Add(receipt.Text);
            return result;
        }

        private static T GetLatestItem<T>(IList<T> list)
        {
            // default(T) is null for reference types, so a null or empty list gives null.
            var result = default(T);
            if (list != null && list.Count > 0)
                result = list[list.Count - 1];
            return result;
        }

        public void MergeTerminalMessages(List<Message> existingMessages)
        {
            // Copies Guids position by position from the earlier messages onto the merged list;
            // extra messages on either side keep their own Guids. Messages builds a new list on
            // each access, but the Message objects in it are the stored ones, so each assignment
            // persists.
            for (int i = 0; i < existingMessages.Count && i < Messages.Count; i++)
                Messages[i].Guid = existingMessages[i].Guid;
        }

        public bool HasBeenStarted()
        {
            // Any non-empty status, whatever its value, counts as started.
            return !string.IsNullOrEmpty(Status);
        }

        public String PreviousMessages()
        {
            String previousMessages = string.Empty;
            if (this.Messages != null)
            {
                List<Message> allMessages = Messages;
                // With one message or none, nothing comes before the one on display, so the result
                // is an empty string.
                if (allMessages.Count > 1)
                {
                    // Forget the message being displayed as a main message
                    allMessages.RemoveAt(allMessages.Count - 1);
                    // Lists the messages newest first, each followed by a newline. Removing and
                    // reversing here only touch the copy that Messages returned.
                    allMessages.Reverse();
                    foreach (Message message in allMessages)
                        previousMessages += message.Text + Env.NewLine;
                }
            }
            return previousMessages;
        }

        public void AddCustomMessage(String messageText)
        {
            CustomMessage customMessage;
            // When custom messages already exist, the new one is bound to the Guid of the current
            // last merged message so it follows that message. The first custom message gets a
            // fresh Guid that matches nothing, so it falls to the unbound placement rule.
            if (this.CustomMessages != null && this.CustomMessages.Count > 0)
                customMessage = new CustomMessage(this.Messages[this.Messages.Count - 1].Guid, messageText);
            else
                customMessage = new CustomMessage(Guid.NewGuid(), messageText);
            this.CustomMessages.Add(customMessage);
        }

        public bool ErrorOccurred()
        {
            return _error != null;
        }

        public String Summary()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("TxnID: {0}", ID);
            sb.AppendFormat(", Status: {0}", Status);
            if (HasQuestion)
            {
                // The question and its answers appear only when HasQuestion is true, with the
                // answers quoted and space separated inside brackets.
                sb.AppendFormat(", Question: '{0}', Answers: [", Question.Text);
                foreach (String answer in Question.Answers)
                    sb.AppendFormat("'{0}' ", answer);
                sb.Append("], ");
            }
            else
                sb.Append(", ");

            if (!String.IsNullOrEmpty(CurrentMessage))
                sb.AppendFormat("Latest Message: '{0}'", CurrentMessage);

            if (Receipts.Count > 0)
                sb.AppendFormat(", {0} Receipt(s) Present", Receipts.Count);

            if (!string.IsNullOrEmpty(CardType))
                sb.AppendFormat(", Card Type: {0}", CardType);

            if (!String.IsNullOrEmpty(ReferenceNumber))
                sb.AppendFormat(", Ref No: {0}", ReferenceNumber);

            if (!String.IsNullOrEmpty(AuthorisationCode))
                sb.AppendFormat(", Auth Code: {0}", AuthorisationCode);

            if (!String.IsNullOrEmpty(EasyclaimTransactionID))
                sb.AppendFormat(", Easyclaim Tran ID: {0}", EasyclaimTransactionID);

            // A tip of zero is omitted; the transformer also gives zero for a missing or
            // unparsable tip.
            if (TipAmount > 0)
                sb.AppendFormat(", Tip Amount: {0}", TipAmount);

            if (!String.IsNullOrEmpty(TipCompletionReference))
                sb.AppendFormat(", Tip Completion Ref: {0}", TipCompletionReference);

            if (!String.IsNullOrEmpty(CompletionReference))
                sb.AppendFormat(", Completion Ref: {0}", CompletionReference);

            if (!String.IsNullOrEmpty(Result))
                sb.AppendFormat(", Result: {0}", Result);
            return sb.ToString();
        }

    }
}
