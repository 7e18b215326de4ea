namespace DordaNia.iContact.WinClient
{
    using System;

    /// <summary>
    /// Splits a full name into its first and last word.
    /// </summary>
    public class NameParser
    {
        public NameParser(string fullName)
        {
            string[] words = (fullName ?? string.Empty).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            this.FirstName = words.Length > 0 ? words[0] : string.Empty;
            this.LastName = words.Length > 1 ? words[words.Length - 1] : string.Empty;
        }

        public string FirstName { get; private set; }

        public string LastName { get; private set; }
    }
}
