namespace CSharpExample
{
  partial class MedicareEasyclaimSimulator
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
      this.label1 = new System.Windows.Forms.Label();
      this._txtPayload = new System.Windows.Forms.TextBox();
      this._chkRightsAssigned = new System.Windows.Forms.CheckBox();
      this._btnBulkBill = new System.Windows.Forms.Button();
      this._btnFullyPaid = new System.Windows.Forms.Button();
      this._btnPartPaid = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(12, 9);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(48, 13);
      this.label1.TabIndex = 0;
      this.label1.Text = "Payload:";
      // 
      // _txtPayload
      // 
      this._txtPayload.Location = new System.Drawing.Point(12, 25);
      this._txtPayload.Multiline = true;
      this._txtPayload.Name = "_txtPayload";
      this._txtPayload.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this._txtPayload.Size = new System.Drawing.Size(360, 100);
      this._txtPayload.TabIndex = 1;
      this._txtPayload.Text = "<claim><patient medicareNumber=\"2950974202\" irn=\"1\"/><service itemNumber=\"23\" chargeAmount=\"7500\"/></claim>";
      // 
      // _chkRightsAssigned
      // 
      this._chkRightsAssigned.AutoSize = true;
      this._chkRightsAssigned.Checked = true;
      this._chkRightsAssigned.CheckState = System.Windows.Forms.CheckState.Checked;
      this._chkRightsAssigned.Location = new System.Drawing.Point(12, 134);
      this._chkRightsAssigned.Name = "_chkRightsAssigned";
      this._chkRightsAssigned.Size = new System.Drawing.Size(102, 17);
      this._chkRightsAssigned.TabIndex = 2;
      this._chkRightsAssigned.Text = "Rights Assigned";
      this._chkRightsAssigned.UseVisualStyleBackColor = true;
      // 
      // _btnBulkBill
      // 
      this._btnBulkBill.Location = new System.Drawing.Point(12, 160);
      this._btnBulkBill.Name = "_btnBulkBill";
      this._btnBulkBill.Size = new System.Drawing.Size(110, 23);
      this._btnBulkBill.TabIndex = 3;
      this._btnBulkBill.Text = "Bulk Bill";
      this._btnBulkBill.UseVisualStyleBackColor = true;
      this._btnBulkBill.Click += new System.EventHandler(this._btnBulkBill_Click);
      // 
      // _btnFullyPaid
      // 
      this._btnFullyPaid.Location = new System.Drawing.Point(137, 160);
      this._btnFullyPaid.Name = "_btnFullyPaid";
      this._btnFullyPaid.Size = new System.Drawing.Size(110, 23);
      this._btnFullyPaid.TabIndex = 4;
      this._btnFullyPaid.Text = "Fully Paid";
      this._btnFullyPaid.UseVisualStyleBackColor = true;
      this._btnFullyPaid.Click += new System.EventHandler(this._btnFullyPaid_Click);
      // 
      // _btnPartPaid
      // 
      this._btnPartPaid.Location = new System.Drawing.Point(262, 160);
      this._btnPartPaid.Name = "_btnPartPaid";
      this._btnPartPaid.Size = new System.Drawing.Size(110, 23);
      this._btnPartPaid.TabIndex = 5;
      this._btnPartPaid.Text = "Part Paid";
      this._btnPartPaid.UseVisualStyleBackColor = true;
      this._btnPartPaid.Click += new System.EventHandler(this._btnPartPaid_Click);
      // 
      // MedicareEasyclaimSimulator
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(384, 195);
      this.Controls.Add(this._btnPartPaid);
      this.Controls.Add(this._btnFullyPaid);
      this.Controls.Add(this._btnBulkBill);
      this.Controls.Add(this._chkRightsAssigned);
      this.Controls.Add(this._txtPayload);
      this.Controls.Add(this.label1);
      this.MaximizeBox = false;
      this.Name = "MedicareEasyclaimSimulator";
      this.Text = "Medicare Easyclaim";
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox _txtPayload;
    private System.Windows.Forms.CheckBox _chkRightsAssigned;
    private System.Windows.Forms.Button _btnBulkBill;
    private System.Windows.Forms.Button _btnFullyPaid;
    private System.Windows.Forms.Button _btnPartPaid;
  }
}
