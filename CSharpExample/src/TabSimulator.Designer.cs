namespace CSharpExample
{
  partial class TabSimulator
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
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.label1 = new System.Windows.Forms.Label();
      this._txtTabLimit = new System.Windows.Forms.TextBox();
      this._btnOpenTab = new System.Windows.Forms.Button();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.label2 = new System.Windows.Forms.Label();
      this._txtReference = new System.Windows.Forms.TextBox();
      this.label3 = new System.Windows.Forms.Label();
      this._txtAmount = new System.Windows.Forms.TextBox();
      this._btnCloseTab = new System.Windows.Forms.Button();
      this._btnVoidTab = new System.Windows.Forms.Button();
      this.groupBox1.SuspendLayout();
      this.groupBox2.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.label1);
      this.groupBox1.Controls.Add(this._txtTabLimit);
      this.groupBox1.Controls.Add(this._btnOpenTab);
      this.groupBox1.Location = new System.Drawing.Point(12, 12);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(300, 55);
      this.groupBox1.TabIndex = 0;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Open Tab";
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(6, 24);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(55, 13);
      this.label1.TabIndex = 0;
      this.label1.Text = "Tab Limit:";
      // 
      // _txtTabLimit
      // 
      this._txtTabLimit.Location = new System.Drawing.Point(90, 21);
      this._txtTabLimit.Name = "_txtTabLimit";
      this._txtTabLimit.Size = new System.Drawing.Size(100, 20);
      this._txtTabLimit.TabIndex = 1;
      this._txtTabLimit.Text = "5000";
      this._txtTabLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // _btnOpenTab
      // 
      this._btnOpenTab.Location = new System.Drawing.Point(205, 19);
      this._btnOpenTab.Name = "_btnOpenTab";
      this._btnOpenTab.Size = new System.Drawing.Size(85, 23);
      this._btnOpenTab.TabIndex = 2;
      this._btnOpenTab.Text = "Open Tab";
      this._btnOpenTab.UseVisualStyleBackColor = true;
      this._btnOpenTab.Click += new System.EventHandler(this._btnOpenTab_Click);
      // 
      // groupBox2
      // 
      this.groupBox2.Controls.Add(this.label2);
      this.groupBox2.Controls.Add(this._txtReference);
      this.groupBox2.Controls.Add(this.label3);
      this.groupBox2.Controls.Add(this._txtAmount);
      this.groupBox2.Controls.Add(this._btnCloseTab);
      this.groupBox2.Controls.Add(this._btnVoidTab);
      this.groupBox2.Location = new System.Drawing.Point(12, 73);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Size = new System.Drawing.Size(300, 110);
      this.groupBox2.TabIndex = 1;
      this.groupBox2.TabStop = false;
      this.groupBox2.Text = "Close or Void Tab";
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(6, 24);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(60, 13);
      this.label2.TabIndex = 0;
      this.label2.Text = "Reference:";
      // 
      // _txtReference
      // 
      this._txtReference.Location = new System.Drawing.Point(90, 21);
      this._txtReference.Name = "_txtReference";
      this._txtReference.Size = new System.Drawing.Size(200, 20);
      this._txtReference.TabIndex = 1;
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(6, 50);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(46, 13);
      this.label3.TabIndex = 2;
      this.label3.Text = "Amount:";
      // 
      // _txtAmount
      // 
      this._txtAmount.Location = new System.Drawing.Point(90, 47);
      this._txtAmount.Name = "_txtAmount";
      this._txtAmount.Size = new System.Drawing.Size(100, 20);
      this._txtAmount.TabIndex = 3;
      this._txtAmount.Text = "4500";
      this._txtAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // _btnCloseTab
      // 
      this._btnCloseTab.Location = new System.Drawing.Point(114, 77);
      this._btnCloseTab.Name = "_btnCloseTab";
      this._btnCloseTab.Size = new System.Drawing.Size(85, 23);
      this._btnCloseTab.TabIndex = 4;
      this._btnCloseTab.Text = "Close Tab";
      this._btnCloseTab.UseVisualStyleBackColor = true;
      this._btnCloseTab.Click += new System.EventHandler(this._btnCloseTab_Click);
      // 
      // _btnVoidTab
      // 
      this._btnVoidTab.Location = new System.Drawing.Point(205, 77);
      this._btnVoidTab.Name = "_btnVoidTab";
      this._btnVoidTab.Size = new System.Drawing.Size(85, 23);
      this._btnVoidTab.TabIndex = 5;
      this._btnVoidTab.Text = "Void Tab";
      this._btnVoidTab.UseVisualStyleBackColor = true;
      this._btnVoidTab.Click += new System.EventHandler(this._btnVoidTab_Click);
      // 
      // TabSimulator
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(324, 195);
      this.Controls.Add(this.groupBox2);
      this.Controls.Add(this.groupBox1);
      this.MaximizeBox = false;
      this.Name = "TabSimulator";
      this.Text = "Bar Tabs";
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.groupBox2.ResumeLayout(false);
      this.groupBox2.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox _txtTabLimit;
    private System.Windows.Forms.Button _btnOpenTab;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.TextBox _txtReference;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.TextBox _txtAmount;
    private System.Windows.Forms.Button _btnCloseTab;
    private System.Windows.Forms.Button _btnVoidTab;
  }
}
