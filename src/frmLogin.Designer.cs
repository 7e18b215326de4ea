namespace DordaNia.iContact.WinClient
{
    partial class frmLogin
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
            this.lblUsername = new DevExpress.XtraEditors.LabelControl();
            this.edtUsername = new DevExpress.XtraEditors.TextEdit();
            this.lblPassword = new DevExpress.XtraEditors.LabelControl();
            this.edtPassword = new DevExpress.XtraEditors.TextEdit();
            this.chkRemember = new System.Windows.Forms.CheckBox();
            this.picCaptcha = new DevExpress.XtraEditors.PictureEdit();
            this.lblCaptcha = new DevExpress.XtraEditors.LabelControl();
            this.edtCaptcha = new DevExpress.XtraEditors.TextEdit();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.edtUsername.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCaptcha.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtCaptcha.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblUsername
            // 
            this.lblUsername.Location = new System.Drawing.Point(12, 15);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.TabIndex = 0;
            this.lblUsername.Text = "User name";
            // 
            // edtUsername
            // 
            this.edtUsername.Location = new System.Drawing.Point(90, 12);
            this.edtUsername.Name = "edtUsername";
            this.edtUsername.Size = new System.Drawing.Size(200, 20);
            this.edtUsername.TabIndex = 1;
            // 
            // lblPassword
            // 
            this.lblPassword.Location = new System.Drawing.Point(12, 41);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.TabIndex = 2;
            this.lblPassword.Text = "Password";
            // 
            // edtPassword
            // 
            this.edtPassword.Location = new System.Drawing.Point(90, 38);
            this.edtPassword.Name = "edtPassword";
            this.edtPassword.PasswordChar = '*';
            this.edtPassword.Size = new System.Drawing.Size(200, 20);
            this.edtPassword.TabIndex = 3;
            // 
            // chkRemember
            // 
            this.chkRemember.AutoSize = true;
            this.chkRemember.Location = new System.Drawing.Point(90, 64);
            this.chkRemember.Name = "chkRemember";
            this.chkRemember.TabIndex = 4;
            this.chkRemember.Text = "Remember me";
            // 
            // picCaptcha
            // 
            this.picCaptcha.Location = new System.Drawing.Point(90, 90);
            this.picCaptcha.Name = "picCaptcha";
            this.picCaptcha.Size = new System.Drawing.Size(200, 60);
            this.picCaptcha.TabIndex = 5;
            // 
            // lblCaptcha
            // 
            this.lblCaptcha.Location = new System.Drawing.Point(12, 159);
            this.lblCaptcha.Name = "lblCaptcha";
            this.lblCaptcha.TabIndex = 6;
            this.lblCaptcha.Text = "Characters";
            // 
            // edtCaptcha
            // 
            this.edtCaptcha.Location = new System.Drawing.Point(90, 156);
            this.edtCaptcha.Name = "edtCaptcha";
            this.edtCaptcha.Size = new System.Drawing.Size(200, 20);
            this.edtCaptcha.TabIndex = 7;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(134, 190);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(215, 190);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            // 
            // frmLogin
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(302, 225);
            this.Controls.Add(this.lblUsername);
            this.Controls.Add(this.edtUsername);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.edtPassword);
            this.Controls.Add(this.chkRemember);
            this.Controls.Add(this.picCaptcha);
            this.Controls.Add(this.lblCaptcha);
            this.Controls.Add(this.edtCaptcha);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLogin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sign in to Google Contacts";
            ((System.ComponentModel.ISupportInitialize)(this.edtUsername.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCaptcha.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtCaptcha.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblUsername;
        private DevExpress.XtraEditors.TextEdit edtUsername;
        private DevExpress.XtraEditors.LabelControl lblPassword;
        private DevExpress.XtraEditors.TextEdit edtPassword;
        private System.Windows.Forms.CheckBox chkRemember;
        private DevExpress.XtraEditors.PictureEdit picCaptcha;
        private DevExpress.XtraEditors.LabelControl lblCaptcha;
        private DevExpress.XtraEditors.TextEdit edtCaptcha;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
