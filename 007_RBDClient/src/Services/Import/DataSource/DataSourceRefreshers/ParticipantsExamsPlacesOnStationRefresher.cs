/*
 * Excludes from import the unlocked, new or changed participant-exam records whose exam DTO is
 * tied to a locked seating placement on the station. Locked standard and verbal placements are
 * first reduced to one set of exam DTOs, and then two exam collections are scanned against that
 * set.
 */
namespace RBD.Client.Services.Import.DataSource.DataSourceRefreshers
{
    using System.Collections.Generic;
    using System.Linq;

    using RBD.Client.Services.Import.DataSource.DataSourceRefreshers.Base;

    using TORNETOR.Client.Dto.Interfaces;

    public class ParticipantsExamsPlacesOnStationRefresher : DataSourceRefresherBase
    {
        public override void ProcessDeletedBlockedHidden()
        {
            // The set makes the later Contains checks cheap, and a DTO used by several locked
            // placements is stored once.
            var lockedItems = new HashSet<TORNETOR.Client.Dto.ParticipantsExamsDto>();
            lockedItems.UnionWith(this.DataSource.ParticipantsExamPlacesOnStation
                .Where(c => c.IsLocked)
                .Select(c => c.Item.DirtyParticipantsExamsDto()));

            lockedItems.UnionWith(this.DataSource.ParticipantsVerbalExamPlacesOnStation
                .Where(c => c.IsLocked)
                .Select(c => c.Item.DirtyParticipantsExamsDto()));

            // Station-level records match through their wrapped ParticipantExamDto.
            foreach (var examsDto in
                this.DataSource.ParticipantsExamsOnStation.Where(
                    c => !c.IsLocked && (c.IsNew || c.IsChanged) && lockedItems.Contains(c.Item.ParticipantExamDto)))
            {
                RefreshActions.MarkExcludedFromImport(examsDto, "Исключено из-за исключенной рассадки");
            }

            // Plain exam records match by the item itself. Locked or unchanged records are left as
            // they are.
            foreach (var examsDto in
                this.DataSource.ParticipantsExams.Where(
                    c => !c.IsLocked && (c.IsNew || c.IsChanged) && lockedItems.Contains(c.Item)))
            {
                RefreshActions.MarkExcludedFromImport(examsDto, "Исключено из-за исключенной рассадки");
            }
        }
    }
}
