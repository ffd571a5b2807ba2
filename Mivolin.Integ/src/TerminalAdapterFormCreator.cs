/*
 * Runs one transaction request through a new topmost main form shown modally. The calling thread
 * is held until the form closes, after which the Transaction the form holds is returned.
 */
using Mivolin.Common.Utility;
using Mivolin.Integ.UI;
using Mivolin.Integ.Domain.RequestManagers.Requests;
using Mivolin.Integ.Domain;

namespace Mivolin.Integ
{
	/// <summary>	Point of sale TerminalAdapterFormCreator. 	</summary>
    public class TerminalAdapterFormCreator : ITerminalAdapterFormCreator
    {
		public Transaction ProcessTransactionWithMainForm(TransactionRequest transactionRequest)
		{
			TerminalAdapterMainForm terminalAdapterMainForm = CreateMainForm();
			// Set before ShowDialog so the form has the request when it opens.
			terminalAdapterMainForm.TransactionRequest = transactionRequest;
			terminalAdapterMainForm.ShowDialog();
			return terminalAdapterMainForm.Transaction;
		}

		private static TerminalAdapterMainForm CreateMainForm()
		{
			TerminalAdapterMainForm terminalAdapterMainForm = new TerminalAdapterMainForm();
			terminalAdapterMainForm.TopMost = true;
			terminalAdapterMainForm.TopLevel = true;
			return terminalAdapterMainForm;
		}
    }
}
