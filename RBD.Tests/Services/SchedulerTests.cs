using System;
using System.Reflection;
using System.Timers;
using NUnit.Framework;
using RBD.Client.Services.Shedulers;

namespace RBD.Tests.Services
{
    /// <summary>The scheduler's rules as its timer's ticks reach them (ticks given by hand, the timer stopped).</summary>
    [TestFixture]
    public class SchedulerTests
    {
        private static void Tick(Scheduler scheduler, DateTime signalTime)
        {
            var e = (ElapsedEventArgs)Activator.CreateInstance(typeof(ElapsedEventArgs),
                BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new object[] { signalTime }, null);
            typeof(Scheduler).GetMethod("TimerElapsed", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(scheduler, new object[] { null, e });
        }

        /// <summary>A tick that comes a little late skips the configured second: the daily task still runs, once.</summary>
        [Test]
        public void TheDailyTaskRunsWhenTheTicksSkipItsSecond()
        {
            var runs = 0;
            var scheduler = new Scheduler();
            scheduler.Add(new Task(TaskTypes.ConnectTechPortal, () => runs++) { AtTimeEnable = true, AtTime = new TimeSpan(14, 30, 0) });
            scheduler.Stop();
            var day = DateTime.Today.AddDays(1);
            foreach (var second in new[] { 59.4, 61.05, 62.1, 63.1 })
                Tick(scheduler, day.AddHours(14).AddMinutes(29).AddSeconds(second));
            Assert.AreEqual(1, runs);
        }

        /// <summary>The same for a task every minute: the tick skips the minute's second, the task still runs, once.</summary>
        [Test]
        public void TheTaskEveryMinuteRunsWhenTheTicksSkipItsSecond()
        {
            var runs = 0;
            var scheduler = new Scheduler();
            scheduler.Add(new Task(TaskTypes.ConnectTechPortal, () => runs++) { EveryEnable = true, EveryMinutes = 1 });
            scheduler.Stop();
            var start = (DateTime)typeof(Scheduler).GetField("_startDate", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(scheduler);
            foreach (var second in new[] { 58.9, 60.1, 61.1, 62.1 })
                Tick(scheduler, start.AddSeconds(second));
            Assert.AreEqual(1, runs);
        }
    }
}
