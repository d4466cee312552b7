/*
 * Collects schedules in registration order. Every Schedule<T> call adds a separate entry, so
 * registering one job type twice gives two timers.
 */
using System.Collections.Generic;

namespace SCM.FluentScheduler
{
    /// <summary>
    /// 任务计划登记
    /// </summary>
    public class Registry
    {
        internal List<Schedule> Schedules { get; } = new List<Schedule>();

        public Schedule Schedule<T>() where T : IJob, new()
        {
            var schedule = new Schedule(() => new T());
            Schedules.Add(schedule);
            return schedule;
        }
    }
}
