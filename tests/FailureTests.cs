/*
 * Checks that a job whose output step fails is logged once, is not retried in a loop, and does not
 * stop later drops from working. The failure comes from an output folder that cannot be created,
 * and the test then inspects the dispatcher's job table through reflection.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace DropCompress.Tests
{
    public class FailureTests : AppTest
    {
        [Fact]
        public void FailedStepIsLoggedOnceThenTheWorkerIdlesAndLaterDropsWork()
        {
            // The output folder is set below a regular file, so creating it fails on any platform.
            string blocker = Path.Combine(Temp, "file");
            File.WriteAllText(blocker, "");
            Set("OutputFolder", Path.Combine(blocker, "out"));
            DropZone app = StartApp();
            JobsDispatcher jobs = Jobs(app);

            // Drop is used instead of DropAndWait because the failed job is expected to stay in
            // the table.
            Drop(app, MakePdf(Path.Combine(Temp, "first.pdf")));
            Assert.True(Pump(() => Log().Contains(";ERROR;")));
            // The 2.5-second pause gives any retry time to write a second error line.
            Thread.Sleep(2500);
            Assert.Single(Regex.Matches(Log(), ";ERROR;"));
            // The failed job is the only entry, and it has made a single attempt and is no longer
            // working.
            Job failed = jobs.jobs.Values.Single();
            Assert.Equal(1, failed.CountAttempts);
            Assert.False(failed.Working);

            // Only the live setting is fixed. The failed job stays in the table while the new drop
            // goes through.
            GeneralSettings.OutFolder = Out;
            Drop(app, MakePdf(Path.Combine(Temp, "second.pdf")));
            Assert.True(Pump(() => File.Exists(Path.Combine(Out, "second.pdf"))));
        }
    }
}
