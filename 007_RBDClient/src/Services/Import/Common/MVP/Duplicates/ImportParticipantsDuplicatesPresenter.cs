/*
 * Lets the user choose, within groups of duplicate import participants, which record is the main
 * one, then stores that choice on the entities. ShowDialog keeps the items, exam links and
 * subjects, drops hidden ones unless asked, and opens the view. Load builds grid columns and rows
 * from those fields, and Save turns the selected ids into main flags and duplicate links.
 * ShowDialog has to run first, since Load and Save read the fields it sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Common.Entities.UIEntities;

namespace RBD.Client.Services.Import.Common.MVP.Duplicates
{
    public class ImportParticipantsDuplicatesPresenter : ImportDuplicatesPresenterBase<ImportParticipantEntity>
    {
        IEnumerable < ImportEntity<ParticipantsExamsDto>> _participantExams;
        IEnumerable<ImportEntity<SubjectsDto>> _subjects;

        public ImportParticipantsDuplicatesPresenter(Type form)
            : base(form)
        {
        }

        public DialogResult ShowDialog(IEnumerable<ImportParticipantEntity> items, IEnumerable<ImportEntity<ParticipantsExamsDto>> participantExams, IEnumerable<ImportEntity<SubjectsDto>> subjects, ViewObjectsParamsEntity parms, bool showHidden)
        {

            View.Params = parms;
            Items = items;
            _subjects = subjects;
            _participantExams = participantExams;
            // The Where filters are deferred, so IsHidden is checked again each time these
            // sequences are enumerated.
            if (!showHidden)
            {
                Items = Items.Where(c => !c.IsHidden);
                _subjects = _subjects.Where(c => !c.IsHidden);
                _participantExams = _participantExams.Where(c => !c.IsHidden);
            }

            return CurrentView.ShowDialog();
        }

        public override void Load(object sender, System.EventArgs e)
        {
            View.PopulateColumns(GridColumnsBuilder.BuildGridColumns(Items, _subjects));

            if (Items != null)
            {
                // OfType keeps only rows that are ChooseEntity, and group locks are applied before
                // the list reaches the view.
                DataSource = GridColumnsBuilder.GetDataSource(Items, _participantExams, _subjects).OfType<ChooseEntity>().ToList();
                ApplyGroupLocks();
                View.SetSource(DataSource);
            }
        }

        public override void Save()
        {
            var mainIds = SelectedIds.ToList();

            // The HashSet collects each selected participant's school registration id once,
            // skipping participants with no registration, and CheckOyDuplicates can return a
            // changed main-id list.
            var ids = new HashSet<System.Guid>();
            ids.UnionWith(Items.Where(c => mainIds.Contains(c.DtoId) && c.Item.SchoolRegistrationDto != null).Select(c => c.Item.SchoolRegistrationDto.DtoID));
            mainIds = CheckOyDuplicates(ids, mainIds);

            // Every item's flag is rewritten, so a formerly main item that is no longer selected
            // loses its flag.
            foreach (var item in Items)
            {
                item.IsMainEntity = mainIds.Contains(item.DtoId);
            }

            // Only grouped main entities are handled. Each one loses its own double link, and each
            // ImportParticipantEntity duplicate points to it by id and dto, while other duplicate
            // types are skipped.
            foreach (var entity in Items.Where(c => c.GroupId != System.Guid.Empty && c.IsMainEntity))
            {
                entity.Item.ParticipantDouble = null;
                entity.Item.ParticipantDoubleDto = null;
                entity.IsChanged = true;
                foreach (var duplicate in entity.Duplicates)
                {
                    var duplicateEntity = duplicate as ImportParticipantEntity;
                    if (duplicateEntity != null)
                    {
                        duplicateEntity.IsChanged = true;
                        duplicateEntity.Item.ParticipantDouble = entity.DtoId;
                        duplicateEntity.Item.ParticipantDoubleDto = entity.Item;
                    }
                }
            }
        }
    }
}
