/*
 * Runs manual settlement on request. ManuallySettleMidTid wraps the merchant and terminal IDs in a
 * Request, logs it, passes it to the settlement presenter, and logs and returns the result.
 * ManuallySettle calls it with both IDs empty. The presenter is resolved once in the constructor,
 * after the IoC container is rebuilt.
 */
using System;
using System.Runtime.InteropServices;
using Mivolin.Common.Utility;
using Mivolin.Integ.Domain;
using Mivolin.Integ.Domain.RequestManagers.Requests;
using Mivolin.Integ.Presenters;

namespace Mivolin.Integ
{
	/// <summary>	Point of sale terminal adapter API methods to initiate manual settlements. 	</summary>
    [ComVisible(true)]
    [Guid("08270BF4-E4E1-4BB1-8DF4-62DA25C70AB2")]
    [ClassInterface(ClassInterfaceType.None)]
    public class TerminalAdapterSettlement : ITerminalAdapterSettlement
    {
        #region Private Fields
        private ISettlementPresenter _presenter;
        private IAPILog _logger;
        #endregion
        
        #region Constructors

        /// <summary>	Initialize the TerminalAdapterSettlement.	</summary>
        public TerminalAdapterSettlement()
        {
            // Required before ManuallySettleMidTid, which uses _presenter directly.
            InitialisePresenter();
        }
        #endregion

        #region Public Methods
        public ISettlementResult ManuallySettle()
        {
            // Same path as the MidTid variant, with both IDs empty.
            return ManuallySettleMidTid(string.Empty, string.Empty);            
        }

        public ISettlementResult ManuallySettleMidTid(string merchantID, string terminalID)
        {
            Request request = new Request(merchantID, terminalID);
            Logger.LogSettlementRequest(request);
            ISettlementResult response = _presenter.ManuallySettle(request);
            Logger.LogSettlementResponse(response);
            return response;
        }
		#endregion


        #region Private Methods

        private IAPILog Logger
        {
            get
            {
                if (_logger == null)
                    _logger = new APILogger();
                return _logger;
            }
        }

        /// <summary>	Initialise the presenter.   </summary>
        private void InitialisePresenter()
        {
            // Installs a newly built container before resolving the presenter from it.
            IoC.Initialise(new ContainerBuilder().Build()); 
            _presenter = IoC.ResolvePresenter<SettlementPresenter>(this);
        }
        #endregion
        
    }
}
