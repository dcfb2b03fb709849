/*
 * Drives a drop zone end to end through its drag-drop handler and checks what lands in the output
 * folder and the log. Each test gets a fresh settings key and temp folder from AppTest, builds
 * inputs with MakePdf or System.Drawing, and calls DropAndWait, which returns only after the
 * dispatcher's job table has emptied, so the asserts after it see finished work. Settings reach
 * the app in three ways: as registry values before StartApp, on the live GeneralSettings object,
 * or through a reflected UpdateValues call. Private handlers and controls are reached by name with
 * Read, Call and Click.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DropCompress.Properties;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Xunit;

namespace DropCompress.Tests
{
    public class CompressTests : AppTest
    {
        [Fact]
        public void DroppedPdfIsCompressedIntoTheOutputFolderNumberedOrOverwritten()
        {
            string input = MakePdf(Path.Combine(Temp, "in", "report.pdf"));
            DropZone app = StartApp();

            DropAndWait(app, input);
            string output = Path.Combine(Out, "report.pdf");
            // MakePdf writes its page content unfiltered, so a compressed copy is expected to come
            // out smaller than the source.
            Assert.True(new FileInfo(output).Length < new FileInfo(input).Length);
            // The AppTest constructor stores Action 0, and under it the dropped source must
            // survive.
            Assert.True(File.Exists(input));

            DropAndWait(app, input);
            // A second drop of the same name into an occupied output folder is expected to number
            // the new file before its extension, so report.pdf becomes report(1).pdf.
            Assert.True(File.Exists(Path.Combine(Out, "report(1).pdf")));

            // This is changed on the live settings object, so no restart or UpdateValues call is
            // involved.
            GeneralSettings.Action = 1;
            File.SetLastWriteTime(output, DateTime.Now.AddDays(-1));
            DropAndWait(app, input);
            // The two expected files are report.pdf and report(1).pdf. A third numbered copy would
            // make this 3.
            Assert.Equal(2, Directory.GetFiles(Out).Length);
            Assert.True(File.GetLastWriteTime(output) > DateTime.Now.AddHours(-1));
        }

        [Fact]
        public void DroppedImagesBecomeAPdfOrStayAsTheyWhenThePdfIsNotSmaller()
        {
            string bitmap = Path.Combine(Temp, "scan.bmp");
            string photo = Path.Combine(Temp, "photo.jpg");
            string fax = Path.Combine(Temp, "fax.tif");
            // A plain white 300×200 image is saved in three formats, so all three inputs carry the
            // same picture.
            using (Bitmap image = new Bitmap(300, 200))
            {
                using (Graphics graphics = Graphics.FromImage(image))
                    graphics.Clear(Color.White);
                image.Save(bitmap, ImageFormat.Bmp);
                image.Save(photo, ImageFormat.Jpeg);
                image.Save(fax, ImageFormat.Tiff);
            }
            DropZone app = StartApp();

            DropAndWait(app, bitmap, photo, fax);
            Assert.True(File.Exists(Path.Combine(Out, "scan.pdf")));
            Assert.True(File.Exists(Path.Combine(Out, "fax.pdf")));
            // The JPEG is expected to come out byte for byte as it went in, because its PDF form
            // is not smaller.
            Assert.Equal(File.ReadAllBytes(photo), File.ReadAllBytes(Path.Combine(Out, "photo.jpg")));
        }

        [Fact]
        public void DroppedListCompressesItsFilesAndEverythingBelowItsFolders()
        {
            string single = MakePdf(Path.Combine(Temp, "single.pdf"));
            MakePdf(Path.Combine(Temp, "folder", "sub", "deep.pdf"));
            string list = Path.Combine(Temp, "list.pfl");
            // The list holds one file, a blank line that must be skipped without failing the job,
            // and a folder whose file sits two levels down.
            File.WriteAllLines(list, new[] { single, "", Path.Combine(Temp, "folder") });
            DropZone app = StartApp();

            DropAndWait(app, list);
            Assert.True(File.Exists(Path.Combine(Out, "single.pdf")));
            // A nested file lands directly in the output folder and does not keep its folder/sub
            // path.
            Assert.True(File.Exists(Path.Combine(Out, "deep.pdf")));
        }

        [Fact]
        public void LogGetsTheEventsWithRatioSizesStepsAndFiguresOrOnlyErrors()
        {
            // Both values are written before StartApp, so the new drop zone reads them when it is
            // built.
            Set("ShowDetails", true);
            Set("ShowSpaceUsage", true);
            DropZone app = StartApp();

            DropAndWait(app, MakePdf(Path.Combine(Temp, "a.pdf")));
            string log = Log();
            Assert.Contains(Resources.eventCopied, log);
            // The pattern matches the ratio as digits and dots, then "(before->after bytes", for
            // example "62.5% (8000->3000 bytes".
            Assert.Matches(Resources.eventCompressed + @"\. " + Resources.CompressionResults + @": [\d.]+% \(\d+->\d+ bytes", log);
            Assert.Contains("Flate-compressed", log);
            // Each space-usage category is expected to appear in the log.
            foreach (string part in new[] { "Content ", "Images ", "Fonts ", "Metadata ", "Other data " })
                Assert.Contains(part, log);
            Assert.Contains(Resources.eventDeleted, log);

            // LogType 1 only reaches the running app after the reflected UpdateValues call.
            Set("LogType", 1);
            Call(app, "UpdateValues");
            DropAndWait(app, MakePdf(Path.Combine(Temp, "b.pdf")));
            Assert.True(File.Exists(Path.Combine(Out, "b.pdf")));
            // The output still appears, but the log must not grow, because this drop has no errors
            // to record.
            Assert.Equal(log, Log());
        }

        [Fact]
        public void InvalidPdfIsLoggedAsAnErrorAndItsJobEnds()
        {
            string input = Path.Combine(Temp, "broken.pdf");
            File.WriteAllText(input, "this is no PDF");
            DropZone app = StartApp();

            DropAndWait(app, input);
            // Log fields are separated by semicolons, so the error message is matched as a whole
            // field.
            Assert.Contains(";ERROR;" + Resources.ErrorCompressing + ";", Log());
            // This passes whether the output folder was never created or was created and left
            // empty.
            Assert.False(Directory.Exists(Out) && Directory.GetFiles(Out).Any());
        }

        [Fact]
        public void ProfileSavedInSettingsIsListedEverywhereAndBecomesTheTooltip()
        {
            Settings settings = new Settings("", 0);
            settings.Show();
            PDFCompress.ProfilesControl editor = (PDFCompress.ProfilesControl)Read(settings, "profilesControl1");
            // The "t-" prefix makes AppTest.Dispose delete this profile file afterwards.
            editor.CurrentProfile = "t-small";
            ((CheckBox)Read(editor, "chkRemoveDocumentInformation")).Checked = true;
            // OK is expected to save the profile as t-small.ppc in the shared profiles folder,
            // with each option as a name=value line.
            Click(settings, "button_OK_Click");
            Assert.Contains("RemoveDocumentInformation=True", File.ReadAllText(Path.Combine(ProfilesFolder, "t-small.ppc")));

            // A second Settings window is built so that its profile lists are filled again from
            // disk.
            Settings again = new Settings("", 1);
            Assert.Contains("t-small", ((ComboBox)Read(again, "cmbProfiles")).Items.Cast<string>());
            Assert.Contains("t-small", ((ComboBox)Read(again, "cmbMonitoredFolderProfile")).Items.Cast<string>());
            SelectProfile select = new SelectProfile();
            select.Show();
            Assert.Contains("t-small", ((ComboBox)Read(select, "cmbSelectedProfile")).Items.Cast<string>());
            select.Close();

            DropZone app = StartApp();
            // The opening handler is called directly because no real popup is shown, and it fills
            // the default-profile submenu.
            Call(app, "mnuMain_Opening", null, new System.ComponentModel.CancelEventArgs());
            ToolStripMenuItem menu = (ToolStripMenuItem)Read(app, "defaultProfileToolStripMenuItem");
            ToolStripItem item = menu.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "t-small");
            Call(app, "defaultProfileToolStripMenuItem_DropDownItemClicked", menu, new ToolStripItemClickedEventArgs(item));
            // The tooltip on the drop target is expected to show the chosen profile, prefixed by
            // the localized "Profile" text.
            Assert.Equal(Resources.Profile + " t-small", ((ToolTip)Read(app, "toolTipDropZone")).GetToolTip(app.labelDropTarget));
        }

        [Fact]
        public void RemoveDocumentInformationDropsTheTitleOnlyWhenOn()
        {
            // bool.ToString gives the two profile names t-infoTrue and t-infoFalse.
            foreach (bool remove in new[] { true, false })
            {
                ConfigProfile config = new ConfigProfile("t-info" + remove);
                config.Show();
                ((CheckBox)Read(Read(config, "profilesControl1"), "chkRemoveDocumentInformation")).Checked = remove;
                Click(config, "button_OK_Click");
            }
            DropZone app = StartApp();

            // The default profile is changed in the registry between drops, and UpdateValues is
            // not called.
            Set("DefaultProfile", "t-infoTrue");
            DropAndWait(app, MakePdf(Path.Combine(Temp, "on", "stripped.pdf")));
            Set("DefaultProfile", "t-infoFalse");
            DropAndWait(app, MakePdf(Path.Combine(Temp, "off", "kept.pdf")));

            // The log is passed as the failure message, so a failed job shows its reason.
            Assert.True(File.Exists(Path.Combine(Out, "stripped.pdf")), Log());
            // The stripped copy is expected to read back an empty title, and the other copy keeps
            // the one MakePdf wrote.
            Assert.Equal("", Title(Path.Combine(Out, "stripped.pdf")));
            Assert.Equal("Test title", Title(Path.Combine(Out, "kept.pdf")));
        }

        /// <summary>
        /// Opens the PDF in Import mode only to read its Info title, and disposes it before the
        /// caller checks the file again.
        /// </summary>
        private static string Title(string path)
        {
            using (PdfDocument document = PdfReader.Open(path, PdfDocumentOpenMode.Import))
                return document.Info.Title;
        }

        [Fact]
        public void DefaultProfileWithoutItsFileStopsTheJob()
        {
            Set("DefaultProfile", "t-gone");
            DropZone app = StartApp();

            DropAndWait(app, MakePdf(Path.Combine(Temp, "a.pdf")));
            // The empty field between the two semicolons comes before the profile error text in
            // the log line.
            Assert.Contains(";ERROR;;" + Resources.ProfileNotExist + ";", Log());
            Assert.False(File.Exists(Path.Combine(Out, "a.pdf")));
        }

        [Fact]
        public void AskForProfileCompressesWithTheChosenOneOrNothing()
        {
            Set("AskForProfile", true);
            DropZone app = StartApp();
            // The profile file is copied after StartApp, so the selector must find profiles on
            // disk when a drop asks for one.
            File.Copy(Path.Combine(ProfilesFolder, "default.ppc"), Path.Combine(ProfilesFolder, "t-pick.ppc"), true);
            string input = MakePdf(Path.Combine(Temp, "a.pdf"));
            // These are filled inside the dialog handler and checked after OnModal returns.
            int settingsPage = -1;
            string settingsProfile = null;

            // The first modal window is the profile selector. Its Config button opens a Settings
            // window, which reaches the else branch, has its page and profile recorded, and is
            // closed before OK confirms the choice.
            OnModal(() => DropAndWait(app, input), dialog =>
            {
                if (dialog is SelectProfile select)
                {
                    Assert.Contains("t-pick", ((ComboBox)Read(select, "cmbSelectedProfile")).Items.Cast<string>());
                    ((ComboBox)Read(select, "cmbSelectedProfile")).SelectedItem = "t-pick";
                    Click(select, "btnConfig_Click");
                    Click(select, "btnOK_Click");
                }
                else
                {
                    settingsPage = ((TabControl)Read(dialog, "tcSettings")).SelectedIndex;
                    settingsProfile = ((PDFCompress.ProfilesControl)Read(dialog, "profilesControl1")).CurrentProfile;
                    dialog.Close();
                }
            });
            // Settings opened from the selector is expected on its first tab, showing the profile
            // that was picked.
            Assert.Equal(0, settingsPage);
            Assert.Equal("t-pick", settingsProfile);
            // The log line names the profile used, as its own semicolon-delimited field.
            Assert.Contains(";t-pick;", Log());
            Assert.True(File.Exists(Path.Combine(Out, "a.pdf")));

            // Closing the selector without OK must cancel the job, so no output is written.
            OnModal(() => DropAndWait(app, MakePdf(Path.Combine(Temp, "b.pdf"))), dialog => dialog.Close());
            Assert.False(File.Exists(Path.Combine(Out, "b.pdf")));
        }
    }
}
