namespace DordaNia.iContact.WinClient
{
    using System;
    using System.Windows.Forms;
    using DordaNia.iContact.WinClient.Properties;
    using DevExpress.XtraEditors;
    using Google.GData.Contacts;

    public partial class frmLogin : XtraForm
    {
        /// <summary>
        /// Height of the captcha rows, which are left out when no captcha is asked for.
        /// </summary>
        private const int CaptchaHeight = 100;

        public frmLogin()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the login dialog filled from LoginManager. With a captcha token it also shows
        /// the captcha picture that the sign-in server serves for that token, and asks for its
        /// answer.
        /// </summary>
        public static DialogResult Show(string captchaToken)
        {
            LoginManager.CaptchaRequired = !string.IsNullOrEmpty(captchaToken);
            LoginManager.CaptchaToken = captchaToken;
            using (frmLogin login = new frmLogin())
            {
                login.edtUsername.Text = LoginManager.Username;
                login.edtPassword.Text = LoginManager.Password;
                login.chkRemember.Checked = LoginManager.RememberLogin;
                if (LoginManager.CaptchaRequired)
                {
                    login.picCaptcha.ImageLocation = new Uri(ContactsQuery.CreateContactsUri("default"),
                        "/accounts/Captcha?ctoken=" + Uri.EscapeDataString(captchaToken)).ToString();
                }
                else
                {
                    login.picCaptcha.Hide();
                    login.lblCaptcha.Hide();
                    login.edtCaptcha.Hide();
                    login.Height -= CaptchaHeight;
                }
                return login.ShowDialog();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            LoginManager.Username = edtUsername.Text;
            LoginManager.Password = edtPassword.Text;
            LoginManager.RememberLogin = chkRemember.Checked;
            LoginManager.CaptchaAnswer = edtCaptcha.Text;

            // A remembered login is stored for the next start; otherwise no password is kept.
            Settings.Default.RememberLogin = chkRemember.Checked;
            if (chkRemember.Checked)
            {
                Settings.Default.Username = edtUsername.Text;
                Settings.Default.Password = edtPassword.Text;
            }
            else
            {
                Settings.Default.Password = string.Empty;
            }
            Settings.Default.Save();
        }
    }
}
