using System;
using System.Windows.Forms;
using Mivolin.Integ;
using Mivolin.Integ.Domain;

namespace CSharpExample
{
  /// <summary>
  /// A POS over the headless adapter: it shows the terminal's messages and questions itself.
  /// </summary>
  public partial class HeadlessSimulator : Form
  {
    private readonly TerminalAdapterHeadless _adapter;

    public HeadlessSimulator()
    {
      InitializeComponent();
      _adapter = new TerminalAdapterHeadless(new POSInformation("ACME", "ACME POS", "1.2.3", "123 Happy Lane"));
      // The adapter raises its events on worker threads; the form is changed on its own.
      _adapter.NewMessage += message => OnUIThread(() => _lstMessages.Items.Add(message));
      _adapter.QuestionAsked += question => OnUIThread(() => ShowQuestion(question));
      _adapter.ReceiptReturned += receipt => OnUIThread(() => PosSimulator.ReceiptReturned(receipt));
      _adapter.TransactionCompleted += transaction => OnUIThread(() => { ClearQuestion(); PosSimulator.TransactionCompleted(transaction); });
      _adapter.ErrorOccured += error => OnUIThread(() => { ClearQuestion(); PosSimulator.ErrorOccured(error); });
    }

    private void _btnPurchase_Click(object sender, EventArgs e)
    {
      _lstMessages.Items.Clear();
      _adapter.Purchase(Convert.ToInt32(double.Parse(_txtAmount.Text)), Convert.ToInt32(double.Parse(_txtCashOut.Text)));
    }

    private void _btnRefund_Click(object sender, EventArgs e)
    {
      _lstMessages.Items.Clear();
      _adapter.Refund(Convert.ToInt32(double.Parse(_txtAmount.Text)));
    }

    private void _btnCancel_Click(object sender, EventArgs e)
    {
      _adapter.AttemptCancel();
    }

    /// <summary>
    /// The question is asked again on every update until it is answered, so it is shown once.
    /// </summary>
    private void ShowQuestion(Question question)
    {
      if (_lblQuestion.Text == question.Text)
        return;
      ClearQuestion();
      _lblQuestion.Text = question.Text;
      foreach (string answer in question.Answers)
      {
        var button = new Button { Text = answer, AutoSize = true, Name = "_btnAnswer" + answer };
        button.Click += (sender, e) => { ClearQuestion(); _adapter.AnswerQuestion(((Button)sender).Text); };
        _pnlAnswers.Controls.Add(button);
      }
    }

    private void ClearQuestion()
    {
      _lblQuestion.Text = string.Empty;
      while (_pnlAnswers.Controls.Count > 0)
        _pnlAnswers.Controls[0].Dispose();
    }

    private void OnUIThread(Action action)
    {
      BeginInvoke(action);
    }
  }
}
