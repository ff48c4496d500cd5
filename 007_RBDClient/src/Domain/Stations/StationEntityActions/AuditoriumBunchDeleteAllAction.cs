/*
 * Station actions that clear or replace a station's auditorium bunches for one exam date, with the
 * delete delegated to RbdAuditoriumBunchRepo.
 */
using RBD.Client.Domain.Private.Queryes.Entities;
using Castle.ActiveRecord;
using NHibernate.Criterion;
using RBD.Client.Domain.Queryes.Entities;

namespace RBD.Client.Domain.Stations.StationEntityActions
{
    public class AuditoriumBunchDeleteAllAction : IStationAction
    {
        private readonly string _examDate;

        /// <summary>
        /// examDate is compared as a string against the stored ExamDate, so it must use the same
        /// format.
        /// </summary>
        public AuditoriumBunchDeleteAllAction(string examDate)
        {
            _examDate = examDate;
        }

        public void Execute(StationEntity station)
        {
            RbdAuditoriumBunchRepo.RemoveAuditoriumBunches(station.StationId, _examDate);
        }
    }

    public class AuditoriumBunchReplaceAllAction : IStationAction
    {
        private readonly string _examDate;

        public AuditoriumBunchReplaceAllAction(string examDate)
        {
            _examDate = examDate;
        }

        public void Execute(StationEntity station)
        {
            // Deleting first clears every existing bunch for the date before the save action runs;
            // reversing the order would wipe what was just saved. Both steps share this
            // transaction scope.
            using (new TransactionScope())
            {
                station.Execute(new AuditoriumBunchDeleteAllAction(_examDate));
                station.Execute(new AuditoriumBunchSaveAction());
            }
        }
    }
}
