using System;
using System.Diagnostics;

namespace RBD.Client.Services
{
    /// <summary>
    /// Синхронизированное время на клиенте
    /// </summary>
    public class DateTimeService : IDateTimeService, IDisposable
    {
        #region Поля

        /// <summary>
        /// Base time of the last synchronization; Now is this value plus the stopwatch's elapsed
        /// time, so it keeps running even if the system clock is changed.
        /// </summary>
        private DateTime _initDateTime;
        private readonly Stopwatch _stopwatch;

        #endregion

        /// <summary>
        /// Конструктор
        /// </summary>
        public DateTimeService()
        {
            _stopwatch = new Stopwatch();
            Synchronize(DateTime.Now);
        }

        /// <summary>
        /// Синхронизация значения <see cref="Now"/>
        /// </summary>
        /// <param name="initDateTime">Значение <see cref="Now"/></param>
        public void Synchronize(DateTime initDateTime)
        {
            // Stop and Reset before assigning, so Now never adds time elapsed since an earlier
            // sync to the new base value.
            _stopwatch.Stop();
            _stopwatch.Reset();
            _initDateTime = initDateTime;
            _stopwatch.Start();
        }

        /// <summary>
        /// Текущая дата и время
        /// </summary>
        public DateTime Now
        {
            get { return _initDateTime.Add(_stopwatch.Elapsed); }
        }

        /// <summary>
        /// Освобождает все ресурсы, занятые объектом.
        /// </summary>
        public void Dispose()
        {
            _stopwatch.Stop();
        }
    }
}
