/*
 * The eleven kinds of request the library handles, covering transaction start and cancel, update,
 * input, pairing, terminal information, reports, settlement and tab operations; values run 0 to 10
 * in declaration order.
 */
namespace Mivolin.Integ.Domain
{
    /// <summary>
    /// Possible types to filter requests.
    /// </summary>
    public enum MivolinRequestType
    {
        [System.Runtime.InteropServices.ComVisible(true)]
        StartTransaction, 
        [System.Runtime.InteropServices.ComVisible(true)]
        Cancel, 
        [System.Runtime.InteropServices.ComVisible(true)]
        Update, 
        [System.Runtime.InteropServices.ComVisible(true)]
        Input, 
        [System.Runtime.InteropServices.ComVisible(true)]
        Pairing, 
        [System.Runtime.InteropServices.ComVisible(true)]
        TerminalInformation, 
        [System.Runtime.InteropServices.ComVisible(true)]
        ReconciliationReport, 
        [System.Runtime.InteropServices.ComVisible(true)]
        ManualSettlement, 
        /// <summary>
        /// Add any new kind after VoidTab, because inserting one earlier shifts the number of every
        /// member that follows it.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        TipCompletion,
        [System.Runtime.InteropServices.ComVisible(true)]
        CloseTab,
        [System.Runtime.InteropServices.ComVisible(true)]
        VoidTab
    }
}
