/*
 * Runs one transaction as a dialog. Loading reports TransactionStarted and hands the request to
 * MainPresenter, which calls back through ITerminalAdapterView, so callbacks that touch controls
 * go through OnUIThread. Each question gets one button per answer, and a signature question is
 * answered yes when its timer runs out. The _finished and _cancelInProgress flags decide what the
 * single Cancel button does, and each receipt, completion or error is reported to the request's
 * background worker.
 */
using System;
using System.Windows.Forms;
using Mivolin.Integ.Domain;
using Mivolin.Integ.Domain.RequestManagers.Requests;
using Mivolin.Integ.Domain.Utilities;
using Mivolin.Integ.Presenters;

namespace Mivolin.Integ.UI
{
    /// <summary>
    /// The transaction dialog: it runs one transaction through MainPresenter, shows its progress
    /// and questions, and reports receipts, errors and completion to the request's worker.
    /// </summary>
    public partial class TerminalAdapterMainForm : PresentedForm<MainPresenter>, ITerminalAdapterView
    {
        /// <summary>
        /// The value is in milliseconds, as Timer.Interval expects: 60000 ms gives the user 60
        /// seconds to answer a signature question before it is answered yes.
        /// </summary>
        private const int SIGNATURE_TIMEOUT = 60000;

        private TransactionRequest _transactionRequest;
        private Transaction _transaction;
        /// <summary>
        /// Set when a cancel has been asked of the presenter and cleared by CancelFinished; while
        /// it is set, another click takes the CancelClickedWhenUnhooked path.
        /// </summary>
        private bool _cancelInProgress;
        /// <summary>
        /// Set by completion or by the first error. Afterwards the Cancel button only closes the
        /// dialog, and later errors are ignored.
        /// </summary>
        private bool _finished;

        public TerminalAdapterMainForm()
        {
            InitializeComponent();
            _signatureTimer.Interval = SIGNATURE_TIMEOUT;
        }

        public TransactionRequest TransactionRequest
        {
            get { return _transactionRequest; }
            set
            {
                _transactionRequest = value;
                _lblRequest.Text = value.Description;
            }
        }

        /// <summary>
        /// The transaction as it ended, carrying the error when one ended it.
        /// </summary>
        public Transaction Transaction
        {
            // Until completion or an error stores _transaction, this falls back to the presenter's
            // transaction in progress.
            get { return _transaction ?? Presenter.Transaction; }
        }

        public string PreviousMessages
        {
            set { OnUIThread(() => _txtPreviousMessages.Text = value); }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ReportEvent(MivolinEvent.TransactionStarted, this);
            Presenter.StartTransactionOperation(TransactionRequest);
        }

        public void DisplayStatus(string statusMessage)
        {
            OnUIThread(() => _lblStatus.Text = statusMessage);
        }

        public void DisplayQuestion(IQuestion question)
        {
            OnUIThread(() =>
            {
                if (_pnlQuestion.Visible && _lblQuestion.Text == question.GetText())
                    return;
                RemoveAnswerButtons();
                _lblQuestion.Text = question.GetText();
                foreach (string answer in question.GetAnswers())
                {
                    // The button's Name is "_btnAnswer" followed by the answer text, for example
                    // "_btnAnswerYES" or "_btnAnswerTry Again"; the tests find buttons by that
                    // name.
                    var button = new Button { Text = answer, AutoSize = true, Name = "_btnAnswer" + answer };
                    string chosen = answer;
                    button.Click += (sender, e) => AnswerClicked(chosen);
                    _pnlAnswers.Controls.Add(button);
                }
                _pnlQuestion.Visible = true;
                Receipt receipt = Presenter.Transaction.NewestReceipt;
                // The timer only runs for a question asked while the newest receipt needs a
                // signature and the question is not in its error state.
                if (!question.IsInErrorState() && receipt != null && receipt.SignatureRequired)
                    _signatureTimer.Start();
            });
        }

        public void RemoveQuestion()
        {
            OnUIThread(() =>
            {
                _signatureTimer.Stop();
                _pnlQuestion.Visible = false;
                _lblQuestion.Text = string.Empty;
                RemoveAnswerButtons();
            });
        }

        public void NewReceiptReady(Receipt receipt)
        {
            ReportEvent(MivolinEvent.ReceiptReturned, receipt);
        }

        public void TransactionComplete(Transaction transaction)
        {
            OnUIThread(() =>
            {
                _finished = true;
                _transaction = transaction;
                ReportEvent(MivolinEvent.TransactionComplete, transaction);
                Close();
            });
        }

        /// <summary>
        /// The error ends the transaction; the dialog shows it until the user closes it.
        /// </summary>
        public void ErrorOccurred(Error error)
        {
            OnUIThread(() =>
            {
                if (_finished)
                    return;
                _finished = true;
                _signatureTimer.Stop();
                _pnlQuestion.Visible = false;
                // The presenter's transaction is kept and tagged with the error, so the
                // Transaction property returns it with its error after the dialog closes.
                _transaction = Presenter.Transaction;
                error.TransactionID = _transaction.ID;
                _transaction.Error = error;
                _lblStatus.Text = error.ErrorMessage;
                _btnCancel.Text = "Close";
                _btnCancel.Enabled = true;
                ReportEvent(MivolinEvent.ErrorOccurred, error);
            });
        }

        public void CancelFinished()
        {
            _cancelInProgress = false;
        }

        public void CancelButtonEnabled()
        {
            OnUIThread(() => _btnCancel.Enabled = true);
        }

        private void AnswerClicked(string answer)
        {
            // The question is hidden and the signature timer stopped before the presenter is told,
            // so the timer cannot answer a second time.
            RemoveQuestion();
            Presenter.AnswerQuestion(answer);
        }

        private void _btnCancel_Click(object sender, EventArgs e)
        {
            // There are three cases. After the end, the button closes the dialog. While a cancel
            // is pending, a further click goes to CancelClickedWhenUnhooked. Otherwise a first
            // cancel is attempted.
            if (_finished)
                Close();
            else if (_cancelInProgress)
                Presenter.CancelClickedWhenUnhooked();
            else
            {
                _cancelInProgress = true;
                Presenter.AttemptCancel();
            }
        }

        private void _signatureTimer_Tick(object sender, EventArgs e)
        {
            RemoveQuestion();
            Presenter.AutomaticallyAnswerYes();
        }

        private void RemoveAnswerButtons()
        {
            // Disposing a control removes it from its parent's collection, so the first entry is
            // taken each time until none remain.
            while (_pnlAnswers.Controls.Count > 0)
                _pnlAnswers.Controls[0].Dispose();
        }

        private void ReportEvent(MivolinEvent mivolinEvent, object payload)
        {
            // The event's enum value travels as the progress percentage argument, and the payload
            // as the user state.
            TransactionRequest.BackgroundWorkerToReportEventsTo.ReportProgress((int)mivolinEvent, payload);
        }

        /// <summary>
        /// The presenter calls back from its workers' threads; the controls are changed on the
        /// dialog's own.
        /// </summary>
        private void OnUIThread(Action action)
        {
            if (InvokeRequired)
                BeginInvoke(action);
            else
                action();
        }
    }
}
