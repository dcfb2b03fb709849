/*
 * Runs a background compression queue and holds the program's entry point. CreateJobs adds jobs to
 * the shared jobs dictionary, keyed by input path. Start reads registry settings and launches a
 * collector thread in the chosen culture. That thread starts NumThreads workers, and each worker
 * claims a job through GetNextJob, runs one step, then removes it, logs it or schedules a delayed
 * retry. Every access to jobs, and every write to errors, happens under a lock on that collection.
 * Stop raises ShouldStop, waits for the collector and clears the queue; Main picks the UI
 * language, enforces a single instance and starts the message loop.
 */
using DropCompress.Properties;
using PDFCompress;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace DropCompress
{
    public class JobsDispatcher
    {
        internal bool IsUsingLog { get; set; }
        internal string LogPath { get; set; }
        /// <summary>
        /// LogType 0 logs every event; any other value logs only events whose TypeMessage equals
        /// it, as filtered in AddError.
        /// </summary>
        internal int LogType { get; set; }
        /// <summary>
        /// Passed to PDFCompressor.Unlock in Start and to each Job built by CreateJobs.
        /// </summary>
        internal bool Unlock { get; set; }

        private int _numThreads;
        internal int NumThreads
        {
            // Zero or negative values fall back to one worker, e.g. setting 0 or -3 yields 1, so
            // CollectFiles always starts at least one thread.
            get { if (_numThreads > 0) return _numThreads; else return 1; }
            set
            {
                _numThreads = value;
            }
        }

        internal NotifyIcon NotifyIcon { get; set; }
        internal Form MainForm { get; set; }

        /// <summary>
        /// Static, so it is shared by all dispatchers; ProcessJobs checks it before starting an
        /// IconAnimation thread and clears it when the queue empties or the workers end.
        /// </summary>
        internal static bool AnimationIsStarted { get; set; }

        /// <summary>
        /// Scans under the jobs lock for a job that is idle, below MaxAttempts, and either never
        /// tried or past its allowedStartTime. For example, MaxAttempts 3, CountAttempts 1 and a
        /// start time ten seconds ahead is skipped until those seconds pass. The chosen job is
        /// marked Working before the lock is released, so another worker cannot claim it too; null
        /// means nothing is ready.
        /// </summary>
        internal Job GetNextJob()
        {
            lock (jobs)
            {
                foreach (Job job in jobs.Values)
                {
                    if (!job.Working)
                    {
                        if (((job.CountAttempts > 0 && job.allowedStartTime <= DateTime.Now) || job.CountAttempts == 0) && job.CountAttempts < job.MaxAttempts)
                        {
                            // A job without an Id gets the current ProcessId.Id, which Start
                            // loaded from the registry and CollectFiles writes back.
                            if (job.Id == 0)
                            {
                                job.Id = ProcessId.Id;
                            }
                            job.Working = true;
                            return job;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Removes by InFile, the same key CreateJobs used when adding.
        /// </summary>
        internal void RemoveJob(Job job)
        {
            lock (jobs)
            {
                jobs.Remove(job.InFile);
            }
        }

        /// <summary>
        /// Must run before any job is processed, because the collector thread and its workers are
        /// created here; the registry key is opened, or created if absent, before the settings are
        /// read.
        /// </summary>
        public void Start()
        {
            PDFCompressor.Unlock(Unlock);
            using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Resources.RegistryKey + Resources.AppName))
            {
                if (key != null)
                {
                    //last job ID
                    ProcessId.Id = Convert.ToInt32(key.GetValue("LastJobID", 1));
                    // Only the exact text 1 gives Action 1, anything else gives 0; the boolean
                    // settings below are true only when their lowercased text equals true.
                    GeneralSettings.Action = key.GetValue("Action", "1").ToString() == "1" ? 1 : 0;
                    GeneralSettings.OutFolder = key.GetValue("OutputFolder", "").ToString();
                    GeneralSettings.ShowDetails = key.GetValue("ShowDetails", "false").ToString().ToLower() == "true";
                    GeneralSettings.ShowSpaceUsage = key.GetValue("ShowSpaceUsage", "false").ToString().ToLower() == "true";
                    GeneralSettings.SendByEmail = key.GetValue("SendByEmail", "false").ToString().ToLower() == "true";
                }
            }

            var lang = string.Empty;
            using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Resources.RegistryKey + Resources.AppName))
            {
                if (key != null)
                    lang = key.GetValue("Language", "0").ToString();
            }

            CultureInfo ci = null;
            // Stored 1 chooses English and 2 German; 0 follows the OS UI language, giving German
            // for any name starting with de, such as de-AT, and English otherwise.
            switch (lang)
            {
                case "1":
                    ci = new CultureInfo("en-US");
                    break;
                case "2":
                    ci = new CultureInfo("de-DE");
                    break;
                case "0":
                    var langName = System.Globalization.CultureInfo.CurrentUICulture.Name;
                    if (langName.StartsWith("de"))
                        ci = new CultureInfo("de-DE");
                    else
                        ci = new CultureInfo("en-US");
                    break;
            }

            // The culture is set on the collector thread so that CollectFiles can hand it on to
            // every worker.
            _collectFilesThread = new Thread(CollectFiles)
            {
                CurrentCulture = ci,
                CurrentUICulture = ci
            };
            _collectFilesThread.Start();
        }

        /// <summary>
        /// Blocks the caller, polling every 100 ms, until the collector thread ends, which happens
        /// only after every worker has seen ShouldStop. Only then is the queue cleared and the flag
        /// lowered, so a later Start can run again.
        /// </summary>
        public void Stop()
        {
            ShouldStop = true;
            if (_collectFilesThread != null)
            {
                while (_collectFilesThread.IsAlive)
                {
                    Thread.Sleep(100);
                }
            }
            lock (jobs)
            {
                jobs.Clear();
            }
            ShouldStop = false;
        }

        /// <summary>
        /// Runs on the collector thread: it starts the workers, waits for all of them, then ends
        /// the animation and persists the job counter.
        /// </summary>
        private void CollectFiles()
        {
            var threads = new Thread[NumThreads];
            for (var i = 0; i < NumThreads; i++)
            {
                // Both culture properties copy the collector's CurrentCulture, which Start set to
                // the same value as its UI culture.
                threads[i] = new Thread(ProcessJobs)
                {
                    CurrentCulture = Thread.CurrentThread.CurrentCulture,
                    CurrentUICulture = Thread.CurrentThread.CurrentCulture
                };
                threads[i].Start();
            }

            //wait until all threads have finished all jobs
            while (true)
            {
                // Workers leave their loop only when ShouldStop is set, so this poll, every 500
                // ms, ends only after Stop is called.
                var all = true;
                for (var i = 0; i < NumThreads; i++)
                {
                    if (threads[i].IsAlive)
                    {
                        all = false;
                        break;
                    }
                }
                if (all)
                {
                    break;
                }
                Thread.Sleep(500);
            }

            StopAnimation = true;
            AnimationIsStarted = false;

            // Saving ProcessId.Id here lets the next Start read back the last job ID.
            using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Resources.RegistryKey + Resources.AppName))
            {
                // Save last job ID
                key.SetValue("LastJobID", ProcessId.Id);
            }
        }

        /// <summary>
        /// Read by every worker on each pass of its loop; set and cleared only by Stop.
        /// </summary>
        private bool ShouldStop;

        /// <summary>
        /// Shared queue keyed by input file path, so one file can be queued at most once; it is
        /// also the lock object for all queue access.
        /// </summary>
        internal Dictionary<string, Job> jobs = new Dictionary<string, Job>();
        /// <summary>
        /// Collects the full description of every logged event, appended by the workers under its
        /// own lock.
        /// </summary>
        internal List<string> errors = new List<string>();

        private Thread _collectFilesThread;
        /// <summary>
        /// When true, IconAnimation stops cycling frames and restores the idle images.
        /// </summary>
        internal bool StopAnimation = true;

        /// <summary>
        /// Builds one Job for the file, using the file's own folder as the output folder, and
        /// queues it only if the file exists.
        /// </summary>
        public void CreateJobs(int source, string file, string profile, bool isUserSettings = false, bool useDefaultSettings = false, bool deleteInFile = true)
        {
            var outFolder = "";
            try
            {
                // If GetDirectoryName throws, e.g. on an invalid path, the output folder stays
                // empty.
                outFolder = System.IO.Path.GetDirectoryName(file);
            }
            catch
            { }

            var jobsList = new List<Job>();
            var job = new Job(MainForm, source, "", outFolder, deleteInFile, file, false, "", false, "", 1, 1, profile, Unlock, isUserSettings, useDefaultSettings);
            try
            {
                jobsList.Add(job);
            }
            catch
            {
            }

            job.Dispose();

            lock (jobs)
            {
                foreach (var newJob in jobsList)
                {
                    try
                    {
                        if (File.Exists(newJob.InFile))
                        {
                            // Adding a path already in the dictionary throws and the catch drops
                            // it, so a file already queued is not queued twice.
                            jobs.Add(newJob.InFile, newJob);
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Worker loop that claims jobs until ShouldStop is seen, running one step per claim so
        /// that one thread can interleave several jobs.
        /// </summary>
        private void ProcessJobs()
        {
            var lastEvents = new List<string>();
            while (true)
            {
                Job job = GetNextJob();
                // On stop, the events from the last attempt that scheduled a retry are written to
                // errors and the log, so failures of unfinished jobs are still recorded.
                if (ShouldStop)
                {
                    foreach (string error in lastEvents)
                    {
                        lock (errors)
                        {
                            errors.Add(error);
                            Log log = new Log();
                            log.AddRecord(LogPath, error);
                        }
                    }
                    break;
                }
                if (job == null)
                {
                    //there is no job available, release memory
                    GC.Collect();
                    // Idle workers poll once a second.
                    Thread.Sleep(1000);
                }
                else
                {
                    if (!AnimationIsStarted)
                    {
                        StopAnimation = false;
                        Thread iconAnimationThread = new Thread(IconAnimation);
                        iconAnimationThread.Start();
                        AnimationIsStarted = true;
                    }
                    // Every step taken is an attempt; a stage that completes resets the count.
                    job.CountAttempts++;
                    job.ProcessOneStep();
                    // A finished or stopped job leaves the queue, and only a stopped one gets an
                    // extra ERROR record carrying job.Error.
                    if (job.Status == Job.JobStatus.stopped || job.Status == Job.JobStatus.finished)
                    {
                        //remove job from the waiting queue
                        AddError(job, job.Status == Job.JobStatus.stopped);
                        lastEvents.Clear();
                        RemoveJob(job);
                        GC.Collect();
                    }
                    else if (job.CountAttempts >= job.MaxAttempts)
                    {
                        //whether a job receives an error from a second attempt
                        if (!string.IsNullOrWhiteSpace(job.Error))
                        {
                            // At MaxAttempts the job is logged with an ERROR record only if it has
                            // an error text. It stays in jobs, but GetNextJob's attempt check
                            // keeps it from being claimed again.
                            AddError(job, true);
                            lastEvents.Clear();
                        }
                    }

                    else if (job.CountAttempts < job.MaxAttempts)
                    {
                        //new attempt
                        lock (jobs)
                        {
                            //set time for a new attempt
                            jobs[job.InFile].allowedStartTime = DateTime.Now.AddSeconds(job.WaitingTime);
                            //count of attempts
                            jobs[job.InFile].CountAttempts = job.CountAttempts;
                        }
                        // The retry above is scheduled WaitingTime seconds ahead, e.g. 30 gives
                        // now plus 30 s. This attempt's events replace the previous ones, so a
                        // Stop before the retry still logs them.
                        lastEvents.Clear();
                        foreach (ErrorRecord error in job.events)
                        {
                            lock (lastEvents)
                            {
                                lastEvents.Add(error.FullDescription);
                            }
                        }
                    }
                    // Releasing the claim lets GetNextJob hand this job out again once its retry
                    // time arrives.
                    job.Working = false;

                    lock (jobs)
                    {
                        // An empty queue ends the animation, and the next claimed job restarts it.
                        if (jobs.Count == 0)
                        {
                            StopAnimation = true;
                            AnimationIsStarted = false;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Runs on its own thread, cycling 24 frames at 40 ms each (about 0.96 s per cycle) on the
        /// tray icon and on the labelDropTarget label.
        /// </summary>
        internal void IconAnimation()
        {
            var counter = 1;
            var label = (Label)MainForm.Controls["labelDropTarget"];
            // Keeps cycling while StopAnimation is false. Once it turns true, the inner loop
            // breaks at once and counter climbs to 100 without sleeping; e.g. stopped at counter
            // 5, 95 quick passes follow before the idle images are restored.
            while (!StopAnimation || counter < 100)
            {
                for (int i = 1; i <= 24; i++)
                {
                    if (StopAnimation)
                        break;

                    // Frame resources are looked up by name: _i1 to _i24 for the icon and _1 to
                    // _24 for the label.
                    NotifyIcon.Icon = (Icon)Resources.ResourceManager.GetObject("_i" + i.ToString());

                    label.Image = (Image)Resources.ResourceManager.GetObject("_" + i.ToString());

                    Thread.Sleep(40);
                }
                counter++;
            }
            NotifyIcon.Icon = Resources.icoDropCompress;
            label.Image = Resources.dropcompress;
        }

        /// <summary>
        /// Writes a job's events to errors and to the log file, but only when IsUsingLog is set.
        /// With addJobError, an extra type-1 record carrying job.Error is first appended to
        /// job.events, so it is written in the same pass.
        /// </summary>
        private void AddError(Job job, bool addJobError)
        {
            if (IsUsingLog)
            {
                if (addJobError)
                {
                    //Add independing error of standart records
                    var e = new ErrorRecord()
                    {
                        TypeMessage = 1,
                        DateTime = DateTime.Now.ToString(System.Globalization.CultureInfo.CurrentCulture),
                        ErrorKeyword = "ERROR",
                        Id = job.Id,
                        InFilePath = job.InFile,
                        JobName = job.JobName,
                        Profile = job.Profile,
                        ErrorMessage = job.Error,
                        Action = "",
                        EndFolderPath = ""
                    };
                    lock (job.events)
                    {
                        job.events.Add(e);
                    }
                }
                foreach (var record in job.events)
                {
                    // LogType 0 passes every record; otherwise only records whose TypeMessage
                    // equals LogType pass, e.g. LogType 1 keeps the type-1 ERROR record added
                    // above.
                    if (LogType == 0 || LogType == record.TypeMessage)
                    {
                        lock (errors)
                        {
                            errors.Add(record.FullDescription);
                            Log log = new Log();
                            log.AddRecord(LogPath, record.FullDescription);
                        }
                    }
                }
            }
        }
    }

    static class Program
    {
        static readonly string AppName = DropCompress.Properties.Resources.AppName;

        static Mutex mutex = null;

        internal static string Lang = "en-US";
        /// <summary>
        /// Returns de only when Lang is exactly de-DE, and en for everything else.
        /// </summary>
        internal static string GetEMailLanguage()
        {
            if (Lang == "de-DE")
            {
                return "de";
            }
            return "en";
        }
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);


            var lang = string.Empty;
            using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Resources.RegistryKey + AppName))
            {
                if (key != null)
                    lang = key.GetValue("Language", "0").ToString();
            }

            // Same mapping as in Start; any other stored value calls no SetLanguage, so the thread
            // culture and Lang keep their defaults.
            switch (lang)
            {
                case "1":
                    SetLanguage("en-US");
                    break;
                case "2":
                    SetLanguage("de-DE");
                    break;
                case "0":
                    var langName = System.Globalization.CultureInfo.CurrentUICulture.Name;
                    if (langName.StartsWith("de"))
                        SetLanguage("de-DE");
                    else
                        SetLanguage("en-US");
                    break;
            }


            //only one instance of program
            if (FindProcess())
            {
                MessageBox.Show(Resources.mesProcessIsRunning, "");
                return;
            }
            // When the license check fails, the user can still continue by answering Yes; any
            // other answer exits.
            if (!SysInfo.CheckInfo("8PC"))
            {
                var q = MessageBox.Show(Resources.mesLicenseIsInvalid, AppName, MessageBoxButtons.YesNo);
                if (q != DialogResult.Yes)
                {
                    return;
                }
            }
            // Main always unlocks with false here, whatever Unlock value a dispatcher later passes
            // in Start.
            PDFCompress.PDFCompressor.Unlock(false);
            DropZone dropZone = new DropZone();
            using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Resources.RegistryKey + AppName))
            {
                // The drop zone is visible unless the stored ShowDropZone text, lowercased,
                // differs from true.
                if (key != null)
                    dropZone.Visible = key.GetValue("ShowDropZone", "true").ToString().ToLower() == "true";
            }

            // Runs the message loop without a main form, so closing a form does not end the
            // program by itself.
            Application.Run();
        }

        internal static string GetEMailPath()
        {
            // Resolves the helper executable at EMail\DropCompressEMail.exe beside the running
            // assembly.
            string dir = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            return System.IO.Path.Combine(dir, "EMail", "DropCompressEMail.exe");
        }

        /// <summary>
        /// Returns true when another instance already owns the named mutex; the Global\ prefix
        /// makes the name visible across sessions. The static field keeps the mutex referenced for
        /// the process lifetime. If creation throws, createdNew stays false and the result is true,
        /// so Main shows its message and returns.
        /// </summary>
        public static bool FindProcess()
        {
            bool createdNew = false;
            try
            {
                mutex = new Mutex(true, "Global\\" + AppName, out createdNew);
            }
            catch
            {
            }
            return !createdNew;
        }

        /// <summary>
        /// Sets both cultures of the calling thread and records the name in Lang for
        /// GetEMailLanguage.
        /// </summary>
        internal static void SetLanguage(string lang)
        {
            var ci = new CultureInfo(lang);
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;
            System.Threading.Thread.CurrentThread.CurrentUICulture = ci;
            Lang = lang;
        }
    }
}
