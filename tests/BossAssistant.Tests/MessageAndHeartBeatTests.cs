/*
 * Covers two links with the cloud side: a message pushed through ClientRemoteService reaching
 * BossContext, and the scheduled heartbeat reaching CloudApiStub's state. Both tests wait on
 * background work with a timeout rather than assuming it runs synchronously.
 */
using System;
using System.Linq;
using System.Threading;
using SCM.ClientService;
using SCM.ClientService.Jobs;
using SCM.ClientService.Services;
using SCM.ClientService.Services.Client;
using SCM.FluentScheduler;
using Xunit;

namespace BossAssistant.Tests
{
    /// <summary>A message pushed by the cloud, and the heartbeat the program sends it.</summary>
    public class MessageAndHeartBeatTests
    {
        [Fact]
        public void SendMessage_RaisesAlertMessageEvent_WithTheMessage()
        {
            // The alert event may fire on another thread, so the test waits up to five seconds for
            // it before checking the stored messages.
            var raised = new ManualResetEventSlim();
            BossContext.Current.AlertMessageEvent = () => raised.Set();

            Assert.True(new ClientRemoteService().SendMessage("今日营业额已出"));

            Assert.True(raised.Wait(5000));
            Assert.Equal(new[] { "今日营业额已出" }, BossContext.Current.Messages);
        }

        [Fact]
        public void HeartBeatJob_IsRecordedByTheCloud()
        {
            var account = CloudApiStub.AddAccount("13800000701", "abc123");
            new LocalClientService().Login("13800000701", "abc123", true);

            // As the window does after sign-in: the registry's heartbeat runs now, then every minute.
            JobManager.Initialize(new ScheduleRegistry());
            try
            {
                // Heartbeats are read while locking the server's State object. Polling up to 100
                // times at 100 ms gives the first run about ten seconds, and exactly one beat
                // shows the job ran once rather than repeatedly.
                Func<int> beats = () => { lock (CloudApiStub.Server.State) return CloudApiStub.Server.State.HeartBeats.Where(h => h.ProviderId == account.Id).Sum(h => h.Count); };
                for (int i = 0; i < 100 && beats() == 0; i++) Thread.Sleep(100);
                Assert.Equal(1, beats());
            }
            finally
            {
                // Initializing with an empty Registry ends the heartbeat schedule before other
                // tests run.
                JobManager.Initialize(new Registry());
            }
        }
    }
}
