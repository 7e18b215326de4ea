namespace DordaNia.iContact.WinClient
{
    partial class frmSettings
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
            this.lblFuzzySearch = new DevExpress.XtraEditors.LabelControl();
            this.cmbFuzzySearch = new System.Windows.Forms.ComboBox();
            this.lblMinimiseOnClose = new DevExpress.XtraEditors.LabelControl();
            this.cmbMinimiseOnClose = new System.Windows.Forms.ComboBox();
            this.lblSearchDelay = new DevExpress.XtraEditors.LabelControl();
            this.numSearchDelay = new System.Windows.Forms.NumericUpDown();
            this.chkStartWithWindows = new System.Windows.Forms.CheckBox();
            this.btnAccount = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.numSearchDelay)).BeginInit();
            this.SuspendLayout();
            // 
            // lblFuzzySearch
            // 
            this.lblFuzzySearch.Location = new System.Drawing.Point(12, 15);
            this.lblFuzzySearch.Name = "lblFuzzySearch";
            this.lblFuzzySearch.TabIndex = 0;
            this.lblFuzzySearch.Text = "Sound-alike search";
            // 
            // cmbFuzzySearch
            // 
            this.cmbFuzzySearch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFuzzySearch.Items.AddRange(new object[] {
            "Off",
            "Strong",
            "Normal",
            "Minimal"});
            this.cmbFuzzySearch.Location = new System.Drawing.Point(130, 12);
            this.cmbFuzzySearch.Name = "cmbFuzzySearch";
            this.cmbFuzzySearch.Size = new System.Drawing.Size(170, 21);
            this.cmbFuzzySearch.TabIndex = 1;
            // 
            // lblMinimiseOnClose
            // 
            this.lblMinimiseOnClose.Location = new System.Drawing.Point(12, 42);
            this.lblMinimiseOnClose.Name = "lblMinimiseOnClose";
            this.lblMinimiseOnClose.TabIndex = 2;
            this.lblMinimiseOnClose.Text = "The close button";
            // 
            // cmbMinimiseOnClose
            // 
            this.cmbMinimiseOnClose.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMinimiseOnClose.Items.AddRange(new object[] {
            "Closes iContact",
            "Asks what to do",
            "Minimises to the tray"});
            this.cmbMinimiseOnClose.Location = new System.Drawing.Point(130, 39);
            this.cmbMinimiseOnClose.Name = "cmbMinimiseOnClose";
            this.cmbMinimiseOnClose.Size = new System.Drawing.Size(170, 21);
            this.cmbMinimiseOnClose.TabIndex = 3;
            // 
            // lblSearchDelay
            // 
            this.lblSearchDelay.Location = new System.Drawing.Point(12, 68);
            this.lblSearchDelay.Name = "lblSearchDelay";
            this.lblSearchDelay.TabIndex = 4;
            this.lblSearchDelay.Text = "Search delay (ms)";
            // 
            // numSearchDelay
            // 
            this.numSearchDelay.Increment = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numSearchDelay.Location = new System.Drawing.Point(130, 66);
            this.numSearchDelay.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.numSearchDelay.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numSearchDelay.Name = "numSearchDelay";
            this.numSearchDelay.Size = new System.Drawing.Size(80, 20);
            this.numSearchDelay.TabIndex = 5;
            // 
            // chkStartWithWindows
            // 
            this.chkStartWithWindows.AutoSize = true;
            this.chkStartWithWindows.Location = new System.Drawing.Point(15, 95);
            this.chkStartWithWindows.Name = "chkStartWithWindows";
            this.chkStartWithWindows.TabIndex = 6;
            this.chkStartWithWindows.Text = "Start with Windows, in the tray";
            // 
            // btnAccount
            // 
            this.btnAccount.Location = new System.Drawing.Point(12, 125);
            this.btnAccount.Name = "btnAccount";
            this.btnAccount.Size = new System.Drawing.Size(110, 23);
            this.btnAccount.TabIndex = 7;
            this.btnAccount.Text = "Change account...";
            this.btnAccount.Click += new System.EventHandler(this.btnAccount_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(144, 160);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "OK";
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(225, 160);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // frmSettings
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(312, 195);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Settings";
            this.Controls.Add(this.lblFuzzySearch);
            this.Controls.Add(this.cmbFuzzySearch);
            this.Controls.Add(this.lblMinimiseOnClose);
            this.Controls.Add(this.cmbMinimiseOnClose);
            this.Controls.Add(this.lblSearchDelay);
            this.Controls.Add(this.numSearchDelay);
            this.Controls.Add(this.chkStartWithWindows);
            this.Controls.Add(this.btnAccount);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            ((System.ComponentModel.ISupportInitialize)(this.numSearchDelay)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblFuzzySearch;
        private System.Windows.Forms.ComboBox cmbFuzzySearch;
        private DevExpress.XtraEditors.LabelControl lblMinimiseOnClose;
        private System.Windows.Forms.ComboBox cmbMinimiseOnClose;
        private DevExpress.XtraEditors.LabelControl lblSearchDelay;
        private System.Windows.Forms.NumericUpDown numSearchDelay;
        private System.Windows.Forms.CheckBox chkStartWithWindows;
        private DevExpress.XtraEditors.SimpleButton btnAccount;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
