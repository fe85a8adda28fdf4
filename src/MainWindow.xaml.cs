/*
 * Drives the launcher's main window: on grid initialisation it may hand off to an external
 * updater, may show a vote dialog on a 12-hour timer stored on disk, restores a saved username,
 * creates the network client and starts a background patch worker. The worker downloads and
 * extracts each pending patch in turn, writing the new version after each one, and on completion
 * enables the login and registration controls. Login and registration requests go through the
 * Client, whose Completed event feeds Login_Completed, and that handler re-enables the controls or
 * starts the game. The remaining handlers swap hover images on image-backed buttons and launch
 * helper programs, web pages or dialogs.
 */
using Launcher_Client.Networking;
using Launcher_Client.Utilitys;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Resources;
using System.Windows.Threading;
using Launcher_Client.Properties;
using System.Windows;

namespace Launcher_Client
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow
    {
        /// <summary>
        /// Null until Grid_Initialized assigns it, so the Play and Register handlers depend on that
        /// having run; its Completed event is the only path by which login and registration replies
        /// reach this window.
        /// </summary>
        private Client Login;
        /// <summary>
        /// Single worker, wired and started once in SetupPatchWorker; starting it again while it is
        /// busy would throw.
        /// </summary>
        private BackgroundWorker PatchWorker = new BackgroundWorker();
        /// <summary>
        /// Holds the local patch version; PatchWorker_DoWork reads it to pick the next patch and
        /// writes it after each patch is applied.
        /// </summary>
        private FileSystem VersionSystem = new FileSystem();

        /// <summary>
        /// The window title is built from the ServerName setting, e.g. a ServerName of "Alpha"
        /// gives "Alpha Launcher".
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            Title = string.Format("{0} Launcher", Properties.Settings.Default.ServerName);
        }

        /// <summary>
        /// Checking that the source is the window itself means presses on child controls do not
        /// start a drag, so those controls still receive their clicks.
        /// </summary>
        private void Window_MouseDown(object Sender, MouseButtonEventArgs Args) { if (Args.Source == this) { DragMove(); } }

        /// <summary>
        /// Logs any unhandled exception in the AppDomain; it only records the error and does not
        /// keep the process from terminating.
        /// </summary>
        private void CurrentDomain_UnhandledException(object Sender, UnhandledExceptionEventArgs Args)
        {
            Exception Ex = (Exception)Args.ExceptionObject;
            // Written relative to the current directory and overwritten each time, so only the
            // last crash survives.
            File.WriteAllText(Environment.CurrentDirectory + "/Broken.txt", Ex.ToString());
        }

        /// <summary>
        /// The order matters: the updater check runs first because it may end the process, and the
        /// client and patch worker are only set up after the vote and username steps, so no login
        /// can start before Login exists.
        /// </summary>
        private void Grid_Initialized(object Sender, EventArgs Args)
        {
            // If an update is pending this shuts the launcher down and nothing below is meant to
            // take effect.
            LauncherUpdate();
            // Path parts are joined with no separator, so LocalPath and LauncherFolder must
            // already end in one. VoteTimer starts at now, so a missing or unreadable file makes
            // the vote dialog appear at once.
            if (Web.LoadVote())
            {
                DateTime VoteTimer = DateTime.Now;
                // First run: the file is missing, a time 12 hours ahead is written, VoteTimer
                // stays at now, and the dialog is shown. A launch three hours later reads a future
                // time and skips it.
                if (File.Exists(string.Format("{0}{1}{2}", Utility.LocalPath, Properties.Settings.Default.LauncherFolder,Properties.Settings.Default.VoteFile)))
                {
                    // Only the first line is parsed. If parsing fails, the file is rewritten, but
                    // VoteTimer keeps its "now" value, so the dialog is still shown below.
                    try { using (StreamReader Reader = new StreamReader(string.Format("{0}{1}{2}", Utility.LocalPath,Properties.Settings.Default.LauncherFolder, Properties.Settings.Default.VoteFile))) { VoteTimer = DateTime.Parse(Reader.ReadLine()); } }
                    catch { using (StreamWriter Writer = new StreamWriter(string.Format("{0}{1}{2}", Utility.LocalPath, Properties.Settings.Default.LauncherFolder, Properties.Settings.Default.VoteFile))) { Writer.WriteLine(DateTime.Now.AddHours(12)); } }
                }
                else using (StreamWriter Writer = new StreamWriter(string.Format("{0}{1}{2}", Utility.LocalPath, Properties.Settings.Default.LauncherFolder, Properties.Settings.Default.VoteFile))) { Writer.WriteLine(DateTime.Now.AddHours(12)); }
                // The main window is hidden while the modal vote dialog is open, and afterwards
                // the next due time is pushed 12 hours ahead, which overwrites whatever the
                // branches above wrote.
                if (VoteTimer <= DateTime.Now) { Hide(); Vote VoteWindow = new Vote(); VoteWindow.ShowDialog(); Show(); using (StreamWriter Writer = new StreamWriter(string.Format("{0}{1}{2}", Utility.LocalPath, Properties.Settings.Default.LauncherFolder, Properties.Settings.Default.VoteFile))) { Writer.WriteLine(DateTime.Now.AddHours(12)); } }
            }
            // Restores the username that Remember_MouseLeftButtonUp saved, reading the whole file
            // as the text.
            if (File.Exists(string.Format("{0}{1}{2}", Utility.LocalPath, Properties.Settings.Default.LauncherFolder, Properties.Settings.Default.UsernameFile))) { Username.Text = File.ReadAllText(string.Format("{0}{1}{2}", Utility.LocalPath, Properties.Settings.Default.LauncherFolder, Properties.Settings.Default.UsernameFile)); }
            // Subscribing to Completed before any send means no reply is missed. Show is called
            // before the worker starts, so the window is visible while patches download.
            Login = new Client(); Login.Completed += Login_Completed; Show(); SetupPatchWorker();
        }

        /// <summary>
        /// Every change to a control goes through the Dispatcher, so the updates work whichever
        /// thread raises Completed.
        /// </summary>
        private void Login_Completed(string ServerMessage)
        {
            MessageBox.Show(ServerMessage);
            // Three outcomes. A message that neither starts with "Login#All Good!" nor contains
            // "Register#" is a failure: it is shown without the "Login#" prefix and the controls
            // are re-enabled. A message starting with "Register" is a registration reply.
            // Everything else is treated as success. For example, "Login#All Good!#abc" passes
            // "abc", the third '#' field, to StartSecurity before shutdown.
            if (!ServerMessage.StartsWith("Login#All Good!") && !ServerMessage.Contains("Register#"))
            {
                Utility.Information(ServerMessage.Replace("Login#", ""));
                this.Dispatcher.BeginInvoke(new Action(() => { Play.IsEnabled = true; }));
                this.Dispatcher.BeginInvoke(new Action(() => { Remember.IsEnabled = true; }));
                this.Dispatcher.BeginInvoke(new Action(() => { Username.IsEnabled = true; }));
                this.Dispatcher.BeginInvoke(new Action(() => { Password.IsEnabled = true; }));
            }
            else if (ServerMessage.StartsWith("Register"))
            {
                // The text between the first and second '#' is shown to the user, e.g.
                // "Register#Account created" gives "Account created". A message with no second
                // field would throw on the index.
                string[] Registered = ServerMessage.Split('#');
                this.Dispatcher.BeginInvoke(new Action(() => { Play.IsEnabled = true; }));
                this.Dispatcher.BeginInvoke(new Action(() => { Remember.IsEnabled = true; }));
                this.Dispatcher.BeginInvoke(new Action(() => { Username.IsEnabled = true; }));
                this.Dispatcher.BeginInvoke(new Action(() => { Password.IsEnabled = true; }));
                this.Dispatcher.BeginInvoke(new Action(() => { RUsername.IsEnabled = true; }));
                this.Dispatcher.BeginInvoke(new Action(() => { RPassword.IsEnabled = true; }));
                this.Dispatcher.BeginInvoke(new Action(() => { REmail.IsEnabled = true; }));
                Utility.Information(Registered[1]);
            }
            else { Utility.StartSecurity(ServerMessage.Split('#')[2]); Utility.Shutdown(); }
        }

        /// <summary>
        /// The presence of the update marker file triggers the hand-off. It runs at startup and
        /// again after patching, so a patch that drops the marker causes an update on the same run.
        /// </summary>
        private void LauncherUpdate()
        {
            if (File.Exists(string.Format("{0}{1}{2}", Utility.LocalPath, Properties.Settings.Default.LauncherFolder, Properties.Settings.Default.UpdateFile)))
            {
                // The updater is written from an embedded resource only when it is not already on
                // disk, so an existing copy is never replaced.
                if (!File.Exists(string.Format("{0}{1}", Utility.LocalPath, Properties.Settings.Default.UpdateExe))) { File.WriteAllBytes(string.Format("{0}{1}", Utility.LocalPath, Properties.Settings.Default.UpdateExe), Properties.Resources.Update); }
                // The updater is started with the argument "1" and by its bare setting name,
                // without the LocalPath prefix used when writing it.
                ProcessStartInfo UpdaterStart = new ProcessStartInfo(Properties.Settings.Default.UpdateExe, "1");
                UpdaterStart.UseShellExecute = false; Process Updater = new Process() { StartInfo = UpdaterStart };
                // The launcher shuts down right after starting the updater and does not wait for
                // it.
                Updater.Start(); Utility.Shutdown();
            }
        }

        /// <summary>
        /// Must run only once: each call adds the handlers again and calls RunWorkerAsync again.
        /// </summary>
        private void SetupPatchWorker()
        {
            PatchWorker.DoWork += PatchWorker_DoWork;
            PatchWorker.RunWorkerCompleted += PatchWorker_RunWorkerCompleted;
            PatchWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on a background thread. Any exception thrown here, from the web, download or
        /// extract steps, ends the loop and arrives as Args.Error in
        /// PatchWorker_RunWorkerCompleted.
        /// </summary>
        private void PatchWorker_DoWork(object Sender, DoWorkEventArgs Args)
        {
            var Patches = Web.LoadPatches();
            // The loop keeps going while the patch count is above the stored version, so it only
            // ends if WriteVersion raises what ReadVersion returns.
            while (Patches.Count > VersionSystem.ReadVersion())
            {
                // The next patch is looked up by current version plus one, e.g. at version 2 the
                // entry keyed 3 is applied.
                var Patch = Patches[VersionSystem.ReadVersion() + 1];
                Download DownloadPatch = new Download();
                DownloadPatch.FileName = Patch.FileName;
                DownloadPatch.SavePath = Patch.SavePath;
                DownloadPatch.Address = Patch.Address;
                // The status label and progress bar are passed in so Download and Extract can
                // report to the window.
                DownloadPatch.Information = this.Information;
                DownloadPatch.Progress = this.Progress;
                DownloadPatch.StartDownload();
                // StartDownload returns before the download is done, so this polls IsFinished once
                // a second and blocks the worker thread, not the UI.
                while (DownloadPatch.IsFinished == false) { System.Threading.Thread.Sleep(1000); }
                Extract ExtractPatch = new Extract();
                ExtractPatch.FileName = Patch.FileName;
                ExtractPatch.FilePath = Patch.SavePath;
                ExtractPatch.Information = this.Information;
                ExtractPatch.Progress = this.Progress;
                // Extraction starts only after the download has finished, and uses the same file
                // name and save path.
                ExtractPatch.StartExtract();
                while (!ExtractPatch.IsFinished) { System.Threading.Thread.Sleep(1000); }
                // The version is saved only after extraction finishes, so an interrupted patch is
                // tried again on the next run.
                VersionSystem.WriteVersion(Patch.Version);
            }
            // Checked again because a patch may have delivered the update marker file.
            LauncherUpdate();
        }

        /// <summary>
        /// Runs after DoWork has finished, whether it completed or threw.
        /// </summary>
        private void PatchWorker_RunWorkerCompleted(object Sender, RunWorkerCompletedEventArgs Args)
        {
            // Any patch failure shows the error and exits, leaving the login controls in their
            // XAML state.
            if (Args.Error != null) { Utility.Error(Args.Error.Message); Utility.Shutdown(); return; }
            // Enables login and registration only after patching has succeeded, so the game is
            // never started on an out-of-date client.
            this.Dispatcher.BeginInvoke(new Action(() => { Play.IsEnabled = true; }));
            this.Dispatcher.BeginInvoke(new Action(() => { Remember.IsEnabled = true; }));
            this.Dispatcher.BeginInvoke(new Action(() => { Username.IsEnabled = true; }));
            this.Dispatcher.BeginInvoke(new Action(() => { Password.IsEnabled = true; }));
            this.Dispatcher.BeginInvoke(new Action(() => { RUsername.IsEnabled = true; }));
            this.Dispatcher.BeginInvoke(new Action(() => { RPassword.IsEnabled = true; }));
            this.Dispatcher.BeginInvoke(new Action(() => { REmail.IsEnabled = true; }));
            this.Dispatcher.BeginInvoke(new Action(() => { Information.Content = "Client Up To Date!"; }));
            this.Dispatcher.BeginInvoke(new Action(() => { Progress.Value = 100; }));
        }

        /// <summary>
        /// Loads Resources/&lt;RName&gt;.png from the application's resources and decodes it into a
        /// new brush on every call; hover handlers pass "H"-prefixed names for the highlighted
        /// image.
        /// </summary>
        private ImageBrush ResourceBrush(string RName)
        {
            Uri RUri = new Uri(string.Format("Resources/{0}.png", RName), UriKind.Relative);
            // The resource must be built into the application; GetResourceStream resolves the
            // relative URI against the application's resources.
            StreamResourceInfo RStream = System.Windows.Application.GetResourceStream(RUri);
            BitmapFrame BFrame = BitmapFrame.Create(RStream.Stream);
            return new ImageBrush() {ImageSource = BFrame};
        }

        /// <summary>
        /// Each button has an Enter/Leave pair that switches between its "H" image and its normal
        /// image.
        /// </summary>
        private void Exit_MouseEnter(object Sender, MouseEventArgs Args) { this.Dispatcher.BeginInvoke(new Action(() => { BExit.Background = ResourceBrush("HExit"); })); }
        private void Exit_MouseLeave(object Sender, MouseEventArgs Args) { this.Dispatcher.BeginInvoke(new Action(() => { BExit.Background = ResourceBrush("Exit"); })); }
        /// <summary>
        /// The hover image is queued before Shutdown, so it may never be drawn.
        /// </summary>
        private void Exit_MouseLeftButtonUp(object Sender, MouseButtonEventArgs Args) { this.Dispatcher.BeginInvoke(new Action(() => { BExit.Background = ResourceBrush("HExit"); })); Utility.Shutdown(); }

        private void Minimize_MouseEnter(object Sender, MouseEventArgs Args) { this.Dispatcher.BeginInvoke(new Action(() => { BMinimize.Background = ResourceBrush("HMinimize"); })); }
        private void Minimize_MouseLeave(object Sender, MouseEventArgs Args) { this.Dispatcher.BeginInvoke(new Action(() => { BMinimize.Background = ResourceBrush("Minimize"); })); }
        /// <summary>
        /// The normal image is restored before minimising so the button is not left highlighted
        /// when the window is restored.
        /// </summary>
        private void Minimize_MouseLeftButtonUp(object Sender, MouseButtonEventArgs Args) { this.Dispatcher.BeginInvoke(new Action(() => { BMinimize.Background = ResourceBrush("Minimize"); })); this.WindowState = WindowState.Minimized; }

        private void Repatch_MouseEnter(object Sender, MouseEventArgs Args) { this.Dispatcher.BeginInvoke(new Action(() => { BRepatch.Background = ResourceBrush("HRepatch"); })); }
        private void Repatch_MouseLeave(object Sender, MouseEventArgs Args) { this.Dispatcher.BeginInvoke(new Action(() => { BRepatch.Background = ResourceBrush("Repatch"); })); }
        /// <summary>
        /// Starts Repatch.exe from the current directory and then exits the launcher.
        /// </summary>
        private void Repatch_MouseLeftButtonUp(object Sender, MouseButtonEventArgs Args) { this.Dispatcher.BeginInvoke(new Action(() => { BRepatch.Background = ResourceBrush("Repatch"); })); Process.Start(Environment.CurrentDirectory + "/Repatch.exe"); Utility.Shutdown(); }

        private void Home_MouseEnter(object Sender, MouseEventArgs Args) { this.Dispatcher.BeginInvoke(new Action(() => { BHome.Background = ResourceBrush("HHome"); })); }
        private void Home_MouseLeave(object Sender, MouseEventArgs Args) { this.Dispatcher.BeginInvoke(new Action(() => { BHome.Background = ResourceBrush("Home"); })); }
        /// <summary>
        /// Opens the forum page with Process.Start; Forums_MouseLeftButtonUp opens the same
        /// address.
        /// </summary>
        private void Home_MouseLeftButtonUp(object Sender, MouseButtonEventArgs Args) { this.Dispatcher.BeginInvoke(new Action(() => { BHome.Background = ResourceBrush("Home"); })); Process.Start("http://www.gameserver.example/Forums/"); }

        private void ItemMall_MouseEnter(object Sender, MouseEventArgs Args) { this.Dispatcher.BeginInvoke(new Action(() => { BItemMall.Background = ResourceBrush("HItemMall"); })); }
        private void ItemMall_MouseLeave(object Sender, MouseEventArgs Args) { this.Dispatcher.BeginInvoke(new Action(() => { BItemMall.Background = ResourceBrush("ItemMall"); })); }
        /// <summary>
        /// Opens the item mall's user control panel page in the same way.
        /// </summary>
        private void ItemMall_MouseLeftButtonUp(object Sender, MouseButtonEventArgs Args) { this.Dispatcher.BeginInvoke(new Action(() => { BItemMall.Background = ResourceBrush("ItemMall"); })); Process.Start("http://patch.gameserver.example/UserCP/"); }

        private void Donate_MouseEnter(object Sender, MouseEventArgs Args) { this.Dispatcher.BeginInvoke(new Action(() => { BDonate.Background = ResourceBrush("HDonate"); })); }
        private void Donate_MouseLeave(object Sender, MouseEventArgs Args) { this.Dispatcher.BeginInvoke(new Action(() => { BDonate.Background = ResourceBrush("Donate"); })); }
        /// <summary>
        /// Shows a contact message only; nothing is sent.
        /// </summary>
        private void Donate_MouseLeftButtonUp(object Sender, MouseButtonEventArgs Args) { this.Dispatcher.BeginInvoke(new Action(() => { BDonate.Background = ResourceBrush("Donate"); })); Utility.Information("If you would like to donate, add staff.one or staff.two on Skype."); }

        private void Forums_MouseEnter(object Sender, MouseEventArgs Args) { this.Dispatcher.BeginInvoke(new Action(() => { BForums.Background = ResourceBrush("HForums"); })); }
        private void Forums_MouseLeave(object Sender, MouseEventArgs Args) { this.Dispatcher.BeginInvoke(new Action(() => { BForums.Background = ResourceBrush("Forums"); })); }
        private void Forums_MouseLeftButtonUp(object Sender, MouseButtonEventArgs Args) { this.Dispatcher.BeginInvoke(new Action(() => { BForums.Background = ResourceBrush("Forums"); })); Process.Start("http://www.gameserver.example/Forums/"); }

        private void Register_MouseEnter(object Sender, MouseEventArgs Args) { this.Dispatcher.BeginInvoke(new Action(() => { BRegister.Background = ResourceBrush("HRegister"); })); }
        private void Register_MouseLeave(object Sender, MouseEventArgs Args) { this.Dispatcher.BeginInvoke(new Action(() => { BRegister.Background = ResourceBrush("Register"); })); }
        
        /// <summary>
        /// Registration reads the text of RPassword directly, unlike login, which reads the
        /// Password property of a password box.
        /// </summary>
        private void Register_MouseLeftButtonUp(object Sender, MouseButtonEventArgs Args)
        {
            this.Dispatcher.BeginInvoke(new Action(() => { BRegister.Background = ResourceBrush("Register"); }));
            // Fields are checked in order, username then password then email, and only the first
            // empty one is reported.
            if (RUsername.Text == "") { Utility.Information("Please Enter A Username!"); }
            else if (RPassword.Text == "") { Utility.Information("Please Enter A Password!"); }
            else if (REmail.Text == "") { Utility.Information("Please Enter A Email!"); }
            else
            {
                // Login and registration inputs are disabled until a reply arrives;
                // Login_Completed re-enables them in its failure and registration branches.
                this.Dispatcher.BeginInvoke(new Action(() => { Play.IsEnabled = false; }));
                this.Dispatcher.BeginInvoke(new Action(() => { Username.IsEnabled = false; }));
                this.Dispatcher.BeginInvoke(new Action(() => { Password.IsEnabled = false; }));
                this.Dispatcher.BeginInvoke(new Action(() => { RUsername.IsEnabled = false; }));
                this.Dispatcher.BeginInvoke(new Action(() => { RPassword.IsEnabled = false; }));
                this.Dispatcher.BeginInvoke(new Action(() => { REmail.IsEnabled = false; }));
                // The reply arrives later through Login.Completed, not as a return value.
                Login.SendRegister(RUsername.Text, RPassword.Text, REmail.Text);
            }
        }

        private void Play_MouseEnter(object Sender, MouseEventArgs Args) { this.Dispatcher.BeginInvoke(new Action(() => { BPlay.Background = ResourceBrush("HPlay"); })); }
        private void Play_MouseLeave(object Sender, MouseEventArgs Args) { this.Dispatcher.BeginInvoke(new Action(() => { BPlay.Background = ResourceBrush("Play"); })); }
        
        /// <summary>
        /// Only the Play, Username and Password controls are disabled here; Remember and the
        /// registration fields stay enabled while the login request is outstanding.
        /// </summary>
        private void Play_MouseLeftButtonUp(object Sender, MouseButtonEventArgs Args)
        {
            // Username is checked before Password, so only the first missing field is reported.
            if (Username.Text == "") { Utility.Information("Please Enter A Username!"); }
            else if (Password.Password == "") { Utility.Information("Please Enter A Password!"); }
            else { this.Dispatcher.BeginInvoke(new Action(() => { Play.IsEnabled = false; })); this.Dispatcher.BeginInvoke(new Action(() => { Username.IsEnabled = false; })); this.Dispatcher.BeginInvoke(new Action(() => { Password.IsEnabled = false; })); Login.SendLogin(Username.Text, Password.Password); }
        }

        private void Remember_MouseEnter(object Sender, MouseEventArgs Args) { this.Dispatcher.BeginInvoke(new Action(() => { BRemember.Background = ResourceBrush("HRemember"); })); }
        private void Remember_MouseLeave(object Sender, MouseEventArgs Args) { this.Dispatcher.BeginInvoke(new Action(() => { BRemember.Background = ResourceBrush("Remember"); })); }
        /// <summary>
        /// Overwrites the saved username with the current text, even if it is empty;
        /// Grid_Initialized reads it back on the next start.
        /// </summary>
        private void Remember_MouseLeftButtonUp(object Sender, MouseButtonEventArgs Args) { this.Dispatcher.BeginInvoke(new Action(() => { BRemember.Background = ResourceBrush("Remember"); })); File.WriteAllText(string.Format("{0}{1}{2}", Utility.LocalPath, Properties.Settings.Default.LauncherFolder, Properties.Settings.Default.UsernameFile), Username.Text); Utility.Information("Username has been saved!"); }

        private void Settings_MouseEnter(object Sender, MouseEventArgs Args) { this.Dispatcher.BeginInvoke(new Action(() => { Settings.Background = ResourceBrush("HSettings"); })); }
        private void Settings_MouseLeave(object Sender, MouseEventArgs Args) { this.Dispatcher.BeginInvoke(new Action(() => { Settings.Background = ResourceBrush("Settings"); })); }
        /// <summary>
        /// Launches Resolution.exe from the current directory without closing the launcher.
        /// </summary>
        private void Settings_MouseLeftButtonUp(object Sender, MouseButtonEventArgs Args) { this.Dispatcher.BeginInvoke(new Action(() => { Settings.Background = ResourceBrush("Settings"); })); Process.Start(Environment.CurrentDirectory + "/Resolution.exe"); }

        private void OxViewer_MouseEnter(object Sender, MouseEventArgs Args) { this.Dispatcher.BeginInvoke(new Action(() => { OxViewer.Background = ResourceBrush("HOxView"); })); }
        private void OxViewer_MouseLeave(object Sender, MouseEventArgs Args) { this.Dispatcher.BeginInvoke(new Action(() => { OxViewer.Background = ResourceBrush("OxView"); })); }
        /// <summary>
        /// The three "Ox" buttons only show a placeholder message.
        /// </summary>
        private void OxViewer_MouseLeftButtonUp(object Sender, MouseButtonEventArgs Args) { this.Dispatcher.BeginInvoke(new Action(() => { OxViewer.Background = ResourceBrush("OxView"); })); Utility.Information("This will come in the future! BE PREPARED!!! :)"); }

        private void OxInterface_MouseEnter(object Sender, MouseEventArgs Args) { this.Dispatcher.BeginInvoke(new Action(() => { OxInterface.Background = ResourceBrush("HOxInterface"); })); }
        private void OxInterface_MouseLeave(object Sender, MouseEventArgs Args) { this.Dispatcher.BeginInvoke(new Action(() => { OxInterface.Background = ResourceBrush("OxInterface"); })); }
        private void OxInterface_MouseLeftButtonUp(object Sender, MouseButtonEventArgs Args) { this.Dispatcher.BeginInvoke(new Action(() => { OxInterface.Background = ResourceBrush("OxInterface"); })); Utility.Information("This will come in the future! BE PREPARED!!! :)"); }

        private void OxLayout_MouseEnter(object Sender, MouseEventArgs Args) { this.Dispatcher.BeginInvoke(new Action(() => { OxLayout.Background = ResourceBrush("HOxLayout"); })); }
        private void OxLayout_MouseLeave(object Sender, MouseEventArgs Args) { this.Dispatcher.BeginInvoke(new Action(() => { OxLayout.Background = ResourceBrush("OxLayout"); })); }
        private void OxLayout_MouseLeftButtonUp(object Sender, MouseButtonEventArgs Args) { this.Dispatcher.BeginInvoke(new Action(() => { OxLayout.Background = ResourceBrush("OxLayout"); })); Utility.Information("This will come in the future! BE PREPARED!!! :)"); }

        private void PatchNotes_MouseEnter(object Sender, MouseEventArgs Args) { this.Dispatcher.BeginInvoke(new Action(() => { PatchNotes.Background = ResourceBrush("HPatchN"); })); }
        private void PatchNotes_MouseLeave(object Sender, MouseEventArgs Args) { this.Dispatcher.BeginInvoke(new Action(() => { PatchNotes.Background = ResourceBrush("PatchN"); })); }
        /// <summary>
        /// The main window is hidden while the modal patch notes window is open and shown again
        /// after it closes.
        /// </summary>
        private void PatchNotes_MouseLeftButtonUp(object Sender, MouseButtonEventArgs Args) { this.Dispatcher.BeginInvoke(new Action(() => { PatchNotes.Background = ResourceBrush("PatchN"); })); this.Hide(); PatchNotes PatchNotesWindow = new PatchNotes(); PatchNotesWindow.ShowDialog(); this.Show(); }
    }
}
