using System;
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

        [Fact]
        public void NewerVersion_CallsOnUpdate()
        {
            CloudApiStub.Start().Version = "9.0.0.0";
            try
            {
                Assert.Equal((true, (Exception)null), Check(Manifest()));
            }
            finally
            {
                CloudApiStub.Server.Version = "1.0.0.0";
            }
        }

        [Fact]
        public void SameVersion_CallsNothing()
        {
            CloudApiStub.Start().Version = AppHelper.GetProdctionVersion();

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
