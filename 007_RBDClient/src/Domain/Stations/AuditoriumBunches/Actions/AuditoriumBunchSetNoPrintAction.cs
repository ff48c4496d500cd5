/*
 * Writes the no-print flags of a bunch to the database. Execute looks at whichever preparation,
 * written or single auditorium is present and passes its flag to SavePrintNoEvvetia. That method
 * updates the matching auditory appointment for each id given to the constructor.
 */
using System;
using System.Linq;
using Castle.ActiveRecord;
using RBD.Client.Domain.Queryes.Entities;

// ReSharper disable ArrangeThisQualifier

namespace RBD.Client.Domain.Stations.AuditoriumBunches.Actions
{
    public class AuditoriumBunchSetNoPrintAction : IAuditoriumBunchAction
    {
        private readonly int[] _stationExamIds;
        public AuditoriumBunchSetNoPrintAction(int[] stationExamIds)
        {
            _stationExamIds = stationExamIds;
        }

        /// <summary>
        /// The preparation and written auditoria are saved by separate calls. Each call opens its
        /// own TransactionScope, so the two writes are not one unit.
        /// </summary>
        public void Execute( AuditoriumBunch bunch )
        {
            if ( bunch.PreparationAuditorium != null )
                SavePrintNoEvvetia( bunch.ExamDate, bunch.Station, bunch.PreparationAuditorium.AuditoriumId,
                    bunch.PreparationAuditoriumNoPrint );
            if ( bunch.WrittenAuditorium != null )
                SavePrintNoEvvetia( bunch.ExamDate, bunch.Station, bunch.WrittenAuditorium.AuditoriumId,
                    bunch.WrittenAuditoriumNoPrint );
        }

        /// <summary>
        /// FindByStationAndExam pairs each id with the station. A missing station exam, or a
        /// missing appointment for this auditorium, is skipped without notice, and only the first
        /// matching appointment is changed. Any exception, including one from a null id array, is
        /// rethrown as an ApplicationException that names the station code and exam date.
        /// </summary>
        private void SavePrintNoEvvetia( string examdate, StationEntity station, Guid auditoriumId, bool property )
        {
            try
            {
                using (new TransactionScope())
                {
                    foreach (var exam in _stationExamIds)
                    {
                        RbdStationsExams se =
                            RbdStationsExams.FindByStationAndExam(station.StationId, exam);
                        if (se != null)
                        {
                            RbdStationExamAuditory sea =
                                RbdStationExamAuditory.FindAll(se.Id).Where(
                                    x => x.Auditorium.Id == auditoriumId).
                                    FirstOrDefault();
                            if (sea != null)
                            {
                                sea.SaveNoPrintEvvetia(property);
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                var error =
                    string.Format("Не удалось задать свойство -Без печати- аудитории для данного ППЭ {0} и для даты экзамена {1} ", station.StationCode, examdate);
                throw new ApplicationException(error, err);
            }
        }

        public void Execute( AuditoriumBunchSingleton bunch )
        {
            if ( bunch.Auditorium != null )
                SavePrintNoEvvetia( bunch.ExamDate, bunch.Station, bunch.Auditorium.AuditoriumId,
                    bunch.AuditoriumNoPrint );
        }
    }
}
