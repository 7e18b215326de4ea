namespace DordaNia.iContact.WinClient
{
    using System.Windows.Forms;
    using DordaNia.iContact.WinClient.Properties;
    using DevExpress.XtraEditors;

    public partial class frmAskMinimise : XtraForm
    {
        public frmAskMinimise()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Asks whether the close button minimises to the tray: Yes, No or Cancel. A remembered
        /// Yes or No is stored in the MinimiseOnClose setting, so the question is not asked again.
        /// </summary>
        public static new DialogResult Show()
        {
            using (frmAskMinimise ask = new frmAskMinimise())
            {
                DialogResult result = ask.ShowDialog();
                if (ask.chkRemember.Checked && result != DialogResult.Cancel)
                {
                    Settings.Default.MinimiseOnClose = (result == DialogResult.Yes ? MinimiseOnCloseOptions.Yes : MinimiseOnCloseOptions.No).ToString();
                    Settings.Default.Save();
                }
                return result;
            }
        }
    }
}
