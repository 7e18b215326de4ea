/*
 * Runs the main window of a contacts viewer. It pages the signed-in account's contacts from the
 * GData contacts feed on a pool thread, keeps them in _allcontacts, and binds a filtered subset to
 * the list box. Typing in the search box and moving through the list each restart a delay timer,
 * so refiltering and redrawing the detail panel happen only once input pauses. The detail panel is
 * rebuilt per contact from label rows created at run time, and each key label's Tag holds its item
 * for the context menu to map, mail, call or enlarge it. The loading thread reaches controls only
 * through Invoke, and a load counter lets a forced reload retire an older load. The window also
 * snaps to screen edges, hides in the tray, and saves its bounds, last contact and tray state in
 * the settings.
 */
namespace DordaNia.iContact.WinClient
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;
    using DordaNia.iContact.WinClient.Properties;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using Google.GData.Client;
    using Google.GData.Contacts;
    using Google.GData.Extensions;
    using Timer = System.Windows.Forms.Timer;

    public partial class frmMain : XtraForm
    {
        /// <summary>
        /// Mirrors the Win32 WINDOWPOS layout field for field, so Marshal.PtrToStructure can read
        /// it from a WM_WINDOWPOSCHANGING lParam and StructureToPtr can write a changed position
        /// back. Reordering or retyping fields would misread the native memory.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct WINDOWPOS
        {
            public IntPtr hwnd;
            public IntPtr hwndInsertAfter;
            public int x;
            public int y;
            public int cx;
            public int cy;
            public int flags;
        }

        /// <summary>
        /// Used by frmMain_MouseMove after ReleaseCapture to hand a left-button press on the form's
        /// surface to Windows as a press on the title bar.
        /// </summary>
        [DllImportAttribute("user32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        /// <summary>
        /// Releases the mouse capture the form took on button down, so the synthetic caption press
        /// that follows can start the window manager's own drag.
        /// </summary>
        [DllImportAttribute("user32.dll", EntryPoint = "ReleaseCapture")]
        public static extern bool ReleaseCapture();

        /// <summary>
        /// WM_NCLBUTTONDOWN with the HT_CAPTION hit-test code makes Windows move the window as if
        /// its title bar had been grabbed.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;
        /// <summary>
        /// Snap distance in pixels. SnapToDesktopBorder pulls a window edge onto a work-area edge
        /// when it lies within 35 pixels of it on either side.
        /// </summary>
        private const int mSnapOffset = 35;
        private const int WM_WINDOWPOSCHANGING = 0x0046;

        /// <summary>
        /// Number of contacts per feed request. DoLoadContactsByPage turns a zero-based page number
        /// into the feed's one-based start index with it.
        /// </summary>
        private const int PAGE_SIZE = 50;
        /// <summary>
        /// One service for every page request. ShowLogin writes credentials and captcha answers
        /// into it, and frmMain_Load creates it once.
        /// </summary>
        private ContactsService _service;
        /// <summary>
        /// Every contact loaded so far, in feed order. Pages are appended on the window's thread,
        /// and a forced reload clears it.
        /// </summary>
        private ContactCollection _allcontacts;
        /// <summary>
        /// The subset bound to lstContacts. FindContacts replaces this reference rather than
        /// changing the collection, so the list box shows a new result only after DataSource is set
        /// again.
        /// </summary>
        private ContactCollection _displayedContacts;
        /// <summary>
        /// Both timers debounce input: their handlers stop the timer and run once, SearchDelay
        /// milliseconds after the last keystroke or selection change.
        /// </summary>
        private Timer _searchDelayTimer;
        private Timer _listBoxDelayTimer;
        /// <summary>
        /// The key label last clicked in the detail panel. The label menu's handlers act on its
        /// Tag.
        /// </summary>
        private LabelControl _selectedLabel;
        /// <summary>
        /// Set when a page comes back empty, which ends the paging loop in LoadAllContacts. A
        /// forced reload clears it.
        /// </summary>
        private bool _loadedAll = false;
        /// <summary>
        /// True while the window lives in the tray. It decides whether ShowMessage uses a dialog or
        /// a balloon, and it is saved on close so the next start begins in the tray.
        /// </summary>
        private bool _runMinimised = false;
        /// <summary>
        /// Set by a failed request or a cancelled login. It stops both the retry loop and the
        /// paging loop until btnSettings_Click clears it.
        /// </summary>
        private bool _connectionIssue = false;
        /// <summary>
        /// Set only by the tray menu's Close, so frmMain_FormClosing lets the window close instead
        /// of asking or minimising.
        /// </summary>
        private bool _forceClose = false;
        /// <summary>
        /// Counts the forced loads, so that a load that a newer one has replaced adds no more pages.
        /// </summary>
        private int _loadNumber = 0;
        /// <summary>
        /// What a user close does: Ask, No, or minimise. It is parsed from the MinimiseOnClose
        /// setting text in frmMain_Load, after settings are accepted, and after each Ask dialog.
        /// </summary>
        private MinimiseOnCloseOptions _minimiseOnClose = MinimiseOnCloseOptions.No;
        /// <summary>
        /// Name-match threshold for FuzzyFind. Each call rebuilds it from the FuzzySearch setting.
        /// </summary>
        private MatchRate _matchThreshold = new MatchRate(MatchRate.Normal);

        /// <summary>
        /// With StartWithWindows set, the form is minimised to the tray right after its controls
        /// are built and before Load runs.
        /// </summary>
        public frmMain()
        {
            InitializeComponent();
            if (Settings.Default.StartWithWindows)
            {
                this.Minimise();
            }
        }

        /// <summary>
        /// Overrides the standard WndProc
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            switch (m.Msg)
            {
                case WM_WINDOWPOSCHANGING:
                    // Edits the proposed position in place inside lParam before base.WndProc
                    // passes the message on, so Windows applies the snapped position. A width
                    // adjustment of 0 uses the measured width unchanged.
                    SnapToDesktopBorder(this, m.LParam, 0);
                    break;
                default:
                    break;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Snaps the clientForm to desktop border.
        /// </summary>
        /// <param name="clientForm">The client form.</param>
        /// <param name="LParam">The L param.</param>
        /// <param name="widthAdjustment">The width adjustment.</param>
        public static void SnapToDesktopBorder(System.Windows.Forms.Form clientForm, IntPtr LParam, int widthAdjustment)
        {
            // Reads the proposed WINDOWPOS from lParam, pulls each coordinate onto any work-area
            // edge it lies within mSnapOffset of, and writes the struct back. Any exception is
            // swallowed, and the position then stays as Windows proposed it.
            if (clientForm == null)
                throw new ArgumentNullException("clientForm");
            try
            {
                WINDOWPOS _winPos = (WINDOWPOS)Marshal.PtrToStructure(LParam, typeof(WINDOWPOS));

                // A proposed x or y of exactly 0 skips all snapping for that message, including
                // the right and bottom checks.
                if (_winPos.y == 0 || _winPos.x == 0)
                    return;

                // The outer size is rebuilt from the client area. One frame border width, less
                // widthAdjustment, is added to the width; one frame border height plus the caption
                // height is added to the height. Only the right and bottom checks use these
                // values.
                Rectangle clientRectangle = clientForm.RectangleToScreen(clientForm.ClientRectangle);
                clientRectangle.Width += SystemInformation.FrameBorderSize.Width - widthAdjustment;
                clientRectangle.Height += SystemInformation.FrameBorderSize.Height + SystemInformation.CaptionHeight;

                Rectangle desktopRectangle =
                    System.Windows.Forms.Screen.FromControl(clientForm).WorkingArea;

                // check left border
                if (_winPos.x >= desktopRectangle.X - mSnapOffset &&
                    _winPos.x <= desktopRectangle.X + mSnapOffset)
                {
                    // Example with a work area starting at x 0: a proposed x of 20 or -30 lies
                    // within -35..35 and becomes 0, while x 40 stays.
                    _winPos.x = desktopRectangle.X;
                }

                Rectangle desktopBounds =
                    System.Windows.Forms.Screen.FromControl(clientForm).Bounds;
                // Screen height minus work-area height. It is nonzero whenever a reserved strip
                // takes height, whether that strip sits at the top or the bottom.
                int _taskBarHeight = desktopBounds.Height - desktopRectangle.Height;

                // check top border
                if ((_winPos.y >= -mSnapOffset && desktopRectangle.Y > 0 && _winPos.y <= _taskBarHeight + mSnapOffset) ||
                    (desktopRectangle.Y <= 0 && _winPos.y <= mSnapOffset))
                {
                    // The first test applies when the work area starts below the screen top: y
                    // from -35 up to the reserved height plus 35 snaps. The second applies when
                    // the work area starts at or above 0: any y up to 35, negative ones included,
                    // snaps. The target is the work area's top when height is reserved, and 0
                    // otherwise.
                    if (_taskBarHeight > 0)
                        _winPos.y = desktopRectangle.Y;
                    else
                        _winPos.y = 0;

                }
                // check right border
                if (_winPos.x + clientRectangle.Width <= desktopRectangle.Right + mSnapOffset &&
                    _winPos.x + clientRectangle.Width >= desktopRectangle.Right - mSnapOffset)
                {
                    // Example: with a work area whose right edge is 1920 and a measured width of
                    // 711, any x from 1174 to 1244 snaps to 1920 minus 711 minus one frame border
                    // width.
                    _winPos.x = desktopRectangle.Right - (clientRectangle.Width +
                        SystemInformation.FrameBorderSize.Width);
                }
                // check bottom border
                if (_winPos.y + clientRectangle.Height <= desktopRectangle.Bottom + mSnapOffset &&
                    _winPos.y + clientRectangle.Height >= desktopRectangle.Bottom - mSnapOffset)
                {
                    // Same rule for the bottom edge. When y plus the measured height lies within
                    // 35 of the work area's bottom, y moves so that this height plus one frame
                    // border height ends at that bottom.
                    _winPos.y = desktopRectangle.Bottom - (clientRectangle.Height +
                        SystemInformation.FrameBorderSize.Height);
                }
                // Copies the edited local struct back over the message's WINDOWPOS. Without this
                // step the changes above would be lost.
                Marshal.StructureToPtr(_winPos, LParam, true);
            }
            catch { }
        }

        private void frmMain_MouseMove(object sender, MouseEventArgs e)
        {
            // A left-button drag on the form's own surface, outside any child control, moves the
            // window: capture is released and a title-bar press is simulated.
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }

        }

        /// <summary>
        /// Shows the login dialog, with a captcha when a token is given. On OK it copies the
        /// username and password, plus any captcha answer and token, from LoginManager into
        /// _service so the next query uses them. DoLoadContactsByPage ignores the returned result
        /// and retries the query while no connection issue is set.
        /// </summary>
        internal DialogResult ShowLogin(string captchaToken)
        {
            // The loading thread asks too: the dialog opens on the window's thread and the
            // loading thread waits for the answer.
            if (this.InvokeRequired)
            {
                return (DialogResult)this.Invoke(new Func<string, DialogResult>(ShowLogin), captchaToken);
            }
            if (frmLogin.Show(captchaToken) == DialogResult.OK)
            {
                _service.setUserCredentials(LoginManager.Username, LoginManager.Password);

                if (LoginManager.CaptchaRequired)
                {
                    // Captcha details go on the service's request factory, and only when
                    // LoginManager reports that one is required.
                    GDataGAuthRequestFactory authfactory = _service.RequestFactory as GDataGAuthRequestFactory;
                    authfactory.CaptchaAnswer = LoginManager.CaptchaAnswer;
                    authfactory.CaptchaToken = LoginManager.CaptchaToken;
                }
                return DialogResult.OK;
            }
            else
            {
                // A cancelled login marks a connection issue, which ends the login retries in
                // DoLoadContactsByPage and the page-loading loop in LoadAllContacts.
                _connectionIssue = true;
                return DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Login without a captcha, used at start-up and after the server rejects the credentials.
        /// </summary>
        internal DialogResult ShowLogin()
        {
            return this.ShowLogin(string.Empty);
        }

        /// <summary>
        /// Restores window bounds, list width and the tray and close options from settings. It then
        /// creates the service and both delay timers, and either asks for a login or applies the
        /// remembered credentials before posting the first forced load.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            frmCheckForUpdates.CheckforUpdates();

            // Created before the window is sized: under Mono the resize already focuses the search
            // box, and its Enter lists the contacts.
            _allcontacts = new ContactCollection();
            _displayedContacts = new ContactCollection();

            this.Width = Settings.Default.WindowW;
            this.Height = Settings.Default.WindowH;

            this.Top = Settings.Default.WindowT;
            this.Left = Settings.Default.WindowL;

            _runMinimised = Settings.Default.RunMinimised;

            lstContacts.Width = Settings.Default.ContactsPanelSize;
            // Enum.Parse throws when the stored text names no MinimiseOnCloseOptions member.
            _minimiseOnClose = (MinimiseOnCloseOptions)Enum.Parse(typeof(MinimiseOnCloseOptions), Settings.Default.MinimiseOnClose);

            string appName = "DordaNia-iContact";
            string assemblyName = string.Format("{0}-{1}", appName, "8.1.2.0");

            _service = new ContactsService(assemblyName);

            LoginManager.Load();

            _searchDelayTimer = new Timer();
            _searchDelayTimer.Interval = Settings.Default.SearchDelay;
            _searchDelayTimer.Tick += new EventHandler(_searchDelayTimer_Tick);

            _listBoxDelayTimer = new Timer();
            _listBoxDelayTimer.Interval = Settings.Default.SearchDelay;
            _listBoxDelayTimer.Tick += new EventHandler(_listBoxDelayTimer_Tick);

            // Holding Ctrl at start-up forces the login dialog even when the login is remembered.
            // When the login is not remembered and the window starts in the tray, no dialog opens
            // here and no credentials are set.
            if (LoginManager.RememberLogin == false ||
                (ModifierKeys & Keys.Control) == Keys.Control)
            {
                if (_runMinimised == false)
                {
                    ShowLogin();
                }
            }
            else
            {
                _service.setUserCredentials(LoginManager.Username, LoginManager.Password);

                if (_runMinimised)
                {
                    Minimise();
                }
            }

            // Loading starts only after the credentials have been set above, and runs on a pool
            // thread. It is posted: under Mono the window knows its thread, which InvokeRequired
            // compares with, only once Load has returned.
            this.BeginInvoke(new Action<bool>(LoadAllContacts), true);

            // When focus moves to the search box, edtSearch_Enter clears it and lists whatever
            // contacts have been loaded so far.
            edtSearch.Focus();
        }

        /// <summary>
        /// Fires once after the selection has stopped changing for SearchDelay milliseconds and
        /// shows the selected contact. A null selection leaves the panel as it is.
        /// </summary>
        private void _listBoxDelayTimer_Tick(object sender, EventArgs e)
        {
            _listBoxDelayTimer.Stop();
            if (lstContacts.SelectedItem != null)
            {
                this.DisplayContact(lstContacts.SelectedItem as DLContact);
            }
        }

        /// <summary>
        /// Fires once after typing pauses and refilters the list with the current search text.
        /// </summary>
        private void _searchDelayTimer_Tick(object sender, EventArgs e)
        {
            _searchDelayTimer.Stop();
            this.ShowContactList();
        }

        /// <summary>
        /// Queues a single page on the thread pool under the current load number. If a forced
        /// reload starts in the meantime, addPage drops this page's entries.
        /// </summary>
        private void LoadContactsByPage(int page)
        {
            ThreadPool.QueueUserWorkItem(state => DoLoadContactsByPage(page, _loadNumber));
        }

        /// <summary>
        /// Starts loading every page on a pool thread. frmMain_Load and an accepted settings dialog
        /// call it with true. With false it continues under the current load number and does
        /// nothing once every page is loaded.
        /// </summary>
        public void LoadAllContacts(bool forceLoad)
        {
            if (forceLoad)
            {
                // A forced reload empties both lists and unbinds the list box, so stale contacts
                // are not shown beside the new pages. A load still under way stops adding pages.
                _loadedAll = false;
                _loadNumber++;

                _allcontacts.Clear();
                _displayedContacts.Clear();
                lstContacts.DataSource = null;
            }

            // Taken before queuing, so the worker can compare its copy with _loadNumber to learn
            // whether a later forced load has replaced it. Example: two forced loads in a row get
            // numbers 1 and 2, and the first worker's loop ends as soon as it sees 2.
            int loadNumber = _loadNumber;
            ThreadPool.QueueUserWorkItem(state =>
                                             {
                                                 // The worker touches controls only through Invoke,
                                                 // which blocks until the window's thread has run the
                                                 // delegate.
                                                 if (this.InvokeRequired)
                                                 {
                                                     ThreadStart invoker = delegate() { picWait1.Show(); };
                                                     this.Invoke(invoker);
                                                 }
                                                 else
                                                 {
                                                     picWait1.Show();
                                                 }
                                                 try
                                                 {
                                                     int page = 0;
                                                     // Pages are fetched in order until an empty page
                                                     // sets _loadedAll, a failure sets
                                                     // _connectionIssue or a forced reload replaces
                                                     // this load.
                                                     while (!_loadedAll && !_connectionIssue && loadNumber == _loadNumber)
                                                     {
                                                         this.DoLoadContactsByPage(page, loadNumber);
                                                         page++;
                                                     }
                                                 }
                                                 finally
                                                 {
                                                     // Runs even when a page request throws, so the wait
                                                     // icon is still hidden. It then redraws the selected
                                                     // contact with the data loaded so far.
                                                     if (this.InvokeRequired)
                                                     {
                                                         ThreadStart invoker = delegate()
                                                                                   {
                                                                                       picWait1.Hide();
                                                                                       ShowSelectedContact();
                                                                                   };
                                                         this.Invoke(invoker);
                                                     }
                                                     else
                                                     {
                                                         picWait1.Hide();
                                                         ShowSelectedContact();
                                                     }
                                                 }

                                                 // Only the newest load reselects the contact saved
                                                 // at close, found by its self URI. A contact no
                                                 // longer in the feed leaves the selection alone.
                                                 if (loadNumber == _loadNumber && !string.IsNullOrEmpty(Settings.Default.LastContact))
                                                 {
                                                     DLContact lastContact = _allcontacts.FindBySelfUri(Settings.Default.LastContact);
                                                     if (lastContact != null)
                                                     {
                                                         ThreadStart selectLastContact = delegate()
                                                         {
                                                             lstContacts.SelectedItem = lastContact;
                                                             edtSearch.Focus();
                                                         };
                                                         if (this.InvokeRequired)
                                                         {
                                                             this.Invoke(selectLastContact);
                                                         }
                                                         else
                                                         {
                                                             selectLastContact();
                                                         }
                                                     }
                                                 }
                                             });
        }

        private void ShowSelectedContact()
        {
            if (lstContacts.SelectedItem != null)
            {
                this.DisplayContact(lstContacts.SelectedItem as DLContact);
            }
        }

        /// <summary>
        /// Fetches one page and retries through the login dialog when the server asks for
        /// credentials or a captcha. It then sets the connection icon and hands the entries to the
        /// window's thread. Once every page is loaded, a call does nothing.
        /// </summary>
        private void DoLoadContactsByPage(int page, int loadNumber)
        {
            if (!_loadedAll)
            {
                // Feed indexes start at 1: page 0 asks for entries 1 to 50, and page 2 for entries
                // 101 to 150.
                int startIndex = page * PAGE_SIZE + 1;
                // Queries the feed of the "default" user, which the GData contacts API takes to be
                // the account whose credentials the service holds.
                Uri contactUri = ContactsQuery.CreateContactsUri("default");
                ContactsQuery query = new ContactsQuery(contactUri);
                query.StartIndex = startIndex;
                query.NumberToRetrieve = PAGE_SIZE;

                bool retry = false;
                ContactsFeed feed = null;
                // retry becomes true only on success. Captcha and credential errors show the login
                // and try again until it is cancelled, while a request error reports the failure
                // and leaves the loop.
                while (!retry && !_connectionIssue)
                {
                    try
                    {
                        feed = _service.Query(query);
                        retry = true;
                        _connectionIssue = false;
                    }
                    catch (GDataRequestException)
                    {
                        _connectionIssue = true;
                        // A request error is final. The flag ends this loop and the paging loop,
                        // and ShowMessage moves the error to the window's thread as a dialog or a
                        // tray balloon.
                        this.ShowMessage("Unable to connect to Google servers", "Connection Error", MessageBoxIcon.Error, MessageBoxButtons.OK);
                        break;
                    }
                    catch (CaptchaRequiredException ex)
                    {
                        // Shows the login with the captcha token. Cancelling it sets
                        // _connectionIssue, which ends the loop; OK loops round to query again
                        // with the new answer.
                        this.ShowLogin(ex.Token);
                    }
                    catch (InvalidCredentialsException)
                    {
                        // A rejected login takes the same path as a captcha, without a token.
                        this.ShowLogin();
                    }
                }

                // This branch is reached only after a successful query, so feed is set here.
                // Entering with _connectionIssue already true skips the query and goes to the
                // disconnected icon.
                if (_connectionIssue == false)
                {
                    if (this.InvokeRequired)
                    {
                        ThreadStart invoker = delegate()
                        {
                            picConnection.Image = Resources.earth_connection;
                        };
                        this.Invoke(invoker);
                    }
                    else
                    {
                        picConnection.Image = Resources.earth_connection;
                    }

                    // The page is added on the window's thread, where the lists are also searched
                    // and cleared, and only while no forced reload has replaced this load.
                    ThreadStart addPage = delegate()
                    {
                        // Drops the page when a forced reload has started since the page was
                        // requested, so its entries never mix with those of the new load.
                        if (loadNumber != _loadNumber)
                        {
                            return;
                        }

                        if (feed.Entries.Count == 0)
                        {
                            // An empty page means the previous page was the last one.
                            // LoadAllContacts' loop stops on this flag.
                            _loadedAll = true;
                        }
                        else
                        {
                            foreach (ContactEntry contact in feed.Entries)
                            {
                                _allcontacts.Add(new DLContact(contact));
                            }

                            lstContacts.BeginUpdate();
                            try
                            {
                                // The shown list is rebuilt from all contacts on every page, so
                                // new entries appear in sorted order. When search text is present,
                                // FindContacts then replaces it with the matches taken from
                                // _allcontacts.
                                _displayedContacts.Clear();
                                _displayedContacts.AddRange(_allcontacts);
                                _displayedContacts.Sort();

                                if (!string.IsNullOrEmpty(edtSearch.Text.Trim()))
                                {
                                    this.FindContacts(edtSearch.Text);
                                }

                                lstContacts.DataSource = _displayedContacts;
                                // The count label follows the rebound list, so it reads "found"
                                // while a filter hides some contacts.
                                lblContactCount.Text = ContactCountString();
                            }
                            finally
                            {
                                lstContacts.EndUpdate();
                            }
                        }
                    };
                    if (this.InvokeRequired)
                    {
                        this.Invoke(addPage);
                    }
                    else
                    {
                        addPage();
                    }
                }
                else
                {
                    if (this.InvokeRequired)
                    {
                        ThreadStart invoker = delegate()
                        {
                            picConnection.Image = Resources.earth_delete;
                        };
                        this.Invoke(invoker);
                    }
                    else
                    {
                        picConnection.Image = Resources.earth_delete;
                    }
                }
            }
        }

        /// <summary>
        /// The wording depends on whether the filter hides anything. With 120 loaded and 120 shown
        /// it reads "120 contacts"; with 7 shown it reads "7 found". When all are shown, one
        /// contact gives "1 contact" and none gives "No contacts".
        /// </summary>
        private string ContactCountString()
        {
            if (_displayedContacts.Count == _allcontacts.Count)
            {
                if (_displayedContacts.Count > 1)
                {
                    return string.Format("{0} contacts", _displayedContacts.Count);
                }
                else if (_displayedContacts.Count == 1)
                {
                    return "1 contact";
                }
                else
                {
                    return "No contacts";
                }
            }
            else
            {
                return string.Format("{0} found", _displayedContacts.Count);
            }
        }

        /// <summary>
        /// Case-insensitive substring test against each organisation's title and name. Null or
        /// empty fields are skipped, and a contact with no organisations never matches here.
        /// </summary>
        private bool FindInOrganisation(DLContact contact, string text)
        {
            foreach (Organization org in contact.Contact.Organizations)
            {
                if ((!string.IsNullOrEmpty(org.Title) && org.Title.ToLower().Contains(text.ToLower())) ||
                    (!string.IsNullOrEmpty(org.Name) && org.Name.ToLower().Contains(text.ToLower())))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Refilters with the search text, sorts, rebinds, and shows the selected contact, or hides
        /// the panel when nothing is selected. An empty search text lists every contact, because
        /// every title contains the empty string.
        /// </summary>
        private void ShowContactList()
        {
            lstContacts.BeginUpdate();
            try
            {
                this.FindContacts(edtSearch.Text);
                _displayedContacts.Sort();
                lblContactCount.Text = ContactCountString();
                lstContacts.DataSource = _displayedContacts;
                if (lstContacts.SelectedItem != null)
                {
                    this.DisplayContact(lstContacts.SelectedItem as DLContact);
                }
                else
                {
                    this.HideContactInfo();
                }
            }
            finally
            {
                lstContacts.EndUpdate();
            }
        }

        /// <summary>
        /// Hides every child of the detail panel, including the title, picture, groups and
        /// organisation labels. DisplayContact shows again the ones it uses.
        /// </summary>
        private void HideContactInfo()
        {
            foreach (Control c in scrollArea.Controls)
            {
                c.Hide();
            }
        }

        /// <summary>
        /// Maps the FuzzySearch setting values 0 to 3 onto NoMatch, Strong, Normal and Minimal. Any
        /// other value keeps the previous threshold, because matchValue starts from it. NoMatch
        /// turns name matching off. Otherwise the title is split by NameParser, and the contact
        /// matches when DoubleMetaphone.Match rates the first or the last name against the text at
        /// or above the threshold.
        /// </summary>
        private bool FuzzyFind(DLContact contact, string text)
        {
            int matchValue = _matchThreshold.Value;
            switch (Settings.Default.FuzzySearch)
            {
                case 0:
                    matchValue = MatchRate.NoMatch;
                    break;
                case 1:
                    matchValue = MatchRate.Strong;
                    break;
                case 2:
                    matchValue = MatchRate.Normal;
                    break;
                case 3:
                    matchValue = MatchRate.Minimal;
                    break;
            }
            _matchThreshold = new MatchRate(matchValue);
            if (_matchThreshold.Value != MatchRate.NoMatch)
            {
                NameParser contactname = new NameParser(contact.Contact.Title.Text);
                MatchRate firstNameRate = DoubleMetaphone.Match(contactname.FirstName, text);
                MatchRate lastNameRate = DoubleMetaphone.Match(contactname.LastName, text);
                if (firstNameRate.Value >= _matchThreshold.Value || lastNameRate.Value >= _matchThreshold.Value)
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Builds a new collection of the contacts whose title or notes contain the text, ignoring
        /// case, or whose organisation matches, or whose name passes FuzzyFind. The || chain stops
        /// at the first test that passes, so FuzzyFind runs only for contacts the plain tests miss.
        /// </summary>
        private void FindContacts(string text)
        {
            _displayedContacts = new ContactCollection(
                _allcontacts.FindAll(
                    delegate(DLContact match)
                    {
                        return match.Contact.Title.Text.ToLower().Contains(text.ToLower()) ||
                               (match.Contact.Content != null && !string.IsNullOrEmpty(match.Contact.Content.Content) &&
                                match.Contact.Content.Content.ToLower().Contains(text.ToLower())) ||
                               this.FindInOrganisation(match, text) ||
                               this.FuzzyFind(match, text);
                    }));
        }

        /// <summary>
        /// Restarting the timer on each change delays the refilter until SearchDelay milliseconds
        /// pass without typing. Stop is needed because Start on an already running Windows Forms
        /// timer does not restart its countdown.
        /// </summary>
        private void edtSearch_EditValueChanging(object sender, ChangingEventArgs e)
        {
            if (_searchDelayTimer.Enabled)
            {
                _searchDelayTimer.Stop();
            }
            _searchDelayTimer.Start();
        }

        /// <summary>
        /// Picks the key label text from the item's flags, checked in the order Work, Home, Other.
        /// An item with none of them gets defaultName, for example "Mobile" for a phone number or
        /// "Other" for an address.
        /// </summary>
        private string ItemName(string defaultName, CommonAttributesElement item)
        {
            string itemName = defaultName;
            if (item.Work)
            {
                itemName = "Work";
            }
            else if (item.Home)
            {
                itemName = "Home";
            }
            else if (item.Other)
            {
                itemName = "Other";
            }

            return itemName;
        }

        /// <summary>
        /// Remembers the clicked key label so the menu handlers can read its Tag. It then opens the
        /// label menu just below the label, in the coordinates of the label's group.
        /// </summary>
        private void lblKey_Click(object sender, EventArgs e)
        {
            LabelControl lbl = sender as LabelControl;
            _selectedLabel = lbl;
            mnuLabels.Show(lbl.Parent, lbl.Location.X, lbl.Location.Y + lbl.Height);
        }

        /// <summary>
        /// Takes the protocol text after the first '#' as the service name, or defaultName when
        /// there is no '#'. Known names, compared in upper case, get a display name and an icon:
        /// text ending in "#GOOGLE_TALK" shows "Google Talk" with its icon. An unknown name is
        /// shown as written, and keyImage stays null.
        /// </summary>
        private string IMName(string defaultName, IMAddress item, out Image keyImage)
        {
            string itemName = item.Protocol;
            keyImage = null;

            if (itemName.IndexOf('#') != -1)
            {
                itemName = itemName.Substring(itemName.IndexOf('#') + 1);
            }
            else
            {
                itemName = defaultName;
            }

            string formattedItemName = itemName;
            switch (itemName.ToUpper())
            {
                case "YAHOO":
                    formattedItemName = "Yahoo!";
                    keyImage = Resources.yahoomess;
                    break;
                case "GOOGLE_TALK":
                    formattedItemName = "Google Talk";
                    keyImage = Resources.gtalk;
                    break;
                case "AIM":
                    formattedItemName = "AIM";
                    keyImage = Resources.aim;
                    break;
                case "ICQ":
                    formattedItemName = "ICQ";
                    keyImage = Resources.icq;
                    break;
                case "JABBER":
                    formattedItemName = "Jabber";
                    keyImage = Resources.jabber;
                    break;
                case "MSN":
                    formattedItemName = "MSN";
                    keyImage = Resources.wlm;
                    break;
                default:
                    break;
            }

            return formattedItemName;
        }

        /// <summary>
        /// Same flag order as ItemName, Work then Home then Other, with defaultName ("Email" from
        /// DisplayContact) when no flag is set.
        /// </summary>
        private string EmailName(string defaultName, EMail item)
        {
            string itemName = defaultName;
            if (item.Work)
            {
                itemName = "Work";
            }
            else if (item.Home)
            {
                itemName = "Home";
            }
            else if (item.Other)
            {
                itemName = "Other";
            }

            return itemName;
        }

        /// <summary>
        /// Disposes the rows of a group, which removes them and frees their handles, and the bold
        /// fonts that the primary rows were given.
        /// </summary>
        private void DisposeGroupItems(GroupControl group)
        {
            // Always takes index 0, because each Dispose removes the control from the collection
            // and the count shrinks. The loop ends when the group is empty.
            while (group.Controls.Count > 0)
            {
                Control item = group.Controls[0];
                Font font = item.Font;
                item.Dispose();
                // A label without a font of its own reports its parent group's font, which must
                // stay alive, so only a different font is disposed.
                if (font != group.Font)
                {
                    font.Dispose();
                }
            }
        }

        /// <summary>
        /// Rebuilds one row per address, made of a key label and a value label. T is EMail or, for
        /// the messaging group, IMAddress. Rows for known messaging services get the service icon
        /// at a fixed 100 by 20 size. IM labels get no menu, while email key labels open the label
        /// menu.
        /// </summary>
        private void ShowEmailsInGroup<T>(string defaultName, GroupControl group, ExtensionCollection<T> items) where T : EMail
        {
            group.SuspendLayout();
            try
            {
                this.DisposeGroupItems(group);
                // Rows start 23 pixels down, below the group caption, and each row adds the key
                // label's height plus 5. With two 13-pixel labels, top goes 23, 41, 59 and the
                // group becomes 59 high.
                int top = 23;
                foreach (T email in items)
                {
                    ExLabelControl lbl = new ExLabelControl();
                    if (email is IMAddress)
                    {
                        Image keyImage;
                        lbl.Text = this.IMName(defaultName, email as IMAddress, out keyImage);
                        if (keyImage != null)
                        {
                            lbl.Appearance.Image = keyImage;
                            lbl.Appearance.ImageAlign = ContentAlignment.MiddleLeft;
                            lbl.AutoSizeMode = LabelAutoSizeMode.None;
                            lbl.Width = 100;
                            lbl.Height = 20;
                        }
                    }
                    else
                    {
                        lbl.Text = this.EmailName(defaultName, email);
                    }

                    lbl.Left = 5;
                    lbl.RoundColor = Color.DarkGray;
                    lbl.Top = top;
                    lbl.Tag = email;

                    if (!(email is IMAddress))
                    {
                        lbl.Click += new EventHandler(lblKey_Click);
                        lbl.DisplayDropDown = true;
                    }

                    // The label joins the group before the bold font is built, so lbl.Font at that
                    // point is the font it takes from the group.
                    group.Controls.Add(lbl);

                    if (email.Primary)
                    {
                        lbl.Font = new Font(lbl.Font, lbl.Font.Style | FontStyle.Bold);
                    }

                    LabelControl lblValue = new LabelControl();
                    lblValue.Text = email.Address;

                    // The value starts 10 pixels to the right of the key label, whose width
                    // follows its text, or is 100 for an icon row.
                    lblValue.Left = lbl.Right + 10;
                    if (email is IMAddress)
                    {
                        // IM values sit 4 pixels lower than the top of their key label.
                        lblValue.Top = top + 4;
                    }
                    else
                    {
                        lblValue.Top = top;
                    }
                    group.Controls.Add(lblValue);
                    top += lbl.Height + 5;
                }

                // The group's height becomes the running total, which DisplayContact adds to its
                // own top to place the next group.
                group.Height = top;
            }
            finally
            {
                group.ResumeLayout();
            }
        }

        /// <summary>
        /// Same row layout for phone numbers and postal addresses. Every key label opens the label
        /// menu with its item in Tag, and the value label shows item.Value.
        /// </summary>
        private void ShowItemsInGroup<T>(string defaultName, GroupControl group, ExtensionCollection<T> items) where T : CommonAttributesElement
        {
            group.SuspendLayout();
            try
            {
                this.DisposeGroupItems(group);
                int top = 23;
                foreach (T item in items)
                {
                    ExLabelControl lbl = new ExLabelControl();
                    lbl.Text = this.ItemName(defaultName, item);
                    lbl.Left = 5;
                    lbl.RoundColor = Color.DarkGray;
                    lbl.Top = top;
                    lbl.Tag = item;
                    lbl.Click += new EventHandler(lblKey_Click);
                    lbl.DisplayDropDown = true;

                    group.Controls.Add(lbl);

                    // The primary item is shown in bold.
                    if (item.Primary)
                    {
                        lbl.Font = new Font(lbl.Font, lbl.Font.Style | FontStyle.Bold);
                    }

                    LabelControl lblValue = new LabelControl();
                    lblValue.Text = item.Value;
                    lblValue.Left = lbl.Right + 10;
                    lblValue.Top = top;
                    group.Controls.Add(lblValue);
                    // Each row is as high as its taller label, so a value of several lines does
                    // not run into the next row.
                    top += Math.Max(lbl.Height, lblValue.Height) + 5;
                }

                group.Height = top;
            }
            finally
            {
                group.ResumeLayout();
            }
        }

        /// <summary>
        /// Lays out the detail panel from top to bottom. Organisation labels go under the title.
        /// Below whichever ends lower, those labels or the picture, come the phone, email,
        /// messaging and address groups that have entries, then the notes. Each shown block moves
        /// top down by its height plus 5, and an empty group is hidden and takes no space.
        /// </summary>
        private void DisplayContact(DLContact contact)
        {
            this.SuspendLayout();
            try
            {
                // With the designer's sizes, the title ends at 32, so the first organisation label
                // starts at 34.
                int top = lblTitle.Bottom + 2;

                // Walks backwards so that removing does not skip controls when indexes shift. Only
                // labels tagged with an Organization are removed, and disposing them removes them
                // and frees their handles.
                for (int i = lblTitle.Parent.Controls.Count - 1; i >= 0; i--)
                {
                    if (lblTitle.Parent.Controls[i].Tag is Organization)
                    {
                        lblTitle.Parent.Controls[i].Dispose();
                    }
                }

                foreach (Organization org in contact.Contact.Organizations)
                {
                    LabelControl lblOrganization = new LabelControl();
                    lblOrganization.Text = (!string.IsNullOrEmpty(org.Title)) ?
                        string.Format("{0} ({1})", org.Name, org.Title) :
                        org.Name;
                    lblOrganization.Top = top;
                    lblOrganization.Left = lblTitle.Left;
                    lblOrganization.Tag = org;
                    lblOrganization.Show();

                    top += lblOrganization.Height + 5;

                    lblTitle.Parent.Controls.Add(lblOrganization);
                }

                // Groups never start above the picture. With the picture ending at 58 and one
                // 13-pixel organisation label, top is the larger of 52 and 63, so 63.
                top = Math.Max(top, picFace.Bottom + 5);

                lblTitle.Text = contact.Contact.Title.Text;
                lblTitle.Show();

                picFace.Show();

                if (contact.Contact.Phonenumbers.Count > 0)
                {
                    grpPhone.Top = top;
                    grpPhone.Show();
                    this.ShowItemsInGroup<PhoneNumber>("Mobile", grpPhone, contact.Contact.Phonenumbers);
                    top += grpPhone.Height + 5;
                }
                else
                {
                    grpPhone.Hide();
                }

                if (contact.Contact.Emails.Count > 0)
                {
                    grpEmail.Top = top;
                    grpEmail.Show();
                    this.ShowEmailsInGroup<EMail>("Email", grpEmail, contact.Contact.Emails);
                    top += grpEmail.Height + 5;
                }
                else
                {
                    grpEmail.Hide();
                }

                if (contact.Contact.IMs.Count > 0)
                {
                    grpIMs.Top = top;
                    grpIMs.Show();
                    this.ShowEmailsInGroup<IMAddress>("Other", grpIMs, contact.Contact.IMs);
                    top += grpIMs.Height + 5;
                }
                else
                {
                    grpIMs.Hide();
                }

                if (contact.Contact.PostalAddresses.Count > 0)
                {
                    grpAddress.Top = top;
                    grpAddress.Show();
                    this.ShowItemsInGroup<PostalAddress>("Other", grpAddress, contact.Contact.PostalAddresses);
                    top += grpAddress.Height + 5;
                }
                else
                {
                    grpAddress.Hide();
                }

                if (!string.IsNullOrEmpty(contact.Contact.Content.Content))
                {
                    lblNotes.Text = contact.Contact.Content.Content;
                    grpNotes.Top = top;
                    // lblNotes grows vertically with its text, so the group takes the label's
                    // height. The resize handler then fits the group's width to the panel.
                    grpNotes.Height = lblNotes.Height;
                    grpNotes.Show();
                    this.scrollArea_Resize(this, new EventArgs());
                }
                else
                {
                    grpNotes.Hide();
                }
            }
            finally
            {
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// Restarts the selection timer, so that moving quickly through the list redraws the panel
        /// only once the selection settles.
        /// </summary>
        private void lstContacts_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_listBoxDelayTimer.Enabled)
            {
                _listBoxDelayTimer.Stop();
            }
            _listBoxDelayTimer.Start();
        }

        /// <summary>
        /// Down and Up in the search box move the list selection and hand focus to the list, where
        /// later arrow keys keep moving. With nothing selected the index is -1, so Down selects the
        /// first contact; Up stops at the first item.
        /// </summary>
        private void edtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                lstContacts.SelectedIndex++;
                lstContacts.Focus();
            }
            else if (e.KeyCode == Keys.Up)
            {
                if (lstContacts.SelectedIndex > 0)
                {
                    lstContacts.SelectedIndex--;
                }
                lstContacts.Focus();
            }
        }

        /// <summary>
        /// Shows only the items that fit the clicked label's data: map for a postal address, large
        /// text and call for a phone number, and email for an email address. Before any label has
        /// been clicked, the items keep their designer visibility.
        /// </summary>
        private void mnuLabels_Opening(object sender, CancelEventArgs e)
        {
            if (_selectedLabel != null)
            {
                this.showMapToolStripMenuItem.Visible = _selectedLabel.Tag is PostalAddress;
                this.largeTextToolStripMenuItem.Visible = _selectedLabel.Tag is PhoneNumber;
                this.callWithSkypeToolStripMenuItem.Visible = _selectedLabel.Tag is PhoneNumber;
                this.sendEmailToolStripMenuItem.Visible = _selectedLabel.Tag is EMail;
            }
        }

        /// <summary>
        /// Passes a mailto: URI to the shell. A Win32Exception from Process.Start becomes an error
        /// message, and an empty address does nothing.
        /// </summary>
        private void sendEmailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_selectedLabel != null && _selectedLabel.Tag is EMail)
            {
                EMail email = _selectedLabel.Tag as EMail;
                if (!string.IsNullOrEmpty(email.Address))
                {
                    try
                    {
                        System.Diagnostics.Process.Start(string.Format("mailto:{0}", email.Address));
                    }
                    catch (Win32Exception)
                    {
                        ShowMessage("Unable to find default email application", "Error Sending Email", MessageBoxIcon.Error, MessageBoxButtons.OK);
                    }
                }
            }
        }

        private void showMapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_selectedLabel != null && _selectedLabel.Tag is PostalAddress)
            {
                string address = (_selectedLabel.Tag as PostalAddress).Value;
                if (!string.IsNullOrEmpty(address))
                {
                    // Every line break and space becomes '+', then runs of '+' are collapsed. On
                    // Windows, "Main St \r\nTown" becomes "Main+St++Town" and then "Main+St+Town".
                    address = address.Replace(Environment.NewLine, "+");
                    address = address.Replace('\n', '+');
                    address = address.Replace('\r', '+');
                    address = address.Replace(' ', '+');
                    address = address.Replace("+++", "+");
                    address = address.Replace("++", "+");

                    try
                    {
                        // Any exception from starting the map URL is caught here, not only
                        // Win32Exception, and becomes the browser error message.
                        System.Diagnostics.Process.Start(string.Format("http://maps.google.com/maps?q={0}", address));
                    }
                    catch
                    {
                        ShowMessage("Unable to find default web browser", "Error Showing Map", MessageBoxIcon.Error, MessageBoxButtons.OK);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when the number contains "(0" or "ext" in any case. It then removes
        /// "(0", all parentheses, everything from "ext" on, and all dots, colons and hyphens.
        /// Example: "12 (0)34-5678 ext 9" becomes "12 34-5678 ext 9", then "12 34-5678 ", then "12
        /// 345678 ".
        /// </summary>
        private bool ParsePhoneForSkype(ref string inputPhone)
        {
            bool result = false;
            result = result || (inputPhone.IndexOf("(0") != -1);
            result = result || (inputPhone.ToLower().IndexOf("ext") != -1);

            if (result)
            {
                inputPhone = inputPhone.Replace("(0", string.Empty);
                inputPhone = inputPhone.Replace(")", string.Empty);
                inputPhone = inputPhone.Replace("(", string.Empty);
                int extpos = inputPhone.ToLower().IndexOf("ext");
                if (extpos != -1)
                {
                    inputPhone = inputPhone.Remove(extpos);
                }

                inputPhone = inputPhone.Replace(".", string.Empty);
                inputPhone = inputPhone.Replace(":", string.Empty);
                inputPhone = inputPhone.Replace("-", string.Empty);
            }
            return result;
        }

        /// <summary>
        /// Makes a call on skype.
        /// </summary>
        /// <param name="phoneNumber">The phone number.</param>
        public void DialWithSkype(string phoneNumber)
        {
            // Kept so that a No answer can restore the number as stored, because the parse
            // rewrites phoneNumber through ref.
            string originalNumber = phoneNumber;
            if (!string.IsNullOrEmpty(phoneNumber))
            {
                try
                {
                    // The cleaned number is offered only when the parse found something to strip.
                    // No dials the stored number, Cancel dials nothing, and any other answer dials
                    // the cleaned one.
                    if (ParsePhoneForSkype(ref phoneNumber))
                    {
                        DialogResult result = frmCleanUpPhone.Show(phoneNumber);
                        if (result == DialogResult.No)
                        {
                            phoneNumber = originalNumber;
                        }
                        else if (result == DialogResult.Cancel)
                        {
                            return;
                        }
                    }
                    // The number goes to the shell as a skype: URI. A Win32Exception here, or from
                    // the dialog above, becomes the error message.
                    System.Diagnostics.Process.Start(string.Format("skype:{0}", phoneNumber));
                }
                catch (Win32Exception)
                {
                    ShowMessage("Unable to connect to Skype. Please make sure it is installed", "Skype Error", MessageBoxIcon.Error, MessageBoxButtons.OK);
                }
            }
        }

        private void callWithSkypeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_selectedLabel != null && _selectedLabel.Tag is PhoneNumber)
            {
                string phoneNumber =
                    (_selectedLabel.Tag as PhoneNumber).Value;
                this.DialWithSkype(phoneNumber);
            }
        }

        /// <summary>
        /// Saves the position, size and contact list width that frmMain_Load restores.
        /// </summary>
        private void StoreWindowLocation()
        {
            Settings.Default.WindowL = this.Left;
            Settings.Default.WindowT = this.Top;

            Settings.Default.ContactsPanelSize = lstContacts.Width;

            Settings.Default.WindowW = this.Width;
            Settings.Default.WindowH = this.Height;
            Settings.Default.Save();
        }

        /// <summary>
        /// Minimising sends the window to the tray: the icon shows, Hide removes the window from
        /// view, and _runMinimised turns later messages into balloons. Returning to Normal drops
        /// the icon and focuses the search box. A maximised window changes nothing here.
        /// </summary>
        private void frmMain_Resize(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                trayIcon.Visible = true;
                _runMinimised = true;
                this.Hide();
            }
            else if (this.WindowState == FormWindowState.Normal)
            {
                trayIcon.Visible = false;
                this.edtSearch.Focus();
            }
        }

        private void Minimise()
        {                            
            // Minimises, shows the tray icon and hides the window, without setting _runMinimised
            // itself.
            WindowState = FormWindowState.Minimized;
            trayIcon.Visible = true;
            Hide();
        }

        private void BringBack()
        {
            // Shown while WindowState is still Minimized, so frmMain_VisibleChanged sees a
            // minimised window and does not send it back to the tray.
            Show();
            this.WindowState = FormWindowState.Normal;
            // Last: under Mono, showing the minimised form raises Resize, which marks it as in
            // the tray again.
            _runMinimised = false;
            trayIcon.Visible = false;
        }

        /// <summary>
        /// Moves the call to the window's thread first. It then shows a modal dialog when the
        /// window is up, or a tray balloon with a 5000 ms timeout when the window lives in the
        /// tray; the buttons matter only for the dialog. Question maps to Info, and unlisted icons
        /// map to None.
        /// </summary>
        internal void ShowMessage(string message, string title, MessageBoxIcon icon, MessageBoxButtons buttons)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<string, string, MessageBoxIcon, MessageBoxButtons>(ShowMessage), message, title, icon, buttons);
                return;
            }
            if (!_runMinimised)
            {
                MessageBox.Show(message, title, buttons, icon);
            }
            else
            {
                ToolTipIcon balloonIcon = ToolTipIcon.Info;
                switch (icon)
                {
                    case MessageBoxIcon.Information:
                        balloonIcon = ToolTipIcon.Info;
                        break;
                    case MessageBoxIcon.Error:
                        balloonIcon = ToolTipIcon.Error;
                        break;
                    case MessageBoxIcon.None:
                        balloonIcon = ToolTipIcon.None;
                        break;
                    case MessageBoxIcon.Question:
                        balloonIcon = ToolTipIcon.Info;
                        break;
                    case MessageBoxIcon.Warning:
                        balloonIcon = ToolTipIcon.Warning;
                        break;
                    default:
                        balloonIcon = ToolTipIcon.None;
                        break;
                }

                trayIcon.ShowBalloonTip(5000, title, message, balloonIcon);
            }
        }

        /// <summary>
        /// Clicking a balloon shown by ShowMessage restores the window.
        /// </summary>
        private void trayIcon_BalloonTipClicked(object sender, EventArgs e)
        {
            this.BringBack();
        }

        private void trayIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.BringBack();
        }

        /// <summary>
        /// Clears the search and relists every contact at once, focusing the box for the next
        /// search.
        /// </summary>
        private void imgClear_Click(object sender, EventArgs e)
        {
            edtSearch.Text = string.Empty;
            this.ShowContactList();
            edtSearch.Focus();
        }

        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Bounds are stored only in the Normal state, because a minimised or maximised
            // window's Left, Top, Width and Height are not its restored bounds.
            if (this.WindowState == FormWindowState.Normal)
            {
                this.StoreWindowLocation();
            }

            if (lstContacts.SelectedItem != null)
            {
                // The self URI saved here is what LoadAllContacts looks up to reselect this
                // contact on the next start.
                Settings.Default.LastContact = (lstContacts.SelectedItem as DLContact).Contact.SelfUri.Content;
            }
            Settings.Default.RunMinimised = _runMinimised;
            Settings.Default.Save();
        }

        /// <summary>
        /// Whenever the form becomes visible while it should be in the tray and is not minimised,
        /// it is hidden and minimised again. BringBack avoids this by showing the form before
        /// changing its state.
        /// </summary>
        private void frmMain_VisibleChanged(object sender, EventArgs e)
        {
            if (_runMinimised && WindowState != FormWindowState.Minimized)
            {
                Visible = false;
                Minimise();
            }
        }

        /// <summary>
        /// Opens the selected phone number in the large-text window.
        /// </summary>
        private void largeTextToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_selectedLabel != null && _selectedLabel.Tag is PhoneNumber)
            {
                PhoneNumber num = _selectedLabel.Tag as PhoneNumber;
                frmLargeText.ShowLargeText(num.Value);
            }
        }

        private void btnSettings_Click(object sender, EventArgs e)
        {
            frmSettings settings = new frmSettings(this);
            if (settings.ShowDialog() == DialogResult.OK)
            {
                // Accepted settings trigger a full reload and rereading of the close behaviour. The
                // reload tries again after an earlier failure or a cancelled login.
                _connectionIssue = false;
                this.LoadAllContacts(true);
                _minimiseOnClose = (MinimiseOnCloseOptions)Enum.Parse(typeof(MinimiseOnCloseOptions), Settings.Default.MinimiseOnClose);
            }
        }

        /// <summary>
        /// Keeps the notes group 11 pixels narrower than the panel, matching the designer's 6-pixel
        /// left margin and 5-pixel right margin: a 516-wide panel gives 505.
        /// </summary>
        private void scrollArea_Resize(object sender, EventArgs e)
        {
            grpNotes.Width = scrollArea.ClientSize.Width - 11;
        }

        /// <summary>
        /// Shared by the panel and every group. A click gives focus to the clicked control, taking
        /// it away from the search box or the list.
        /// </summary>
        private void scrollArea_MouseClick(object sender, MouseEventArgs e)
        {
            (sender as Control).Focus();
        }

        /// <summary>
        /// Each time the search box gains focus, its text is cleared and the full list is shown, so
        /// every return to it starts a new search.
        /// </summary>
        private void edtSearch_Enter(object sender, EventArgs e)
        {
            edtSearch.Text = string.Empty;
            this.ShowContactList();
            edtSearch.Focus();
        }

        /// <summary>
        /// The tray menu's Close always closes. A user close follows _minimiseOnClose: Ask shows a
        /// dialog where Yes minimises, No closes and anything else cancels; No closes; any other
        /// option minimises. Closes for other reasons, such as Windows shutting down or
        /// Application.Exit, always go ahead.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_forceClose)
            {
                e.Cancel = false;
            }
            else
            {
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    if (_minimiseOnClose == MinimiseOnCloseOptions.Ask)
                    {
                        DialogResult result = frmAskMinimise.Show();
                        if (result == DialogResult.Yes)
                        {
                            e.Cancel = true;
                            Minimise();
                        }
                        else if (result == DialogResult.No)
                        {
                            e.Cancel = false;
                        }
                        else
                        {
                            e.Cancel = true;
                        }

                        // Read again from the MinimiseOnClose setting after the dialog, whatever
                        // the answer.
                        _minimiseOnClose = (MinimiseOnCloseOptions)Enum.Parse(typeof(MinimiseOnCloseOptions), Settings.Default.MinimiseOnClose);
                    }
                    else if (_minimiseOnClose == MinimiseOnCloseOptions.No)
                    {
                        e.Cancel = false;
                    }
                    else
                    {
                        e.Cancel = true;
                        Minimise();
                    }
                }
                else
                {
                    e.Cancel = false;
                }
            }
        }

        /// <summary>
        /// The tray's "View iContact" restores the window just as a balloon click does.
        /// </summary>
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.trayIcon_BalloonTipClicked(sender, e);
        }

        /// <summary>
        /// Closes for real from the tray. BringBack returns the window to Normal so that
        /// frmMain_FormClosed stores its bounds, but BringBack clears _runMinimised. The flag is
        /// therefore set back to whether the window was minimised, so the next start opens the way
        /// this one ended. The tray icon is disposed before Close.
        /// </summary>
        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _forceClose = true;
            bool isminimized = this.WindowState == FormWindowState.Minimized;
            this.BringBack();
            trayIcon.Dispose();
            _runMinimised = isminimized;
            this.Close();

        }
    }
}
