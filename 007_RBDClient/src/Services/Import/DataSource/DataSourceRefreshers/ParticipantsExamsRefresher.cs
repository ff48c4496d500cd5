/*
 * Runs three passes over the participant exams' dependants: deletion, detaching of new broken
 * exams, and hiding. Each pass works first on the exam-on-station records, matched by
 * ParticipantExamId, and then on the places, matched by ParticipantExamOnStationId. Every pass
 * skips permanently deleted records. The deletion pass also skips locked records and marks with
 * DeletionType.DeletionByParticipantExam, and the detach pass skips records deleted by a parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.DataSource.DataSourceRefreshers.Base;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.DataSource.DataSourceRefreshers
{
    /// <summary>
    /// Passes the state of the package's participant exams on to their planning on stations (the
    /// exam on a station and the places given for it): deleted, detached (new and broken) and
    /// hidden, as the other refreshers do for their parents.
    /// </summary>
    public class ParticipantsExamsRefresher : DataSourceRefresherBase
    {
        public override void ProcessDeletedBlockedHidden()
        {
            // Hidden exams are left out here, so an exam that is both deleted and hidden only
            // hides its planning.
            var deletedIds = new HashSet<Guid>(
                DataSource.ParticipantsExams.Where(c => c.IsDeleted && !c.IsHidden).Select(c => c.DtoId));
            // Only new exams count, so a broken exam that is not new passes nothing on.
            var brokenIds = new HashSet<Guid>(
                DataSource.ParticipantsExams.Where(c => c.IsNew && c.IsBroken).Select(c => c.DtoId));
            var hiddenIds = new HashSet<Guid>(
                DataSource.ParticipantsExams.Where(c => c.IsHidden).Select(c => c.DtoId));

            var dtoName = typeof(ParticipantsExamsDto).GetDescription();

            foreach (var item in DataSource.ParticipantsExamsOnStation.Where(c => !c.IsDeletedPermanently && !c.IsLocked && !c.IsDeletedByParticipantExam && deletedIds.Contains(c.Item.ParticipantExamId)))
                RefreshActions.MarkDeletedByParent(item, dtoName, DeletionType.DeletionByParticipantExam);

            // The places hang on the exam on the station; those of the exams just marked follow.
            var deletedOnStation = new HashSet<Guid>(
                DataSource.ParticipantsExamsOnStation.Where(c => c.IsDeletedByParticipantExam).Select(c => c.DtoId));
            foreach (var item in DataSource.ParticipantsExamPlacesOnStation.Where(c => !c.IsDeletedPermanently && !c.IsLocked && !c.IsDeletedByParticipantExam && deletedOnStation.Contains(c.Item.ParticipantExamOnStationId)))
                RefreshActions.MarkDeletedByParent(item, dtoName, DeletionType.DeletionByParticipantExam);

            foreach (var item in DataSource.ParticipantsExamsOnStation.Where(c => !c.IsDeletedPermanently && !c.IsDeletedByParent && !c.IsBroken && brokenIds.Contains(c.Item.ParticipantExamId)))
                RefreshActions.MarkBroken(item, dtoName);
            // Only station records that are broken and tied to a broken new exam feed the places,
            // so a station record broken for another reason leaves its places alone. Example: new
            // broken exam A; station record S with ParticipantExamId A is marked broken; place P
            // with ParticipantExamOnStationId S then follows.
            var brokenOnStation = new HashSet<Guid>(
                DataSource.ParticipantsExamsOnStation.Where(c => c.IsBroken && brokenIds.Contains(c.Item.ParticipantExamId)).Select(c => c.DtoId));
            foreach (var item in DataSource.ParticipantsExamPlacesOnStation.Where(c => !c.IsDeletedPermanently && !c.IsDeletedByParent && !c.IsBroken && brokenOnStation.Contains(c.Item.ParticipantExamOnStationId)))
                RefreshActions.MarkBroken(item, dtoName);

            foreach (var item in DataSource.ParticipantsExamsOnStation.Where(c => !c.IsDeletedPermanently && !c.IsHidden && hiddenIds.Contains(c.Item.ParticipantExamId)))
                RefreshActions.MarkHidden(item, dtoName);
            // Hidden state spreads the same way, but the hide passes do not check deletion by a
            // parent.
            var hiddenOnStation = new HashSet<Guid>(
                DataSource.ParticipantsExamsOnStation.Where(c => c.IsHidden && hiddenIds.Contains(c.Item.ParticipantExamId)).Select(c => c.DtoId));
            foreach (var item in DataSource.ParticipantsExamPlacesOnStation.Where(c => !c.IsDeletedPermanently && !c.IsHidden && hiddenOnStation.Contains(c.Item.ParticipantExamOnStationId)))
                RefreshActions.MarkHidden(item, dtoName);
        }
    }
}
