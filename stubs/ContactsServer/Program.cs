// Stand-in for Google's sign-in (ClientLogin) and contacts feed servers, which can't be had here:
// serves the one account of a data file (contacts.xml by default) on 127.0.0.1 at the port given
// on the command line. Usage: ContactsServer.exe port [data file]
namespace ContactsServer
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Threading;
    using System.Web;
    using System.Xml.Linq;

    public static class Program
    {
        private static readonly XNamespace Atom = "http://www.w3.org/2005/Atom";

        static void Main(string[] args)
        {
            string dataFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "contacts.xml");
            Start(int.Parse(args[0]), dataFile);
            Console.WriteLine("Serving {0} at http://127.0.0.1:{1}/", dataFile, args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Starts answering requests on a background thread until the listener is stopped.
        /// </summary>
        public static HttpListener Start(int port, string dataFile)
        {
            XElement feed = XDocument.Load(dataFile).Root;
            HashSet<string> tokens = new HashSet<string>();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
            listener.Start();
            Thread thread = new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = listener.GetContext();
                    }
                    catch (HttpListenerException)
                    {
                        break;
                    }
                    catch (ObjectDisposedException)
                    {
                        break;
                    }
                    Answer(context, feed, tokens);
                }
            });
            thread.IsBackground = true;
            thread.Start();
            return listener;
        }

        private static void Answer(HttpListenerContext context, XElement feed, HashSet<string> tokens)
        {
            HttpListenerRequest request = context.Request;
            int status = 404;
            string body = "Not found";
            string path = request.Url.AbsolutePath;
            // Answers success with an Auth line alone and ignores accountType, service and source;
            // Google's ClientLogin also sent SID and LSID lines.
            if (path == "/accounts/ClientLogin" && request.HttpMethod == "POST")
            {
                NameValueCollection form;
                using (StreamReader reader = new StreamReader(request.InputStream))
                {
                    form = HttpUtility.ParseQueryString(reader.ReadToEnd());
                }
                if (string.Equals(form["Email"], (string)feed.Attribute("account"), StringComparison.OrdinalIgnoreCase) &&
                    form["Passwd"] == (string)feed.Attribute("password"))
                {
                    string token = Guid.NewGuid().ToString("N");
                    tokens.Add(token);
                    status = 200;
                    body = "Auth=" + token + "\n";
                }
                else
                {
                    // Never asks for a captcha, unlike Google's ClientLogin, which could answer
                    // Error=CaptchaRequired.
                    status = 403;
                    body = "Error=BadAuthentication\n";
                }
            }
            else if (path.StartsWith("/m8/feeds/contacts/") && path.EndsWith("/full"))
            {
                string auth = request.Headers["Authorization"] ?? string.Empty;
                if (!auth.StartsWith("GoogleLogin auth=") || !tokens.Contains(auth.Substring("GoogleLogin auth=".Length)))
                {
                    status = 401;
                    body = "Token invalid";
                }
                else
                {
                    // start-index is 1-based; each entry gets a self link made from its place in
                    // the data file.
                    int start = int.Parse(request.QueryString["start-index"] ?? "1");
                    int count = int.Parse(request.QueryString["max-results"] ?? "25");
                    string baseUri = request.Url.GetLeftPart(UriPartial.Path);
                    XElement page = new XElement(Atom + "feed", feed.Elements(Atom + "entry")
                        .Select((e, i) => new XElement(e.Name, e.Attributes(), e.Nodes(), new XElement(Atom + "link", new XAttribute("rel", "self"), new XAttribute("href", baseUri + "/" + (i + 1)))))
                        .Skip(start - 1).Take(count));
                    status = 200;
                    body = page.ToString();
                }
            }

            byte[] data = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.ContentLength64 = data.Length;
            context.Response.OutputStream.Write(data, 0, data.Length);
            context.Response.Close();
        }
    }
}
