namespace CSharpExample
{
  partial class ReportSimulator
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportSimulator));
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.label3 = new System.Windows.Forms.Label();
      this._cbKey = new System.Windows.Forms.ComboBox();
      this.label2 = new System.Windows.Forms.Label();
      this._cbTid = new System.Windows.Forms.ComboBox();
      this.label1 = new System.Windows.Forms.Label();
      this._cbMid = new System.Windows.Forms.ComboBox();
      this._btnGenerate = new System.Windows.Forms.Button();
      this._dtpReportDate = new System.Windows.Forms.DateTimePicker();
      this._rbReconDetailed = new System.Windows.Forms.RadioButton();
      this._rbReconSummary = new System.Windows.Forms.RadioButton();
      this._lblReportText = new System.Windows.Forms.Label();
      this.label4 = new System.Windows.Forms.Label();
      this.label5 = new System.Windows.Forms.Label();
      this.groupBox1.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.label3);
      this.groupBox1.Controls.Add(this._cbKey);
      this.groupBox1.Controls.Add(this.label2);
      this.groupBox1.Controls.Add(this._cbTid);
      this.groupBox1.Controls.Add(this.label1);
      this.groupBox1.Controls.Add(this._cbMid);
      this.groupBox1.Controls.Add(this._btnGenerate);
      this.groupBox1.Controls.Add(this._dtpReportDate);
      this.groupBox1.Controls.Add(this._rbReconDetailed);
      this.groupBox1.Controls.Add(this._rbReconSummary);
      this.groupBox1.Location = new System.Drawing.Point(12, 12);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(484, 120);
      this.groupBox1.TabIndex = 0;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Report Options";
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(245, 84);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(28, 13);
      this.label3.TabIndex = 9;
      this.label3.Text = "Key:";
      // 
      // _cbKey
      // 
      this._cbKey.FormattingEnabled = true;
      this._cbKey.Items.AddRange(new object[] {
            "mivolin123",
            "wrongkey"});
      this._cbKey.Location = new System.Drawing.Point(279, 81);
      this._cbKey.Name = "_cbKey";
      this._cbKey.Size = new System.Drawing.Size(79, 21);
      this._cbKey.TabIndex = 8;
      this._cbKey.Text = "mivolin123";
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(243, 57);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(28, 13);
      this.label2.TabIndex = 7;
      this.label2.Text = "TID:";
      // 
      // _cbTid
      // 
      this._cbTid.FormattingEnabled = true;
      this._cbTid.Items.AddRange(new object[] {
            "200",
            "403"});
      this._cbTid.Location = new System.Drawing.Point(279, 54);
      this._cbTid.Name = "_cbTid";
      this._cbTid.Size = new System.Drawing.Size(79, 21);
      this._cbTid.TabIndex = 6;
      this._cbTid.Text = "200";
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(243, 29);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(30, 13);
      this.label1.TabIndex = 5;
      this.label1.Text = "MID:";
      // 
      // _cbMid
      // 
      this._cbMid.FormattingEnabled = true;
      this._cbMid.Items.AddRange(new object[] {
            "200",
            "500",
            "504"});
      this._cbMid.Location = new System.Drawing.Point(279, 26);
      this._cbMid.Name = "_cbMid";
      this._cbMid.Size = new System.Drawing.Size(79, 21);
      this._cbMid.TabIndex = 4;
      this._cbMid.Text = "200";
      // 
      // _btnGenerate
      // 
      this._btnGenerate.Location = new System.Drawing.Point(399, 28);
      this._btnGenerate.Name = "_btnGenerate";
      this._btnGenerate.Size = new System.Drawing.Size(70, 70);
      this._btnGenerate.TabIndex = 3;
      this._btnGenerate.Text = "Generate";
      this._btnGenerate.UseVisualStyleBackColor = true;
      this._btnGenerate.Click += new System.EventHandler(this._btnGenerate_Click);
      // 
      // _dtpReportDate
      // 
      this._dtpReportDate.Location = new System.Drawing.Point(6, 27);
      this._dtpReportDate.Name = "_dtpReportDate";
      this._dtpReportDate.Size = new System.Drawing.Size(200, 20);
      this._dtpReportDate.TabIndex = 2;
      // 
      // _rbReconDetailed
      // 
      this._rbReconDetailed.AutoSize = true;
      this._rbReconDetailed.Location = new System.Drawing.Point(6, 76);
      this._rbReconDetailed.Name = "_rbReconDetailed";
      this._rbReconDetailed.Size = new System.Drawing.Size(169, 17);
      this._rbReconDetailed.TabIndex = 1;
      this._rbReconDetailed.TabStop = true;
      this._rbReconDetailed.Text = "Reconciliation Report Detailed";
      this._rbReconDetailed.UseVisualStyleBackColor = true;
      // 
      // _rbReconSummary
      // 
      this._rbReconSummary.AutoSize = true;
      this._rbReconSummary.Location = new System.Drawing.Point(6, 53);
      this._rbReconSummary.Name = "_rbReconSummary";
      this._rbReconSummary.Size = new System.Drawing.Size(173, 17);
      this._rbReconSummary.TabIndex = 0;
      this._rbReconSummary.TabStop = true;
      this._rbReconSummary.Text = "Reconciliation Report Summary";
      this._rbReconSummary.UseVisualStyleBackColor = true;
      // 
      // _lblReportText
      // 
      this._lblReportText.BackColor = System.Drawing.SystemColors.ControlLightLight;
      this._lblReportText.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this._lblReportText.Location = new System.Drawing.Point(17, 135);
      this._lblReportText.Name = "_lblReportText";
      this._lblReportText.Size = new System.Drawing.Size(924, 440);
      this._lblReportText.TabIndex = 1;
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(520, 12);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(421, 117);
      this.label4.TabIndex = 2;
      this.label4.Text = resources.GetString("label4.Text");
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Location = new System.Drawing.Point(702, 39);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(138, 26);
      this.label5.TabIndex = 3;
      this.label5.Text = "Key: mivolin123 - Normal report\r\nKey: other  - 403 Forbidden\r\n";
      // 
      // ReportSimulator
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(957, 597);
      this.Controls.Add(this.label5);
      this.Controls.Add(this.label4);
      this.Controls.Add(this._lblReportText);
      this.Controls.Add(this.groupBox1);
      this.Name = "ReportSimulator";
      this.Text = "ReportSimulator";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ReportSimulator_FormClosing);
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.Button _btnGenerate;
    private System.Windows.Forms.DateTimePicker _dtpReportDate;
    private System.Windows.Forms.RadioButton _rbReconDetailed;
    private System.Windows.Forms.RadioButton _rbReconSummary;
    private System.Windows.Forms.Label _lblReportText;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.ComboBox _cbKey;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.ComboBox _cbTid;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.ComboBox _cbMid;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label5;
  }
}
