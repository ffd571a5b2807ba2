namespace Mivolin.Integ.UI
{
    partial class PreferencesForm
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
            this._tabs = new System.Windows.Forms.TabControl();
            this._tabSettings = new System.Windows.Forms.TabPage();
            this._tabPairing = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this._txtMerchantID = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this._txtTerminalID = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this._txtPosName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this._cbPrinterType = new System.Windows.Forms.ComboBox();
            this._chkFileWatcher = new System.Windows.Forms.CheckBox();
            this._lblAdminWarning = new System.Windows.Forms.Label();
            this._btnUploadLogs = new System.Windows.Forms.Button();
            this._lblUploadStatus = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this._lblKeyStatus = new System.Windows.Forms.Label();
            this._btnPair = new System.Windows.Forms.Button();
            this._btnVerify = new System.Windows.Forms.Button();
            this._btnClose = new System.Windows.Forms.Button();
            this._tabs.SuspendLayout();
            this._tabSettings.SuspendLayout();
            this._tabPairing.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tabs
            // 
            this._tabs.Controls.Add(this._tabSettings);
            this._tabs.Controls.Add(this._tabPairing);
            this._tabs.Location = new System.Drawing.Point(12, 12);
            this._tabs.Name = "_tabs";
            this._tabs.SelectedIndex = 0;
            this._tabs.Size = new System.Drawing.Size(360, 230);
            this._tabs.TabIndex = 0;
            this._tabs.SelectedIndexChanged += new System.EventHandler(this._tabs_SelectedIndexChanged);
            // 
            // _tabSettings
            // 
            this._tabSettings.Controls.Add(this.label1);
            this._tabSettings.Controls.Add(this._txtMerchantID);
            this._tabSettings.Controls.Add(this.label2);
            this._tabSettings.Controls.Add(this._txtTerminalID);
            this._tabSettings.Controls.Add(this.label3);
            this._tabSettings.Controls.Add(this._txtPosName);
            this._tabSettings.Controls.Add(this.label4);
            this._tabSettings.Controls.Add(this._cbPrinterType);
            this._tabSettings.Controls.Add(this._chkFileWatcher);
            this._tabSettings.Controls.Add(this._lblAdminWarning);
            this._tabSettings.Controls.Add(this._btnUploadLogs);
            this._tabSettings.Controls.Add(this._lblUploadStatus);
            this._tabSettings.Location = new System.Drawing.Point(4, 22);
            this._tabSettings.Name = "_tabSettings";
            this._tabSettings.Size = new System.Drawing.Size(352, 204);
            this._tabSettings.TabIndex = 0;
            this._tabSettings.Text = "Settings";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Merchant ID:";
            // 
            // _txtMerchantID
            // 
            this._txtMerchantID.Location = new System.Drawing.Point(110, 12);
            this._txtMerchantID.Name = "_txtMerchantID";
            this._txtMerchantID.Size = new System.Drawing.Size(150, 20);
            this._txtMerchantID.TabIndex = 1;
            this._txtMerchantID.Validated += new System.EventHandler(this._txtMerchantID_Validated);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Terminal ID:";
            // 
            // _txtTerminalID
            // 
            this._txtTerminalID.Location = new System.Drawing.Point(110, 38);
            this._txtTerminalID.Name = "_txtTerminalID";
            this._txtTerminalID.Size = new System.Drawing.Size(150, 20);
            this._txtTerminalID.TabIndex = 3;
            this._txtTerminalID.Validated += new System.EventHandler(this._txtTerminalID_Validated);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 67);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "POS Name:";
            // 
            // _txtPosName
            // 
            this._txtPosName.Location = new System.Drawing.Point(110, 64);
            this._txtPosName.Name = "_txtPosName";
            this._txtPosName.Size = new System.Drawing.Size(150, 20);
            this._txtPosName.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 93);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(67, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Printer Type:";
            // 
            // _cbPrinterType
            // 
            this._cbPrinterType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbPrinterType.Items.AddRange(new object[] {
            "",
            "POS",
            "TERMINAL"});
            this._cbPrinterType.Location = new System.Drawing.Point(110, 90);
            this._cbPrinterType.Name = "_cbPrinterType";
            this._cbPrinterType.Size = new System.Drawing.Size(150, 21);
            this._cbPrinterType.TabIndex = 7;
            // 
            // _chkFileWatcher
            // 
            this._chkFileWatcher.AutoSize = true;
            this._chkFileWatcher.Location = new System.Drawing.Point(11, 120);
            this._chkFileWatcher.Name = "_chkFileWatcher";
            this._chkFileWatcher.Size = new System.Drawing.Size(170, 17);
            this._chkFileWatcher.TabIndex = 8;
            this._chkFileWatcher.Text = "File Watcher Interface Enabled";
            this._chkFileWatcher.UseVisualStyleBackColor = true;
            // 
            // _lblAdminWarning
            // 
            this._lblAdminWarning.Location = new System.Drawing.Point(8, 140);
            this._lblAdminWarning.Name = "_lblAdminWarning";
            this._lblAdminWarning.Size = new System.Drawing.Size(330, 26);
            this._lblAdminWarning.TabIndex = 9;
            this._lblAdminWarning.Text = "Only an administrator can change the File Watcher Interface setting.";
            this._lblAdminWarning.Visible = false;
            // 
            // _btnUploadLogs
            // 
            this._btnUploadLogs.Location = new System.Drawing.Point(11, 170);
            this._btnUploadLogs.Name = "_btnUploadLogs";
            this._btnUploadLogs.Size = new System.Drawing.Size(90, 23);
            this._btnUploadLogs.TabIndex = 10;
            this._btnUploadLogs.Text = "Upload Logs";
            this._btnUploadLogs.UseVisualStyleBackColor = true;
            this._btnUploadLogs.Click += new System.EventHandler(this._btnUploadLogs_Click);
            // 
            // _lblUploadStatus
            // 
            this._lblUploadStatus.Location = new System.Drawing.Point(107, 170);
            this._lblUploadStatus.Name = "_lblUploadStatus";
            this._lblUploadStatus.Size = new System.Drawing.Size(240, 30);
            this._lblUploadStatus.TabIndex = 11;
            // 
            // _tabPairing
            // 
            this._tabPairing.Controls.Add(this.label5);
            this._tabPairing.Controls.Add(this._lblKeyStatus);
            this._tabPairing.Controls.Add(this._btnPair);
            this._tabPairing.Controls.Add(this._btnVerify);
            this._tabPairing.Location = new System.Drawing.Point(4, 22);
            this._tabPairing.Name = "_tabPairing";
            this._tabPairing.Size = new System.Drawing.Size(352, 204);
            this._tabPairing.TabIndex = 1;
            this._tabPairing.Text = "Pairing";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 15);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(58, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Key Status:";
            // 
            // _lblKeyStatus
            // 
            this._lblKeyStatus.AutoSize = true;
            this._lblKeyStatus.Location = new System.Drawing.Point(110, 15);
            this._lblKeyStatus.Name = "_lblKeyStatus";
            this._lblKeyStatus.Size = new System.Drawing.Size(0, 13);
            this._lblKeyStatus.TabIndex = 1;
            // 
            // _btnPair
            // 
            this._btnPair.Location = new System.Drawing.Point(11, 45);
            this._btnPair.Name = "_btnPair";
            this._btnPair.Size = new System.Drawing.Size(150, 23);
            this._btnPair.TabIndex = 2;
            this._btnPair.Text = "Pair with Terminal";
            this._btnPair.UseVisualStyleBackColor = true;
            this._btnPair.Click += new System.EventHandler(this._btnPair_Click);
            // 
            // _btnVerify
            // 
            this._btnVerify.Enabled = false;
            this._btnVerify.Location = new System.Drawing.Point(175, 45);
            this._btnVerify.Name = "_btnVerify";
            this._btnVerify.Size = new System.Drawing.Size(150, 23);
            this._btnVerify.TabIndex = 3;
            this._btnVerify.Text = "Verify Pairing";
            this._btnVerify.UseVisualStyleBackColor = true;
            this._btnVerify.Click += new System.EventHandler(this._btnVerify_Click);
            // 
            // _btnClose
            // 
            this._btnClose.Location = new System.Drawing.Point(297, 250);
            this._btnClose.Name = "_btnClose";
            this._btnClose.Size = new System.Drawing.Size(75, 23);
            this._btnClose.TabIndex = 1;
            this._btnClose.Text = "Close";
            this._btnClose.UseVisualStyleBackColor = true;
            this._btnClose.Click += new System.EventHandler(this._btnClose_Click);
            // 
            // PreferencesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 285);
            this.Controls.Add(this._btnClose);
            this.Controls.Add(this._tabs);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "PreferencesForm";
            this.Text = "Mivolin Terminal Adapter Configuration";
            this.Load += new System.EventHandler(this.PreferencesForm_Load);
            this._tabs.ResumeLayout(false);
            this._tabSettings.ResumeLayout(false);
            this._tabSettings.PerformLayout();
            this._tabPairing.ResumeLayout(false);
            this._tabPairing.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl _tabs;
        private System.Windows.Forms.TabPage _tabSettings;
        private System.Windows.Forms.TabPage _tabPairing;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox _txtMerchantID;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox _txtTerminalID;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox _txtPosName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox _cbPrinterType;
        private System.Windows.Forms.CheckBox _chkFileWatcher;
        private System.Windows.Forms.Label _lblAdminWarning;
        private System.Windows.Forms.Button _btnUploadLogs;
        private System.Windows.Forms.Label _lblUploadStatus;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label _lblKeyStatus;
        private System.Windows.Forms.Button _btnPair;
        private System.Windows.Forms.Button _btnVerify;
        private System.Windows.Forms.Button _btnClose;
    }
}
