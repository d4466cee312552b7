/*
 * Fluent builder: Registry creates a Schedule, then ToRunNow and AndEvery(n).Minutes() fill in
 * RunNow and Interval. JobManager reads both values when Initialize runs.
 */
using System;

namespace SCM.FluentScheduler
{
    /// <summary>
    /// 一项任务的计划
    /// </summary>
    public class Schedule
    {
        internal Func<IJob> JobFactory { get; }
        internal bool RunNow { get; private set; }
        internal TimeSpan Interval { get; set; }

        internal Schedule(Func<IJob> jobFactory)
        {
            JobFactory = jobFactory;
        }

        public Schedule ToRunNow()
        {
            RunNow = true;
            return this;
        }

        /// <summary>
        /// The interval takes effect only when Minutes is called on the returned TimeUnit; without
        /// that call Interval stays zero.
        /// </summary>
        public TimeUnit AndEvery(int interval)
        {
            return new TimeUnit(this, interval);
        }
    }

    /// <summary>
    /// 间隔单位
    /// </summary>
    public class TimeUnit
    {
        private readonly Schedule _schedule;
        private readonly int _duration;

        internal TimeUnit(Schedule schedule, int duration)
        {
            _schedule = schedule;
            _duration = duration;
        }

        public void Minutes()
        {
            // AndEvery(5).Minutes() gives five minutes. A change made after Initialize does not
            // affect timers that are already running.
            _schedule.Interval = TimeSpan.FromMinutes(_duration);
        }
    }
}
