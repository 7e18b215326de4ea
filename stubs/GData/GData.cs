// Stand-in for Google's GData .NET client, which no registry serves: the types and members that
// the contacts client calls. It signs in with ClientLogin and reads the contacts feed over HTTP
// from the server that the environment variable GDATA_BASE_URL names (https://www.google.com/
// when unset).
namespace Google.GData.Client
{
    using System;

    /// <summary>
    /// A request that could not reach the server or that the server refused.
    /// </summary>
    public class GDataRequestException : Exception
    {
        public GDataRequestException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Carries only the token; GData's exception also carries the URL of the captcha image.
    /// </summary>
    public class CaptchaRequiredException : Exception
    {
        public CaptchaRequiredException(string token)
            : base("A captcha answer is required to sign in")
        {
            this.Token = token;
        }

        public string Token { get; private set; }
    }

    public class InvalidCredentialsException : Exception
    {
        public InvalidCredentialsException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// Holds the captcha token and answer sent with the next sign-in.
    /// </summary>
    public class GDataGAuthRequestFactory
    {
        public string CaptchaToken { get; set; }

        public string CaptchaAnswer { get; set; }
    }

    public class AtomText
    {
        internal AtomText(string text)
        {
            this.Text = text;
        }

        public string Text { get; private set; }
    }

    public class AtomContent
    {
        internal AtomContent(string content)
        {
            this.Content = content;
        }

        public string Content { get; private set; }
    }
}

namespace Google.GData.Contacts
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Xml.Linq;
    using Google.GData.Client;
    using Google.GData.Extensions;

    public class ContactsQuery
    {
        public ContactsQuery(Uri uri)
        {
            this.Uri = uri;
        }

        public int StartIndex { get; set; }

        public int NumberToRetrieve { get; set; }

        internal Uri Uri { get; private set; }

        /// <summary>
        /// The contacts feed of a user on the server that GDATA_BASE_URL names.
        /// </summary>
        public static Uri CreateContactsUri(string user)
        {
            // Read on every call; GData itself builds its feed addresses on Google's host and
            // reads no environment variable.
            Uri baseUri = new Uri(Environment.GetEnvironmentVariable("GDATA_BASE_URL") ?? "https://www.google.com/");
            return new Uri(baseUri, string.Format("m8/feeds/contacts/{0}/full", user));
        }
    }

    public class ContactsFeed
    {
        internal ContactsFeed(XDocument feed)
        {
            this.Entries = feed.Root.Elements(ContactEntry.Atom + "entry").Select(e => new ContactEntry(e)).ToList();
        }

        public List<ContactEntry> Entries { get; private set; }
    }

    public class ContactEntry
    {
        internal static readonly XNamespace Atom = "http://www.w3.org/2005/Atom";
        private static readonly XNamespace Gd = "http://schemas.google.com/g/2005";

        internal ContactEntry(XElement entry)
        {
            this.Title = new AtomText((string)entry.Element(Atom + "title") ?? string.Empty);
            this.Content = new AtomContent((string)entry.Element(Atom + "content") ?? string.Empty);
            this.SelfUri = new AtomContent(entry.Elements(Atom + "link")
                .Where(l => (string)l.Attribute("rel") == "self").Select(l => (string)l.Attribute("href")).FirstOrDefault());
            this.Organizations = Read(entry, "organization", e => new Organization((string)e.Element(Gd + "orgName"), (string)e.Element(Gd + "orgTitle")));
            this.Phonenumbers = Read(entry, "phoneNumber", e => new PhoneNumber());
            this.PostalAddresses = Read(entry, "postalAddress", e => new PostalAddress());
            this.Emails = Read(entry, "email", e => new EMail((string)e.Attribute("address")));
            this.IMs = Read(entry, "im", e => new IMAddress((string)e.Attribute("address"), (string)e.Attribute("protocol") ?? string.Empty));
        }

        public AtomText Title { get; private set; }

        public AtomContent Content { get; private set; }

        public AtomContent SelfUri { get; private set; }

        public ExtensionCollection<Organization> Organizations { get; private set; }

        public ExtensionCollection<PhoneNumber> Phonenumbers { get; private set; }

        public ExtensionCollection<PostalAddress> PostalAddresses { get; private set; }

        public ExtensionCollection<EMail> Emails { get; private set; }

        public ExtensionCollection<IMAddress> IMs { get; private set; }

        private static ExtensionCollection<T> Read<T>(XElement entry, string name, Func<XElement, T> create) where T : CommonAttributesElement
        {
            ExtensionCollection<T> items = new ExtensionCollection<T>();
            foreach (XElement element in entry.Elements(Gd + name))
            {
                T item = create(element);
                item.Value = element.Value;
                item.Primary = (string)element.Attribute("primary") == "true";
                item.Rel = (string)element.Attribute("rel") ?? string.Empty;
                items.Add(item);
            }
            return items;
        }
    }

    public class ContactsService
    {
        private readonly string _applicationName;
        private string _username;
        private string _password;
        private string _authToken;

        public ContactsService(string applicationName)
        {
            _applicationName = applicationName;
            this.RequestFactory = new GDataGAuthRequestFactory();
        }

        public GDataGAuthRequestFactory RequestFactory { get; private set; }

        /// <summary>
        /// Keeps the account for the next sign-in and drops any earlier one.
        /// </summary>
        public void setUserCredentials(string username, string password)
        {
            _username = username;
            _password = password;
            _authToken = null;
        }

        /// <summary>
        /// Reads one page of the feed, signing in first when no sign-in is held.
        /// </summary>
        public ContactsFeed Query(ContactsQuery query)
        {
            if (_authToken == null)
            {
                _authToken = this.SignIn();
            }

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(string.Format("{0}?start-index={1}&max-results={2}", query.Uri, query.StartIndex, query.NumberToRetrieve));
            request.Headers.Add("Authorization", "GoogleLogin auth=" + _authToken);
            string body;
            HttpStatusCode status = Send(request, out body);
            if (status != HttpStatusCode.OK)
            {
                throw new GDataRequestException(string.Format("The feed answered {0}", status), null);
            }
            return new ContactsFeed(XDocument.Parse(body));
        }

        private string SignIn()
        {
            string form = string.Format("accountType=HOSTED_OR_GOOGLE&Email={0}&Passwd={1}&service=cp&source={2}",
                Uri.EscapeDataString(_username ?? string.Empty), Uri.EscapeDataString(_password ?? string.Empty), Uri.EscapeDataString(_applicationName));
            if (!string.IsNullOrEmpty(this.RequestFactory.CaptchaToken))
            {
                form += string.Format("&logintoken={0}&logincaptcha={1}",
                    Uri.EscapeDataString(this.RequestFactory.CaptchaToken), Uri.EscapeDataString(this.RequestFactory.CaptchaAnswer ?? string.Empty));
            }

            // Signs in at /accounts/ClientLogin on the host that GDATA_BASE_URL picks; GData posts
            // to Google's own sign-in address.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(ContactsQuery.CreateContactsUri("default"), "/accounts/ClientLogin"));
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            byte[] data = Encoding.UTF8.GetBytes(form);
            string body;
            try
            {
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }
            }
            catch (WebException ex)
            {
                throw new GDataRequestException("Unable to reach the sign-in server", ex);
            }
            HttpStatusCode status = Send(request, out body);

            // The answer holds one Name=Value pair a line.
            Dictionary<string, string> answer = body.Split('\n').Where(l => l.Contains("="))
                .ToDictionary(l => l.Substring(0, l.IndexOf('=')), l => l.Substring(l.IndexOf('=') + 1).Trim());
            string value;
            if (status == HttpStatusCode.OK && answer.TryGetValue("Auth", out value))
            {
                return value;
            }
            answer.TryGetValue("Error", out value);
            if (value == "CaptchaRequired")
            {
                throw new CaptchaRequiredException(answer["CaptchaToken"]);
            }
            if (value == "BadAuthentication")
            {
                throw new InvalidCredentialsException("The user name or password is wrong");
            }
            throw new GDataRequestException(string.Format("Sign-in answered {0} {1}", status, value), null);
        }

        private static HttpStatusCode Send(HttpWebRequest request, out string body)
        {
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex)
            {
                if (ex.Response == null)
                {
                    throw new GDataRequestException("Unable to reach " + request.RequestUri, ex);
                }
                response = (HttpWebResponse)ex.Response;
            }
            using (response)
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                body = reader.ReadToEnd();
                return response.StatusCode;
            }
        }
    }
}

namespace Google.GData.Extensions
{
    using System.Collections.Generic;

    public class ExtensionCollection<T> : List<T>
    {
    }

    /// <summary>
    /// What each contact detail holds: its text, whether it is the primary one, and its kind.
    /// </summary>
    public class CommonAttributesElement
    {
        public string Value { get; internal set; }

        public bool Primary { get; internal set; }

        public bool Work
        {
            get { return this.Rel.EndsWith("#work"); }
        }

        public bool Home
        {
            get { return this.Rel.EndsWith("#home"); }
        }

        public bool Other
        {
            get { return this.Rel.EndsWith("#other"); }
        }

        internal string Rel { get; set; }
    }

    public class Organization : CommonAttributesElement
    {
        internal Organization(string name, string title)
        {
            this.Name = name;
            this.Title = title;
        }

        public string Name { get; private set; }

        public string Title { get; private set; }
    }

    public class PhoneNumber : CommonAttributesElement
    {
    }

    public class PostalAddress : CommonAttributesElement
    {
    }

    public class EMail : CommonAttributesElement
    {
        internal EMail(string address)
        {
            this.Address = address;
        }

        public string Address { get; private set; }
    }

    public class IMAddress : EMail
    {
        internal IMAddress(string address, string protocol)
            : base(address)
        {
            this.Protocol = protocol;
        }

        public string Protocol { get; private set; }
    }
}
