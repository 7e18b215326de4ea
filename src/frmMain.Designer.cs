namespace DordaNia.iContact.WinClient
{
    partial class frmMain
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.lstContacts = new DevExpress.XtraEditors.ListBoxControl();
            this.pnlTop = new DevExpress.XtraEditors.PanelControl();
            this.edtSearch = new DevExpress.XtraEditors.TextEdit();
            this.scrollArea = new DevExpress.XtraEditors.XtraScrollableControl();
            this.grpNotes = new DevExpress.XtraEditors.GroupControl();
            this.lblNotes = new DevExpress.XtraEditors.LabelControl();
            this.grpAddress = new DevExpress.XtraEditors.GroupControl();
            this.grpIMs = new DevExpress.XtraEditors.GroupControl();
            this.grpEmail = new DevExpress.XtraEditors.GroupControl();
            this.grpPhone = new DevExpress.XtraEditors.GroupControl();
            this.lblTitle = new DevExpress.XtraEditors.LabelControl();
            this.mnuLabels = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.largeTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.trayIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.pnlBottom = new DevExpress.XtraEditors.PanelControl();
            this.lblContactCount = new DevExpress.XtraEditors.LabelControl();
            this.splitter = new DevExpress.XtraEditors.SplitterControl();
            this.picFace = new DevExpress.XtraEditors.PictureEdit();
            this.imgClear = new DevExpress.XtraEditors.PictureEdit();
            this.picWait1 = new DevExpress.XtraEditors.PictureEdit();
            this.btnSettings = new DevExpress.XtraEditors.SimpleButton();
            this.picConnection = new DevExpress.XtraEditors.PictureEdit();
            this.showMapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendEmailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.callWithSkypeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTray = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.lstContacts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTop)).BeginInit();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtSearch.Properties)).BeginInit();
            this.scrollArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpNotes)).BeginInit();
            this.grpNotes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpIMs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpEmail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpPhone)).BeginInit();
            this.mnuLabels.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).BeginInit();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFace.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgClear.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picWait1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picConnection.Properties)).BeginInit();
            this.mnuTray.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstContacts
            // 
            this.lstContacts.Dock = System.Windows.Forms.DockStyle.Left;
            this.lstContacts.Location = new System.Drawing.Point(0, 26);
            this.lstContacts.Name = "lstContacts";
            this.lstContacts.Size = new System.Drawing.Size(185, 353);
            this.lstContacts.TabIndex = 2;
            this.lstContacts.SelectedIndexChanged += new System.EventHandler(this.lstContacts_SelectedIndexChanged);
            // 
            // pnlTop
            // 
            this.pnlTop.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.pnlTop.Controls.Add(this.imgClear);
            this.pnlTop.Controls.Add(this.picWait1);
            this.pnlTop.Controls.Add(this.edtSearch);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(707, 26);
            this.pnlTop.TabIndex = 4;
            // 
            // edtSearch
            // 
            this.edtSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.edtSearch.EnterMoveNextControl = true;
            this.edtSearch.Location = new System.Drawing.Point(435, 3);
            this.edtSearch.Name = "edtSearch";
            this.edtSearch.Size = new System.Drawing.Size(250, 20);
            this.edtSearch.TabIndex = 0;
            this.edtSearch.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.edtSearch_EditValueChanging);
            this.edtSearch.Enter += new System.EventHandler(this.edtSearch_Enter);
            this.edtSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.edtSearch_KeyDown);
            // 
            // scrollArea
            // 
            this.scrollArea.Controls.Add(this.grpNotes);
            this.scrollArea.Controls.Add(this.picFace);
            this.scrollArea.Controls.Add(this.grpAddress);
            this.scrollArea.Controls.Add(this.grpIMs);
            this.scrollArea.Controls.Add(this.grpEmail);
            this.scrollArea.Controls.Add(this.grpPhone);
            this.scrollArea.Controls.Add(this.lblTitle);
            this.scrollArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scrollArea.Location = new System.Drawing.Point(191, 26);
            this.scrollArea.Name = "scrollArea";
            this.scrollArea.Size = new System.Drawing.Size(516, 353);
            this.scrollArea.TabIndex = 5;
            this.scrollArea.MouseClick += new System.Windows.Forms.MouseEventHandler(this.scrollArea_MouseClick);
            this.scrollArea.Resize += new System.EventHandler(this.scrollArea_Resize);
            // 
            // grpNotes
            // 
            this.grpNotes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.grpNotes.AutoSize = true;
            this.grpNotes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.grpNotes.Controls.Add(this.lblNotes);
            this.grpNotes.Location = new System.Drawing.Point(6, 256);
            this.grpNotes.Name = "grpNotes";
            this.grpNotes.Size = new System.Drawing.Size(505, 91);
            this.grpNotes.TabIndex = 7;
            this.grpNotes.Text = "Notes";
            this.grpNotes.MouseClick += new System.Windows.Forms.MouseEventHandler(this.scrollArea_MouseClick);
            // 
            // lblNotes
            // 
            this.lblNotes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNotes.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblNotes.Location = new System.Drawing.Point(5, 23);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Size = new System.Drawing.Size(493, 0);
            this.lblNotes.TabIndex = 0;
            // 
            // grpAddress
            // 
            this.grpAddress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.grpAddress.AutoSize = true;
            this.grpAddress.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.grpAddress.Location = new System.Drawing.Point(6, 209);
            this.grpAddress.Name = "grpAddress";
            this.grpAddress.Size = new System.Drawing.Size(505, 41);
            this.grpAddress.TabIndex = 4;
            this.grpAddress.Text = "Address";
            this.grpAddress.MouseClick += new System.Windows.Forms.MouseEventHandler(this.scrollArea_MouseClick);
            // 
            // grpIMs
            // 
            this.grpIMs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.grpIMs.AutoSize = true;
            this.grpIMs.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.grpIMs.Location = new System.Drawing.Point(6, 159);
            this.grpIMs.Name = "grpIMs";
            this.grpIMs.Size = new System.Drawing.Size(505, 44);
            this.grpIMs.TabIndex = 3;
            this.grpIMs.Text = "Instant Messaging";
            this.grpIMs.MouseClick += new System.Windows.Forms.MouseEventHandler(this.scrollArea_MouseClick);
            // 
            // grpEmail
            // 
            this.grpEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.grpEmail.AutoSize = true;
            this.grpEmail.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.grpEmail.Location = new System.Drawing.Point(6, 110);
            this.grpEmail.Name = "grpEmail";
            this.grpEmail.Size = new System.Drawing.Size(505, 43);
            this.grpEmail.TabIndex = 2;
            this.grpEmail.Text = "Email";
            this.grpEmail.MouseClick += new System.Windows.Forms.MouseEventHandler(this.scrollArea_MouseClick);
            // 
            // grpPhone
            // 
            this.grpPhone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.grpPhone.AutoSize = true;
            this.grpPhone.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.grpPhone.Location = new System.Drawing.Point(6, 64);
            this.grpPhone.Name = "grpPhone";
            this.grpPhone.Size = new System.Drawing.Size(505, 40);
            this.grpPhone.TabIndex = 1;
            this.grpPhone.Text = "Phone";
            this.grpPhone.MouseClick += new System.Windows.Forms.MouseEventHandler(this.scrollArea_MouseClick);
            // 
            // lblTitle
            // 
            this.lblTitle.Appearance.Font = new System.Drawing.Font("Calibri", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Appearance.Options.UseFont = true;
            this.lblTitle.Location = new System.Drawing.Point(68, 6);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(38, 26);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Title";
            // 
            // mnuLabels
            // 
            this.mnuLabels.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showMapToolStripMenuItem,
            this.largeTextToolStripMenuItem,
            this.sendEmailToolStripMenuItem,
            this.callWithSkypeToolStripMenuItem});
            this.mnuLabels.Name = "mnuLabels";
            this.mnuLabels.Size = new System.Drawing.Size(147, 92);
            this.mnuLabels.Opening += new System.ComponentModel.CancelEventHandler(this.mnuLabels_Opening);
            // 
            // largeTextToolStripMenuItem
            // 
            this.largeTextToolStripMenuItem.Name = "largeTextToolStripMenuItem";
            this.largeTextToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.largeTextToolStripMenuItem.Text = "Large Text";
            this.largeTextToolStripMenuItem.Click += new System.EventHandler(this.largeTextToolStripMenuItem_Click);
            // 
            // trayIcon
            // 
            this.trayIcon.ContextMenuStrip = this.mnuTray;
            this.trayIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("trayIcon.Icon")));
            this.trayIcon.Text = "iContact";
            this.trayIcon.BalloonTipClicked += new System.EventHandler(this.trayIcon_BalloonTipClicked);
            this.trayIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.trayIcon_MouseDoubleClick);
            // 
            // pnlBottom
            // 
            this.pnlBottom.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.pnlBottom.Controls.Add(this.btnSettings);
            this.pnlBottom.Controls.Add(this.picConnection);
            this.pnlBottom.Controls.Add(this.lblContactCount);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 379);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(707, 28);
            this.pnlBottom.TabIndex = 6;
            // 
            // lblContactCount
            // 
            this.lblContactCount.Location = new System.Drawing.Point(27, 8);
            this.lblContactCount.Name = "lblContactCount";
            this.lblContactCount.Size = new System.Drawing.Size(50, 13);
            this.lblContactCount.TabIndex = 0;
            this.lblContactCount.Text = "0 contacts";
            // 
            // splitter
            // 
            this.splitter.Location = new System.Drawing.Point(185, 26);
            this.splitter.MinSize = 75;
            this.splitter.Name = "splitter";
            this.splitter.Size = new System.Drawing.Size(6, 353);
            this.splitter.TabIndex = 7;
            this.splitter.TabStop = false;
            // 
            // picFace
            // 
            this.picFace.EditValue = global::DordaNia.iContact.WinClient.Properties.Resources.small_face;
            this.picFace.Location = new System.Drawing.Point(6, 3);
            this.picFace.Name = "picFace";
            this.picFace.Size = new System.Drawing.Size(56, 55);
            this.picFace.TabIndex = 6;
            // 
            // imgClear
            // 
            this.imgClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.imgClear.EditValue = global::DordaNia.iContact.WinClient.Properties.Resources.delete;
            this.imgClear.Location = new System.Drawing.Point(688, 5);
            this.imgClear.Name = "imgClear";
            this.imgClear.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.imgClear.Properties.Appearance.Options.UseBackColor = true;
            this.imgClear.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.imgClear.Size = new System.Drawing.Size(16, 16);
            this.imgClear.TabIndex = 2;
            this.imgClear.Click += new System.EventHandler(this.imgClear_Click);
            // 
            // picWait1
            // 
            this.picWait1.EditValue = global::DordaNia.iContact.WinClient.Properties.Resources.wait16trans;
            this.picWait1.Location = new System.Drawing.Point(1, 5);
            this.picWait1.Name = "picWait1";
            this.picWait1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.picWait1.Properties.Appearance.Options.UseBackColor = true;
            this.picWait1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.picWait1.Size = new System.Drawing.Size(16, 16);
            this.picWait1.TabIndex = 1;
            // 
            // btnSettings
            // 
            this.btnSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSettings.Image = global::DordaNia.iContact.WinClient.Properties.Resources.gear;
            this.btnSettings.Location = new System.Drawing.Point(680, 4);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(25, 23);
            this.btnSettings.TabIndex = 2;
            this.btnSettings.ToolTip = "Settings";
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // picConnection
            // 
            this.picConnection.EditValue = global::DordaNia.iContact.WinClient.Properties.Resources.earth_delete;
            this.picConnection.Location = new System.Drawing.Point(5, 6);
            this.picConnection.Name = "picConnection";
            this.picConnection.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.picConnection.Properties.Appearance.Options.UseBackColor = true;
            this.picConnection.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.picConnection.Size = new System.Drawing.Size(16, 16);
            this.picConnection.TabIndex = 1;
            // 
            // showMapToolStripMenuItem
            // 
            this.showMapToolStripMenuItem.Image = global::DordaNia.iContact.WinClient.Properties.Resources.compass;
            this.showMapToolStripMenuItem.Name = "showMapToolStripMenuItem";
            this.showMapToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.showMapToolStripMenuItem.Text = "Show Map";
            this.showMapToolStripMenuItem.Click += new System.EventHandler(this.showMapToolStripMenuItem_Click);
            // 
            // sendEmailToolStripMenuItem
            // 
            this.sendEmailToolStripMenuItem.Image = global::DordaNia.iContact.WinClient.Properties.Resources.mail_write;
            this.sendEmailToolStripMenuItem.Name = "sendEmailToolStripMenuItem";
            this.sendEmailToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.sendEmailToolStripMenuItem.Text = "Send Email";
            this.sendEmailToolStripMenuItem.Click += new System.EventHandler(this.sendEmailToolStripMenuItem_Click);
            // 
            // callWithSkypeToolStripMenuItem
            // 
            this.callWithSkypeToolStripMenuItem.Image = global::DordaNia.iContact.WinClient.Properties.Resources.CallStart_16x16;
            this.callWithSkypeToolStripMenuItem.Name = "callWithSkypeToolStripMenuItem";
            this.callWithSkypeToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.callWithSkypeToolStripMenuItem.Text = "Call with Skype";
            this.callWithSkypeToolStripMenuItem.Click += new System.EventHandler(this.callWithSkypeToolStripMenuItem_Click);
            // 
            // mnuTray
            // 
            this.mnuTray.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.closeToolStripMenuItem});
            this.mnuTray.Name = "mnuTray";
            this.mnuTray.Size = new System.Drawing.Size(151, 48);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.openToolStripMenuItem.Text = "View iContact";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.closeToolStripMenuItem.Text = "Close";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(707, 407);
            this.Controls.Add(this.scrollArea);
            this.Controls.Add(this.splitter);
            this.Controls.Add(this.lstContacts);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlBottom);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(401, 191);
            this.Name = "frmMain";
            this.Text = "iContact";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.VisibleChanged += new System.EventHandler(this.frmMain_VisibleChanged);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMain_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.frmMain_MouseMove);
            this.Resize += new System.EventHandler(this.frmMain_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.lstContacts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTop)).EndInit();
            this.pnlTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.edtSearch.Properties)).EndInit();
            this.scrollArea.ResumeLayout(false);
            this.scrollArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpNotes)).EndInit();
            this.grpNotes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpIMs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpEmail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpPhone)).EndInit();
            this.mnuLabels.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFace.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgClear.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picWait1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picConnection.Properties)).EndInit();
            this.mnuTray.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.ListBoxControl lstContacts;
        private DevExpress.XtraEditors.PanelControl pnlTop;
        private DevExpress.XtraEditors.TextEdit edtSearch;
        private DevExpress.XtraEditors.PictureEdit picWait1;
        private DevExpress.XtraEditors.XtraScrollableControl scrollArea;
        private DevExpress.XtraEditors.LabelControl lblTitle;
        private DevExpress.XtraEditors.GroupControl grpPhone;
        private DevExpress.XtraEditors.GroupControl grpEmail;
        private DevExpress.XtraEditors.GroupControl grpIMs;
        private DevExpress.XtraEditors.GroupControl grpAddress;
        private DevExpress.XtraEditors.PictureEdit picFace;
        private System.Windows.Forms.ContextMenuStrip mnuLabels;
        private System.Windows.Forms.ToolStripMenuItem showMapToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem largeTextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sendEmailToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem callWithSkypeToolStripMenuItem;
        private System.Windows.Forms.NotifyIcon trayIcon;
        private DevExpress.XtraEditors.PictureEdit imgClear;
        private DevExpress.XtraEditors.PanelControl pnlBottom;
        private DevExpress.XtraEditors.LabelControl lblContactCount;
        private DevExpress.XtraEditors.PictureEdit picConnection;
        private DevExpress.XtraEditors.GroupControl grpNotes;
        private DevExpress.XtraEditors.LabelControl lblNotes;
        private DevExpress.XtraEditors.SimpleButton btnSettings;
        private DevExpress.XtraEditors.SplitterControl splitter;
        private System.Windows.Forms.ContextMenuStrip mnuTray;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
    }
}
