namespace DordaNia.iContact.WinClient
{
    using DordaNia.iContact.WinClient.Properties;

    /// <summary>
    /// The account to sign in with, and the captcha of the sign-in under way.
    /// </summary>
    internal static class LoginManager
    {
        public static string Username { get; set; }

        public static string Password { get; set; }

        public static bool RememberLogin { get; set; }

        public static bool CaptchaRequired { get; set; }

        public static string CaptchaToken { get; set; }

        public static string CaptchaAnswer { get; set; }

        /// <summary>
        /// Reads the stored login from the settings.
        /// </summary>
        public static void Load()
        {
            Username = Settings.Default.Username;
            Password = Settings.Default.Password;
            RememberLogin = Settings.Default.RememberLogin;
        }
    }
}
