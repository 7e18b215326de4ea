namespace DordaNia.iContact.WinClient
{
    using System.Collections.Generic;

    /// <summary>
    /// A list of contacts.
    /// </summary>
    public class ContactCollection : List<DLContact>
    {
        public ContactCollection()
        {
        }

        public ContactCollection(IEnumerable<DLContact> contacts)
            : base(contacts)
        {
        }

        /// <summary>
        /// Finds the contact with the given self URI, or null when there is none.
        /// </summary>
        public DLContact FindBySelfUri(string selfUri)
        {
            return this.Find(delegate(DLContact contact)
                                 {
                                     return contact.Contact.SelfUri.Content == selfUri;
                                 });
        }
    }
}
