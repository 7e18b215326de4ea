/*
 * Shows a string in large bold type on a borderless, label-filled dialog; ShowLargeText blocks
 * until a click on the label or Escape closes it, then disposes the form.
 */
namespace DordaNia.iContact.WinClient
{
    using System;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;

    public partial class frmLargeText : XtraForm
    {
        public frmLargeText()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the text in large type until a click or Escape.
        /// </summary>
        public static void ShowLargeText(string text)
        {
            using (frmLargeText large = new frmLargeText())
            {
                large.lblText.Text = text;
                large.ShowDialog();
            }
        }

        private void lblText_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmLargeText_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form receive Escape before its controls do, so there is a way to
            // close it without a border.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }
    }
}
