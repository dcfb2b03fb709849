/*
 * Tests folder monitoring against a watched folder under Temp, with monitoring turned on in the
 * registry before each test starts its app. Put builds each PDF elsewhere and moves it in, and
 * short sleeps before each Put separate the app's start or setting change from the file's arrival.
 * Pump then waits for the output. The last two tests use the Folder queue directly, without an
 * app.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace DropCompress.Tests
{
    public class MonitorTests : AppTest
    {
        private readonly string watched;

        /// <summary>
        /// These run before every test, so each StartApp reads monitoring as on with no delay.
        /// </summary>
        public MonitorTests()
        {
            watched = Path.Combine(Temp, "watched");
            Set("IsMonitoredFolder", true);
            Set("MonitoredFolder", watched);
            Set("DelaySeconds", 0);
        }

        private string Output(string name)
        {
            return Path.Combine(Out, name);
        }

        /// <summary>Writes a PDF elsewhere and moves it into the watched folder.</summary>
        private string Put(string relative)
        {
            // A Guid file name keeps sources distinct, and the move puts a complete file in the
            // watched folder in one step.
            string path = Path.Combine(watched, relative);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.Move(MakePdf(Path.Combine(Temp, "new", Guid.NewGuid() + ".pdf")), path);
            return path;
        }

        [Fact]
        public void NewPdfInTheFolderIsCompressedAndRemovedSubfoldersOnlyWhenAsked()
        {
            DropZone app = StartApp();
            Thread.Sleep(1500);
            string text = Path.Combine(watched, "notes.txt");
            File.WriteAllText(text, "left alone");
            string top = Put("top.pdf");
            string below = Put(Path.Combine("sub", "below.pdf"));

            // In monitored mode the source is expected to be removed once its output exists.
            Assert.True(Pump(() => File.Exists(Output("top.pdf")) && !File.Exists(top)));
            // After two more seconds, the subfolder file and the text file must both still be
            // untouched, because ParseSubfolders is off.
            Thread.Sleep(2000);
            Assert.True(File.Exists(below));
            Assert.True(File.Exists(text));
            Assert.False(File.Exists(Output("below.pdf")));

            // Subfolder parsing reaches the running app only through UpdateValues.
            Set("ParseSubfolders", true);
            Call(app, "UpdateValues");
            Thread.Sleep(1500);
            Put(Path.Combine("sub", "deeper.pdf"));
            Assert.True(Pump(() => File.Exists(Output("deeper.pdf"))));
        }

        [Fact]
        public void DelayedPdfIsTakenOnlyOnceItsTimeHasPassed()
        {
            Set("DelaySeconds", 4);
            StartApp();
            Thread.Sleep(1500);
            string input = Put("late.pdf");
            DateTime placed = DateTime.Now;

            // 2.5 seconds into a 4-second delay, the source must still be in place.
            Thread.Sleep(2500);
            Assert.True(File.Exists(input));
            Assert.True(Pump(() => File.Exists(Output("late.pdf"))));
            // Output must not appear before the full 4 seconds have passed since the file was
            // placed.
            Assert.True(DateTime.Now - placed >= TimeSpan.FromSeconds(4));
        }

        [Fact]
        public void SettingsStartWatchingWithoutARestart()
        {
            Set("IsMonitoredFolder", false);
            Set("MonitoredFolder", "");
            DropZone app = StartApp();
            ToolStripMenuItem entry = (ToolStripMenuItem)Read(app, "monitorTheFolderToolStripMenuItem");
            Call(app, "mnuMain_Opening", null, new CancelEventArgs());
            // With no monitored folder set, the tray entry is expected to be disabled.
            Assert.False(entry.Enabled);

            Set("IsMonitoredFolder", true);
            Set("MonitoredFolder", watched);
            // UpdateValues alone must start watching, without a new DropZone.
            Call(app, "UpdateValues");
            Thread.Sleep(1500);
            Put("first.pdf");
            Assert.True(Pump(() => File.Exists(Output("first.pdf"))));
        }

        [Fact]
        public void TrayMenuTurnsWatchingOffAndOn()
        {
            DropZone app = StartApp();
            ToolStripMenuItem entry = (ToolStripMenuItem)Read(app, "monitorTheFolderToolStripMenuItem");
            Call(app, "mnuMain_Opening", null, new CancelEventArgs());
            Assert.True(entry.Enabled && entry.Checked);

            // The click is expected to store False in the registry, which Get reads back through
            // ToString.
            Click(app, "monitorTheFolderToolStripMenuItem_Click");
            Assert.Equal("False", Get("IsMonitoredFolder"));
            Thread.Sleep(2000);
            string untouched = Put("off.pdf");
            Thread.Sleep(3000);
            // Three seconds after placement, the file must still be in place and unprocessed while
            // watching is off.
            Assert.True(File.Exists(untouched));
            Assert.False(File.Exists(Output("off.pdf")));

            Click(app, "monitorTheFolderToolStripMenuItem_Click");
            Thread.Sleep(1500);
            Put("on.pdf");
            Assert.True(Pump(() => File.Exists(Output("on.pdf"))));
        }

        [Fact]
        public void SettingsClosedWithoutOkKeepTheDefaultProfileForWatchedFiles()
        {
            // Every profile is moved aside and replaced by one minimal profile file with a single
            // option line. The finally block restores the originals even if the test fails.
            string aside = Path.Combine(Temp, "profiles");
            string smallest = Path.Combine(ProfilesFolder, "SmallestPDF - JPEG2000 & JBIG.ppc");
            Directory.CreateDirectory(aside);
            foreach (string profile in Directory.GetFiles(ProfilesFolder, "*.ppc"))
                File.Move(profile, Path.Combine(aside, Path.GetFileName(profile)));
            File.WriteAllText(smallest, "RemoveDocumentInformation=False");
            try
            {
                DropZone app = StartApp();
                // Settings is closed without OK, and watching must then still find and use that
                // profile.
                OnModal(() => Click(app, "configurationToolStripMenuItem_Click"), settings => settings.Close());
                Thread.Sleep(1500);
                Put("kept.pdf");
                Assert.True(Pump(() => File.Exists(Output("kept.pdf"))), Log());
            }
            finally
            {
                File.Delete(smallest);
                foreach (string profile in Directory.GetFiles(aside))
                    File.Copy(profile, Path.Combine(ProfilesFolder, Path.GetFileName(profile)), true);
            }
        }

        [Fact]
        public void ExitOrCloseWhileWatchingEndsEveryThread()
        {
            Thread watcher = null;
            // The app is built and exited on its own thread, so a hang shows up as a failed
            // 30-second Join instead of a stuck test.
            Thread main = new Thread(() =>
            {
                DropZone app = new DropZone();
                // A condition that is never true makes Pump process window messages for one
                // second.
                Pump(() => false, 1);
                watcher = (Thread)Read(app, "MonitoringFolderThread");
                Click(app, "exitToolStripMenuItem_Click");
            });
            main.Start();
            Assert.True(main.Join(30000));

            // The monitoring thread must end within five seconds after Exit.
            Assert.True(watcher.Join(5000));

            // Closed by the close key or at shutdown instead of Exit
            DropZone closed = StartApp();
            Thread.Sleep(1500);
            watcher = (Thread)Read(closed, "MonitoringFolderThread");
            // Close, without the Exit handler, must also end the monitoring thread.
            closed.Close();
            Assert.True(watcher.Join(5000));
        }

        [Fact]
        public void QueueHandsOutAFileOnlyOnceTheDelayHasPassed()
        {
            // With a one-second delay, an added file is held back until that second has passed.
            Folder folder = new Folder { ProcessingDelay = 1 };
            Assert.True(folder.QueueAddFile("/in/a.pdf"));
            Assert.False(folder.QueueHasFile());
            // Before the delay has passed, a fetch returns null and does not throw.
            Assert.Null(folder.QueueGetFile(false));

            Thread.Sleep(1100);
            Assert.True(folder.QueueHasFile());
            // Both fetch forms return the file once the delay has passed, and the count is 0 after
            // both calls.
            Assert.Equal("/in/a.pdf", folder.QueueGetFile(true).FilePath);
            Assert.Equal("/in/a.pdf", folder.QueueGetFile(false).FilePath);
            Assert.Equal(0, folder.QueueGetFilesCount());
        }

        [Fact]
        public void QueueTakesEachPdfPathOnceInAnyLetterCase()
        {
            Folder folder = new Folder();
            // Paths are compared without regard to letter case, so the second add is refused, and
            // a non-PDF path is refused as well.
            Assert.True(folder.QueueAddFile("/in/Report.pdf"));
            Assert.False(folder.QueueAddFile("/IN/report.PDF"));
            Assert.False(folder.QueueAddFile("/in/photo.jpg"));
            Assert.Equal(1, folder.QueueGetFilesCount());
        }
    }
}
