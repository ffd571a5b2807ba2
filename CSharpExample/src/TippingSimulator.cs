using System;
using System.Windows.Forms;
using Mivolin.Integ;
using Mivolin.Integ.Domain;

namespace CSharpExample
{
  /// <summary>
  /// Completes a tip on an earlier purchase, by the tip completion reference the purchase returned.
  /// </summary>
  public partial class TippingSimulator : Form
  {
    public TippingSimulator()
    {
      InitializeComponent();
    }

    private void _btnCompleteTip_Click(object sender, EventArgs e)
    {
      int tipAmount = Convert.ToInt32(double.Parse(_txtTipAmount.Text));
      ITipCompletionResult result = new TerminalAdapterTipping().CompleteTip(_txtReference.Text, tipAmount);

      if (result.ErrorOccurred())
        MessageBox.Show(string.Format("Error occurred during Tip Completion: {0}", result.GetError().GetErrorMessage()));
      else
        MessageBox.Show(string.Format("Tip Completion Result: {0}", result.GetResult()));
    }
  }
}
