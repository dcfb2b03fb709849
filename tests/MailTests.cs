/*
 * Checks mail handling in two ways. One test watches the Outbox.txt file under DropZone's profiles
 * folder while SendByEmail is on and then turned off from the tray menu. The other calls
 * GetEMailArguments directly for the settings, file and empty cases.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using DropCompress.Properties;
using Xunit;

namespace DropCompress.Tests
{
    public class MailTests : AppTest
    {
        [Fact]
        public void SendByEmailHandsTheOutputToTheMailProgramOnlyWhenOn()
        {
            Set("SendByEmail", true);
            DropZone app = StartApp();
            // DropZone.ProfilesFolder is the app's own static field. Lines already in the outbox
            // are counted so that only this test's records are read.
            string outbox = Path.Combine(DropZone.ProfilesFolder, "DropCompress", "Email", "Outbox.txt");
            int before = File.Exists(outbox) ? File.ReadAllLines(outbox).Length : 0;

            DropAndWait(app, MakePdf(Path.Combine(Temp, "mailed.pdf")));
            string[] records = File.ReadAllLines(outbox).Skip(before).ToArray();
            Assert.Single(records);
            // Each record ends with " mail " followed by the full output path.
            Assert.EndsWith(" mail " + Path.Combine(Out, "mailed.pdf"), records[0]);
            Assert.Contains(Resources.eventMailed, Log());

            Call(app, "mnuMain_Opening", null, new CancelEventArgs());
            // The menu entry turns SendByEmail off, so the next drop must add no record.
            Click(app, "sendByEmailToolStripMenuItem_Click");
            DropAndWait(app, MakePdf(Path.Combine(Temp, "kept.pdf")));
            Assert.True(File.Exists(Path.Combine(Out, "kept.pdf")));
            Assert.Equal(before + 1, File.ReadAllLines(outbox).Length);
        }

        [Fact]
        public void EMailArgumentsForSettingsForFilesAndForNothing()
        {
            // Pointing the app's profiles folder at Temp makes the expected XML profile path
            // predictable.
            DropZone.ProfilesFolder = Temp;
            string profile = " /XMLPROFILE=\"" + Path.Combine(Temp, "DropCompress", "Email", "MailSettings.xml") + "\"";

            // Config mode with window handle 42 must give the config switch, the parent handle and
            // a language switch, but no file list.
            string config = DropZone.GetEMailArguments(true, new IntPtr(42), new List<string>());
            Assert.StartsWith(" /config /PARENTHWND=42 /LANG=", config);
            Assert.Contains(profile, config);
            Assert.DoesNotContain("/FILES", config);

            // The blank " " entry is dropped, the folder is taken from the files, and their names
            // are joined with "|", for example /out/a.pdf and /out/b.pdf giving /FOLDER="/out"
            // /FILES="a.pdf|b.pdf".
            string files = DropZone.GetEMailArguments(false, IntPtr.Zero, new List<string> { "/out/a.pdf", " ", "/out/b.pdf" });
            Assert.DoesNotContain("/config", files);
            Assert.DoesNotContain("/PARENTHWND", files);
            Assert.Contains(profile + " /FOLDER=\"/out\" /FILES=\"a.pdf|b.pdf\"", files);

            // With no files and no config request the result is an empty string.
            Assert.Equal("", DropZone.GetEMailArguments(false, IntPtr.Zero, new List<string>()));
        }
    }
}
