/*
 * Runs tasks of the types in TaskTypes on a one-second System.Timers.Timer, keeping at most one
 * task per type in a list that is guarded by one lock object. Add and Remove start and stop the
 * timer themselves, so the timer runs only while tasks exist. Each tick copies the list and the
 * previous signal time under the lock, then decides per task whether to call Run. The decision can
 * rest on the Startup flag, a daily time of day, or a repeating interval in minutes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using System.ServiceModel;

namespace RBD.Client.Services.Shedulers
{
    public class Scheduler : ISheduler
    {
        /// <summary>
        /// Guarded by _sync, because the timer's Elapsed handler runs on a thread-pool thread while
        /// callers may add or remove tasks.
        /// </summary>
        private readonly List<Task> _tasks;
        private readonly Timer _timer;
        private readonly object _sync = new object();

        private readonly DateTime _startDate = DateTime.Now;
        /// <summary>
        /// Signal time of the previous tick; each tick checks the window from this value up to its
        /// own signal time.
        /// </summary>
        private DateTime _lastSignal;

        public Scheduler()
        {
            _tasks = new List<Task>();
            _timer = new Timer { Interval = 1000 };
            _timer.Elapsed += TimerElapsed;
        }

        /// <summary>
        /// A task whose type is already present is dropped without notice. Exists takes _sync again
        /// inside this lock, which works because C# locks are re-entrant.
        /// </summary>
        public void Add(Task task)
        {
            lock (_sync)
            {
                if (!Exists(task.TaskType))
                    _tasks.Add(task);

                if (!IsActive)
                    Start();
            }
        }
   
        /// <summary>
        /// Returns null when no task of that type is present.
        /// </summary>
        public Task GetTask(TaskTypes type)
        {
            lock (_sync)
                return _tasks.Where(x => x.TaskType == type).FirstOrDefault();
        }

        public bool Exists(TaskTypes type)
        {
            lock (_sync)
                return _tasks.Any(x => x.TaskType == type);
        }

        public void Remove(TaskTypes type)
        {
            lock (_sync)
            {
                _tasks.RemoveAll(x => x.TaskType == type);

                // Stops the timer once the last task is gone, and a later Add starts it again.
                if (!_tasks.Any())
                    Stop();
            }
        }

        private bool IsActive
        {
            get { return _timer.Enabled; }
        }

        private void TimerElapsed(object sender, ElapsedEventArgs e)
        {
            List<Task> snapshot;
            DateTime lastSignal;
            lock (_sync)
            {
                // Run is called outside the lock on this copy, so a slow task does not block Add
                // or Remove, and the list can change while the loop runs.
                snapshot = _tasks.ToList();
                lastSignal = _lastSignal;
                _lastSignal = e.SignalTime;
            }

            foreach (var t in snapshot)
                if (NeedStartTask(t, lastSignal, e.SignalTime))
                    t.Run();
        }

        private bool NeedStartTask(Task task, DateTime lastSignal, DateTime signalTime)
        {
            // A task that is still running is never started again by an overlapping tick.
            if (task.IsRun)
                return false;

            // A Startup task is run on any tick where it is not already running.
            if (task.Startup)
                return true;


            // Only the time of day is compared, to the second, over the seconds after the previous
            // tick up to this one. For example, 14:30:00 matches once a day, also when the ticks go
            // from 14:29:59 to 14:30:01.
            if (task.AtTimeEnable && (GetSeconds(task.AtTime) - GetSeconds(lastSignal) + 86399) % 86400
                < (GetSeconds(signalTime) - GetSeconds(lastSignal) + 86400) % 86400)
                return true;


            if (!task.EveryEnable)
                return false;

            // Counted from scheduler creation, not from when the task was added. With EveryMinutes
            // 5 it fires when the rounded-up seconds reach or pass 300, 600, and so on since the
            // previous tick.
            var span = signalTime.Subtract(_startDate);
            var seconds = (int)Math.Ceiling(span.TotalSeconds);
            var lastSeconds = (int)Math.Ceiling(lastSignal.Subtract(_startDate).TotalSeconds);
            return (seconds / (task.EveryMinutes * 60) > lastSeconds / (task.EveryMinutes * 60));
        }

        private static int GetMinutes(DateTime time)
        {
            return time.Hour * 60 + time.Minute;
        }

        private static int GetSeconds(DateTime time)
        {
            return time.Hour * 60 * 60 + time.Minute * 60 + time.Second;
        }

        private static int GetMinutes(TimeSpan span)
        {
            return span.Hours * 60 + span.Minutes;
        }

        private static int GetSeconds(TimeSpan span)
        {
            // Days are ignored, so a span of 1 day 2 hours gives the same result as 2 hours.
            return span.Hours * 60 * 60 + span.Minutes * 60 + span.Seconds;
        }

        public void Start()
        {
            // The seconds while the timer was stopped are not counted by the first tick.
            _lastSignal = DateTime.Now;
            _timer.Start();
        }

        public void Stop()
        {
            _timer.Stop();
        }
        /// <summary>
        /// Returns the new instance even when Add kept an existing task of the same type instead.
        /// </summary>
        public Task CreateTask(TaskTypes type, Action action)
        {
            var task = new Task(type, action);
            Add(task);
            return task;
        }
    }

}
