namespace CSharpExample
{
  partial class TippingSimulator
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
      this._txtReference = new System.Windows.Forms.TextBox();
      this.label2 = new System.Windows.Forms.Label();
      this._txtTipAmount = new System.Windows.Forms.TextBox();
      this._btnCompleteTip = new System.Windows.Forms.Button();
      this.label3 = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(12, 15);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(146, 13);
      this.label1.TabIndex = 0;
      this.label1.Text = "Tip Completion Reference:";
      // 
      // _txtReference
      // 
      this._txtReference.Location = new System.Drawing.Point(164, 12);
      this._txtReference.Name = "_txtReference";
      this._txtReference.Size = new System.Drawing.Size(132, 20);
      this._txtReference.TabIndex = 1;
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(12, 41);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(64, 13);
      this.label2.TabIndex = 2;
      this.label2.Text = "Tip Amount:";
      // 
      // _txtTipAmount
      // 
      this._txtTipAmount.Location = new System.Drawing.Point(164, 38);
      this._txtTipAmount.Name = "_txtTipAmount";
      this._txtTipAmount.Size = new System.Drawing.Size(132, 20);
      this._txtTipAmount.TabIndex = 3;
      this._txtTipAmount.Text = "500";
      this._txtTipAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // _btnCompleteTip
      // 
      this._btnCompleteTip.Location = new System.Drawing.Point(196, 78);
      this._btnCompleteTip.Name = "_btnCompleteTip";
      this._btnCompleteTip.Size = new System.Drawing.Size(100, 23);
      this._btnCompleteTip.TabIndex = 4;
      this._btnCompleteTip.Text = "Complete Tip";
      this._btnCompleteTip.UseVisualStyleBackColor = true;
      this._btnCompleteTip.Click += new System.EventHandler(this._btnCompleteTip_Click);
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label3.Location = new System.Drawing.Point(227, 61);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(69, 9);
      this.label3.TabIndex = 5;
      this.label3.Text = "(Amounts in cents)";
      // 
      // TippingSimulator
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(310, 113);
      this.Controls.Add(this.label3);
      this.Controls.Add(this._btnCompleteTip);
      this.Controls.Add(this._txtTipAmount);
      this.Controls.Add(this.label2);
      this.Controls.Add(this._txtReference);
      this.Controls.Add(this.label1);
      this.MaximizeBox = false;
      this.Name = "TippingSimulator";
      this.Text = "Tip Completion";
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox _txtReference;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.TextBox _txtTipAmount;
    private System.Windows.Forms.Button _btnCompleteTip;
    private System.Windows.Forms.Label label3;
  }
}
