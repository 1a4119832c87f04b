/*
 * Checks the generated SOAP client twice: once against the DBUpload service program, started as a
 * child process from the test output folder, and once with nothing listening. AskIsAvailable turns
 * the event-based call into a task and waits at most 60 seconds for it. A callback that never
 * arrives then fails the assertion instead of hanging the test.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using ClassSchedule.ServiceReference1;
using Xunit;

namespace ClassSchedule.Tests
{
    public class DBUploadSoapClientTests
    {
        /// <summary>
        /// Asks as ClassView.UploadBtn_Click does and returns what IsAvailableCompleted hands on.
        /// </summary>
        private static IsAvailableCompletedEventArgs AskIsAvailable()
        {
            var client = new DBUploadSoapClient();
            var completed = new TaskCompletionSource<IsAvailableCompletedEventArgs>();
            client.IsAvailableCompleted += (sender, e) => completed.SetResult(e);
            client.IsAvailableAsync();
            Assert.True(completed.Task.Wait(TimeSpan.FromSeconds(60)));
            return completed.Task.Result;
        }

        [Fact]
        public void IsAvailableAnswersTrueWhileTheServiceRuns()
        {
            var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "DBUpload.dll")) { RedirectStandardOutput = true };
            using (Process service = Process.Start(start))
            {
                try
                {
                    // The service writes its first line once it listens.
                    Assert.StartsWith("DBUpload stand-in listening", service.StandardOutput.ReadLine());
                    Assert.True(AskIsAvailable().Result);
                }
                finally
                {
                    // Kill runs even when an assertion fails, so the listener does not keep
                    // holding port 8732, which ResultThrowsWhenNothingListens needs to be free.
                    service.Kill();
                    service.WaitForExit();
                }
            }
        }

        [Fact]
        public void ResultThrowsWhenNothingListens()
        {
            IsAvailableCompletedEventArgs e = AskIsAvailable();

            Assert.NotNull(e.Error);
            // Reading Result when Error is set rethrows that error wrapped in a
            // TargetInvocationException, as AsyncCompletedEventArgs does.
            Assert.Throws<TargetInvocationException>(() => e.Result);
        }
    }
}
