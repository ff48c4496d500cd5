/*
 * Pairs an exception with the local time it was recorded. Time is set once in the constructor.
 */
using System;

namespace RBD.Client.Services.Shedulers
{
    public class SchedulerError
    {
        #region Constructors

        public SchedulerError(Exception exception)
        {
            Exception = exception;
            Time = DateTime.Now;
        }

        #endregion

        public Exception Exception { get; set; }
        public DateTime Time { get; private set; }
    }
}
