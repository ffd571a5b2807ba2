namespace CSharpExample
{
  partial class HeadlessSimulator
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
      this._lblAmount = new System.Windows.Forms.Label();
      this._txtAmount = new System.Windows.Forms.TextBox();
      this.label1 = new System.Windows.Forms.Label();
      this._txtCashOut = new System.Windows.Forms.TextBox();
      this._btnPurchase = new System.Windows.Forms.Button();
      this._btnRefund = new System.Windows.Forms.Button();
      this._btnCancel = new System.Windows.Forms.Button();
      this.label2 = new System.Windows.Forms.Label();
      this._lstMessages = new System.Windows.Forms.ListBox();
      this._lblQuestion = new System.Windows.Forms.Label();
      this._pnlAnswers = new System.Windows.Forms.FlowLayoutPanel();
      this.SuspendLayout();
      // 
      // _lblAmount
      // 
      this._lblAmount.AutoSize = true;
      this._lblAmount.Location = new System.Drawing.Point(12, 15);
      this._lblAmount.Name = "_lblAmount";
      this._lblAmount.Size = new System.Drawing.Size(46, 13);
      this._lblAmount.TabIndex = 0;
      this._lblAmount.Text = "Amount:";
      // 
      // _txtAmount
      // 
      this._txtAmount.Location = new System.Drawing.Point(72, 12);
      this._txtAmount.Name = "_txtAmount";
      this._txtAmount.Size = new System.Drawing.Size(100, 20);
      this._txtAmount.TabIndex = 1;
      this._txtAmount.Text = "10008";
      this._txtAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(12, 41);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(54, 13);
      this.label1.TabIndex = 2;
      this.label1.Text = "Cash Out:";
      // 
      // _txtCashOut
      // 
      this._txtCashOut.Location = new System.Drawing.Point(72, 38);
      this._txtCashOut.Name = "_txtCashOut";
      this._txtCashOut.Size = new System.Drawing.Size(100, 20);
      this._txtCashOut.TabIndex = 3;
      this._txtCashOut.Text = "0";
      this._txtCashOut.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // _btnPurchase
      // 
      this._btnPurchase.Location = new System.Drawing.Point(190, 10);
      this._btnPurchase.Name = "_btnPurchase";
      this._btnPurchase.Size = new System.Drawing.Size(83, 23);
      this._btnPurchase.TabIndex = 4;
      this._btnPurchase.Text = "Purchase";
      this._btnPurchase.UseVisualStyleBackColor = true;
      this._btnPurchase.Click += new System.EventHandler(this._btnPurchase_Click);
      // 
      // _btnRefund
      // 
      this._btnRefund.Location = new System.Drawing.Point(190, 36);
      this._btnRefund.Name = "_btnRefund";
      this._btnRefund.Size = new System.Drawing.Size(83, 23);
      this._btnRefund.TabIndex = 5;
      this._btnRefund.Text = "Refund";
      this._btnRefund.UseVisualStyleBackColor = true;
      this._btnRefund.Click += new System.EventHandler(this._btnRefund_Click);
      // 
      // _btnCancel
      // 
      this._btnCancel.Location = new System.Drawing.Point(282, 10);
      this._btnCancel.Name = "_btnCancel";
      this._btnCancel.Size = new System.Drawing.Size(75, 23);
      this._btnCancel.TabIndex = 6;
      this._btnCancel.Text = "Cancel";
      this._btnCancel.UseVisualStyleBackColor = true;
      this._btnCancel.Click += new System.EventHandler(this._btnCancel_Click);
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(12, 70);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(58, 13);
      this.label2.TabIndex = 7;
      this.label2.Text = "Messages:";
      // 
      // _lstMessages
      // 
      this._lstMessages.FormattingEnabled = true;
      this._lstMessages.Location = new System.Drawing.Point(12, 86);
      this._lstMessages.Name = "_lstMessages";
      this._lstMessages.Size = new System.Drawing.Size(345, 121);
      this._lstMessages.TabIndex = 8;
      // 
      // _lblQuestion
      // 
      this._lblQuestion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this._lblQuestion.Location = new System.Drawing.Point(12, 215);
      this._lblQuestion.Name = "_lblQuestion";
      this._lblQuestion.Size = new System.Drawing.Size(345, 30);
      this._lblQuestion.TabIndex = 9;
      // 
      // _pnlAnswers
      // 
      this._pnlAnswers.Location = new System.Drawing.Point(12, 248);
      this._pnlAnswers.Name = "_pnlAnswers";
      this._pnlAnswers.Size = new System.Drawing.Size(345, 32);
      this._pnlAnswers.TabIndex = 10;
      // 
      // HeadlessSimulator
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(369, 292);
      this.Controls.Add(this._pnlAnswers);
      this.Controls.Add(this._lblQuestion);
      this.Controls.Add(this._lstMessages);
      this.Controls.Add(this.label2);
      this.Controls.Add(this._btnCancel);
      this.Controls.Add(this._btnRefund);
      this.Controls.Add(this._btnPurchase);
      this.Controls.Add(this._txtCashOut);
      this.Controls.Add(this.label1);
      this.Controls.Add(this._txtAmount);
      this.Controls.Add(this._lblAmount);
      this.MaximizeBox = false;
      this.Name = "HeadlessSimulator";
      this.Text = "Headless Simulator";
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion
    private System.Windows.Forms.Label _lblAmount;
    private System.Windows.Forms.TextBox _txtAmount;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox _txtCashOut;
    private System.Windows.Forms.Button _btnPurchase;
    private System.Windows.Forms.Button _btnRefund;
    private System.Windows.Forms.Button _btnCancel;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.ListBox _lstMessages;
    private System.Windows.Forms.Label _lblQuestion;
    private System.Windows.Forms.FlowLayoutPanel _pnlAnswers;
  }
}
