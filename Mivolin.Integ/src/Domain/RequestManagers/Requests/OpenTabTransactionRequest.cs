/*
 * Starts a tab with a spending limit. The limit goes into the request parameters, the log line
 * and, as dollars, the start message. Without MID and TID the request carries no merchant
 * information.
 */
using System;
using Mivolin.Common.Utility;

#pragma warning disable 1591

namespace Mivolin.Integ.Domain.RequestManagers.Requests
{
    public class OpenTabTransactionRequest : TransactionRequest
    {
        private readonly long _tabLimit;

        public OpenTabTransactionRequest(string mid, string tid, long tabLimit, POSInformation posInformation)
        {
            _tabLimit = tabLimit;
            _merchantID = mid;
            _terminalID = tid;
            _posInformation = posInformation;
        }

        public OpenTabTransactionRequest(long tabLimit, POSInformation posInformation)
        {
            _tabLimit = tabLimit;
            _posInformation = posInformation;
        }

        public override StartRequestType TransactionType
        {
            get { return StartRequestType.OpenTab; }
        }

        public override string RequestParameters
        {
            // Limit 5000 with integrated receipt on gives
            // type=openTab&tabLimit=5000&integratedReceipt=true&returnExtraDataOnCompletion=true.
            // No tip data is requested, unlike the standard transaction parameters.
            get { return string.Format("type=openTab&tabLimit={0}&integratedReceipt={1}&returnExtraDataOnCompletion=true", _tabLimit, IntegratedReceipt.ToString().ToLower()); }
        }

        public override string Description
        {
            get { return "Open Tab"; }
        }

        public override string CustomMessage
        {
            get { return string.Format("Open tab started - Tab limit: {0}", Format.ToDollars(_tabLimit)); }
        }

        public long TabLimit
        {
            get { return _tabLimit; }
        }

        public override string LogMessagePiece()
        {
            return string.Format("Tab Limit: {0}", _tabLimit);
        }
    }
}
#pragma warning restore 1591
