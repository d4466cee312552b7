using System;
using System.IO;
using EvmeTor.ClientBoss.Common;
using Xunit;

namespace BossAssistant.Tests
{
    /// <summary>The update check (AppHelper.GetUpdater) against the cloud stand-in's manifest.</summary>
    public class UpdaterTests
    {
        static string Manifest(string path = "update/manifest.json")
        {
            return string.Format("http://127.0.0.1:{0}/{1}", CloudApiStub.Start().Port, path);
        }

        static (bool updated, Exception error) Check(string url)
        {
            bool updated = false;
            Exception error = null;
            // The owner's dialogs are off (false, false), so only the outcome is left.
            new Updater(url, false, false).EnsureNoUpdate(() => updated = true, ex => error = ex);
            return (updated, error);
        }

        static (string started, string ended) Update(string package)
        {
            var server = CloudApiStub.Start();
            server.Version = "9.0.0.0";
            server.PackageFile = package;
            try
            {
                string started = null, ended = "not ended";
                // Start and End stand in for starting the package and ending the test process.
                var updater = new Updater(Manifest(), false, false) { Start = file => started = file, End = message => ended = message };
                // Errors are rethrown so that a failure shows up in the test rather than in a
                // recorder.
                updater.EnsureNoUpdate(() => true, ex => throw ex);
                return (started, ended);
            }
            finally
            {
                server.Version = "1.0.0.0";
                server.PackageFile = null;
            }
        }

        [Fact]
        public void NewerVersion_DownloadsAndStartsThePackageThenEnds()
        {
            var package = Path.Combine(Path.GetTempPath(), "boss-" + Guid.NewGuid().ToString("N") + ".exe");
            File.WriteAllText(package, "new version");

            var (started, ended) = Update(package);

            // The package is copied into UserData under the test output folder, keeping its own
            // file name, and that copy is what gets started.
            Assert.Equal(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UserData", Path.GetFileName(package)), started);
            Assert.Equal("new version", File.ReadAllText(started));
            // ended starts as "not ended", so null here means End was called with a null message.
            Assert.Null(ended);
        }

        [Fact]
        public void NewerVersion_FailedDownloadIsToldAndEnds()
        {
            // With no package file the download gets a 404, Start is never called, and End's
            // message carries the status.
            var (started, ended) = Update(null);

            Assert.Null(started);
            Assert.Contains("404", ended);
        }

        [Fact]
        public void SameVersion_CallsNothing()
        {
            // Setting the stub to the product's own version means there is nothing to update.
            CloudApiStub.Start().Version = AppHelper.GetProductVersion();

            Assert.Equal((false, (Exception)null), Check(Manifest()));
        }

        [Fact]
        public void MissingManifest_GoesToOnError()
        {
            var (updated, error) = Check(Manifest("update/none.json"));

            Assert.False(updated);
            Assert.NotNull(error);
        }
    }
}
