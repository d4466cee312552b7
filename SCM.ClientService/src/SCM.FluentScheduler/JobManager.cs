/*
 * Runs each registered schedule on its own System.Threading timer. Job exceptions are logged
 * rather than allowed to escape on pool threads.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using SCM.Core.Log;

namespace SCM.FluentScheduler
{
    /// <summary>
    /// 按登记的计划在线程池定时器上运行任务; 再次初始化时先停掉原有计划
    /// </summary>
    public static class JobManager
    {
        private static readonly List<Timer> _timers = new List<Timer>();

        public static void Initialize(Registry registry)
        {
            lock (_timers)
            {
                // Disposing the old timers first keeps a second Initialize from running jobs
                // twice, though a callback already under way may still finish.
                _timers.ForEach(t => t.Dispose());
                _timers.Clear();
                foreach (var schedule in registry.Schedules)
                {
                    // A zero or negative interval makes the job run at most once: immediately with
                    // RunNow, otherwise never, since due time and period are both infinite.
                    var period = schedule.Interval > TimeSpan.Zero ? schedule.Interval : Timeout.InfiniteTimeSpan;
                    // Holding each Timer in _timers keeps it reachable, so garbage collection
                    // cannot stop its callbacks.
                    _timers.Add(new Timer(_ => Run(schedule), null, schedule.RunNow ? TimeSpan.Zero : period, period));
                }
            }
        }

        private static void Run(Schedule schedule)
        {
            try
            {
                // Each tick builds a new job instance through the factory.
                schedule.JobFactory().Execute();
            }
            catch (Exception e)
            {
                Logger.Add(new LogData() { LogType = LogType.Exception, MethodName = "JobManager.Run", Error = e });
            }
        }
    }
}
