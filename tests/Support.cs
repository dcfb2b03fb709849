/*
 * Supplies the base class that every test class derives from. It resets the app's registry key,
 * creates a fresh temp folder holding the output folder and log, and tracks each drop zone it
 * starts so that Dispose can stop, close and dispose it. Reflection helpers read, write and call
 * private members by name, and Pump and OnModal keep window messages flowing while tests wait.
 * Parallel runs are turned off for the assembly because every test shares one registry key and one
 * profiles folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace DropCompress.Tests
{
    /// <summary>
    /// Gives each test an empty settings key, the Run key that a Windows host has, a temp folder
    /// with the output folder and the log in it, and closes the drop zones that it started.
    /// </summary>
    public abstract class AppTest : IDisposable
    {
        protected const string Key = @"Software\GalviVel\DropCompress";
        /// <summary>
        /// The folder is shared across tests, so Dispose deletes only the "t-" profiles that tests
        /// create.
        /// </summary>
        protected static readonly string ProfilesFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "PDFCompress");
        protected readonly string Temp;
        protected readonly string Out;
        protected readonly string LogFile;
        private readonly List<DropZone> apps = new List<DropZone>();

        protected AppTest()
        {
            // Passing false means a missing key is not an error.
            Registry.CurrentUser.DeleteSubKeyTree(Key, false);
            Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run").Dispose();
            Directory.CreateDirectory(ProfilesFolder);
            // A Guid in "N" form gives each test its own folder name.
            Temp = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "dctest" + Guid.NewGuid().ToString("N"))).FullName;
            Out = Path.Combine(Temp, "out");
            LogFile = Path.Combine(Temp, "Log.txt");
            // These defaults apply before any app starts. Individual tests override them with Set
            // before calling StartApp.
            Set("OutputFolder", Out);
            Set("Action", 0);
            Set("DisableLog", false);
            Set("LogType", 0);
            Set("LogFolder", Temp);
        }

        public virtual void Dispose()
        {
            foreach (DropZone app in apps)
            {
                // shouldStop is set before Close so that the app's work stops before the form goes
                // away.
                Write(app, "shouldStop", true);
                app.Close();
                app.Dispose();
            }
            foreach (string profile in Directory.GetFiles(ProfilesFolder, "t-*.ppc"))
                File.Delete(profile);
            Directory.Delete(Temp, true);
        }

        protected static void Set(string name, object value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Key))
                key.SetValue(name, value);
        }

        protected static string Get(string name)
        {
            // Returns null when the value is absent, and otherwise its text, for example "False"
            // for a stored bool.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Key))
                return key.GetValue(name)?.ToString();
        }

        protected DropZone StartApp()
        {
            DropZone app = new DropZone();
            apps.Add(app);
            return app;
        }

        protected static JobsDispatcher Jobs(DropZone app)
        {
            return (JobsDispatcher)Read(app, "JobsDisp");
        }

        protected static void Drop(DropZone app, params string[] files)
        {
            DataObject data = new DataObject(DataFormats.FileDrop, files);
            // The drag-drop handler is called directly, with the file list in FileDrop format and
            // Copy as the effect.
            Call(app, "labelDropTarget_DragDrop", app.labelDropTarget, new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.Copy));
        }

        /// <summary>Drops the files and waits until the drop's jobs have left the queue.</summary>
        protected static void DropAndWait(DropZone app, params string[] files)
        {
            // The private static counter in ProcessId changes once a job has been given an id,
            // which marks that the drop has started.
            FieldInfo nextId = typeof(ProcessId).GetField("_id", BindingFlags.NonPublic | BindingFlags.Static);
            int before = (int)nextId.GetValue(null);
            Drop(app, files);
            // The drop turns into jobs on a timer: wait until one is handed out, or a while.
            Pump(() => (int)nextId.GetValue(null) != before, 5);
            // On timeout, the message lists each leftover job's status and error.
            Xunit.Assert.True(Pump(() => Jobs(app).jobs.Count == 0), "the jobs did not end: "
                             + string.Join("; ", Jobs(app).jobs.Values.Select(job => job.Status + " " + job.Error)));
        }

        protected string Log()
        {
            return File.Exists(LogFile) ? File.ReadAllText(LogFile) : "";
        }

        /// <summary>A PDF whose page content is stored unfiltered.</summary>
        protected static string MakePdf(string path, string title = "Test title")
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (PdfDocument document = new PdfDocument())
            {
                // Both switches keep the streams unfiltered, so compression has something to
                // shrink.
                document.Options.NoCompression = true;
                document.Options.CompressContentStreams = false;
                document.Info.Title = title;
                using (XGraphics graphics = XGraphics.FromPdfPage(document.AddPage()))
                {
                    // This draws 300 crossing lines from (i, 0) to (300 − i, 700) to give the page
                    // content some bulk.
                    for (int i = 0; i < 300; i++)
                        graphics.DrawLine(XPens.Black, i, 0, 300 - i, 700);
                }
                document.Save(path);
            }
            return path;
        }

        /// <summary>Handles window messages until the condition holds; false when time runs out.</summary>
        internal static bool Pump(Func<bool> until, int seconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            // The condition is checked before any wait, so one that is already true returns at
            // once without pumping.
            while (!until())
            {
                if (DateTime.Now > end)
                    return false;
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return true;
        }

        /// <summary>
        /// Runs open, which shows modal windows, and hands each of them to handle, which closes it.
        /// </summary>
        internal static void OnModal(Action open, Action<Form> handle)
        {
            // Forms open before the call are excluded, so only windows that open() brings up reach
            // the handler.
            HashSet<Form> seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        // Handled outside the tick, so that a window that it opens is seen too.
                        if (form.Visible && form.Modal && seen.Add(form))
                            form.BeginInvoke(new Action(() => handle(form)));
                    }
                };
                // This Windows Forms timer ticks on the UI thread while open() runs the modal
                // message loops, which is when the dialogs get handled.
                timer.Start();
                open();
            }
        }

        /// <summary>The text of a message box (Mono's own message box form).</summary>
        internal static string MessageText(Form box)
        {
            return (string)Read(box, "msgbox_text");
        }

        internal static object Read(object target, string name)
        {
            // The search walks up the base types, because GetField and GetProperty do not return a
            // base class's private members.
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
                FieldInfo field = type.GetField(name, flags);
                if (field != null)
                    return field.GetValue(target);
                PropertyInfo property = type.GetProperty(name, flags);
                if (property != null)
                    return property.GetValue(target);
            }
            // Throws when no field or property of that name exists on the type or any of its
            // bases.
            throw new MissingMemberException(target.GetType().Name, name);
        }

        internal static void Write(object target, string name, object value)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            // Only the runtime type itself is searched, so the member must be declared on that
            // type.
            FieldInfo field = target.GetType().GetField(name, flags);
            if (field != null)
                field.SetValue(target, value);
            else
                target.GetType().GetProperty(name, flags).SetValue(target, value);
        }

        internal static object Call(object target, string method, params object[] args)
        {
            // The method is looked up by name alone, so it must not be overloaded.
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(target, args);
        }

        /// <summary>Calls a menu entry's or button's click handler.</summary>
        internal static void Click(object target, string handler)
        {
            // Handlers get a null sender and EventArgs.Empty.
            Call(target, handler, null, EventArgs.Empty);
        }
    }
}
