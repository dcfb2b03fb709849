/*
 * Tests the DropCompress drop-zone window and its Settings dialog from outside. Each test starts
 * the window or a Settings dialog and runs its event handlers by name. It answers any modal window
 * those handlers open, then checks controls, stored values read back through Get, files and
 * registry values. StartApp, Call, Click, Read, OnModal, Pump, Jobs, Get and MessageText, and the
 * paths Out, LogFile, Temp, ProfilesFolder and Key, come from the AppTest base class.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DropCompress.Properties;
using Microsoft.Win32;
using Xunit;

namespace DropCompress.Tests
{
    public class AppTests : AppTest
    {
        [Fact]
        public void StartShowsTheDropZoneAndItsWholeMenu()
        {
            DropZone app = StartApp();

            Assert.True(app.Visible);
            Assert.Equal(new Size(124, 84), app.ClientSize);
            Assert.Equal("Drop files here", app.labelDropTarget.Text);
            Assert.NotNull(app.labelDropTarget.Image);
            // No menu is really opened here, so the opening handler is run by hand before the
            // items are counted.
            Call(app, "mnuMain_Opening", null, new CancelEventArgs());
            ToolStripMenuItem[] items = app.ContextMenuStrip.Items.OfType<ToolStripMenuItem>().ToArray();
            Assert.Equal(13, items.Length);
            Assert.All(items, item => Assert.False(string.IsNullOrWhiteSpace(item.Text)));
            Assert.Equal(10, items.Count(item => item.Image != null));
            Assert.Contains(items, item => item.Text == Resources.DefaultProfile + "default");
        }

        [Fact]
        public void SettingsOpenOnTheirPageAndKeepWhatOkStores()
        {
            DropZone app = StartApp();
            int page = -1;
            // Each callback runs while the dialog is modal and closes it, so that the Click that
            // opened it can return; the two menu entries should open the same dialog on page 0 and
            // page 1.
            OnModal(() => Click(app, "configProfileToolStripMenuItem_Click"), settings =>
            {
                page = ((TabControl)Read(settings, "tcSettings")).SelectedIndex;
                settings.Close();
            });
            Assert.Equal(0, page);

            OnModal(() => Click(app, "configurationToolStripMenuItem_Click"), settings =>
            {
                page = ((TabControl)Read(settings, "tcSettings")).SelectedIndex;
                ((CheckBox)Read(settings, "chkAskProfile")).Checked = true;
                ((ComboBox)Read(settings, "cmbLang")).SelectedIndex = 2;
                ((ComboBox)Read(settings, "cmbActionIfExist")).SelectedIndex = 1;
                ((CheckBox)Read(settings, "chkMonitorFolder")).Checked = false;
                ((TextBox)Read(settings, "txtLogName")).Text = "Journal";
                // Only OK should store the changes; the asserts below read them back.
                Click(settings, "button_OK_Click");
            });
            Assert.Equal(1, page);
            // Settings are stored as text: a checked box as "True" and a list choice as its index,
            // here "2".
            Assert.Equal("True", Get("AskForProfile"));
            Assert.Equal("2", Get("Language"));
            Assert.Equal("Journal", Get("LogName"));

            // A new dialog must show the stored choices again; the output folder box is expected
            // to hold Out.
            Settings again = new Settings("", 1);
            again.Show();
            Assert.True(((CheckBox)Read(again, "chkAskProfile")).Checked);
            Assert.Equal(2, ((ComboBox)Read(again, "cmbLang")).SelectedIndex);
            Assert.Equal(1, ((ComboBox)Read(again, "cmbActionIfExist")).SelectedIndex);
            Assert.Equal(Out, ((TextBox)Read(again, "txtOutputFolder")).Text);
            again.Close();
        }

        [Fact]
        public void OkWithAnEmptyMonitoredFolderWarnsAndStaysOpen()
        {
            Settings settings = new Settings("", 1);
            settings.Show();
            ((CheckBox)Read(settings, "chkMonitorFolder")).Checked = true;
            ((TextBox)Read(settings, "txtMonitoredFolder")).Text = "";
            string message = null;
            // With monitoring on and no folder given, OK must show this warning instead of storing
            // anything, so IsMonitoredFolder is still null afterwards and the dialog stays open.
            OnModal(() => Click(settings, "button_OK_Click"), box =>
            {
                message = MessageText(box);
                box.Close();
            });

            Assert.Equal(Resources.mesCheckMonitoredFolder, message);
            Assert.True(settings.Visible);
            Assert.Null(Get("IsMonitoredFolder"));
            settings.Close();
        }

        [Fact]
        public void InfoShowsTheNameAndTheVersion()
        {
            DropZone app = StartApp();
            string name = null, version = null;
            OnModal(() => Click(app, "infoToolStripMenuItem_Click"), info =>
            {
                name = ((Label)Read(info, "labelAppName")).Text;
                version = ((Label)Read(info, "label_Version")).Text;
                info.Close();
            });

            Assert.Equal("DropCompress", name);
            // The version label is "v " followed by three numbers, as in "v 1.4.0".
            Assert.Matches(@"^v \d+\.\d+\.\d+$", version);
        }

        [Fact]
        public void MenuTogglesAreKeptInTheRegistry()
        {
            DropZone app = StartApp();
            void Toggle(string handler)
            {
                // Each toggle runs the opening handler first, as a user's click would follow it.
                Call(app, "mnuMain_Opening", null, new CancelEventArgs());
                Click(app, handler);
            }

            Toggle("askForProfileToolStripMenuItem_Click");
            Assert.Equal("True", Get("AskForProfile"));
            Toggle("askForProfileToolStripMenuItem_Click");
            Assert.Equal("False", Get("AskForProfile"));

            Toggle("showDropZoneToolStripMenuItem_Click");
            Assert.False(app.Visible);
            Toggle("showDropZoneToolStripMenuItem_Click");
            Assert.True(app.Visible);

            // The Run key is read again after each click: the first click must store the path of a
            // file that exists, and the second must remove the value.
            using (RegistryKey run = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run"))
            {
                Toggle("autoStartToolStripMenuItem_Click");
                Assert.True(File.Exists(run.GetValue("DropCompress")?.ToString()));
                Toggle("autoStartToolStripMenuItem_Click");
                Assert.Null(run.GetValue("DropCompress"));
            }
        }

        [Fact]
        public void ViewLogWithoutALogSaysNoErrorsAndClearLogEmptiesIt()
        {
            DropZone app = StartApp();
            string message = null;
            OnModal(() => Click(app, "viewLogToolStripMenuItem_Click"), box =>
            {
                message = MessageText(box);
                box.Close();
            });
            Assert.Equal(Resources.mesNoErrors, message);

            // Clearing must leave the log file empty rather than delete it, since ReadAllText
            // throws on a missing file.
            File.WriteAllText(LogFile, "a record\n");
            Click(app, "clearLogToolStripMenuItem_Click");
            Assert.Equal("", File.ReadAllText(LogFile));
        }

        [Fact]
        public void ExitStopsEveryThreadAndTheNextStartIsWhereItWasLeft()
        {
            // On a thread of its own, as the program's main thread, so that the quit message that
            // Exit posts ends no other test's window loop.
            Thread collector = null;
            Thread main = new Thread(() =>
            {
                DropZone app = new DropZone();
                app.Location = new Point(300, 200);
                Pump(() => false, 1);
                // The collecting thread is taken before Exit so that, once the main thread has
                // ended, it can be checked for having stopped too.
                collector = (Thread)Read(Jobs(app), "_collectFilesThread");
                Click(app, "exitToolStripMenuItem_Click");
            });
            main.Start();
            // Bounded at 30 seconds, so a hung exit fails the test instead of blocking the run.
            Assert.True(main.Join(30000));

            Assert.False(collector.IsAlive);
            // The position set before Exit must be where the next start opens.
            DropZone again = StartApp();
            Assert.Equal(new Point(300, 200), again.Location);
        }

        [Fact]
        public void FirstStartOnAFreshMachineCreatesTheDefaultProfile()
        {
            // Existing profiles are moved aside, not deleted, so that the finally block can put
            // them back; copying with overwrite replaces the default.ppc made by this test when
            // one was saved.
            string aside = Path.Combine(Temp, "profiles");
            Directory.CreateDirectory(aside);
            foreach (string profile in Directory.GetFiles(ProfilesFolder, "*.ppc"))
                File.Move(profile, Path.Combine(aside, Path.GetFileName(profile)));
            try
            {
                // Passing false makes the delete quiet when the key is already missing; without
                // the key the start looks like a first run.
                Registry.CurrentUser.DeleteSubKeyTree(Key, false);
                StartApp();
                Assert.True(File.Exists(Path.Combine(ProfilesFolder, "default.ppc")));
            }
            finally
            {
                foreach (string profile in Directory.GetFiles(aside))
                    File.Copy(profile, Path.Combine(ProfilesFolder, Path.GetFileName(profile)), true);
            }
        }
    }
}
