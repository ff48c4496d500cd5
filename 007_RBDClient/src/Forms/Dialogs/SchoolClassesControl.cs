/*
 * Shows school classes in a grid bound to a List<SchoolClassEntity>, and lets the user add, edit
 * and remove them through SchoolClassEditForm dialogs, keeping the removed entities in
 * DeletedClasses. Setting Classes binds the list and starts a new DeletedClasses list, so it must
 * be set before Delete is clicked. The add and edit dialogs both use dialog_OnValidate to reject a
 * duplicate class code. SwitchToMode shows or hides the choose column and the button panel, and
 * its mode is handed on to the edit dialog. Rows with ChooseLocked show a lock image in the choose
 * column, show a hint on hover, and are never removed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.ControlCommon.MVP;
using RBD.Client.Forms.Controls.YOControls;
using RBD.Client.Forms.Controls.YOControls.MVP;
using RBD.Client.Forms.Dialogs.Export;
using RBD.Common;
using RBD.Common.Enums;
using RBD.Common.Interfaces;

namespace RBD.Client.Forms.Dialogs
{
    public partial class SchoolClassesControl : DevExpress.XtraEditors.XtraUserControl, MVP.ISchoolClasses, IControlMode
    {
        /// <summary>
        /// Mode from the last SwitchToMode call, passed on to the edit dialog; CurrentMode is a
        /// separate property and is not set here.
        /// </summary>
        private ControlMode _controlMode;
        public SchoolClassesControl()
        {
            InitializeComponent();
            deleteButton.Click += (s, e) => DeleteSchoolClasses();
            addButton.Click += (s, e) => AddClass();
            gridViewClasses.CustomRowCellEdit += gridViewClasses_CustomRowCellEdit;
            gridViewClasses.MouseMove += gridViewClasses_MouseMove;
            new ChooseGridController(gridViewClasses);
        }

        /// <summary>
        /// The hint appears only over the choose cell of a locked row; any other cell hides it, and
        /// leaving all columns returns without hiding it.
        /// </summary>
        void gridViewClasses_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            GridHitInfo hitInfo = gridViewClasses.CalcHitInfo(e.Location);
            if (hitInfo.Column == null) return;
            if (hitInfo.InRowCell)
            {
                SchoolClassEntity schoolClass = gridViewClasses.GetRow(hitInfo.RowHandle) as SchoolClassEntity;
                if (hitInfo.Column == сhooseColumn && schoolClass != null && schoolClass.ChooseLocked)
                {
                    toolTip.ShowHint(@"Удаление класса невозможно при наличии участников в нём", System.Windows.Forms.Control.MousePosition);
                    return;
                }
            }
            toolTip.HideHint();
        }

        /// <summary>
        /// For locked rows the choose cell's editor is replaced by a lock image, so no checkbox is
        /// drawn.
        /// </summary>
        void gridViewClasses_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            SchoolClassEntity schoolClass = gridViewClasses.GetRow(e.RowHandle) as SchoolClassEntity;
            if (e.Column == сhooseColumn && schoolClass != null && schoolClass.ChooseLocked)
            {
                e.RepositoryItem = RepositoryItems.GetImage(RbdImages.Lock);            
            }
        }

        private void AddClass()
        {
            SchoolClassEditForm form = new SchoolClassEditForm { IsActive = true };
            SchoolClassEditFormPresenter presenter = new SchoolClassEditFormPresenter(form);
            form.OnValidate += dialog_OnValidate;
            form.Enabled = true;
            DialogResult result = form.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                // A new Guid is assigned at once, so a row added here later opens on double-click
                // with its code field disabled.
                Classes.Add(new SchoolClassEntity
                {
                    Id = Guid.NewGuid(),
                    Code = form.Code,
                    ProfileId = form.ProfileId,
                    Description = form.Description,
                    ProfileName = form.ProfileName,
                    ClassParallelId = form.ParallelId,
                    ClassParallelName = form.ParallelName,
                    IsActive = form.IsActive
                });
                // List<T> sends no change notifications, so the grid is refreshed by hand after
                // each change to the list.
                gridViewClasses.RefreshData();
            }
        }

        void dialog_OnValidate(object sender, ValidateEventArgs e)
        {
            SchoolClassEditForm view = (SchoolClassEditForm)sender;
            // Valid when no other class has the same code; the row with the dialog's Id is
            // excluded. For example, with codes "1" and "2", saving the "2" row unchanged passes,
            // while changing it to "1" fails.
            e.IsValid = !Classes.Where(x => x.Id != view.Id).Any(x => x.Code == view.Code);
        }

        public List<SchoolClassEntity> DeletedClasses { get; set; }

        private void DeleteSchoolClasses()
        {
            // Must run before RemoveAll, because ChoosedClasses is a deferred query over Classes
            // and would be empty after the removal.
            DeletedClasses.AddRange(ChoosedClasses);
            Classes.RemoveAll(x => x.Choose && !x.ChooseLocked);
            gridViewClasses.RefreshData();
        }

        public IEnumerable<SchoolClassEntity> ChoosedClasses
        {
            get
            {
                // Deferred query over Classes; it is evaluated again each time it is enumerated.
                return Classes.Where(x => !x.ChooseLocked).Where(x => x.Choose);
            }
        }

        public List<SchoolClassEntity> Classes
        {
            // Null if the data source is not a List<SchoolClassEntity>.
            get { return classesGridControl.DataSource as List<SchoolClassEntity>; }
            set
            {
                classesGridControl.DataSource = value;
                DeletedClasses = new List<SchoolClassEntity>();
            }
        }

        public void SwitchToMode(ControlMode mode)
        {
            _controlMode = mode;
            // In View mode the choose column and the buttons are hidden together.
            сhooseColumn.Visible = pn_Pass.Visible = mode != ControlMode.View;
            if (mode != ControlMode.View)
            {
                // Puts the choose column back first among the visible columns when it is shown
                // again.
                сhooseColumn.VisibleIndex = 0;
            }
        }

        [Browsable(false)]
        public ControlMode CurrentMode { get; set; }

        private void gridViewStationWorker_DoubleClick(object sender, EventArgs e)
        {
            SchoolClassEntity schoolClass = gridViewClasses.GetFocusedRow() as SchoolClassEntity;
            if (schoolClass == null) return;
            SchoolClassEditForm form = new SchoolClassEditForm
            {
                Id = schoolClass.Id,
                Code = schoolClass.Code,
                ProfileId = schoolClass.ProfileId,
                YearCode = schoolClass.YearCode,
                Description = schoolClass.Description,
                ParallelId = schoolClass.ClassParallelId,
                IsActive = schoolClass.IsActive
            };
            SchoolClassEditFormPresenter presenter = new SchoolClassEditFormPresenter(form);
            form.OnValidate += dialog_OnValidate;
            // The code can be edited only for an entity whose Id is Guid.Empty.
            form.CodeEnabled = schoolClass.Id == Guid.Empty;
            form.SwitchToMode(_controlMode);
            DialogResult result = form.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                // The values are copied back only on OK, so Cancel leaves the entity unchanged;
                // the profile and parallel names are read from the form but never passed into it.
                schoolClass.Code = form.Code;
                schoolClass.ProfileId = form.ProfileId;
                schoolClass.YearCode = form.YearCode;
                schoolClass.Description = form.Description;
                schoolClass.ProfileName = form.ProfileName;
                schoolClass.ClassParallelId = form.ParallelId;
                schoolClass.ClassParallelName = form.ParallelName;
                schoolClass.IsActive = form.IsActive;
                gridViewClasses.RefreshData();
            }
        }
    }
}
