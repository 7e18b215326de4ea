namespace DordaNia.iContact.WinClient.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading;
    using System.Windows.Forms;
    using DordaNia.iContact.WinClient.Properties;
    using Xunit;

    /// <summary>
    /// Runs frmMain as the program does, against the stand-in contacts server, and answers its
    /// dialogs as a user would.
    /// </summary>
    internal static class Session
    {
        internal static readonly string SampleData = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "contacts.xml");

        /// <summary>
        /// Points the program at a free port on this machine; the server is started there unless
        /// no data file is given.
        /// </summary>
        internal static HttpListener Serve(string dataFile)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Environment.SetEnvironmentVariable("GDATA_BASE_URL", string.Format("http://127.0.0.1:{0}/", port));
            return dataFile == null ? null : ContactsServer.Program.Start(port, dataFile);
        }

        /// <summary>
        /// Settings of a user who signs in with the sample account, remembered or not.
        /// </summary>
        internal static void Prepare(bool remember)
        {
            Settings settings = Settings.Default;
            settings.Username = "sample@example.com";
            settings.Password = remember ? "sample" : string.Empty;
            settings.RememberLogin = remember;
            settings.LastContact = string.Empty;
            settings.SearchDelay = 50;
            settings.FuzzySearch = 2;
            settings.MinimiseOnClose = "No";
            settings.RunMinimised = false;
            settings.StartWithWindows = false;
            settings.UpdateUrl = string.Empty;
        }

        /// <summary>
        /// Shows the main window and waits until it has finished loading.
        /// </summary>
        internal static frmMain Show()
        {
            frmMain main = new frmMain();
            main.Show();
            Pump(() => !Find<Control>(main, "picWait1").Visible);
            return main;
        }

        internal static void Pump(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.ElapsedMilliseconds < 20000, "Timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        internal static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        internal static void Click(Form form, string button)
        {
            Find<Button>(form, button).PerformClick();
        }

        /// <summary>
        /// Answers each form, found by name or caption, that opens from now on, with the next of
        /// the answers.
        /// </summary>
        internal static void Answer(string form, params Action<Form>[] answers)
        {
            Queue<Action<Form>> queue = new Queue<Action<Form>>(answers);
            HashSet<Form> answered = new HashSet<Form>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate
                              {
                                  Form open = Application.OpenForms.Cast<Form>().FirstOrDefault(
                                      f => (f.Name == form || f.Text == form) && f.Visible && !answered.Contains(f));
                                  if (open != null)
                                  {
                                      answered.Add(open);
                                      Action<Form> answer = queue.Dequeue();
                                      if (queue.Count == 0)
                                      {
                                          timer.Dispose();
                                      }
                                      answer(open);
                                  }
                              };
            timer.Start();
        }
    }
}
