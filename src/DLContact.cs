namespace DordaNia.iContact.WinClient
{
    using System;
    using Google.GData.Contacts;

    /// <summary>
    /// One contact as the list shows it: by its name, and in name order ignoring case.
    /// </summary>
    public class DLContact : IComparable<DLContact>
    {
        public DLContact(ContactEntry contact)
        {
            this.Contact = contact;
        }

        public ContactEntry Contact { get; private set; }

        public int CompareTo(DLContact other)
        {
            return string.Compare(this.Contact.Title.Text, other.Contact.Title.Text, StringComparison.CurrentCultureIgnoreCase);
        }

        public override string ToString()
        {
            return this.Contact.Title.Text;
        }
    }
}
