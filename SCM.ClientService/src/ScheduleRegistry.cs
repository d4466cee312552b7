/*
 * Runs HeartBeatJob once at startup and then every minute.
 */
using SCM.FluentScheduler;
using SCM.ClientService.Jobs;

namespace SCM.ClientService
{
    public class ScheduleRegistry : Registry
    {
        public ScheduleRegistry()
        {
            this.Schedule<HeartBeatJob>().ToRunNow().AndEvery(1).Minutes();
        }
    }
}
