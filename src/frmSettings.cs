/*
 * Shows and edits four user settings: the constructor copies the stored values into the controls,
 * and OK copies them back, saves them, and adds or removes the program's entry in the current
 * user's Run key to match the start-with-Windows box. The account button only calls the main
 * form's login.
 */
namespace DordaNia.iContact.WinClient
{
    using System;
    using System.Windows.Forms;
    using DordaNia.iContact.WinClient.Properties;
    using DevExpress.XtraEditors;
    using Microsoft.Win32;

    public partial class frmSettings : XtraForm
    {
        /// <summary>
        /// Where Windows finds the programs that start with it.
        /// </summary>
        private const string RunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";
        private frmMain _main;

        public frmSettings(frmMain main)
        {
            InitializeComponent();
            _main = main;

            // The lists hold the choices in the order of the settings' values.
            cmbFuzzySearch.SelectedIndex = Math.Max(0, Math.Min(Settings.Default.FuzzySearch, cmbFuzzySearch.Items.Count - 1));
            // Enum.Parse throws if the stored text names no MinimiseOnCloseOptions member. The
            // member's number is used as the list index, and OK converts back the same way, so the
            // enum's values and the list's order must match.
            cmbMinimiseOnClose.SelectedIndex = (int)Enum.Parse(typeof(MinimiseOnCloseOptions), Settings.Default.MinimiseOnClose);
            // Clamped into the control's range, so a stored 9000 with a maximum of 5000 shows as
            // 5000.
            numSearchDelay.Value = Math.Max(numSearchDelay.Minimum, Math.Min(Settings.Default.SearchDelay, numSearchDelay.Maximum));
            chkStartWithWindows.Checked = Settings.Default.StartWithWindows;
        }

        private void btnAccount_Click(object sender, EventArgs e)
        {
            _main.ShowLogin();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Settings.Default.FuzzySearch = cmbFuzzySearch.SelectedIndex;
            Settings.Default.MinimiseOnClose = ((MinimiseOnCloseOptions)cmbMinimiseOnClose.SelectedIndex).ToString();
            Settings.Default.SearchDelay = (int)numSearchDelay.Value;
            Settings.Default.StartWithWindows = chkStartWithWindows.Checked;
            Settings.Default.Save();

            // CreateSubKey opens the key and creates it when absent, so the write also works on a
            // profile without one.
            using (RegistryKey run = Registry.CurrentUser.CreateSubKey(RunKey))
            {
                if (chkStartWithWindows.Checked)
                {
                    // Quoted so that a path with spaces reads as one command.
                    run.SetValue(Application.ProductName, string.Format("\"{0}\"", Application.ExecutablePath));
                }
                else
                {
                    // false: no error when the entry is already absent, as when the box was never
                    // checked.
                    run.DeleteValue(Application.ProductName, false);
                }
            }
        }
    }
}
