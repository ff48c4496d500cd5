/*
 * Builds the participant rows for the import preview grid. Participants that are ready and
 * filtered are handed, one category at a time, to SeparateCollection together with that category's
 * view grid. When forced, the planning tree is refreshed for entries whose state changed. What
 * remains is grouped into grid items by school for OY_TORNETOR data, or by education authority for
 * any other sender. A null result means a forced refresh found nothing to change after the first
 * call, and grouping is then skipped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Services.Import.Common.Entities.ControlEntities;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.ImportSteps.Base;
using RBD.Client.Services.Import.ImportSteps.MVP.Interface;
using RBD.Client.Services.Import.DataSource.Helpers;
using RBD.Common.Enums;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.ImportSteps.MVP.Presenter.PreviewDataStepPresenter
{
    public partial class PreviewDataStepPresenter : StepPresenterBase<IPreviewDataStep>
    {
        #region Private Methods ---------------------------------------------------------------------------
        /// <summary>
        /// Returns the participants marked ReadyToImport, or null when force is set, firstcall is
        /// not, and no planning-tree entry was refreshed.
        /// </summary>
        private IEnumerable<ImportParticipantEntity> GetSeparatedParticipantsCollection(bool force, bool firstcall)
        {
            // ToList takes a snapshot, so the Except below compares the live source against this
            // list as the separation calls left it.
            var readyParticipantsForImport = DataSourceManager.DataSource.Participants.Where(c => c.IsReadyFiltered).ToList();
            RefreshParticipantsTemplate();
            // One set is passed through all eleven calls, and each call's result is fed into the
            // next, so the order of these calls is the order in which the categories see it.
            var setted = new HashSet<Guid>();
            // The list goes by ref, so SeparateCollection can replace the list this method holds.
            setted = SeparateCollection<ImportParticipantEntity, ParticipantsDto>(ref readyParticipantsForImport, View.ParticipantNew, c => c.IsNew, c => !c.IsNew, DataSourceManager.DataSource.Participants, setted);
            setted = SeparateCollection<ImportParticipantEntity, ParticipantsDto>(ref readyParticipantsForImport, View.ParticipantChanged, c => c.IsChanged, c => !c.IsChanged, DataSourceManager.DataSource.Participants, setted);
            setted = SeparateCollection<ImportParticipantEntity, ParticipantsDto>(ref readyParticipantsForImport, View.ParticipantDeleted, c => c.IsDeleted, c => !c.IsDeleted, DataSourceManager.DataSource.Participants, setted);
            setted = SeparateCollection<ImportParticipantEntity, ParticipantsDto>(ref readyParticipantsForImport, View.ParticipantCryticalFormat, c => c.IsCryticalFormat, c => !c.IsCryticalFormat, DataSourceManager.DataSource.Participants, setted);
            setted = SeparateCollection<ImportParticipantEntity, ParticipantsDto>(ref readyParticipantsForImport, View.ParticipantObsolete, c => c.IsObsolete, c => !c.IsObsolete, DataSourceManager.DataSource.Participants, setted);
            setted = SeparateCollection<ImportParticipantEntity, ParticipantsDto>(ref readyParticipantsForImport, View.ParticipantCodeChanged, c => c.IsCodeChanged, c => !c.IsCodeChanged, DataSourceManager.DataSource.Participants, setted);
            setted = SeparateCollection<ImportParticipantEntity, ParticipantsDto>(ref readyParticipantsForImport, View.ParticipantCodeNonUnique, c => c.IsCodeNonUnique, c => !c.IsCodeNonUnique, DataSourceManager.DataSource.Participants, setted);
            setted = SeparateCollection<ImportParticipantEntity, ParticipantsDto>(ref readyParticipantsForImport, View.ParticipantWithDeletedExams, c => c.ParticipantWithDeletedExams, c => !c.ParticipantWithDeletedExams, DataSourceManager.DataSource.Participants, setted);
            setted = SeparateCollection<ImportParticipantEntity, ParticipantsDto>(ref readyParticipantsForImport, View.ParticipantWithoutExams, c => c.ParticipantWithoutExams, c => !c.ParticipantWithoutExams, DataSourceManager.DataSource.Participants, setted);
            setted = SeparateCollection<ImportParticipantEntity, ParticipantsDto>(ref readyParticipantsForImport, View.ParticipantPersonalDataChanged, c => c.ParticipantPersonalDataChanged, c => !c.ParticipantPersonalDataChanged, DataSourceManager.DataSource.Participants, setted);
            setted = SeparateCollection<ImportParticipantEntity, ParticipantsDto>(ref readyParticipantsForImport, View.ParticipantCryticalPlanningChanges, c => c.CryticalPlanningChanges, c => !c.CryticalPlanningChanges, DataSourceManager.DataSource.Participants, setted);
            // Only a forced pass touches the planning tree, and only a forced pass can return
            // null.
            if (force)
            {
                var flag = false;
                // Each excluded participant left in the list is refreshed with false and counts as
                // a change.
                foreach (var participantEntity in readyParticipantsForImport.Where(c => c.IsExcluded))
                {
                    flag = true;
                    ObjectsTreeRefreshers.RefreshPlanningTree(participantEntity, false);
                }

                // Participants that are still ready and filtered in the source but no longer in
                // the list are refreshed with true. Except uses the entities' default equality.
                var participantsLoadingStatusChanged = DataSourceManager.DataSource.Participants.Where(c => c.IsReadyFiltered).Except(readyParticipantsForImport);
                foreach (var participantLoadingStatusChanged in participantsLoadingStatusChanged)
                {
                    flag = true;
                    ObjectsTreeRefreshers.RefreshPlanningTree(participantLoadingStatusChanged, true);
                }

                // Null tells GetParticipantsSource to skip regrouping. The first call always goes
                // on so the grid is filled.
                if (!flag && !firstcall)
                    return null;
            }
            // A participant is added if it is ready to process and not excluded, and is either
            // required to load or locked in the interface.
            var participantsReady = DataSourceManager.DataSource.Participants.Where(c => (c.ReadyToProcess && c.IsMustBeLoad && !c.IsExcluded) || (c.ReadyToProcess && c.IsLockedInInterface && !c.IsExcluded));
            readyParticipantsForImport.AddRange(participantsReady);
            // The final ReadyToImport filter applies to the separated list and to the added
            // participants alike.
            var grouped = readyParticipantsForImport.Where(c => c.ReadyToImport).ToList();
            return grouped;
        }

        private IEnumerable<ImportEntityGridItem> GetParticipantsSource(bool force, bool firstcall)
        {
            // Each duplicate that is not the main entity is refreshed with true before separation.
            // The query runs when the foreach enumerates it.
            var duplicates = DataSource.Participants.Where(c => c.IsDuplicate && !c.IsMainEntity);
            foreach (var duplicate in duplicates)
            {
                ObjectsTreeRefreshers.RefreshPlanningTree(duplicate, true);
            }
            // Returns null only on a forced call that found no change and is not the first call.
            var participants = GetSeparatedParticipantsCollection(force, firstcall);
            // A null result passes straight through, and grouping is skipped. Data sent by OY_TORNETOR
            // is grouped by school, and any other sender is grouped by education authority.
            var result = participants == null ? null :
                         WizardSettings.Sender == ImportSenderType.OY_TORNETOR
                             ? ParticipantsGrouppedByOY(participants.ToList())
                             : ParticipantsGrouppedByGovernments(participants.ToList());

            return result;
        }

        private IEnumerable<ImportEntityGridItem> ParticipantsGrouppedByOY(IEnumerable<ImportParticipantEntity> filteredParticipants)
        {
            var schools = DataSourceManager.DataSource.Schools.ToList();
            // A progress range is set only above 5000 participants. Its size is the number of
            // schools, not participants.
            if (DataSourceManager.DataSource.Participants.Count > 5000)
                MessageManager.SetUpProgress(schools.Count);

            View.ProcessEvents();
            var item = new List<ImportEntityGridItem>();
            foreach (var school in schools)
            {
                // The fourth argument is true only for a school that is new but not ready to
                // import. The predicate matches participants whose SchoolRegistration equals the
                // school's DtoId. The list goes by ref, so the callee may replace it.
                InsertPartitipant(ref item, filteredParticipants, school.DtoId, !school.ReadyToImport && school.IsNew, school.Item.SchoolCode.ToString(), school.Item.SchoolName, c => c.Item.SchoolRegistration == school.DtoId);
            }
            return item;
        }

        private IEnumerable<ImportEntityGridItem> ParticipantsGrouppedByGovernments(IEnumerable<ImportParticipantEntity> filteredParticipants)
        {
            var governments = DataSourceManager.DataSource.Governments.ToList();
            // As in the school grouping, the progress range is sized by the number of authorities
            // and is set only above 5000 participants.
            if (DataSourceManager.DataSource.Participants.Count > 5000)
                MessageManager.SetUpProgress(governments.Count);

            View.ProcessEvents();
            var item = new List<ImportEntityGridItem>();
            foreach (var government in governments)
            {
                // A participant with no SchoolRegistrationDto fails the null check, so it matches
                // no authority.
                InsertPartitipant(ref item, filteredParticipants, government.DtoId, !government.ReadyToImport && government.IsNew, government.Item.GovernmentCode.ToString(), government.Item.GovernmentName, c => c.Item.SchoolRegistrationDto != null && c.Item.SchoolRegistrationDto.Government == government.DtoId);
            }
            return item;
        }
        #endregion
    }
}
