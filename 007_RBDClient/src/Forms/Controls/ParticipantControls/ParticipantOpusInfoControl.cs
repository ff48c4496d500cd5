/*
 * Shows a participant's exam subjects, one row per subject and school, in a grid. The user can
 * tick rows and, unless logged in at school level, pick a school for each ticked row. CurrentMode
 * decides which columns are editable. The CustomRowCellEdit handler puts a read-only text editor
 * on the issue date outside Edit mode and a school-choice button on ticked SchoolCode cells in Add
 * and Edit mode. Ticking or unticking Choose runs date and ownership checks, raises a cancellable
 * selecting event on ticks before the selection event, and restores the row when refused. The
 * button opens a single-select school dictionary and writes the chosen school into the row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.Services.Import;
using RBD.Client.Domain;
using RBD.Common.Enums;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Services;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTab;
using RBD.Common.EventArgs;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Services.Import.Common;
using RBD.Common;
using RBD.Common.Extensions;
using RBD.Resources.Wrapper;

namespace RBD.Client.Forms.Controls.ParticipantControls
{
    public partial class ParticipantOpusInfoControl : UserControlBase, IParticipantOpus
    {
        /// <summary>
        /// Backing value for CurrentMode; the Is*Mode helpers read it directly, and assigning it
        /// here skips the column updates done in the CurrentMode setter.
        /// </summary>
        private ControlMode currentMode;

        protected bool IsEditMode { get { return currentMode == ControlMode.Edit; } }
        protected bool IsNewMode { get { return currentMode == ControlMode.Add; } }
        protected bool IsViewMode { get { return currentMode == ControlMode.View; } }
        /// <summary>
        /// Resolved from the container on every access, so each check uses whatever IKeyCode the
        /// container returns at that moment.
        /// </summary>
        private IKeyCode Key { get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); } }
        private static IDateTimeService DateTimeService { get { return WinsdorContainer.GetContainer.Resolve<IDateTimeService>(); } }        

        /// <summary>Режим View/Edit/New</summary>  
        public ControlMode CurrentMode
        {
            get { return currentMode; }
            // Stores the mode, then re-applies editability to columns found by field name; a
            // missing column is skipped. Example: Edit mode with Key.IsSchool true makes Choose
            // editable and SchoolCode not.
            set
            {
                currentMode = value;
                if (gridView2.Columns["SchoolCode"] != null)
                    gridView2.Columns["SchoolCode"].OptionsColumn.AllowEdit = (IsNewMode || IsEditMode) &&
                                                                              !Key.IsSchool;
                if (gridView2.Columns["Choose"] != null)
                    gridView2.Columns["Choose"].OptionsColumn.AllowEdit = (IsNewMode || IsEditMode);
            }
        }

        /// <summary>Номер МСУ сохраняемого объекта</summary>
        private Guid? moyoNumber; 
        /// <summary>
        /// Used as the MOYO scope of the school dictionary when the key is not MOYO-level.
        /// </summary>
        public Guid? MOYONumber
        {
            get { return moyoNumber; }
            set { moyoNumber = value; }
        }

        /// <summary>Номер ОУ сохраняемого объекта</summary>
        private Guid? oyNumber;
         /// <summary>
         /// Used as the OY scope of the school dictionary when the key is not school-level.
         /// </summary>
         public Guid? OYNumber
        {
            get { return oyNumber; }
            set { oyNumber = value; }
        }
         [Browsable(false)]
         [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]

         public List<SchoolExamSubjectEntity> ParticipantsOpusOnSchool
         {
             // Returns the grid's own list only when the grid is bound to a
             // List<SchoolExamSubjectEntity>. Otherwise it returns a new empty list, and items
             // added to that list never reach the grid.
             get
             {
                 return gcParticipantOnOpus.DataSource is List<SchoolExamSubjectEntity>
                            ? (List<SchoolExamSubjectEntity>) gcParticipantOnOpus.DataSource
                            : new List<SchoolExamSubjectEntity>();
             }
             set { gcParticipantOnOpus.DataSource = value; }
         } 

         [Browsable(false)]
         [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
         public List<SchoolExamSubjectEntity> SelectedParticipantOpusOnSchool
         {
             // A null or differently typed data source yields an empty list. Otherwise the result
             // is a new list holding the same row objects whose Choose is set.
             get
             {
                 var src = gcParticipantOnOpus.DataSource as List<SchoolExamSubjectEntity>;
                 return src != null ? src.Where(x => x.Choose).ToList() : new List<SchoolExamSubjectEntity>();
             }  
         }

        public event EventHandler<CustomEventArgs<SchoolExamSubjectEntity>> OnSelectParticipantOpusSchool
        {
            add { selectParticipantOpusSchool += value; }
            remove { selectParticipantOpusSchool -= value; }
        }

        public event EventHandler<CustomEventArgs<ChoosingOpusDate>> OnSelectingParticipantOpusSchool
        {
            add { selectingParticipantOpusSchool += value; }
            remove { selectingParticipantOpusSchool -= value; }
        }

        /// <summary>
        /// Starting with empty lambdas lets the handlers raise these without a null check; the add
        /// and remove accessors above combine subscribers into them.
        /// </summary>
        private EventHandler<CustomEventArgs<SchoolExamSubjectEntity>> selectParticipantOpusSchool = (a, b) => { };
        private EventHandler<CustomEventArgs<ChoosingOpusDate>> selectingParticipantOpusSchool = (a, b) => { };

        public ParticipantOpusInfoControl()
        {
            InitializeComponent();
            // Hooked after InitializeComponent, because gridView2 exists only from then on. The
            // three date columns get custom sorting.
            gridView2.CellValueChanging += GridViewCellValueChanging;
            GridViewHelper.CustomDateSort(gridView2, "ExDate", "ExamPassInfo", "ExamPassIssueDate");

        }

        // Perform custom cell editing in code.
        private void gridView2_CustomCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            // Rows that are not SchoolExamSubjectEntity get a blank entity, so the property reads
            // below still work.
            var entity = gridView2.GetRow(e.RowHandle) as SchoolExamSubjectEntity ?? new SchoolExamSubjectEntity();
            if (e.Column.FieldName == "ExamPassIssueDate")
            {
                // In every mode except Edit, including Add, the issue date is shown as read-only
                // text. Display text is set only when a date is present, formatted with
                // ToShortDate.
                if (!IsEditMode)
                {
                    var rei = new RepositoryItemTextEdit {ReadOnly = true};
                    if (entity.ExamPassIssueDate != null)
                    {
                        rei.CustomDisplayText += (o, args) => { args.DisplayText = entity.ExamPassIssueDate.Value.ToShortDate(); };
                    }
                    e.RepositoryItem = rei;
                }
            }

            // The school button below is offered only in Edit and Add mode.
            if ((CurrentMode != ControlMode.Edit) && (CurrentMode != ControlMode.Add)) return;

            if (entity.Choose && e.Column.FieldName == "SchoolCode")
            {
                // For school-level keys the SchoolCode cell keeps its default editor. Otherwise
                // the button's Tag carries the row entity for btSchoolChoose_Click, and the cell
                // always shows the fixed caption instead of the code.
                if (Key.IsSchool) return;

                var ri = new RepositoryItemButtonEdit {Tag = entity};
                ri.Click += btSchoolChoose_Click;
                ri.CustomDisplayText += (hyp, ev) =>
                                            {
                                                ev.DisplayText = "Выбрать ОО";
                                            };
                e.RepositoryItem = ri;
            }
            
        }



        protected static IWrapper Resource { get { return WinsdorContainer.GetContainer.Resolve<IWrapper>(); } }

        /// <summary>
        /// Runs before the grid commits the new value, and this handler writes entity.Choose
        /// itself. For a past exam date, RefreshData redraws the unchanged entity, undoing the
        /// click, and then the warning is shown. The comparison is strict, so an exam today can
        /// still be changed.
        /// </summary>
        void GridViewCellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            if (IsNewMode || IsEditMode)
                if (e.Column.FieldName == "Choose")
                {
                    var entity = (gridView2.GetRow(e.RowHandle) as SchoolExamSubjectEntity) ?? new SchoolExamSubjectEntity();
                    if (DateTimeService.Now.Date > entity.ExamDate.ToDate())
                    {
                        gridView2.RefreshData();
                        XtraMessageBox.Show(this, string.Format("Нельзя изменить назначение на {0}, так как {0} уже прошло.", Resource.OpusName.ToLower()), "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // The Choose column is unbound Boolean with a check editor, so e.Value is cast
                    // to bool.
                    entity.Choose = (bool) e.Value;
                    if (entity.Choose)
                    {

                        // Subscribers get the exam date and may set Cancel. If any subscriber
                        // does, the tick is reverted, the grid is refreshed, and the selection
                        // event is not raised.
                        var cod = new ChoosingOpusDate
                                      {
                                          Cancel = false,
                                          Date = entity.ExamDate
                                      };
                        selectingParticipantOpusSchool(this, new CustomEventArgs<ChoosingOpusDate>(cod));
                        if (cod.Cancel)
                        {
                            entity.Choose = false;
                            gridView2.RefreshData();
                            return;
                        }
                        selectParticipantOpusSchool(this, new CustomEventArgs<SchoolExamSubjectEntity>(entity));
                    }
                    else
                    {
                        // When unticking a row that has a school, a school-level key may not drop
                        // a row assigned to another school, and a MOYO-level key may not drop a
                        // school under another MOYO. In both cases Choose is set back to true. If
                        // RbdSchools cannot find the school, both checks are skipped and the
                        // untick goes ahead.
                        if (entity.SchoolId != null)
                        {
                            var school = RbdSchools.TryFind(entity.SchoolId);
                            if (Key.IsSchool && school != null && school.Id != Key.OYId)
                            {
                                var text = string.Format("Нельзя снять назначение на экзамен, так как выбранное другое ОО({0}-{1})", school.SchoolCode, school.ShortName);
                                entity.Choose = true;
                                gridView2.RefreshData();
                                XtraMessageBox.Show(this, text, "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }

                            if (Key.IsMoyo && school != null && school.Government.Id != Key.MOYOId)
                            {
                                var text = string.Format("Нельзя снять назначение на экзамен, так как выбранное ОО({0}-{1})  принадлежит другому МСУ ({2}-{3})", school.SchoolCode, school.ShortName, school.GovernmentCode, school.Government.GovernmentName);
                                entity.Choose = true;
                                gridView2.RefreshData();
                                XtraMessageBox.Show(this, text, "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                        selectParticipantOpusSchool(this, new CustomEventArgs<SchoolExamSubjectEntity>(entity));
                    }
                    // Redraws the grid so it shows the Choose value now stored in the entity.
                    gridView2.RefreshData();
                }
        }

        /// <summary>
        /// Expects the sender to be a ButtonEdit whose Tag is the repository item built in
        /// gridView2_CustomCellEdit, whose own Tag is the row entity. Any missing link in that
        /// chain ends the method silently.
        /// </summary>
        void btSchoolChoose_Click(object sender, EventArgs e)
        {
            var b = sender as ButtonEdit;
            if (b == null) return;
            var o = b.Tag as RepositoryItemButtonEdit;
            var item = ((o != null) ? o.Tag : null);
            var school = item as SchoolExamSubjectEntity;
            
            if (school == null) return;
            // Applies the same past-date guard as ticking, then refuses a MOYO-level key a new
            // school when the current one belongs to another MOYO.
            if (DateTimeService.Now.Date > school.ExamDate.ToDate())
            {
                gridView2.RefreshData();
                XtraMessageBox.Show(this, string.Format("Нельзя изменить назначение на {0}, так как {0} уже прошло.", Resource.OpusName.ToLower()), "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (Key.IsMoyo && school.SchoolId != null)
            {
                var schoolo = RbdSchools.TryFind(school.SchoolId);
                if (schoolo != null && schoolo.Government.Id != Key.MOYOId)
                {
                    var text = string.Format("Нельзя задать новое ОО, так как выбранное ОО({0}-{1})  принадлежит другому МСУ ({2}-{3})",
                                             schoolo.SchoolCode, schoolo.ShortName, schoolo.GovernmentCode, schoolo.Government.GovernmentName);
                    XtraMessageBox.Show(this, text, "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            // Scopes the dictionary to the key's own MOYO and OY when the key is at that level.
            // Otherwise it uses the MOYONumber and OYNumber properties.
            var selector = new DictionarySelector
                                        {
                                            Presenter =
                                                new SchoolsDictionaryDialogPresenter(
                                                    typeof(SchoolDictionaryDialog),
                                                    Key.IsMoyo ? (Guid?) Key.MOYOId : MOYONumber,
                                                    Key.IsSchool ? (Guid?) Key.OYId : OYNumber,
                                                    null,Key.IsValnoren)
                                                    
                                        };

            // Single selection, with the dialog focused on the row's current school.
            selector.Presenter.AllowMultiselect = false;
            selector.Presenter.FormTitle = "Справочник ОО";
            selector.Presenter.SetFocusRow = school.SchoolId;
            selector.Presenter.Visible = false;
            if (selector.Presenter.ShowDialog(this) == DialogResult.OK)
            {
                // Only the first selection is used, and only SchoolId and ShortName are written to
                // the row. ShortName becomes empty when RbdSchools.Find returns null.
                // RefreshDataSource then redraws the grid.
                if (selector.Presenter.Selections.Count > 0)
                {
                    school.SchoolId = (Guid)selector.Presenter.Selections[0];
                    var sc = RbdSchools.Find(school.SchoolId);
                    school.ShortName = sc != null ? sc.ShortName : string.Empty;
                    gcParticipantOnOpus.RefreshDataSource();
                }
            }
        }


        /// <summary>
        /// When the focused row is a StationExamSubjectEntity, the issue-date editor is capped at
        /// that row's exam date. For any other row type, MaxValue stays as it was.
        /// </summary>
        private void gridView2_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            var row = gridView2.GetFocusedRow() as StationExamSubjectEntity;
            if (row != null)
            {
                repositoryItemDateEdit1.MaxValue = System.Convert.ToDateTime(row.ExamDate);
            }
        }
    }
}
