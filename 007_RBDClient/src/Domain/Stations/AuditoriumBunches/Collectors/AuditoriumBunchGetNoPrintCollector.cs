/*
 * Reads the no-print flags back for a bunch. For each auditorium present, GetPrintNoEvvetia walks
 * that auditorium's own AppointmentExamGlobalIds at the bunch's station and returns a flag.
 * Execute packs the results into a three-part tuple: preparation, written, single auditorium.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Common.Enums;
// ReSharper disable ArrangeThisQualifier

namespace RBD.Client.Domain.Stations.AuditoriumBunches.Collectors {
    public class AuditoriumBunchGetNoPrintCollector : IAuditoriumBunchCollector<RBD.Client.Common.Entity.Tuple<bool, bool, bool>>
    {
        /// <summary>
        /// tmp is overwritten by each exam that has an appointment for the auditorium, so the last
        /// such exam wins, and the result is false when there is none. Example: exams {10, 20} with
        /// stored flags true and false return false. Failures are rethrown as an
        /// ApplicationException that carries the station code.
        /// </summary>
        private bool GetPrintNoEvvetia(IEnumerable<int> exams, StationEntity station, Guid auditoriumId)
        {
            bool tmp = false;
            try
            {
                // The reads run inside a TransactionScope, the same way the writes in
                // AuditoriumBunchSetNoPrintAction do.
                using (new TransactionScope())
                {
                    foreach (var exam in exams)
                    {
                        RbdStationsExams se =
                            RbdStationsExams.FindByStationAndExam(station.StationId, exam);
                        if (se != null)
                        {
                            RbdStationExamAuditory sea =
                                RbdStationExamAuditory.FindAll(se.Id)
                                    .Where(x => x.Auditorium.Id == auditoriumId)
                                    .FirstOrDefault();
                            if (sea != null)
                            {
                                tmp = sea.GetNoPrintEvvetia();
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                var error =
                    string.Format(
                        "Не удалось прочитать свойство -Без печати- аудитории для данного ППЭ {0}", station.StationCode);
                throw new ApplicationException(error, err);
            }
            return tmp;
        }

        /// <summary>
        /// The third slot is always false here. A missing auditorium also leaves its slot false,
        /// which looks the same as a stored false.
        /// </summary>
        public RBD.Client.Common.Entity.Tuple<bool, bool, bool> Execute( AuditoriumBunch bunch )
        {
            bool preparation = false;
            bool written = false;

            if ( bunch.PreparationAuditorium != null )
                preparation = GetPrintNoEvvetia( bunch.PreparationAuditorium.AppointmentExamGlobalIds, bunch.Station,
                    bunch.PreparationAuditorium.AuditoriumId );
            if ( bunch.WrittenAuditorium != null )
                written = GetPrintNoEvvetia( bunch.WrittenAuditorium.AppointmentExamGlobalIds, bunch.Station,
                    bunch.WrittenAuditorium.AuditoriumId );
            return new RBD.Client.Common.Entity.Tuple<bool, bool, bool>( preparation, written, false );
        }

        /// <summary>
        /// For a single auditorium only the third slot carries data; the first two are always
        /// false.
        /// </summary>
        public RBD.Client.Common.Entity.Tuple<bool, bool, bool> Execute( AuditoriumBunchSingleton bunch )
        {
            bool singleton = false;
            if ( bunch.Auditorium != null )
                singleton = GetPrintNoEvvetia( bunch.Auditorium.AppointmentExamGlobalIds, bunch.Station,
                    bunch.Auditorium.AuditoriumId );
            return new RBD.Client.Common.Entity.Tuple<bool, bool, bool>( false, false, singleton );
        }
    }
}
