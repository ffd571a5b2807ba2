/*
 * Starts a purchase or refund with an amount and, for purchases, a cash-out amount. The overloaded
 * constructors chain to the full one, filling in empty MID/TID and a zero cash-out when these are
 * omitted. RequestParameters, CustomMessage and LogMessagePiece each branch on whether the type is
 * Purchase, treating every other type as a refund.
 */
using System;
using Mivolin.Common.Utility;

#pragma warning disable 1591

namespace Mivolin.Integ.Domain.RequestManagers.Requests
{
    public class StandardTransactionRequest : TransactionRequest
    {
        private long _cashOutAmount;
        private long _transactionAmount;
        private readonly StartRequestType _transactionType;

        public StandardTransactionRequest(StartRequestType transactionType, string mid, string tid, long transactionAmount,
                                          long cashOutAmount, POSInformation posInformation)
        {
            _transactionType = transactionType;
            _merchantID = mid;
            _terminalID = tid;
            _transactionAmount = transactionAmount;
            _cashOutAmount = cashOutAmount;
            _posInformation = posInformation;
        }

        public StandardTransactionRequest(StartRequestType transactionType, string mid, string tid,
                                          long transactionAmount, POSInformation posInformation)
            : this(transactionType, mid, tid, transactionAmount, 0, posInformation)
        {
        }

        public StandardTransactionRequest(StartRequestType transactionType, long transactionAmount,
                                          POSInformation posInformation)
            : this(transactionType, string.Empty, string.Empty, transactionAmount, 0, posInformation)
        {
        }

        /// <summary>
        /// Int amounts widen to long through the chained constructor; this overload also uses empty
        /// MID and TID.
        /// </summary>
        public StandardTransactionRequest(StartRequestType transactionType, int transactionAmount,
                                          int cashoutAmount, POSInformation posInformation)
            : this(transactionType, string.Empty, string.Empty, transactionAmount, cashoutAmount, posInformation)
        {
        }

        public override StartRequestType TransactionType
        {
            get { return _transactionType; }
        }

        public override string RequestParameters
        {
            get
            {
                // The trailing & lets the amount pairs be appended directly. Purchase with 1000
                // and 200 and receipts on gives
                // type=purchase&integratedReceipt=true&returnTipDataOnCompletion=true&returnExtraDataOnCompletion=true&purchaseAmount=1000&cashoutAmount=200.
                string requestParams = "type={0}&integratedReceipt={1}&returnTipDataOnCompletion=true&returnExtraDataOnCompletion=true&";
                requestParams = string.Format(requestParams, _transactionType.ToString().ToLower(),
                                              IntegratedReceipt.ToString().ToLower());
                // Any type other than Purchase sends refundAmount only, and its cash-out is not
                // included.
                if (_transactionType == StartRequestType.Purchase)
                    requestParams += string.Format("purchaseAmount={0}&cashoutAmount={1}", TransactionAmount, CashOutAmount);
                else
                    requestParams += string.Format("refundAmount={0}", TransactionAmount);
                return requestParams;
            }
        }

        public override string Description
        {
            // The enum name itself, e.g. "Purchase".
            get { return _transactionType.ToString(); }
        }

        public override string CustomMessage
        {
            get
            {
                return _transactionType == StartRequestType.Purchase ?
                string.Format("Purchase started - Amount: {0}, Cashout: {1}", Format.ToDollars(TransactionAmount), Format.ToDollars(CashOutAmount)) :
                string.Format("Refund started - Amount: {0}", Format.ToDollars(TransactionAmount));
            }
        }

        public override string LogMessagePiece()
        {
            var piece = string.Format("Amount: {0}", TransactionAmount);
            if (_transactionType == StartRequestType.Purchase)
                piece += string.Format(", Cashout: {0}", CashOutAmount);
            return piece;
        }

        /// <summary>
        /// Both amounts can change after construction, and the parameters and messages read the
        /// current values.
        /// </summary>
        public long TransactionAmount
        {
            get { return _transactionAmount; }
            set { _transactionAmount = value; }
        }

        public long CashOutAmount
        {
            get { return _cashOutAmount; }
            set { _cashOutAmount = value; }
        }
    }
}
#pragma warning restore 1591
