namespace DordaNia.iContact.WinClient
{
    using System.Windows.Forms;
    using DevExpress.XtraEditors;

    public partial class frmCleanUpPhone : XtraForm
    {
        public frmCleanUpPhone()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the cleaned number and asks how to dial: Yes dials it cleaned, No as stored, and
        /// Cancel does not dial.
        /// </summary>
        public static DialogResult Show(string cleanedNumber)
        {
            using (frmCleanUpPhone cleanUp = new frmCleanUpPhone())
            {
                cleanUp.lblNumber.Text = cleanedNumber;
                return cleanUp.ShowDialog();
            }
        }
    }
}
