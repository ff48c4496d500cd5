/*
 * Maps rows of rbd_StationWorkersHolidays to a lazily loaded entity that also carries the audit
 * dates from its base class. Each period belongs to a required worker and has a required start,
 * end and description. The two FindByWorker overloads fetch all periods of one worker, either by
 * the entity or by its Guid.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Domain.Base;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Framework.Internal;
using System.ComponentModel;

namespace RBD.Client.Domain
{
    [ActiveRecord("rbd_StationWorkersHolidays", Lazy = true)]
    public class RbdStationWorkerskersHolidays : BaseGuidCreateDate<RbdStationWorkerskersHolidays>
    {
        private Guid _id;
        [PrimaryKey(PrimaryKeyType.GuidComb, Column = "StationWorkerHolidayID", UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator = PrimaryKeyType.Assigned)]
        public override Guid Id { get => _id; set => _id = value; }

        private RbdStationWorkers _worker;
        /// <summary>
        /// The worker is loaded only when this property is first read.
        /// </summary>
        [BelongsTo("StationWorkerID", Lazy = FetchWhen.OnInvoke, NotNull = true)]
        public virtual RbdStationWorkers Worker { get => _worker; set => _worker = value; }

        private DateTime _dateFrom;
        [Property(NotNull = true)]
        public virtual DateTime DateFrom { get => _dateFrom; set => _dateFrom = value; }

        private DateTime _dateTo;
        [Property(NotNull = true)]
        public virtual DateTime DateTo { get => _dateTo; set => _dateTo = value; }

        private string _description;
        [Property(NotNull = true)]
        public virtual string Description { get => _description; set => _description = value; }

        /// <summary> Поиск отпусков по работнику </summary>
        /// <param name="worker">Работник</param>
        /// <returns>Отпуска</returns>
        public static RbdStationWorkerskersHolidays[] FindByWorker(RbdStationWorkers worker)
        {
            // Filters on the mapped property name "Worker", that is the StationWorkerID column, so
            // this string must follow any rename of the property.
            return FindAllByProperty("Worker", worker);
        }

        public static IEnumerable<RbdStationWorkerskersHolidays> FindByWorker(Guid workerId)
        {
            // An unknown id gives an empty array instead of null, so callers can enumerate the
            // result without checking for null.
            var worker = RbdStationWorkers.TryFind(workerId);
            if (worker == null)
            {
                return new RbdStationWorkerskersHolidays[0];
            }

            return FindByWorker(worker);
        }
    }
}
