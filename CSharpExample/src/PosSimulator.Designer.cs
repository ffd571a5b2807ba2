namespace CSharpExample
{
  partial class PosSimulator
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
      this._btnVersionNumber = new System.Windows.Forms.Button();
      this._btnPurchase = new System.Windows.Forms.Button();
      this._btnRefund = new System.Windows.Forms.Button();
      this._lblAmount = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this._txtCashOut = new System.Windows.Forms.TextBox();
      this._txtAmount = new System.Windows.Forms.TextBox();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.label2 = new System.Windows.Forms.Label();
      this._btnHeadless = new System.Windows.Forms.Button();
      this._btnReportGenerator = new System.Windows.Forms.Button();
      this._btnManuallySettle = new System.Windows.Forms.Button();
      this._btnTipCompletion = new System.Windows.Forms.Button();
      this._btnEasyClaim = new System.Windows.Forms.Button();
      this._btnTabSimulator = new System.Windows.Forms.Button();
      this.groupBox1.SuspendLayout();
      this.SuspendLayout();
      // 
      // _btnVersionNumber
      // 
      this._btnVersionNumber.Location = new System.Drawing.Point(12, 167);
      this._btnVersionNumber.Name = "_btnVersionNumber";
      this._btnVersionNumber.Size = new System.Drawing.Size(100, 22);
      this._btnVersionNumber.TabIndex = 9;
      this._btnVersionNumber.Text = "Version Number";
      this._btnVersionNumber.UseVisualStyleBackColor = true;
      this._btnVersionNumber.Click += new System.EventHandler(this.VersionNumber_Click);
      // 
      // _btnPurchase
      // 
      this._btnPurchase.Location = new System.Drawing.Point(111, 99);
      this._btnPurchase.Name = "_btnPurchase";
      this._btnPurchase.Size = new System.Drawing.Size(83, 23);
      this._btnPurchase.TabIndex = 2;
      this._btnPurchase.Text = "Purchase";
      this._btnPurchase.UseVisualStyleBackColor = true;
      this._btnPurchase.Click += new System.EventHandler(this._btnPurchase_Click);
      // 
      // _btnRefund
      // 
      this._btnRefund.Location = new System.Drawing.Point(14, 99);
      this._btnRefund.Name = "_btnRefund";
      this._btnRefund.Size = new System.Drawing.Size(86, 23);
      this._btnRefund.TabIndex = 3;
      this._btnRefund.Text = "Refund";
      this._btnRefund.UseVisualStyleBackColor = true;
      this._btnRefund.Click += new System.EventHandler(this._btnRefund_Click);
      // 
      // _lblAmount
      // 
      this._lblAmount.AutoSize = true;
      this._lblAmount.Location = new System.Drawing.Point(14, 22);
      this._lblAmount.Name = "_lblAmount";
      this._lblAmount.Size = new System.Drawing.Size(46, 13);
      this._lblAmount.TabIndex = 1;
      this._lblAmount.Text = "Amount:";
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(6, 54);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(54, 13);
      this.label1.TabIndex = 5;
      this.label1.Text = "Cash Out:";
      // 
      // _txtCashOut
      // 
      this._txtCashOut.Location = new System.Drawing.Point(63, 51);
      this._txtCashOut.Name = "_txtCashOut";
      this._txtCashOut.Size = new System.Drawing.Size(132, 20);
      this._txtCashOut.TabIndex = 4;
      this._txtCashOut.Text = "0";
      this._txtCashOut.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // _txtAmount
      // 
      this._txtAmount.Location = new System.Drawing.Point(63, 20);
      this._txtAmount.Name = "_txtAmount";
      this._txtAmount.Size = new System.Drawing.Size(132, 20);
      this._txtAmount.TabIndex = 6;
      this._txtAmount.Text = "10008";
      this._txtAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.label2);
      this.groupBox1.Controls.Add(this._txtAmount);
      this.groupBox1.Controls.Add(this._txtCashOut);
      this.groupBox1.Controls.Add(this.label1);
      this.groupBox1.Controls.Add(this._lblAmount);
      this.groupBox1.Controls.Add(this._btnRefund);
      this.groupBox1.Controls.Add(this._btnPurchase);
      this.groupBox1.Location = new System.Drawing.Point(12, 12);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(209, 139);
      this.groupBox1.TabIndex = 5;
      this.groupBox1.TabStop = false;
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label2.Location = new System.Drawing.Point(81, 72);
      this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(69, 9);
      this.label2.TabIndex = 50;
      this.label2.Text = "(Amounts in cents)";
      // 
      // _btnHeadless
      // 
      this._btnHeadless.Location = new System.Drawing.Point(12, 195);
      this._btnHeadless.Name = "_btnHeadless";
      this._btnHeadless.Size = new System.Drawing.Size(100, 22);
      this._btnHeadless.TabIndex = 10;
      this._btnHeadless.Text = "Headless Sim";
      this._btnHeadless.UseVisualStyleBackColor = true;
      this._btnHeadless.Click += new System.EventHandler(this._btnHeadless_Click);
      // 
      // _btnReportGenerator
      // 
      this._btnReportGenerator.Location = new System.Drawing.Point(123, 167);
      this._btnReportGenerator.Name = "_btnReportGenerator";
      this._btnReportGenerator.Size = new System.Drawing.Size(98, 22);
      this._btnReportGenerator.TabIndex = 11;
      this._btnReportGenerator.Text = "Report Generator";
      this._btnReportGenerator.UseVisualStyleBackColor = true;
      this._btnReportGenerator.Click += new System.EventHandler(this._btnReportGenerator_Click);
      // 
      // _btnManuallySettle
      // 
      this._btnManuallySettle.Location = new System.Drawing.Point(123, 195);
      this._btnManuallySettle.Name = "_btnManuallySettle";
      this._btnManuallySettle.Size = new System.Drawing.Size(98, 22);
      this._btnManuallySettle.TabIndex = 12;
      this._btnManuallySettle.Text = "Manually Settle";
      this._btnManuallySettle.UseVisualStyleBackColor = true;
      this._btnManuallySettle.Click += new System.EventHandler(this._btnManuallySettle_Click);
      // 
      // _btnTipCompletion
      // 
      this._btnTipCompletion.Location = new System.Drawing.Point(12, 223);
      this._btnTipCompletion.Name = "_btnTipCompletion";
      this._btnTipCompletion.Size = new System.Drawing.Size(100, 22);
      this._btnTipCompletion.TabIndex = 13;
      this._btnTipCompletion.Text = "Tip Completion";
      this._btnTipCompletion.UseVisualStyleBackColor = true;
      this._btnTipCompletion.Click += new System.EventHandler(this._btnTipCompletion_Click);
      // 
      // _btnEasyClaim
      // 
      this._btnEasyClaim.Location = new System.Drawing.Point(123, 223);
      this._btnEasyClaim.Name = "_btnEasyClaim";
      this._btnEasyClaim.Size = new System.Drawing.Size(98, 23);
      this._btnEasyClaim.TabIndex = 14;
      this._btnEasyClaim.Text = "EasyClaim";
      this._btnEasyClaim.UseVisualStyleBackColor = true;
      this._btnEasyClaim.Click += new System.EventHandler(this._btnEasyClaim_Click);
      // 
      // _btnTabSimulator
      // 
      this._btnTabSimulator.Location = new System.Drawing.Point(12, 251);
      this._btnTabSimulator.Name = "_btnTabSimulator";
      this._btnTabSimulator.Size = new System.Drawing.Size(100, 22);
      this._btnTabSimulator.TabIndex = 15;
      this._btnTabSimulator.Text = "Bar Tabs";
      this._btnTabSimulator.UseVisualStyleBackColor = true;
      this._btnTabSimulator.Click += new System.EventHandler(this._btnTabSimulator_Click);
      // 
      // PosSimulator
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(235, 280);
      this.Controls.Add(this._btnTabSimulator);
      this.Controls.Add(this._btnEasyClaim);
      this.Controls.Add(this._btnTipCompletion);
      this.Controls.Add(this._btnManuallySettle);
      this.Controls.Add(this._btnReportGenerator);
      this.Controls.Add(this._btnHeadless);
      this.Controls.Add(this._btnVersionNumber);
      this.Controls.Add(this.groupBox1);
      this.MaximizeBox = false;
      this.Name = "PosSimulator";
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      this.Text = "POS Simulator";
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion
    private System.Windows.Forms.Button _btnVersionNumber;
    private System.Windows.Forms.Button _btnPurchase;
    private System.Windows.Forms.Button _btnRefund;
    private System.Windows.Forms.Label _lblAmount;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox _txtCashOut;
    private System.Windows.Forms.TextBox _txtAmount;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Button _btnHeadless;
    private System.Windows.Forms.Button _btnReportGenerator;
    private System.Windows.Forms.Button _btnManuallySettle;
    private System.Windows.Forms.Button _btnTipCompletion;
    private System.Windows.Forms.Button _btnEasyClaim;
    private System.Windows.Forms.Button _btnTabSimulator;
  }
}
