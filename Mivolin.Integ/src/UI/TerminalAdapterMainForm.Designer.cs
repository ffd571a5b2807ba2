namespace Mivolin.Integ.UI
{
    partial class TerminalAdapterMainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._lblRequest = new System.Windows.Forms.Label();
            this._lblStatus = new System.Windows.Forms.Label();
            this._pnlQuestion = new System.Windows.Forms.Panel();
            this._pnlAnswers = new System.Windows.Forms.FlowLayoutPanel();
            this._lblQuestion = new System.Windows.Forms.Label();
            this._lblPreviousMessages = new System.Windows.Forms.Label();
            this._txtPreviousMessages = new System.Windows.Forms.TextBox();
            this._btnCancel = new System.Windows.Forms.Button();
            this._signatureTimer = new System.Windows.Forms.Timer(this.components);
            this._pnlQuestion.SuspendLayout();
            this.SuspendLayout();
            // 
            // _lblRequest
            // 
            this._lblRequest.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblRequest.Location = new System.Drawing.Point(12, 9);
            this._lblRequest.Name = "_lblRequest";
            this._lblRequest.Size = new System.Drawing.Size(360, 20);
            this._lblRequest.TabIndex = 0;
            // 
            // _lblStatus
            // 
            this._lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblStatus.Location = new System.Drawing.Point(12, 35);
            this._lblStatus.Name = "_lblStatus";
            this._lblStatus.Size = new System.Drawing.Size(360, 50);
            this._lblStatus.TabIndex = 1;
            // 
            // _pnlQuestion
            // 
            this._pnlQuestion.Controls.Add(this._pnlAnswers);
            this._pnlQuestion.Controls.Add(this._lblQuestion);
            this._pnlQuestion.Location = new System.Drawing.Point(12, 88);
            this._pnlQuestion.Name = "_pnlQuestion";
            this._pnlQuestion.Size = new System.Drawing.Size(360, 92);
            this._pnlQuestion.TabIndex = 2;
            this._pnlQuestion.Visible = false;
            // 
            // _pnlAnswers
            // 
            this._pnlAnswers.Location = new System.Drawing.Point(0, 54);
            this._pnlAnswers.Name = "_pnlAnswers";
            this._pnlAnswers.Size = new System.Drawing.Size(360, 36);
            this._pnlAnswers.TabIndex = 1;
            // 
            // _lblQuestion
            // 
            this._lblQuestion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblQuestion.Location = new System.Drawing.Point(0, 0);
            this._lblQuestion.Name = "_lblQuestion";
            this._lblQuestion.Size = new System.Drawing.Size(360, 52);
            this._lblQuestion.TabIndex = 0;
            // 
            // _lblPreviousMessages
            // 
            this._lblPreviousMessages.AutoSize = true;
            this._lblPreviousMessages.Location = new System.Drawing.Point(12, 186);
            this._lblPreviousMessages.Name = "_lblPreviousMessages";
            this._lblPreviousMessages.Size = new System.Drawing.Size(101, 13);
            this._lblPreviousMessages.TabIndex = 3;
            this._lblPreviousMessages.Text = "Previous Messages:";
            // 
            // _txtPreviousMessages
            // 
            this._txtPreviousMessages.Location = new System.Drawing.Point(12, 202);
            this._txtPreviousMessages.Multiline = true;
            this._txtPreviousMessages.Name = "_txtPreviousMessages";
            this._txtPreviousMessages.ReadOnly = true;
            this._txtPreviousMessages.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this._txtPreviousMessages.Size = new System.Drawing.Size(360, 110);
            this._txtPreviousMessages.TabIndex = 4;
            this._txtPreviousMessages.TabStop = false;
            // 
            // _btnCancel
            // 
            this._btnCancel.Enabled = false;
            this._btnCancel.Location = new System.Drawing.Point(297, 322);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(75, 23);
            this._btnCancel.TabIndex = 5;
            this._btnCancel.Text = "Cancel";
            this._btnCancel.UseVisualStyleBackColor = true;
            this._btnCancel.Click += new System.EventHandler(this._btnCancel_Click);
            // 
            // _signatureTimer
            // 
            this._signatureTimer.Tick += new System.EventHandler(this._signatureTimer_Tick);
            // 
            // TerminalAdapterMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 364);
            this.ControlBox = false;
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._txtPreviousMessages);
            this.Controls.Add(this._lblPreviousMessages);
            this.Controls.Add(this._pnlQuestion);
            this.Controls.Add(this._lblStatus);
            this.Controls.Add(this._lblRequest);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "TerminalAdapterMainForm";
            this.ShowInTaskbar = false;
            this.Text = "Mivolin Terminal Adapter";
            this._pnlQuestion.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label _lblRequest;
        private System.Windows.Forms.Label _lblStatus;
        private System.Windows.Forms.Panel _pnlQuestion;
        private System.Windows.Forms.FlowLayoutPanel _pnlAnswers;
        private System.Windows.Forms.Label _lblQuestion;
        private System.Windows.Forms.Label _lblPreviousMessages;
        private System.Windows.Forms.TextBox _txtPreviousMessages;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.Timer _signatureTimer;
    }
}
