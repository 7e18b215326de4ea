namespace DordaNia.iContact.WinClient
{
    using System;
    using System.ComponentModel;
    using System.Net;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;
    using DordaNia.iContact.WinClient.Properties;
    using DevExpress.XtraEditors;

    public partial class frmCheckForUpdates : XtraForm
    {
        public frmCheckForUpdates()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads the text at UpdateUrl off the UI thread: its first line is the newest version,
        /// its second the address to get it. A newer version than this one is announced; a
        /// failure to read it is ignored.
        /// </summary>
        public static void CheckforUpdates()
        {
            if (!string.IsNullOrEmpty(Settings.Default.UpdateUrl))
            {
                ThreadPool.QueueUserWorkItem(ReadUpdate, SynchronizationContext.Current);
            }
        }

        private static void ReadUpdate(object uiContext)
        {
            try
            {
                string[] lines;
                using (WebClient client = new WebClient())
                {
                    lines = client.DownloadString(Settings.Default.UpdateUrl).Split('\n');
                }
                Version newest = new Version(lines[0].Trim());
                Version running = Assembly.GetExecutingAssembly().GetName().Version;
                if (newest > running)
                {
                    ((SynchronizationContext)uiContext).Post(delegate
                                                                 {
                                                                     frmCheckForUpdates update = new frmCheckForUpdates();
                                                                     update.lblMessage.Text = string.Format("iContact {0} is available. This is {1}.", newest, running);
                                                                     update.lnkDownload.Text = lines[1].Trim();
                                                                     update.Show();
                                                                 }, null);
                }
            }
            catch (Exception)
            {
                // An update text that can't be read is not worth troubling the user with.
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void lnkDownload_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(lnkDownload.Text);
            }
            catch (Win32Exception)
            {
            }
        }
    }
}
