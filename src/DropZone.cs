/*
 * Runs a small top-most drop window and a tray icon whose context menu reads and writes settings
 * under one per-user registry key. Files dropped on the label are filtered by extension and
 * handed, on a 100 ms one-shot timer, to a JobsDispatcher that runs on its own thread; .pfl files
 * are read as lists of files or folders. When folder monitoring is on, a background thread runs a
 * ParallelProcessing watcher that passes new or changed files to the same dispatcher, either at
 * once or through a delay queue polled every 500 ms. The shared shouldStop flag ends that watcher,
 * and UpdateValues and the monitor menu item start a fresh one after settings change. The
 * constructor reads all settings first, and the settings dialogs trigger a reread when they close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DropCompress.Properties;
using Microsoft.Win32;
using PDFCompress;
using ProcessingFramework;

namespace DropCompress
{
    /// <summary>
    /// Description of DropZone.
    /// </summary>
    public class DropZone : Form
    {
        /// <summary>
        /// Set true by MonitoringFolder when it starts its worker and false once that worker has
        /// ended. UpdateValues reads it to decide whether an old watcher must be stopped and joined
        /// before a new one starts.
        /// </summary>
        internal bool IsMonitoring { get; set; } = false;
        private string MonitoredFolder { get; set; }
        private bool ParseSubfolders { get; set; } = false;
        /// <summary>
        /// Zero sends watched files to the dispatcher the moment they are reported; any other value
        /// routes them through the Folder delay queue in ProcessEventFunction.
        /// </summary>
        private int DelaySeconds { get; set; } = 0;
        /// <summary>
        /// Every read creates the folder if it is missing; CreateDirectory swallows failures, so
        /// the returned path may still not exist. The backing field is static, so all instances
        /// share one value.
        /// </summary>
        internal static string ProfilesFolder 
        { 
            get
            {
                CreateDirectory(profilesFolder);
                return profilesFolder;
            }
            set
            {
                profilesFolder = value;
            }
        }
        private string _defaultProfile;
        /// <summary>
        /// Both placeholder spellings are treated as the same profile and are stored in the
        /// spelling for the current UI culture. Other names are stored unchanged.
        /// </summary>
        private string DefaultProfile 
        { 
            get => _defaultProfile;
            set 
            {
                var profile = value;
                // Example: assigning "<Standard>" under en-US stores "<default>", while assigning
                // "<default>" under de-AT stores "<Standard>", because only the culture name
                // prefix "de" is tested.
                if ((profile == "<default>") || (profile == "<Standard>"))
                {
                    if (CultureInfo.CurrentUICulture.Name.StartsWith("de"))
                    {
                        profile = "<Standard>";
                    }
                    else
                    {
                        profile = "<default>";
                    }
                }
                _defaultProfile = profile;
            }
        }
        private string MonitoredFolderProfile { get; set; }
        private bool DisableLog { get; set; } = false;
        private int LogType { get; set; } = 0;
        /// <summary>
        /// Throttles tooltip refreshes: labelDropTarget_MouseMove refreshes only while this timer
        /// is disabled and then enables it, and the Tick handler disables it again.
        /// </summary>
        System.Windows.Forms.Timer ToolTipsTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Receives every job, both from drops and from the watched folder, and is started on
        /// JobsThread by the constructor.
        /// </summary>
        JobsDispatcher JobsDisp = new JobsDispatcher();
        Thread JobsThread = null;
        Thread MonitoringFolderThread = null;
        /// <summary>
        /// Written on the UI thread and polled every 500 ms by ProcessEventFunction on the worker
        /// thread. It must be cleared again before a new watcher starts, or that watcher would stop
        /// on its first check.
        /// </summary>
        internal bool shouldStop = false;
        protected static string profilesFolder;
        /// <summary>
        /// Mirrors the IsMonitoredFolder registry value; read in the constructor and UpdateValues.
        /// </summary>
        private bool _isMonitoredFolder = false;

        /// <summary>
        /// Lower-case extensions without the dot. Callers compare them against Path.GetExtension
        /// output after lowering it and trimming the dot, so "Scan.PDF" matches "pdf". The watcher
        /// filter in ProcessEventFunction lists the same set as wildcards.
        /// </summary>
        readonly List<string> _allowedExts = new List<string>("pdf,pfl,jpg,jpeg,png,bmp,tif,tiff,jp2,jpg2,jbig2,jb2,ico,pcx,gif,wmf,emf".ToLower().Split(','));
        private ContextMenuStrip mnuMain;
        private ToolStripMenuItem askForProfileToolStripMenuItem;
        private ToolStripMenuItem configProfileToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem monitorTheFolderToolStripMenuItem;
        private ToolStripMenuItem showDropZoneToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem viewLogToolStripMenuItem;
        private ToolStripMenuItem clearLogToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem configurationToolStripMenuItem;
        private ToolStripMenuItem infoToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem exitToolStripMenuItem;
        public Label labelDropTarget;
        private ToolStripMenuItem autoStartToolStripMenuItem;
        private ToolStripMenuItem defaultProfileToolStripMenuItem;
        private ToolTip toolTipDropZone;
        public NotifyIcon nif;
        private ToolStripMenuItem openOutFoldertoolStripMenuItem;
        private ToolStripMenuItem sendByEmailToolStripMenuItem;
        /// <summary>
        /// Owns the tray icon, the context menu and the tooltip, which are all created with it in
        /// InitializeComponent, so Dispose releases them together.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The dispatcher is configured and its culture chosen before JobsThread starts. The folder
        /// watcher starts only after the dispatcher thread is running, because the watcher feeds it
        /// jobs.
        /// </summary>
        public DropZone()
        {
            InitializeComponent();

            FormClosing += new FormClosingEventHandler(DropZone_FormClosing);
            // The position is restored here and again in DropZone_Load.
            WindowsPosition.LoadPosition(Resources.RegistryKey + Resources.AppName, "", this);
            toolTipDropZone.AutomaticDelay = 1000;
            toolTipDropZone.AutoPopDelay = 5000;
            toolTipDropZone.InitialDelay = 500;
            toolTipDropZone.ReshowDelay = 2000;
            toolTipDropZone.ShowAlways = true;
            ToolTipsTimer.Tick += ToolTipsTimer_Tick;
            // With no title-bar buttons, the tray menu's Exit item is the way to close the
            // program.
            ControlBox = false;
            //
            // check the SysInfo
            JobsDisp.Unlock = SysInfo.CheckInfo("8PC");
            // The dispatcher gets the tray icon and this form so it can refer back to them while
            // processing.
            JobsDisp.NotifyIcon = nif;
            JobsDisp.MainForm = this;

            //
            // get data from Registry
            //
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Resources.RegistryKey + Resources.AppName))
            {
                // This value is replaced further down when the key opens, by a read that defaults
                // to 0 instead of 1.
                JobsDisp.LogType = Convert.ToInt32(key.GetValue("LogType", "1").ToString());
            }
            // The thread is created but not started yet, so its culture can still be set by the
            // language block below.
            JobsThread = new Thread(JobsDisp.Start);
            string appLanguage = null;
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Resources.RegistryKey + Resources.AppName))
            {
                if (key != null)
                {
                    // "2" selects German and "1" selects US English for the job thread; an empty
                    // or other value leaves its culture untouched.
                    appLanguage = key.GetValue("Language", "").ToString();
                    // Boolean settings written by the menu handlers through SetValue(bool) are
                    // stored as the text "True" or "False", hence the lower-case comparison with
                    // "true".
                    _isMonitoredFolder = key.GetValue("IsMonitoredFolder", "false").ToString().ToLower() == "true";
                    MonitoredFolder = key.GetValue("MonitoredFolder", "").ToString();
                    ParseSubfolders = key.GetValue("ParseSubfolders", "false").ToString().ToLower() == "true";
                    // ToInt falls back to 0 for empty or non-numeric text: "15" gives 15, "abc"
                    // gives 0.
                    DelaySeconds = ToInt(key.GetValue("DelaySeconds", "0").ToString(), 0);
                    DefaultProfile = key.GetValue("DefaultProfile", "").ToString();
                    // An empty registry value falls back to Common.GetDefaultProfile, and the
                    // result passes through the DefaultProfile setter, which normalises the
                    // placeholder name.
                    DefaultProfile = string.IsNullOrWhiteSpace(DefaultProfile) ? Common.GetDefaultProfile() : DefaultProfile;
                    MonitoredFolderProfile = key.GetValue("MonitoredFolderProfile", "").ToString();
                    MonitoredFolderProfile = string.IsNullOrWhiteSpace(MonitoredFolderProfile) ? Common.GetDefaultProfile() : MonitoredFolderProfile;
                    ProfilesFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Resources.BaseComponent);
                    // DisableLog defaults to true when the value is absent, so the dispatcher logs
                    // only when the registry holds "false".
                    DisableLog = key.GetValue("DisableLog", "true").ToString().ToLower() == "true";
                    LogType = ToInt(key.GetValue("LogType", "0").ToString(), 0);

                    JobsDisp.IsUsingLog = !DisableLog;
                    JobsDisp.LogType = LogType;
                    // The log file is LogFolder (default: CommonApplicationData, then
                    // BaseComponent, then AppName) combined with LogName (default "Log") plus
                    // ".txt", giving for example ...\Log.txt. The view and clear menu items build
                    // the same path.
                    JobsDisp.LogPath = Path.Combine(key.GetValue("LogFolder", Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Resources.BaseComponent, Resources.AppName)).ToString(),
                                                    key.GetValue("LogName", "Log").ToString() + ".txt");
                }
            }

            if (appLanguage == "2")
            {
                CultureInfo ci = new CultureInfo("de-DE");
                JobsThread.CurrentCulture = ci;
                JobsThread.CurrentUICulture = ci;
            }
            else if (appLanguage == "1")
            {
                CultureInfo ci = new CultureInfo("en-US");
                JobsThread.CurrentCulture = ci;
                JobsThread.CurrentUICulture = ci;
            }

            JobsThread.Start();

            // The watcher thread starts only when the setting is on; later changes go through
            // UpdateValues or the monitor menu item.
            if (_isMonitoredFolder)
            {
                MonitoringFolderThread = new Thread(MonitoringFolder);
                MonitoringFolderThread.Start();
            }

            try
            {
                // A failure while setting up the debug log is ignored so startup continues.
                Log2.Common.LogFileEx.Init("debug_log2");
            }
            catch
            {
            }

            // check Registry
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Resources.RegistryKey + Resources.AppName))
            {
                // Absent values count as "true", so the drop window is shown unless it was
                // explicitly hidden.
                if (key.GetValue("ShowDropZone", "true").ToString().ToLower() == "true")
                {
                    this.Visible = true;
                }
                else
                {
                    this.Visible = false;
                } // else
            } // using
        }

        private void DropZone_Load(object sender, EventArgs e)
        {
            // Runs when the form first loads and reapplies the saved position.
            WindowsPosition.LoadPosition(Resources.RegistryKey + Resources.AppName, "", this);
        }

        private void ToolTipsTimer_Tick(object sender, EventArgs e)
        {
            // Ends the throttle interval so the next mouse move over the label may refresh the
            // tooltip again.
            ToolTipsTimer.Enabled = false;
        }

        /// <summary>
        /// Trims the path before both the check and the create, and ignores any creation error.
        /// </summary>
        static void CreateDirectory(string path)
        {
            if (!Directory.Exists(path.Trim()))
            {
                try
                {
                    Directory.CreateDirectory(path.Trim());
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Does not cancel the close. It signals the watcher, stops the dispatcher and stores the
        /// window position in the registry.
        /// </summary>
        void DropZone_FormClosing(object sender, FormClosingEventArgs e)
        {
            //
            // remember setting
            //
            shouldStop = true;
            JobsDisp.Stop();
            WindowsPosition.SavePosition(Resources.RegistryKey + Resources.AppName, "", this);
        }
        /// <summary>
        /// Returns the parsed number, or iValue unchanged when the text is blank or not a valid
        /// integer: ToInt("42") is 42, ToInt("", 5) is 5, and ToInt("4.2", 5) is 5 because
        /// Convert.ToInt32 throws and the catch keeps the default.
        /// </summary>
        static int ToInt(string str, int iValue = 0)
        {
            if (!string.IsNullOrWhiteSpace(str))
            {
                try
                {
                    iValue = Convert.ToInt32(str);
                }
                catch
                {
                }
            }

            return iValue;
        }
        /// <summary>
        /// Runs on MonitoringFolderThread. It starts threadCount (here 1) workers running
        /// ProcessEventFunction, then checks once a second until none is alive, and only then
        /// clears IsMonitoring. Joining this thread therefore waits for the worker as well.
        /// </summary>
        void MonitoringFolder()
        {
            IsMonitoring = true;
            int threadCount = 1;
            Thread[] monitoringThreads = new Thread[threadCount];
            for (int i=0; i<threadCount; i++)
            {
                monitoringThreads[i] = new Thread(ProcessEventFunction);
                monitoringThreads[i].Start();
            }

            // Wait
            for (; ; )
            {
                // Becomes false as soon as any worker is still alive, and the loop sleeps another
                // second.
                bool isEnded = true;
                for (int i = 0; i < threadCount; i++)
                {
                    if (monitoringThreads[i].IsAlive)
                    {
                        isEnded = false;
                        break;
                    }
                }
                if (isEnded)
                {
                    IsMonitoring = false;
                    break;
                }
                Thread.Sleep(1000);
            }
        }

        void ProcessEventFunction()
        {
            // A blank folder makes the worker return at once, so MonitoringFolder clears
            // IsMonitoring at its next one-second check.
            if (!string.IsNullOrWhiteSpace(MonitoredFolder))
            {
                // A missing folder is created first so the monitor has a root to watch; creation
                // errors are ignored.
                if (!Directory.Exists(MonitoredFolder.Trim()))
                {
                    try
                    {
                        Directory.CreateDirectory(MonitoredFolder.Trim());
                    }
                    catch { }
                }

                // The delay is copied once per watcher. A new DelaySeconds value takes effect only
                // after the watcher is restarted, which UpdateValues does.
                int delaySeconds = DelaySeconds;

                // The queue gets the delay and is emptied before any file arrives, so each watcher
                // starts with no pending files.
                Folder delayedFiles = new Folder();
                delayedFiles.ProcessingDelay = delaySeconds;
                delayedFiles.QueueClear();
                // A single processing thread and one monitor rooted at MonitoredFolder, which
                // reports created or changed files that match the extension filter, in subfolders
                // too when ParseSubfolders is set.
                ParallelProcessing parallelProcessing = new ParallelProcessing() 
                    { 
                        MaxThreads = 1, 
                        MonitoredFolders = new FolderMonitor[] 
                        { 
                            new FolderMonitor() 
                            { 
                                MonitorType = FolderMonitorType.CreatedChanged, 
                                BlockSize = 1000, 
                                RootFolder = MonitoredFolder,
                                Subfolders = ParseSubfolders, 
                                Filter = "*.pdf,*.pfl,*.jpg,*.jpeg,*.png,*.bmp,*.tif,*.tiff,*.jp2,*.jpg2,*.jbig2,*.jb2,*.ico,*.pcx,*.gif,*.wmf,*.emf"
                            } 
                        } 
                    };

                // Called by the monitor for each matching file. Watched files are dispatched with
                // first argument 1 and last argument true, while dropped files use 0 and false.
                // MonitoredFolderProfile is read at each call.
                parallelProcessing.ProcessingFunction = delegate (FolderMonitor monitoredFolder, string file)
                {
                    // With no delay the job is created at once; otherwise the file waits in the
                    // queue until the loop below takes it.
                    if (delaySeconds == 0)
                    {
                        JobsDisp.CreateJobs(1, file, MonitoredFolderProfile, false, false, true);
                    }
                    else
                    {
                        delayedFiles.QueueAddFile(file);
                    }
                }; // parallelProcessing.ProcessingFunction

                parallelProcessing.Start();

                // Each pass checks the stop flag, hands at most one queued file to the dispatcher
                // and sleeps 500 ms, so delayed files leave the queue at no more than about two
                // per second.
                for (; ; )
                {
                    if (shouldStop)
                    {
                        // Stops the monitor (the 500 is passed to ParallelProcessing.Stop) and
                        // leaves the loop, which ends the worker and lets MonitoringFolder finish.
                        parallelProcessing.Stop(500);
                        break;
                    }

                    if (delayedFiles.QueueHasFile())
                    {
                        JobsDisp.CreateJobs(1, delayedFiles.QueueGetFile(false).FilePath, MonitoredFolderProfile, false, false, true);
                    }

                    System.Threading.Thread.Sleep(500);
                } // for
            } // if
        } // ProcessEventFunction

        /// <summary>
        /// Builds a command-line argument string. With config set it returns the configuration
        /// switches. Otherwise it returns the folder and file-list switches, or "" for an empty
        /// list. Example: C:\a\x.pdf and C:\a\y.pdf give /FOLDER="C:\a" /FILES="x.pdf|y.pdf" after
        /// the common switches.
        /// </summary>
        public static string GetEMailArguments(bool config, IntPtr hwndHandle, List<string> filePaths)
        {
            var extraparam = " /config";
            var lng = " /LANG=" + Program.GetEMailLanguage();
            var hwndStr = "";
            var showProf = " /SHOWPROFILES=0";
            // The parent window switch is added only for a non-zero handle.
            if (hwndHandle != IntPtr.Zero)
                hwndStr = " /PARENTHWND=" + hwndHandle.ToString();
            // always suppress the about dialog
            var hideAbout = " /HIDEABOUT";
            // Reading ProfilesFolder creates the base profiles folder if needed before the mail
            // settings path is built from it.
            var comProfile = " /XMLPROFILE=\"" + Path.Combine(ProfilesFolder, Resources.AppName, "Email", "MailSettings.xml") + "\"";
            var appname = " /APPNAME=\"" + Resources.AppName + "\"";
            var icopath = " /ICOPATH=\"" + Assembly.GetEntryAssembly().Location + "\"";
            var regCode = " /PAMID=8PC";
            var cr = new Crypting();
            var key = "8PC";
            // The text passed to Crypt joins 1, the key and the current millisecond (0 to 999)
            // with "|" separators.
            key = cr.Crypt(1 + "|" + key + "|" + DateTime.Now.Millisecond);
            var unlock = " /UNLOCKCODE=" + key;
            // With regCode emptied, its IsNullOrEmpty checks below skip it. unlock always holds at
            // least the switch name, so it is appended in both modes.
            regCode = ""; // this should not do anything now!

            if (config)
            {
                var comString = extraparam + hwndStr + lng + hideAbout + appname + showProf + icopath + comProfile;
                if (!string.IsNullOrEmpty(regCode))
                    comString += regCode;
                if (!string.IsNullOrEmpty(unlock))
                    comString += unlock;
                return comString;
            }
            else
            {
                if (filePaths.Count == 0)
                    return "";
                // The folder comes from the first path only, and a trailing backslash is removed
                // so the closing quote is not escaped.
                var folder = " /FOLDER=\"" + Path.GetDirectoryName(filePaths[0]).TrimEnd('\\') + "\"";
                var files = " /FILES=\"";
                foreach (var path in filePaths)
                {
                    // Blank entries are skipped. The trailing pipe is trimmed afterwards, so a
                    // list of only blanks yields /FILES="".
                    if (path.Trim().Length > 0)
                    {
                        files += Path.GetFileName(path) + "|";
                    }
                }
                files = files.TrimEnd('|');
                files += "\"";
                var comString = hwndStr + lng + appname + showProf + icopath + comProfile + folder + files;
                if (!string.IsNullOrEmpty(regCode))
                    comString += regCode;
                if (!string.IsNullOrEmpty(unlock))
                    comString += unlock;
                return comString;
            }
        }

        /// <summary>
        /// Runs once per drop, on a later UI timer tick after the DragDrop handler has returned. It
        /// stops the timer, resolves the profile, optionally asks the user, then dispatches the
        /// files in Tag. Any exception is swallowed, and the timer is disposed in every case.
        /// </summary>
        void aBitLater_Tick(object sender, EventArgs e)
        {
            System.Windows.Forms.Timer timer = sender as System.Windows.Forms.Timer;

            try
            {
                if (timer != null)
                {
                    timer.Stop();
                    //
                    // get data from Registry
                    //
                    bool askForProfile = false;
                    // This starting name is replaced by the registry value whenever the key opens.
                    string profile = "SmallestPDF - JPEG2000 & JBIG";
                    bool usingProfiles = false;
                    bool useDefaultSettings = false;
                    using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Resources.RegistryKey + Resources.AppName))
                    {
                        if (key != null)
                        {
                            askForProfile = key.GetValue("AskForProfile", "false").ToString().ToLower() == "true";
                            profile = key.GetValue("DefaultProfile", "").ToString();
                        }
                        // A blank DefaultProfile falls back to the named profile when its .ppc
                        // file exists in the profiles base folder, and otherwise to "<default>".
                        // This value bypasses the DefaultProfile setter, so the English
                        // placeholder is used whatever the UI culture.
                        profile = string.IsNullOrWhiteSpace(profile) ? File.Exists(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Resources.BaseComponent), @"SmallestPDF - JPEG2000 & JBIG.ppc")) ? "SmallestPDF - JPEG2000 & JBIG" : "<default>" : profile;
                    }
                    // The window is hidden while the dialog is open and is shown again afterwards,
                    // even if it was hidden before. Cancelling returns without creating any jobs,
                    // and the finally block still disposes the timer.
                    if (askForProfile)
                    {
                        SelectProfile selectProfile = new SelectProfile();
                        this.Visible = false;
                        selectProfile.DefaultProfile = DefaultProfile;
                        selectProfile.ShowDialog();
                        this.Visible = true;
                        if (selectProfile.IsSelectedProfile)
                        {
                            // Only a profile chosen in the dialog sets usingProfiles;
                            // useDefaultSettings stays false on every path.
                            usingProfiles = true;
                            profile = selectProfile.SelectedProfile;
                        }
                        else
                        {
                            //
                            // end working
                            //
                            return;
                        }
                    }

                    // Holds the filtered array set by labelDropTarget_DragDrop; an empty array
                    // creates no jobs.
                    var files = timer.Tag as string[];
                    if (files != null)
                        foreach (var fileName in files)
                        {
                            // Accepted files other than .pfl lists are dispatched directly with
                            // the resolved profile.
                            if (_allowedExts.Contains(Path.GetExtension(fileName).ToLower().TrimStart('.')) && Path.GetExtension(fileName).ToLower() != ".pfl")
                            {
                                JobsDisp.CreateJobs(0, fileName, profile, usingProfiles, useDefaultSettings, false);
                            }
                            else if (Path.GetExtension(fileName).ToLower() == ".pfl")
                            {
                                // A .pfl file is read line by line. A blank line is skipped, a
                                // line with an accepted non-.pfl extension becomes one job, and a
                                // line with no extension is treated as a folder. Nested .pfl
                                // entries are ignored, so a list cannot pull in another list.
                                if (File.Exists(fileName))
                                {
                                    try
                                    {
                                        IEnumerable<string> listedFiles = File.ReadLines(fileName);
                                        foreach (var listedFile in listedFiles)
                                        {
                                            if (!string.IsNullOrWhiteSpace(listedFile))
                                            {
                                                var ext = Path.GetExtension(listedFile).TrimStart('.').ToLower();
                                                if (_allowedExts.Contains(ext) && ext != "pfl")
                                                {
                                                    //
                                                    // now hand it to the jobs control
                                                    //
                                                    JobsDisp.CreateJobs(0, listedFile.Trim(), profile, usingProfiles, useDefaultSettings, false);
                                                }
                                                else if (ext == "")
                                                {
                                                    // Every file under the listed folder, including
                                                    // subfolders, is considered. A folder that cannot be
                                                    // read leaves this null, and that line is skipped.
                                                    string[] folderFiles = null;
                                                    try
                                                    {
                                                        folderFiles = Directory.GetFiles(listedFile, "*.*", SearchOption.AllDirectories);
                                                    }
                                                    catch
                                                    {
                                                    }

                                                    if (folderFiles != null)
                                                    {
                                                        foreach (var folderFile in folderFiles)
                                                        {
                                                            var folderFileExt = Path.GetExtension(folderFile).TrimStart('.').ToLower();
                                                            // The same extension rule as for dropped files
                                                            // applies to each file found in the folder.
                                                            if (!string.IsNullOrWhiteSpace(folderFile) && _allowedExts.Contains(folderFileExt) && folderFileExt != "pfl")
                                                            {
                                                                //
                                                                // now hand it to the jobs control
                                                                //
                                                                JobsDisp.CreateJobs(0, folderFile.Trim(), profile, usingProfiles, useDefaultSettings, false);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                }
            }
            catch
            {
            }
            finally
            {
                // Runs after success, after a cancelled profile dialog and after an exception, so
                // each drop's one-shot timer is released; a full garbage collection is then
                // forced.
                timer?.Dispose();
                System.GC.Collect();
            }
        }

        /// <summary>
        /// Places a dialog beside the drop window. Vertically, when there is room above, the
        /// dialog's bottom lines up with the window's bottom. Example: window at Y 500 with height
        /// 100 and dialog height 300 gives Top 500 - 200 = 300. Horizontally, right edges line up
        /// when the dialog fits to the left; otherwise left edges line up (window X 50, width 100,
        /// dialog width 400: 50 - 300 is not positive, so Left is 50).
        /// </summary>
        private void SetLocation(Form form)
        {
            form.Top = (Location.Y < form.Height) ? ((Location.Y - this.Height) > 0 ? Location.Y - this.Height : Location.Y) : Location.Y - (form.Height - this.Height);
            form.Left = ((Location.X - (form.Width - this.Width)) > 0) ? this.Right - form.Width : this.Left;
        }

        /// <summary>
        /// Runs on drag enter and drag over. One file with an accepted extension makes the whole
        /// drag acceptable; the drop handler filters file by file afterwards. Any non-file data is
        /// refused and the window is dimmed to 0.3.
        /// </summary>
        void ProcessDrag(DragEventArgs e)
        {
            try
            {
                if (e.Data != null && e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    string[] files = e.Data.GetData(DataFormats.FileDrop) as string[];
                    if (files != null && files.Length > 0)
                    {
                        bool isAccepted = false;
                        foreach (var file in files)
                        {
                            var ext = Path.GetExtension(file).ToLower().TrimStart('.');
                            if (_allowedExts.Contains(ext))
                            {
                                isAccepted = true;
                                break;
                            }
                        }

                        if (isAccepted)
                        {
                            // mark as possible drag-and-drop region
                            Opacity = 0.85;
                            e.Effect = DragDropEffects.All;
                        }
                        else
                        {
                            Opacity = 0.3;
                            e.Effect = DragDropEffects.None;
                        }
                    }
                }
                else
                {
                    Opacity = 0.3;
                    e.Effect = DragDropEffects.None;
                }
            } // try
            catch
            {
            } // catch
        } // ProcessDrag

        /// <summary>
        /// Signals the watcher, saves the position and stops the dispatcher before exiting. When
        /// the window is hidden, the FormClosing handler is detached so it does not run again
        /// during Application.Exit; when visible, that handler runs and repeats the stop and save.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            shouldStop = true;
            WindowsPosition.SavePosition(Resources.RegistryKey + Resources.AppName, "", this);
            if (!this.Visible)
            {
                FormClosing -= new FormClosingEventHandler(DropZone_FormClosing);
            }
            //
            // end the jobs dispatcher
            // and its thread
            //
            JobsDisp.Stop();
            Application.Exit();
        }

        private void infoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The previous visibility is restored after the modal Info dialog, which SetLocation
            // places next to the drop window.
            bool dropZoneWasVisible = Visible;
            Visible = false;
            Info info = new Info();
            SetLocation(info);
            info.ShowDialog();
            Visible = dropZoneWasVisible;
        }

        private void configProfileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens Settings with 0 as its second argument, while the configuration item passes 1.
            // Afterwards UpdateValues rereads the registry and also sets visibility from
            // ShowDropZone, overriding the restore above.
            Settings settings = new Settings("", 0);
            bool dropZoneWasVisible = this.Visible;
            this.Visible = false;
            settings.ShowDialog();
            if (dropZoneWasVisible)
            {
                this.Visible = true;
            }

            //
            // get new settings
            // 
            UpdateValues();
            UpdateInformation();
        }
        /// <summary>
        /// Rereads every setting, as the constructor does, and pushes the log settings to the
        /// dispatcher. If monitoring is on, the watcher is restarted even if nothing changed, so a
        /// new folder, subfolder flag, delay or profile takes effect.
        /// </summary>
        void UpdateValues()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Resources.RegistryKey + Resources.AppName))
            {
                if (key != null)
                {
                    _isMonitoredFolder = key.GetValue("IsMonitoredFolder", "false").ToString().ToLower() == "true";
                    MonitoredFolder = key.GetValue("MonitoredFolder", "").ToString();
                    ParseSubfolders = key.GetValue("ParseSubfolders", "false").ToString().ToLower() == "true";
                    DelaySeconds = ToInt(key.GetValue("DelaySeconds", "0").ToString(), 0);
                    DefaultProfile = key.GetValue("DefaultProfile", "").ToString();
                    DefaultProfile = string.IsNullOrWhiteSpace(DefaultProfile) ? Common.GetDefaultProfile() : DefaultProfile;
                    MonitoredFolderProfile = key.GetValue("MonitoredFolderProfile", "").ToString();
                    MonitoredFolderProfile = string.IsNullOrWhiteSpace(MonitoredFolderProfile) ? Common.GetDefaultProfile() : MonitoredFolderProfile;
                    ProfilesFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Resources.BaseComponent);
                    DisableLog = key.GetValue("DisableLog", "true").ToString().ToLower() == "true";
                    LogType = ToInt(key.GetValue("LogType", "0").ToString(), 0);
                    JobsDisp.IsUsingLog = !DisableLog;
                    JobsDisp.LogType = LogType;
                    JobsDisp.LogPath = Path.Combine(key.GetValue("LogFolder", Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Resources.BaseComponent, Resources.AppName)).ToString(),
                                                    key.GetValue("LogName", "Log")?.ToString() + ".txt");
                    bool showDropZone = key.GetValue("ShowDropZone", "true").ToString().ToLower() == "true";
                    this.Visible = showDropZone;

                    // The key is closed and disposed here, and the using block disposes it again
                    // on exit.
                    key.Close();
                    key.Dispose();
                }

                if (_isMonitoredFolder) {
                    // Join blocks the UI thread until the old MonitoringFolder returns. That
                    // happens only after its worker has seen shouldStop on a 500 ms check and the
                    // next one-second check finds the worker ended.
                    if (IsMonitoring)
                    {
                        shouldStop = true;
                        MonitoringFolderThread.Join();
                    }
                    // Cleared only after the old thread has ended, so the new worker does not see
                    // a stale stop request.
                    shouldStop = false;

                    MonitoringFolderThread = new Thread(MonitoringFolder);
                    MonitoringFolderThread.Start();
                }

                // When monitoring is turned off, the running worker is only signalled. It exits on
                // its next 500 ms check, without the UI waiting for it.
                if ((!_isMonitoredFolder) && IsMonitoring)
                {
                    shouldStop = true;
                }
            }
        }

        /// <summary>
        /// Runs each time the menu opens. It refreshes the check marks from the registry, rebuilds
        /// the profile submenu and ticks the entry whose text equals the stored name. A profile
        /// missing from Common.GetProfiles leaves no entry ticked.
        /// </summary>
        private void mnuMain_Opening(object sender, CancelEventArgs e)
        {
            defaultProfileToolStripMenuItem.DropDownItems.Clear();
            string profile = "";
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Resources.RegistryKey + Resources.AppName))
            {
                if (key != null)
                {
                    askForProfileToolStripMenuItem.Checked = key.GetValue("AskForProfile", "false").ToString().ToLower() == "true";
                    monitorTheFolderToolStripMenuItem.Checked = key.GetValue("IsMonitoredFolder", "false").ToString().ToLower() == "true";
                    showDropZoneToolStripMenuItem.Checked = key.GetValue("ShowDropZone", "true").ToString().ToLower() == "true";
                    sendByEmailToolStripMenuItem.Checked = key.GetValue("SendByEmail", "false").ToString().ToLower() == "true";
                    profile = key.GetValue("DefaultProfile", "").ToString();
                }
                profile = string.IsNullOrWhiteSpace(profile) ? Common.GetDefaultProfile() : profile;
                defaultProfileToolStripMenuItem.Text = Resources.DefaultProfile + profile;
            }
            var profiles = Common.GetProfiles();
            foreach (var name in profiles)
            {
                defaultProfileToolStripMenuItem.DropDownItems.Add(name);
            }
            foreach (ToolStripMenuItem subItem in defaultProfileToolStripMenuItem.DropDownItems)
            {
                if (subItem.Text == profile)
                {
                    subItem.Checked = true;
                    break;
                }
            }
            // Auto start shows as checked only when the Run entry names an existing file. A stale
            // path from a moved program therefore shows unchecked.
            using (RegistryKey rkApp = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true))
            {
                if (rkApp != null)
                {
                    var startPath = rkApp.GetValue(Resources.AppName, "").ToString();
                    autoStartToolStripMenuItem.Checked = File.Exists(startPath);
                }
            }
            // Monitoring cannot be switched on from the menu until a folder has been configured.
            monitorTheFolderToolStripMenuItem.Enabled = !string.IsNullOrWhiteSpace(MonitoredFolder);
        }

        private void askForProfileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu items all toggle the same way: invert the check mark, then store the new
            // value as a bool, which the registry keeps as "True" or "False" text.
            bool isAskForProfile = !askForProfileToolStripMenuItem.Checked;
            askForProfileToolStripMenuItem.Checked = isAskForProfile;
            using (var rk = Registry.CurrentUser.CreateSubKey(Resources.RegistryKey + Resources.AppName))
            {
                rk.SetValue("AskForProfile", isAskForProfile);
            }
        }

        private void monitorTheFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool isMonitoredFolder = !monitorTheFolderToolStripMenuItem.Checked;
            monitorTheFolderToolStripMenuItem.Checked = isMonitoredFolder;
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Resources.RegistryKey + Resources.AppName))
            {
                // Only the flag is persisted here; the other watcher settings stay as last read
                // into the fields.
                key.SetValue("IsMonitoredFolder", isMonitoredFolder);
            }
            if (isMonitoredFolder)
            {
                // A worker that was told to stop a moment ago ends first, so that only one watches.
                MonitoringFolderThread?.Join();
                shouldStop = false;

                MonitoringFolderThread = new Thread(MonitoringFolder);
                MonitoringFolderThread.Start();
            }
            else
            {
                // The running worker ends on its next 500 ms check; MonitoringFolder then clears
                // IsMonitoring.
                shouldStop = true;
            }
        }

        private void showDropZoneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool showDropZone = !showDropZoneToolStripMenuItem.Checked;
            showDropZoneToolStripMenuItem.Checked = showDropZone;
            using (var rk = Registry.CurrentUser.CreateSubKey(Resources.RegistryKey + Resources.AppName))
            {
                rk.SetValue("ShowDropZone", showDropZone);
            }
            this.Visible = showDropZone;
            // The position is saved when the window is hidden, so it can be restored where it was
            // when it is shown again.
            if (!showDropZone)
            {
                WindowsPosition.SavePosition(Resources.RegistryKey + Resources.AppName, "", this);
            }
        }

        private void sendByEmailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var sendByEmail = !sendByEmailToolStripMenuItem.Checked;
            sendByEmailToolStripMenuItem.Checked = sendByEmail;
            using (var rk = Registry.CurrentUser.CreateSubKey(Resources.RegistryKey + Resources.AppName))
            {
                rk.SetValue("SendByEmail", sendByEmail);
            }

            // make sure that this change is also applied to the preferencess of that other dialog
            GeneralSettings.SendByEmail = sendByEmail;
        }
        private void autoStartToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool isAuto = !autoStartToolStripMenuItem.Checked;
            autoStartToolStripMenuItem.Checked = isAuto;
            // HKCU Run entries are started at user logon. If this key cannot be opened, nothing is
            // written, but the check mark still flips until mnuMain_Opening recomputes it.
            RegistryKey rkApp = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);

            // If the path is changed, do not allow to remove the key from registry otherwise value will be stored in name of old path.
            if (autoStartToolStripMenuItem.Checked)
            {
                rkApp?.SetValue(Resources.AppName, Assembly.GetEntryAssembly().Location);
            }
            else
            {
                // Passing false means a missing entry does not throw.
                rkApp?.DeleteValue(Resources.AppName, false);
            }
            rkApp?.Close();
        }

        private void configurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same flow as configProfileToolStripMenuItem_Click, but Settings receives 1 as its
            // second argument.
            Settings settings = new Settings("", 1);
            bool dropZoneWasVisible = this.Visible;
            this.Visible = false;
            settings.ShowDialog();
            if (dropZoneWasVisible)
            {
                this.Visible = true;
            }

            //
            // get new settings
            // 
            UpdateValues();
            UpdateInformation();
        }

        /// <summary>
        /// Builds the same log path as the constructor and opens the file through Process.Start. A
        /// missing file shows mesNoErrors, and an empty log folder shows mesFileNotSelected. An
        /// error while starting the viewer is ignored.
        /// </summary>
        private void viewLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string filePath = string.Empty;
            string fileName = string.Empty;
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Resources.RegistryKey + Resources.AppName))
            {
                if (key != null)
                {
                    filePath = key.GetValue("LogFolder", Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Resources.BaseComponent, Resources.AppName)).ToString();
                    fileName = key.GetValue("LogName", "Log").ToString();
                }
            }
            var path = filePath;
            // filePath stays empty only when the key did not open or LogFolder holds empty text.
            if (!string.IsNullOrEmpty(path))
            {
                path = Path.Combine(path, fileName + ".txt");
                if (File.Exists(path))
                {
                    try
                    {
                        System.Diagnostics.Process.Start(path);
                    }
                    catch
                    {
                    }
                }
                else
                {
                    MessageBoxEx.Show(this, Resources.mesNoErrors, Resources.AppName, MessageBoxButtons.OK,
                        MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
            }
            else
            {
                MessageBoxEx.Show(this, Resources.mesFileNotSelected, Resources.AppName, MessageBoxButtons.OK,
                        MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Truncates the log to zero length without deleting it. A missing file or a write error
        /// leaves things as they are.
        /// </summary>
        private void clearLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string filePath = string.Empty;
            string fileName = string.Empty;
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Resources.RegistryKey + Resources.AppName))
            {
                if (key != null)
                {
                    filePath = key.GetValue("LogFolder", Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Resources.BaseComponent, Resources.AppName)).ToString();
                    fileName = key.GetValue("LogName", "Log").ToString();
                }
            }
            string path = Path.Combine(filePath, fileName + ".txt");
            if (File.Exists(path))
            {
                try
                {
                    File.WriteAllText(path, string.Empty);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Keeps only files with accepted extensions and passes them, in the timer's Tag, to
        /// aBitLater_Tick 100 ms later. The timer is created per drop and is disposed in that
        /// handler.
        /// </summary>
        private void labelDropTarget_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                //
                // transfer to main form
                //
                string[] files = null;
                if (e.Data != null && e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    files = e.Data.GetData(DataFormats.FileDrop) as string[];
                    if (files != null && files.Length > 0)
                    {
                        List<string> acceptedFiles = new List<string>();
                        foreach (var file in files)
                        {
                            var ext = Path.GetExtension(file).ToLower().TrimStart('.');
                            if (_allowedExts.Contains(ext))
                                acceptedFiles.Add(file);
                        }

                        // Each drop gets its own one-shot timer, so two quick drops are processed
                        // separately, each with its own profile lookup.
                        var timer = new System.Windows.Forms.Timer()
                        {
                            Interval = 100,
                            Tag = acceptedFiles.ToArray()
                        };
                        timer.Tick += aBitLater_Tick;
                        timer.Start();
                    }
                }
            } // try
            catch
            {
            }
        }
        private void labelDropTarget_DragEnter(object sender, DragEventArgs e)
        {
            ProcessDrag(e);
        }
        private void labelDropTarget_DragOver(object sender, DragEventArgs e)
        {
            ProcessDrag(e);
        }

        private void labelDropTarget_DragLeave(object sender, EventArgs e)
        {
            // 0.3 is the idle opacity, matching the designer default; 0.85 marks hover or an
            // acceptable drag.
            Opacity = 0.3;
        }
        private void DropZone_Leave(object sender, EventArgs e)
        {
            Opacity = 0.3;
        }
        private void labelDropTarget_MouseLeave(object sender, EventArgs e)
        {
            Opacity = 0.3;
        }
        private void labelDropTarget_MouseEnter(object sender, EventArgs e)
        {
            Opacity = 0.85;
        }

        private void DropZone_MouseEnter(object sender, EventArgs e)
        {
        }

        private void labelDropTarget_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Keeps the window on screen. The allowed width is the sum of all screens' working-area
        /// widths, treated as one strip starting at x 0, and the height is the primary screen's
        /// working-area height. Example: two 1920-wide screens give 3840, so a 200-wide window at X
        /// 3700 moves to 3640.
        /// </summary>
        private void DropZone_LocationChanged(object sender, EventArgs e)
        {
            Size screenSize = new Size();
            screenSize.Height = Screen.PrimaryScreen.WorkingArea.Height;
            foreach (var screen in System.Windows.Forms.Screen.AllScreens)
            {
                screenSize.Width += screen.WorkingArea.Width;
            }

            // check if Dropzone moved left out of screen
            if (Location.X < 0)
            {
                // Each Location assignment raises LocationChanged again; the nested call finds the
                // position in range and changes nothing.
                Location = new Point(0, Location.Y);
            }
            if (Location.Y < 0)
            {
                Location = new Point(Location.X, 0);
            }
            //
            // check if window is moved off right side of screen
            //
            if ((Location.X + Size.Width) > screenSize.Width)
            {
                Location = new Point(screenSize.Width - Size.Width, Location.Y);
            }
            //
            // verify if Y position is inside Window area
            //
            if ((Location.Y + Size.Height) > screenSize.Height)
            {
                Location = new Point(Location.X, screenSize.Height - Size.Height);
            }
        }
        /// <summary>
        /// Double-clicking the label or the tray icon opens the output folder.
        /// </summary>
        private void labelDropTarget_DoubleClick(object sender, EventArgs e)
        {
            OpenOutputFolder();
        }
        private void defaultProfileToolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Resources.RegistryKey + Resources.AppName))
            {
                // The registry receives the clicked text unchanged, while the property setter
                // below may normalise a placeholder name before the tooltip is refreshed.
                key?.SetValue("DefaultProfile", e.ClickedItem.Text);
            }
            //
            // set the new default profile
            //
            DefaultProfile = e.ClickedItem.Text;
            UpdateInformation();
        }

        private void nif_DoubleClick(object sender, EventArgs e)
        {
            OpenOutputFolder();
        }

        private void nif_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void toolTipDropZone_Popup(object sender, PopupEventArgs e)
        {
        }

        private void labelDropTarget_MouseMove(object sender, MouseEventArgs e)
        {
            // While ToolTipsTimer is enabled, further mouse moves do nothing; the tooltip is
            // refreshed at most once per timer interval.
            if (!ToolTipsTimer.Enabled) {
                UpdateInformation();
                ToolTipsTimer.Enabled = true;
            }
        }
        /// <summary>
        /// Refreshes the label's tooltip to the profile label and the default profile name. The
        /// name must be listed by PDFCompressor.GetProfiles or be a placeholder; otherwise the
        /// previous tooltip stays. Each call creates a compressor and loads the profile.
        /// </summary>
        void UpdateInformation()
        {
            if (!string.IsNullOrWhiteSpace(DefaultProfile)) {
                var compressor = new PDFCompressor();
                var profiles = compressor.GetProfiles();
                if (profiles.Contains(DefaultProfile) || DefaultProfile == "<default>" || DefaultProfile == "<Standard>") {
                    compressor.LoadProfile(DefaultProfile);
                    // test if DropZone is Moving -> if Timer then has to be reset to a new timeframe.
                    ToolTipsTimer.Enabled = false;
                    toolTipDropZone.SetToolTip(labelDropTarget, Resources.Profile + " " + DefaultProfile);
                }
            }
        }

        private void defaultProfileToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void openOutFoldertoolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenOutputFolder();
        }

        /// <summary>
        /// Uses the OutputFolder registry value, or by default the Output folder under
        /// CommonApplicationData, BaseComponent and AppName. The folder is created if missing and
        /// opened through Process.Start. The return skips the warning, so the warning appears only
        /// when the folder is absent or cannot be opened.
        /// </summary>
        private void OpenOutputFolder()
        {
            var outputFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Resources.BaseComponent, Resources.AppName, "Output");
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Resources.RegistryKey + Resources.AppName))
            {
                if (key != null)
                {
                    outputFolder = key.GetValue("OutputFolder", outputFolder).ToString();
                }
            }
            // A blank OutputFolder value is not created; it fails the Directory.Exists check below
            // and leads to the warning.
            if (!Directory.Exists(outputFolder) && !string.IsNullOrWhiteSpace(outputFolder))
            {
                try
                {
                    Directory.CreateDirectory(outputFolder);
                }
                catch
                {
                }
            }
            if (Directory.Exists(outputFolder))
            {
                try
                {
                    System.Diagnostics.Process.Start(outputFolder);
                    return;
                }
                catch
                {
                }
            }

            MessageBoxEx.Show(this, Resources.mesCheckOutputFolder, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposing components also disposes the tray icon, the menu and the tooltip created
            // with it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DropZone));
            this.labelDropTarget = new System.Windows.Forms.Label();
            this.mnuMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.autoStartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendByEmailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.askForProfileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.monitorTheFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configProfileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.defaultProfileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.showDropZoneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.openOutFoldertoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.configurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.infoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nif = new System.Windows.Forms.NotifyIcon(this.components);
            this.toolTipDropZone = new System.Windows.Forms.ToolTip(this.components);
            this.mnuMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelDropTarget
            // 
            this.labelDropTarget.AllowDrop = true;
            this.labelDropTarget.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.labelDropTarget, "labelDropTarget");
            this.labelDropTarget.Name = "labelDropTarget";
            this.labelDropTarget.Click += new System.EventHandler(this.labelDropTarget_Click);
            this.labelDropTarget.DragDrop += new System.Windows.Forms.DragEventHandler(this.labelDropTarget_DragDrop);
            this.labelDropTarget.DragEnter += new System.Windows.Forms.DragEventHandler(this.labelDropTarget_DragEnter);
            this.labelDropTarget.DragOver += new System.Windows.Forms.DragEventHandler(this.labelDropTarget_DragOver);
            this.labelDropTarget.DragLeave += new System.EventHandler(this.labelDropTarget_DragLeave);
            this.labelDropTarget.DoubleClick += new System.EventHandler(this.labelDropTarget_DoubleClick);
            this.labelDropTarget.MouseEnter += new System.EventHandler(this.labelDropTarget_MouseEnter);
            this.labelDropTarget.MouseLeave += new System.EventHandler(this.labelDropTarget_MouseLeave);
            this.labelDropTarget.MouseMove += new System.Windows.Forms.MouseEventHandler(this.labelDropTarget_MouseMove);
            // 
            // mnuMain
            // 
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.autoStartToolStripMenuItem,
            this.sendByEmailToolStripMenuItem,
            this.askForProfileToolStripMenuItem,
            this.monitorTheFolderToolStripMenuItem,
            this.configProfileToolStripMenuItem,
            this.defaultProfileToolStripMenuItem,
            this.toolStripSeparator2,
            this.showDropZoneToolStripMenuItem,
            this.toolStripSeparator3,
            this.openOutFoldertoolStripMenuItem,
            this.viewLogToolStripMenuItem,
            this.clearLogToolStripMenuItem,
            this.toolStripSeparator1,
            this.configurationToolStripMenuItem,
            this.infoToolStripMenuItem,
            this.toolStripSeparator4,
            this.exitToolStripMenuItem});
            this.mnuMain.Name = "mnuMain";
            resources.ApplyResources(this.mnuMain, "mnuMain");
            this.mnuMain.Opening += new System.ComponentModel.CancelEventHandler(this.mnuMain_Opening);
            // 
            // autoStartToolStripMenuItem
            // 
            this.autoStartToolStripMenuItem.Image = global::DropCompress.Properties.Resources.start;
            this.autoStartToolStripMenuItem.Name = "autoStartToolStripMenuItem";
            resources.ApplyResources(this.autoStartToolStripMenuItem, "autoStartToolStripMenuItem");
            this.autoStartToolStripMenuItem.Click += new System.EventHandler(this.autoStartToolStripMenuItem_Click);
            // 
            // sendByEmailToolStripMenuItem
            // 
            resources.ApplyResources(this.sendByEmailToolStripMenuItem, "sendByEmailToolStripMenuItem");
            this.sendByEmailToolStripMenuItem.Name = "sendByEmailToolStripMenuItem";
            this.sendByEmailToolStripMenuItem.Click += new System.EventHandler(this.sendByEmailToolStripMenuItem_Click);
            // 
            // askForProfileToolStripMenuItem
            // 
            this.askForProfileToolStripMenuItem.Image = global::DropCompress.Properties.Resources.question;
            this.askForProfileToolStripMenuItem.Name = "askForProfileToolStripMenuItem";
            resources.ApplyResources(this.askForProfileToolStripMenuItem, "askForProfileToolStripMenuItem");
            this.askForProfileToolStripMenuItem.Click += new System.EventHandler(this.askForProfileToolStripMenuItem_Click);
            // 
            // monitorTheFolderToolStripMenuItem
            // 
            resources.ApplyResources(this.monitorTheFolderToolStripMenuItem, "monitorTheFolderToolStripMenuItem");
            this.monitorTheFolderToolStripMenuItem.Image = global::DropCompress.Properties.Resources.folder;
            this.monitorTheFolderToolStripMenuItem.Name = "monitorTheFolderToolStripMenuItem";
            this.monitorTheFolderToolStripMenuItem.Click += new System.EventHandler(this.monitorTheFolderToolStripMenuItem_Click);
            // 
            // configProfileToolStripMenuItem
            // 
            this.configProfileToolStripMenuItem.Image = global::DropCompress.Properties.Resources.wrench;
            this.configProfileToolStripMenuItem.Name = "configProfileToolStripMenuItem";
            resources.ApplyResources(this.configProfileToolStripMenuItem, "configProfileToolStripMenuItem");
            this.configProfileToolStripMenuItem.Click += new System.EventHandler(this.configProfileToolStripMenuItem_Click);
            // 
            // defaultProfileToolStripMenuItem
            // 
            resources.ApplyResources(this.defaultProfileToolStripMenuItem, "defaultProfileToolStripMenuItem");
            this.defaultProfileToolStripMenuItem.Name = "defaultProfileToolStripMenuItem";
            this.defaultProfileToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.defaultProfileToolStripMenuItem_DropDownItemClicked);
            this.defaultProfileToolStripMenuItem.Click += new System.EventHandler(this.defaultProfileToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // showDropZoneToolStripMenuItem
            // 
            this.showDropZoneToolStripMenuItem.Image = global::DropCompress.Properties.Resources.maximize;
            this.showDropZoneToolStripMenuItem.Name = "showDropZoneToolStripMenuItem";
            resources.ApplyResources(this.showDropZoneToolStripMenuItem, "showDropZoneToolStripMenuItem");
            this.showDropZoneToolStripMenuItem.Click += new System.EventHandler(this.showDropZoneToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // openOutFoldertoolStripMenuItem
            // 
            resources.ApplyResources(this.openOutFoldertoolStripMenuItem, "openOutFoldertoolStripMenuItem");
            this.openOutFoldertoolStripMenuItem.Name = "openOutFoldertoolStripMenuItem";
            this.openOutFoldertoolStripMenuItem.Click += new System.EventHandler(this.openOutFoldertoolStripMenuItem_Click);
            // 
            // viewLogToolStripMenuItem
            // 
            this.viewLogToolStripMenuItem.Image = global::DropCompress.Properties.Resources.show;
            this.viewLogToolStripMenuItem.Name = "viewLogToolStripMenuItem";
            resources.ApplyResources(this.viewLogToolStripMenuItem, "viewLogToolStripMenuItem");
            this.viewLogToolStripMenuItem.Click += new System.EventHandler(this.viewLogToolStripMenuItem_Click);
            // 
            // clearLogToolStripMenuItem
            // 
            this.clearLogToolStripMenuItem.Image = global::DropCompress.Properties.Resources.erase;
            this.clearLogToolStripMenuItem.Name = "clearLogToolStripMenuItem";
            resources.ApplyResources(this.clearLogToolStripMenuItem, "clearLogToolStripMenuItem");
            this.clearLogToolStripMenuItem.Click += new System.EventHandler(this.clearLogToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // configurationToolStripMenuItem
            // 
            this.configurationToolStripMenuItem.Image = global::DropCompress.Properties.Resources.gearwheels;
            this.configurationToolStripMenuItem.Name = "configurationToolStripMenuItem";
            resources.ApplyResources(this.configurationToolStripMenuItem, "configurationToolStripMenuItem");
            this.configurationToolStripMenuItem.Click += new System.EventHandler(this.configurationToolStripMenuItem_Click);
            // 
            // infoToolStripMenuItem
            // 
            this.infoToolStripMenuItem.Image = global::DropCompress.Properties.Resources.about;
            this.infoToolStripMenuItem.Name = "infoToolStripMenuItem";
            resources.ApplyResources(this.infoToolStripMenuItem, "infoToolStripMenuItem");
            this.infoToolStripMenuItem.Click += new System.EventHandler(this.infoToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            this.exitToolStripMenuItem.Image = global::DropCompress.Properties.Resources.close;
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // nif
            // 
            this.nif.ContextMenuStrip = this.mnuMain;
            resources.ApplyResources(this.nif, "nif");
            this.nif.DoubleClick += new System.EventHandler(this.nif_DoubleClick);
            this.nif.MouseMove += new System.Windows.Forms.MouseEventHandler(this.nif_MouseMove);
            // 
            // toolTipDropZone
            // 
            this.toolTipDropZone.ShowAlways = true;
            this.toolTipDropZone.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTipDropZone_Popup);
            // 
            // DropZone
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ContextMenuStrip = this.mnuMain;
            this.Controls.Add(this.labelDropTarget);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DropZone";
            this.Opacity = 0.3D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.TransparencyKey = System.Drawing.Color.Transparent;
            this.Load += new System.EventHandler(this.DropZone_Load);
            this.LocationChanged += new System.EventHandler(this.DropZone_LocationChanged);
            this.Leave += new System.EventHandler(this.DropZone_Leave);
            this.MouseEnter += new System.EventHandler(this.DropZone_MouseEnter);
            this.mnuMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    } // DropZone
} // DropCompress
