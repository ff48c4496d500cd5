/*
 * Shared base for the import duplicate dialogs. ShowDialog stores the items and opens the view,
 * and the view's Load event builds the grid rows. Ticking a row keeps at most one main entry per
 * group, and the view's save event runs the subclass's Save, which reads the ticks through
 * SelectedIds. CheckOyDuplicates lets a subclass first open a nested school duplicate dialog for
 * schools that are still duplicates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.MVP;
using RBD.Client.Services.Import.Common.Controls;
using RBD.Client.Services.Import.Common.Entities;
using RBD.Client.Services.Import.Common.Entities.UIEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.ImportWizard.Base;
using RBD.Client.Services.Import.Common.MVP.Duplicates;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using TORNETOR.Client.Dto;
namespace RBD.Client.Services.Import.Common.MVP
{
    public abstract class ImportDuplicatesPresenterBase<T> : Presenter<IImportDuplicatesView, Form>
        where T : IImportEntity
    {
        private IEnumerable<T> items;
        private List<ChooseEntity> dataSource;

        public abstract void Save();

        protected ImportDuplicatesPresenterBase(Type form)
            : base(form)
        {
            // These handlers are bound once per presenter, so Load, row checks and Save all work
            // on the Items and DataSource set by the latest ShowDialog.
            View.Load += Load;
            View.OnCheckRow += View_OnCheckRow;
            View.OnSave += Save;
        }

        protected IEnumerable<T> Items { get => items; set => items = value; }
        protected List<ChooseEntity> DataSource { get => dataSource; set => dataSource = value; }


        public DialogResult ShowDialog(IEnumerable<T> items, ViewObjectsParamsEntity parms)
        {
            return ShowDialog(items, parms, true);
        }

        /// <summary>
        /// This is evaluated lazily, so each enumeration reads the current Choose flags, and it
        /// needs the DataSource that Load fills.
        /// </summary>
        protected IEnumerable<Guid> SelectedIds
        {
            get { return DataSource.Where(c => c.Choose).Select(c => (Guid)c.Id); }
        }

        public DialogResult ShowDialog(IEnumerable<T> items, ViewObjectsParamsEntity parms, Boolean showHidden)
        {
            View.Params = parms;
            Items = items;
            // When showHidden is false, items flagged IsHidden are left out; the two-argument
            // overload keeps them.
            if (!showHidden)
                Items = Items.Where(c => !c.IsHidden);
            return CurrentView.ShowDialog();
        }

        public virtual void Load(object sender, EventArgs e)
        {
            View.PopulateColumns(GridColumnsBuilder.BuildGridColumns(Items));

            if (Items != null)
            {
                // Sorting by GroupTitle places rows with the same group title next to each other.
                DataSource = GridColumnsBuilder.GetDataSource(Items).OfType<ChooseEntity>().OrderBy(c => c.GroupTitle).ToList();
                ApplyGroupLocks();
                View.SetSource(DataSource);
            }
        }

        public void ApplyGroupLocks()
        {
            var lockedGroups = Items.Where(c => c.IsLocked).OfType<IImportEntity>().Select(c => c.GroupId).ToList();
            foreach (var item in DataSource)
            {
                // A row is disabled when it is locked in the interface or when any item of its
                // group is locked. For example, if one of three rows in a group is locked, all
                // three are disabled. Ticks start from the stored IsMainEntity.
                item.IsDisabled = item.IsLockedInInterface || lockedGroups.Contains(item.GroupId);
                item.Choose = item.IsMainEntity;
            }
        }

        /// <summary>
        /// This acts as a radio choice within a group: the clicked row takes the new value and
        /// every other row of the group is cleared, so unticking a row leaves the group with no
        /// main row.
        /// </summary>
        private void View_OnCheckRow(Guid id, Guid groupId, bool choose)
        {
            foreach (var row in DataSource.Where(c => c.GroupId == groupId))
            {
                if ((Guid)row.Id == id)
                {
                    row.IsMainEntity = choose;
                    row.Choose = choose;
                }
                else
                {
                    row.IsMainEntity = false;
                    row.Choose = false;
                }
            }
            View.SetSource(DataSource);
        }

        public static WizardDataSourceManager DataSourceManager
        {
            get { return WizardManagers.GetManager.Resolve<WizardDataSourceManager>(); }
        }

        public List<Guid> CheckOyDuplicates(HashSet<Guid> selectedOyIds, List<Guid> selectedIds)
        {
            // Only selected schools that are not yet main count; their group ids pull in every
            // school of those groups, so the nested dialog shows whole groups.
            var groupIds = DataSourceManager.DataSource.Schools.Where(c => selectedOyIds.Contains(c.DtoId) && !c.IsMainEntity).Select(c => c.GroupId).ToList();

            var duplicatedSchools = DataSourceManager.DataSource.Schools.Where(c => groupIds.Contains(c.GroupId));
            var duplicatedOyIds = duplicatedSchools.Select(c => c.DtoId);

            if (duplicatedSchools.Any())
            {
                var objectsDlg = new ImportOyDuplicatesPresenter(typeof(ImportObjectsDuplicatesDialog));
                var parm = View.Params;
                parm.DiscountWidth = true;
                parm.Title = "Необходимо выбрать основные школы для перечисленных ниже дубликатов!";
                parm.GridInfoTitle = "Дубликаты школ";
                var result = objectsDlg.ShowDialog(duplicatedSchools, parm);

                // On cancel, participants among Items whose registration school is in those groups
                // are removed from the selection, so they will not become main.
                if (result == DialogResult.Cancel)
                {
                    var duplicatedParticipantsIds = Items.OfType<ImportParticipantEntity>().Where(c => c.Item.SchoolRegistrationDto != null && duplicatedOyIds.Contains(c.Item.SchoolRegistrationDto.DtoID)).Select(c => c.DtoId);
                    selectedIds = selectedIds.Except(duplicatedParticipantsIds).ToList();
                }
            }

            return selectedIds;
        }

    }
}
