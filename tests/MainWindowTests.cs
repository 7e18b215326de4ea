/*
 * Runs frmMain through xUnit tests against a local contacts server on a loopback port. Each test
 * starts from the sign-in settings the constructor sets. Most tests point the program at a fresh
 * port with Session.Serve, show the window, and pump the message loop until a condition holds.
 * Dialogs are answered by Session.Answer timers, which are registered before the step that opens
 * them. Dispose then closes whatever window and server the test left.
 */
namespace DordaNia.iContact.WinClient.Tests
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Windows.Forms;
    using System.Xml.Linq;
    using DordaNia.iContact.WinClient.Properties;
    using Google.GData.Extensions;
    using Xunit;

    /// <summary>
    /// xUnit makes a new instance for each test, so the constructor runs before every test and
    /// Dispose after it, and no field carries over between tests.
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// This stays null when a test starts no server, as in the Skype test, or until the
        /// connection-error test starts one late.
        /// </summary>
        private HttpListener _server;
        private frmMain _main;

        public MainWindowTests()
        {
            // A remembered sample login lets the window load without asking. Tests that need the
            // login dialog call Prepare(false) or change the password afterwards.
            Session.Prepare(true);
        }

        public void Dispose()
        {
            // The window may already be disposed, for example after the close-question test
            // answers No.
            if (_main != null && !_main.IsDisposed)
            {
                // With no selection left, the list's delay timer has no contact to show once the
                // window is gone.
                Session.Find<ListBox>(_main, "lstContacts").DataSource = null;
                _main.Close();
            }
            if (_server != null)
            {
                _server.Close();
            }
        }

        /// <summary>
        /// Find uses Single, so the named control must occur exactly once anywhere in the window.
        /// </summary>
        private string Text(string control)
        {
            return Session.Find<Control>(_main, control).Text;
        }

        [Fact]
        public void StartShowsListSearchAndBottomBar()
        {
            // Show returns only once the wait picture is hidden, so the count checked below is
            // final.
            _server = Session.Serve(Session.SampleData);
            _main = Session.Show();

            Assert.True(_main.Visible);
            foreach (string control in new[] { "lstContacts", "edtSearch", "imgClear", "lblContactCount", "btnSettings" })
            {
                Assert.True(Session.Find<Control>(_main, control).Visible, control);
            }
            Assert.Equal("8 contacts", Text("lblContactCount"));
        }

        [Fact]
        public void LoadsEveryPageSortedIgnoringCase()
        {
            // 120 contacts, in reverse order and mixed case, take three pages.
            XNamespace atom = "http://www.w3.org/2005/Atom";
            string dataFile = Path.GetTempFileName();
            // The feed's account and password match the sign-in that Prepare stores. Titles run
            // from 120 down to 1, with even numbers starting "contact " and odd ones "Contact ".
            new XElement(atom + "feed", new XAttribute("account", "sample@example.com"), new XAttribute("password", "sample"),
                Enumerable.Range(1, 120).Reverse().Select(i => new XElement(atom + "entry",
                    new XElement(atom + "title", (i % 2 == 0 ? "contact " : "Contact ") + i.ToString("000"))))).Save(dataFile);
            _server = Session.Serve(dataFile);
            File.Delete(dataFile);
            // The window is not created through Session.Show, because the handler must be attached
            // before loading starts and Show would block until loading ends.
            _main = new frmMain();
            // A forced reload once the first page is listed starts over, and the load it
            // replaces adds no more pages.
            Control count = Session.Find<Control>(_main, "lblContactCount");
            bool reloaded = false;
            count.TextChanged += delegate
                                     {
                                         // The flag makes the reload happen once, even though the
                                         // new load also passes through "50 contacts".
                                         if (count.Text == "50 contacts" && !reloaded)
                                         {
                                             reloaded = true;
                                             // BeginInvoke queues the forced reload to run after
                                             // this TextChanged handler returns, instead of inside
                                             // the label update.
                                             _main.BeginInvoke(new Action<bool>(_main.LoadAllContacts), true);
                                         }
                                     };
            _main.Show();
            Session.Pump(() => reloaded && count.Text == "120 contacts");
            // After the count reaches 120, the test waits 500 ms longer so that any page the
            // replaced load still added would show up in the checks below.
            DateTime settled = DateTime.Now.AddMilliseconds(500);
            Session.Pump(() => DateTime.Now > settled);

            Assert.Equal("120 contacts", Text("lblContactCount"));
            ListBox list = Session.Find<ListBox>(_main, "lstContacts");
            // Substring(8) removes the eight-character prefix, leaving "001" to "120". Ordering
            // that ignores case keeps the list in number order, so "Contact 001" sorts before
            // "contact 002".
            Assert.Equal(Enumerable.Range(1, 120).Select(i => i.ToString("000")),
                list.Items.Cast<DLContact>().Select(c => c.ToString().Substring(8)));
        }

        [Fact]
        public void ConnectionErrorIsReportedAndEndsLoading()
        {
            // The base URL points at a free port where nothing listens, so the first request
            // fails. The returned null is not kept.
            Session.Serve(null);
            bool reportedOnWindowThread = false;
            Session.Answer("Connection Error", f =>
                                                   {
                                                       // The report must be shown on the window's thread,
                                                       // where InvokeRequired is false.
                                                       reportedOnWindowThread = !f.InvokeRequired;
                                                       f.Close();
                                                   });
            // Show returning at all proves the wait picture was hidden after the error, meaning
            // loading ended.
            _main = Session.Show();

            Assert.True(reportedOnWindowThread);
            Assert.Empty(Session.Find<ListBox>(_main, "lstContacts").Items);

            // Once the server is there, accepting the settings loads the contacts.
            _server = ContactsServer.Program.Start(new Uri(Environment.GetEnvironmentVariable("GDATA_BASE_URL")).Port, Session.SampleData);
            // The answer is queued before the click, because the click opens the settings form.
            Session.Answer("frmSettings", f => Session.Click(f, "btnOK"));
            Session.Click(_main, "btnSettings");
            Session.Pump(() => Text("lblContactCount") == "8 contacts" && !Session.Find<Control>(_main, "picWait1").Visible);
        }

        [Fact]
        public void ReselectsLastContactAndShowsItsDetails()
        {
            _server = Session.Serve(Session.SampleData);
            // The last contact is stored as its feed URL under the base URL, and entry 1 is John
            // Smith.
            Settings.Default.LastContact = Environment.GetEnvironmentVariable("GDATA_BASE_URL") + "m8/feeds/contacts/default/full/1";
            _main = Session.Show();
            Session.Pump(() => Text("lblTitle") == "John Smith");

            // An organisation row shows the company followed by the job title in brackets.
            Assert.Contains(_main.Controls.Find("scrollArea", true)[0].Controls.Cast<Control>(), c => c.Text == "Acme Tools (Sales Manager)");
            GroupBox phones = Session.Find<GroupBox>(_main, "grpPhone");
            // The phone group's controls alternate a label and a number, in the order the
            // assertion lists.
            Assert.Equal(new[] { "Work", "+44 (0)20-7946 ext 12", "Mobile", "07700 900123", "Home", "020 7946 0001" },
                phones.Controls.Cast<Control>().Select(c => c.Text));
            Assert.Contains(Session.Find<GroupBox>(_main, "grpIMs").Controls.Cast<Control>(), c => c.Text == "Google Talk");
            // The row of the three-line address is as high as its text.
            Control.ControlCollection address = Session.Find<GroupBox>(_main, "grpAddress").Controls;
            Assert.True(address[2].Top > address[1].Bottom);
            Assert.StartsWith("Met at the spring fair.", Text("lblNotes"));

            // The next contact's rows replace the old ones, which are disposed with their bold fonts.
            Control[] oldRows = _main.Controls.Find("scrollArea", true)[0].Controls.Cast<Control>().Where(c => c.Tag is Organization)
                .Concat(phones.Controls.Cast<Control>()).ToArray();
            // The first phone label's bold font is kept, so the test can check later that it was
            // disposed along with its row.
            Font bold = phones.Controls[0].Font;
            ListBox list = Session.Find<ListBox>(_main, "lstContacts");
            list.SelectedItem = list.Items.Cast<DLContact>().Single(c => c.ToString() == "Catherine Bell");
            Session.Pump(() => Text("lblTitle") == "Catherine Bell");
            Assert.All(oldRows, c => Assert.True(c.IsDisposed));
            // A disposed Font throws ArgumentException from GetHeight, which proves the bold font
            // was freed.
            Assert.Throws<ArgumentException>(() => bold.GetHeight());

            list.SelectedItem = list.Items.Cast<DLContact>().Single(c => c.ToString() == "Plumber");
            Session.Pump(() => Text("lblTitle") == "Plumber");
            // This contact has no phones, e-mail, IMs, address or notes, so every detail group is
            // hidden.
            Assert.All(new[] { "grpPhone", "grpEmail", "grpIMs", "grpAddress", "grpNotes" }, g => Assert.False(Session.Find<Control>(_main, g).Visible));
        }

        [Fact]
        public void WrongPasswordAsksAgainAndRememberedLoginIsStored()
        {
            _server = Session.Serve(Session.SampleData);
            // Prepare(false) empties the password and clears RememberLogin, so loading must ask
            // for the login.
            Session.Prepare(false);
            // The two answers are used in order: the wrong password first, then the right one with
            // Remember checked.
            Session.Answer("frmLogin",
                           f =>
                               {
                                   Session.Find<TextBox>(f, "edtPassword").Text = "wrong";
                                   Session.Click(f, "btnOK");
                               },
                           f =>
                               {
                                   // Asked again by the loading thread, on the window's thread.
                                   Assert.False(f.InvokeRequired);
                                   Session.Find<TextBox>(f, "edtPassword").Text = "sample";
                                   Session.Find<CheckBox>(f, "chkRemember").Checked = true;
                                   Session.Click(f, "btnOK");
                               });
            _main = Session.Show();

            Assert.Equal("8 contacts", Text("lblContactCount"));
            // The login is stored only because Remember was checked on the successful attempt.
            Assert.True(Settings.Default.RememberLogin);
            Assert.Equal("sample", Settings.Default.Password);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void CancelledLoginLoadsNothing(bool remembered)
        {
            _server = Session.Serve(Session.SampleData);
            // A remembered login that the server refuses asks too.
            Session.Prepare(remembered);
            // In both cases the stored password fails. With remembered set it is tried and
            // refused; without it the dialog asks at once.
            Settings.Default.Password = "wrong";
            Session.Answer("frmLogin", f => Session.Click(f, "btnCancel"));
            _main = Session.Show();

            Assert.Empty(Session.Find<ListBox>(_main, "lstContacts").Items);
            // Cancelling must also close the login form, not just leave the list empty.
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is frmLogin);
        }

        [Fact]
        public void SearchFindsNameNotesOrganisationAndSoundAlikeNames()
        {
            _server = Session.Serve(Session.SampleData);
            _main = Session.Show();
            Control count = Session.Find<Control>(_main, "lblContactCount");
            // Clearing the box first makes the new text fire a change even when it repeats the
            // last search. Clearing the count lets Pump wait until the search, delayed 50 ms by
            // Prepare, has rewritten it.
            Func<string, int, string> search = (text, fuzzySearch) =>
                                                   {
                                                       Settings.Default.FuzzySearch = fuzzySearch;
                                                       TextBox box = Session.Find<TextBox>(_main, "edtSearch");
                                                       box.Text = string.Empty;
                                                       count.Text = string.Empty;
                                                       box.Text = text;
                                                       Session.Pump(() => count.Text != string.Empty);
                                                       return string.Join(", ", Session.Find<ListBox>(_main, "lstContacts").Items.Cast<object>());
                                                   };

            // Matching ignores case, so "KARL" matches both Karlsson and Karl.
            Assert.Equal("Anna Karlsson, Karl Schmidt", search("KARL", 0));
            Assert.Equal("2 found", count.Text);
            // The three searches match a contact's notes, organisation title and organisation name
            // in turn.
            Assert.Equal("maria garcia", search("tuesdays", 0));
            Assert.Equal("Karl Schmidt", search("treasurer", 0));
            Assert.Equal("Thomas Wright", search("wright & sons", 0));
            // Smith is a strong match for Smyth, Schmidt a normal one.
            Assert.Equal(string.Empty, search("Smyth", 0));
            Assert.Equal("John Smith", search("Smyth", 1));
            Assert.Equal("John Smith, Karl Schmidt", search("Smyth", 2));
            Assert.Equal("John Smith", search("Jon", 1));
        }

        [Fact]
        public void CloseQuestionMinimisesOnYesAndClosesOnNo()
        {
            _server = Session.Serve(Session.SampleData);
            // "Ask" makes closing the window show frmAskMinimise. Yes only hides the window, while
            // No lets it close and be disposed.
            Settings.Default.MinimiseOnClose = "Ask";
            _main = Session.Show();

            Session.Answer("frmAskMinimise", f => Session.Click(f, "btnYes"), f => Session.Click(f, "btnNo"));
            _main.Close();
            Session.Pump(() => !_main.Visible);
            Assert.False(_main.IsDisposed);

            _main.Close();
            Session.Pump(() => _main.IsDisposed);
        }

        [Fact]
        public void SkypeCallOffersTheCleanedNumber()
        {
            string offered = null;
            Session.Answer("frmCleanUpPhone", f =>
                                                  {
                                                      offered = Session.Find<Control>(f, "lblNumber").Text;
                                                      Session.Click(f, "btnCancel");
                                                  });
            // No server or shown window is needed, because dialling only cleans the number and
            // offers it in a dialog.
            using (frmMain main = new frmMain())
            {
                main.DialWithSkype("+44 (0)20-7946 ext 12");
            }

            // From "+44 (0)20-7946 ext 12", the offered number drops "(0)", the hyphen and "ext
            // 12", keeping the space before the dropped extension.
            Assert.Equal("+44 207946 ", offered);
        }

        [Theory]
        [InlineData("99.0", true)]
        [InlineData("8.1.1.9", false)]
        public void UpdateCheckAnnouncesOnlyANewerVersion(string newest, bool announced)
        {
            _server = Session.Serve(Session.SampleData);
            string updateFile = Path.GetTempFileName();
            // The update file holds the newest version on its first line and the download link on
            // its second, and is read through a file URI.
            File.WriteAllText(updateFile, newest + "\nhttp://example.com/iContact\n");
            Settings.Default.UpdateUrl = new Uri(updateFile).AbsoluteUri;
            _main = Session.Show();
            // When no announcement is expected, Pump returns at once. The short sleep and DoEvents
            // then give a wrongly shown update form a chance to open before the check.
            Session.Pump(() => Application.OpenForms.Cast<Form>().Any(f => f is frmCheckForUpdates) || !announced);
            System.Threading.Thread.Sleep(200);
            Application.DoEvents();

            Form update = Application.OpenForms.Cast<Form>().SingleOrDefault(f => f is frmCheckForUpdates);
            Assert.Equal(announced, update != null);
            if (update != null)
            {
                Assert.Equal("http://example.com/iContact", Session.Find<Control>(update, "lnkDownload").Text);
                update.Close();
            }
            File.Delete(updateFile);
        }
    }
}
