/*
 * Drives a card for expert records: a grid of experts with a "Choose" check column, plus editors
 * for personal data, education, identity document, place of work and subjects. Most properties
 * just read or write an editor, trimming text on read, while subject, category and document data
 * are handed to the child controls expertSubjectsInfo and documentInfo. Group actions (select all,
 * unselect, delete selected) work through the Choose flag of the grid's RbdExperts rows, and
 * deletion only raises OnDeleteGroup with the chosen ids. SwitchToMode sets which editors are
 * usable, and cb_anoter switches the school field between a dictionary pick and free text.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Castle.ActiveRecord;
using RBD.Client.Common;
using RBD.Client.Common.Attributes;
using RBD.Client.Common.Entity;
using RBD.Client.Common.Enums;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Common;
using RBD.Common.Enums;
using RBD.Common.EventArgs;

namespace RBD.Client.Forms.Controls
{
    [SecureAccess(ObjectType = SecureObjectType.Experts, AvailablePermissions = Permissions.All ^ Permissions.Calibrate, CanRestore = true)]
    [GiaControl(typeof (ExpertsCardControlGia))]
    public partial class ExpertsCardControl : UserControlBasePager, IExpertsCard
    {
        public ExpertsCardControl()
        {
            InitializeComponent();
            // All three name boxes share one handler, so cb_fio is rebuilt whenever any part of
            // the name changes; the gender list is bound once here through the write-only
            // GenderTypes setter.
            SetupControls (xtraTabControl1, cardButtonsControl1, gridControl1);
            GenderTypes = EnumExtensions.ToEnumList(typeof (Gender));
            gridView2.Click += gridControl1_Click;
            tb_Name.TextChanged += tb_Fio_TextChanged;
            tb_SecondName.TextChanged += tb_Fio_TextChanged;
            tb_Fio.TextChanged += tb_Fio_TextChanged;
            btnSelectSchool.Click += btnSelectSchool_Click;
            cb_anoter.CheckedChanged += cb_anoter_CheckedChanged;
        }

        /// <summary>
        /// Attached to gridView2.Click; it flips Choose only when the hit lands in a data cell of
        /// the "Choose" column, and RefreshData makes the check box show the new value.
        /// </summary>
        void gridControl1_Click(object sender, EventArgs e)
        {
            Point point = PointToClient(Control.MousePosition);
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo gridHitInfo = gridView2.CalcHitInfo(point);
            if (gridHitInfo != null && gridHitInfo.InRowCell && gridHitInfo.Column.FieldName == "Choose")
            {
                var expert = gridView2.GetRow(gridHitInfo.RowHandle) as RbdExperts;
                expert.Choose = !expert.Choose;
                gridView2.RefreshData();
            }
        }

        public virtual IEnumerable<ExpertsSubjectsEntity> SubjectsSelected
        {
            get { return expertSubjectsInfo.SubjectsSelected; }
            set { expertSubjectsInfo.SubjectsSelected = value; }
        }

        public event EventHandler OnDublicateFilter;

        /// <summary>
        /// Write-only: the array is handed straight to expertSubjectsInfo for binding, and nothing
        /// is kept here.
        /// </summary>
        public ExpertsToSubjectNameEntity[] SubjectList
        {
            set { expertSubjectsInfo.BindSubjects(value); }
        }

        public int[] VoiceSubjects
        {
            set { expertSubjectsInfo.BindVoiceSubjects(value); }
        }

        public virtual List<INameEntity<int>> ExpertCategoryList
        {
            set { expertSubjectsInfo.BindCategory(value); }
        }

        public int FistCategory
        {
            set { expertSubjectsInfo.FistCategory = value; }
        }

        /// <summary>
        /// With no subscribers nothing happens; otherwise ToolbarClearFilter is bound to
        /// FilterClear first, then the event is raised.
        /// </summary>
        private void ToolbarToolbarFindDouble(object sender, EventArgs e)
        {
            if (OnDublicateFilter != null)
            {
                Toolbar.SetAction(ContentToolbarActions.FilterClear, ToolbarClearFilter);
                OnDublicateFilter(this, e);
            }
        }

        /// <summary>
        /// Base subscriptions run first; the DeleteAll group action is added only when the Delete
        /// permission is granted, so without it the toolbar offers select and unselect only.
        /// </summary>
        public override void SubscribeToEvents()
        {
            base.SubscribeToEvents();

            Toolbar.SetAction(ContentToolbarActions.Search, ToolbarSearch);
            Toolbar.SetAction(ContentToolbarActions.FindDuplicates, ToolbarToolbarFindDouble);
            Toolbar.SetAction(ContentToolbarActions.FilterClear, ToolbarClearFilter);

            Toolbar.AddGroupAction(ContentToolbarActions.SelectAll, "Выделить все", (o, e) => GridSelectAll(true));
            Toolbar.AddGroupAction(ContentToolbarActions.UnselectAll, "Отменить выделение", (o, e) => GridSelectAll(false));

            if (AccessAllowed(Permissions.Delete))
                Toolbar.AddGroupAction(ContentToolbarActions.DeleteAll, "Удалить выделенные", (o, e) => GridDeleteAll());
        }

        public event EventHandler<CustomEventArgs<Guid[]>> OnDeleteGroup;

        /// <summary>
        /// Stops with a message when no expert is chosen, and again if the user answers No. The
        /// control is disabled while the synchronous OnDeleteGroup handlers run, and finally
        /// re-enables it even if a handler throws.
        /// </summary>
        private void GridDeleteAll()
        {
            List<Guid> selectedItems = GetSelectedItems();

            if (selectedItems.Count == 0)
            {
                XtraMessageBox.Show(this, "Для удаления необходимо выбрать хотя бы одного эксперта");
                return;
            }

            if (XtraMessageBox.Show(this, "Вы действительно хотите удалить выбранных экспертов?                \r\n                Внимание! Это может занять длительное время.", "Запрос на удаление", MessageBoxButtons.YesNo) == DialogResult.No)
                return;

            try
            {
                Enabled = false;
                if (OnDeleteGroup != null)
                {
                    OnDeleteGroup(this, new CustomEventArgs<Guid[]>(selectedItems.ToArray()));
                }
            }
            finally
            {
                Enabled = true;
            }
        }

        /// <summary>
        /// Walks the whole binding source, not just the filtered rows: if 10 rows are loaded, 2 are
        /// chosen and a filter then hides them, both ids are still returned. An empty list comes
        /// back when there is no source.
        /// </summary>
        public List<Guid> GetSelectedItems()
        {
            var result = new List<Guid>();
            if (DataSource == null) return result;
            foreach (var item in DataSource)
            {
                if (item.Choose)
                    result.Add(item.Id);
            }
            return result;
        }

        /// <summary>
        /// Looked up from GridController on every access, so it follows whatever source the grid
        /// currently has and may be null.
        /// </summary>
        private RbdBinding<RbdExperts> DataSource
        {
            get { return GridController.GetSource<RbdExperts>(); }
        }

        /// <summary>
        /// Only rows passing the current grid filter are changed: with 3 of 10 rows visible, select
        /// all marks those 3 and leaves the other 7 as they were.
        /// </summary>
        protected override void GridSelectAll(bool @select)
        {
            if (DataSource != null)
            {
                List<RbdExperts> list = GridController.GetFilteredData<RbdExperts>();
                list.Do(x => x.Choose = select);
                GridController.Grid.GridControl.RefreshDataSource();
            }
        }

        private void tb_Fio_TextChanged(object sender, EventArgs e)
        {
            // Parts are already trimmed, but an empty part still leaves its separator: surname
            // "A", no first name and second name "C" give "A  C" with two spaces.
            cb_fio.Text = string.Format("{0} {1} {2}", Surname, ExpertName, SecondName);
            cb_fio.Refresh();
        }

        /// <summary>
        /// The base mode switch runs first so IsViewMode, IsNewMode and IsEditMode reflect the new
        /// mode. Focus is moved only for tab indexes 0 to 2, and the school button also needs
        /// WorkedInSchool, matching cb_anoter_CheckedChanged.
        /// </summary>
        public override void SwitchToMode(ControlMode mode)
        {
            base.SwitchToMode(mode);
           
            xtraTabControl1.DisableControls(IsViewMode, "expertSubjectsInfo","btnSelectSchool", "panel2", "panel1", "groupExpertSubjects");
            tb_pos.Enabled = tb_Seniority.Enabled = chb_PrecendingYear.Enabled = inConflictCommissionCheckEdit.Enabled =
                             IsNewMode || IsEditMode;

            if (IsNewMode || IsEditMode)
            {
                if (xtraTabControl1.SelectedTabPageIndex == 0)
                    tb_Fio.Focus();
                if (xtraTabControl1.SelectedTabPageIndex == 1)
                    cb_EducationType.Focus();
                if (xtraTabControl1.SelectedTabPageIndex == 2)
                    tb_SchoolName.Focus();
            }

            documentInfo.CurrentMode = CurrentMode;

            expertSubjectsInfo.IsEnabled = IsNewMode || IsEditMode;
            btnSelectSchool.Enabled = ((IsNewMode || IsEditMode) && WorkedInSchool);
        }

        /// <summary>
        /// Initialised with an empty delegate, so raising it never hits a null event.
        /// </summary>
        public event EventHandler SetSelectedSubject = delegate { };

        /// <summary>
        /// Pushes a saved or changed expert into the grid without reloading the whole source.
        /// </summary>
        public void Rebuild(RbdExperts e)
        {
            GridController.AddOrUpdateRow(e);
        }

        #region Основные параметрыs

        public int ExpertCode
        {
            get { return tb_code.Text.To<int>(); }
            // Zero is shown as an empty box rather than "0".
            set { tb_code.Text = value == 0 ? string.Empty : value.ToString(); }
        }

        public string Surname
        {
            // Getters trim while setters store the text unchanged, so " X " written here reads
            // back as "X".
            get { return tb_Fio.Text.Trim(); }
            set { tb_Fio.Text = value; }
        }

        public string ExpertName
        {
            get { return tb_Name.Text.Trim(); }
            set { tb_Name.Text = value; }
        }

        /// <summary>
        /// Отчество
        /// </summary>
        public string SecondName
        {
            get { return tb_SecondName.Text.Trim(); }
            set { tb_SecondName.Text = value; }
        }

        /// <summary>
        /// Год рождения
        /// </summary>
        public string BirthYear
        {
            // Unlike the other text properties, this value is returned without trimming.
            get { return tb_BirthYear.Text; }
            set { tb_BirthYear.Text = value;}
        }

        public List<INameEntity<int>> DocumentType
        {
            get { return documentInfo.DocumentType; }
            set { documentInfo.DocumentType = value; }
        }

        public int? DocumentTypeSelected
        {
            get { return documentInfo.DocumentTypeSelected; }
            set { documentInfo.DocumentTypeSelected = value; }
        }

        /// <summary>
        /// Квалификация
        /// </summary>
        public string Qualification
        {
            get { return tb_Qualification.Text.Trim(); }
            set { tb_Qualification.Text = value; }
        }

        public string DocumentSeries
        {
            get { return documentInfo.DocumentSeries; }
            set { documentInfo.DocumentSeries = value; }
        }

        public string DocumentNumber
        {
            get { return documentInfo.DocumentNumber; }
            set { documentInfo.DocumentNumber = value; }
        }

        public List<EnumDescription> GenderTypes
        {
            set { LookupExtensions.Bind(cb_gender, value, "Value", "Description"); }
        }

        public Gender? Sex
        {
            // The lookup holds the enum as an int: it is read through Convert (Mono refuses to unbox an int
            // as Gender?) and set as int?; null stays null.
            get { return cb_gender.EditValue == null ? (Gender?)null : (Gender)Convert.ToInt32(cb_gender.EditValue); }
            set { cb_gender.EditValue = (int?) value; }
        }

        public int? EducationTypeSelected
        {
            // Direct unboxing works for a null EditValue or a boxed int; the same pattern is used
            // for EducationKindSelected.
            get { return (int?) cb_EducationType.EditValue; }
            set { cb_EducationType.EditValue = value; }
        }

        public List<INameEntity<int>> EducationTypesList
        {
            set { cb_EducationType.Bind(value); }
        }

        public int? EducationKindSelected
        {
            get { return (int?)cb_EducationKind.EditValue; }
            set { cb_EducationKind.EditValue = value; }
        }

        public List<INameEntity<int>> EducationKindsList
        {
            set { cb_EducationKind.Bind(value); }
        }

        public int Seniority
        {
            get { return (int)tb_Seniority.Value; }
            set { tb_Seniority.Value = value; }
        }

        public virtual int? PrecendingYear
        {
            // Stored as 1 or 0, so the getter never returns null; the setter checks the box only
            // for 1, so null or 2 read back as 0.
            get { return chb_PrecendingYear.Checked ? 1 : 0; }
            set { chb_PrecendingYear.Checked = (value == 1); }
        }

        public string Position
        {
            get { return tb_pos.Text.Trim(); }
            set { tb_pos.Text = value; }
        }

        protected override string ReportName
        {
            get { return "ExpertCardReport"; }
        }

        /// <summary>
        /// Set by the school dialog and cleared when cb_anoter switches the expert to a non-school
        /// job.
        /// </summary>
        public Guid? SelectedSchool { get; set; }

        public string SchoolName
        {
            set { tb_SchoolName.Text = value; }
        }

        public string NotSchoolJob
        {
            // School name and non-school job share tb_SchoolName; while WorkedInSchool is true
            // this returns empty, so a picked school name is never reported as a non-school job.
            get { return (WorkedInSchool ? string.Empty : tb_SchoolName.Text); }
            set { tb_SchoolName.Text = value; }
        }

        public bool WorkedInSchool
        {
            // Inverse of cb_anoter: a checked box means the expert does not work at a school.
            get { return !cb_anoter.Checked; }
            set { cb_anoter.Checked = !value; }
        }

        private void btnSelectSchool_Click(object sender, EventArgs e)
        {
            // When Key.IsMoyo holds, the dialog gets Key.MOYOId, otherwise null; the current
            // SelectedSchool is passed as the row to focus.
            var schoolsPresenter =
                new SchoolsDictionaryDialogPresenter(typeof (SchoolDictionaryDialog), Key.IsMoyo ? (Guid?) Key.MOYOId : null)
                {
                    View =
                    {
                        AllowMultiselect = false,
                        FormTitle = "Справочник ОО",
                        SetFocusRow = SelectedSchool,
                    }
                };
            // The view is hidden first because a WinForms form that is already visible cannot be
            // shown modally.
            schoolsPresenter.CurrentView.Visible = false;

            if (schoolsPresenter.CurrentView.ShowDialog(this) != DialogResult.OK)
                return;

            // Cancel leaves every field untouched. On OK the name is cleared first, so an OK with
            // no selection empties the name but keeps the previous SelectedSchool.
            SchoolName = string.Empty;
            if (schoolsPresenter.Selections.Count > 0)
            {
                SelectedSchool = (Guid) schoolsPresenter.Selections[0];
                RbdSchools school = ActiveRecordBase<RbdSchools>.Find(SelectedSchool);
                if (school != null)
                {
                    // Shown as code and name joined by a dash, e.g. code 12 and name "X" give
                    // "12-X".
                    SchoolName = string.Format("{0}-{1}", school.SchoolCode, school.SchoolName);
                }
            }
        }

        private void cb_anoter_CheckedChanged(object sender, EventArgs e)
        {
            // Read-only is set in every mode, even View; the remaining steps run only in the other
            // modes.
            tb_SchoolName.Properties.ReadOnly = WorkedInSchool;
            if (CurrentMode == ControlMode.View)
                return;

            btnSelectSchool.Enabled = WorkedInSchool;
            if (WorkedInSchool)
            {
                // Both branches write tb_SchoolName: switching to school work drops the free-text
                // job, and switching away drops the picked school's name and id.
                NotSchoolJob = string.Empty;
                btnSelectSchool.Focus();
            }
            else
            {
                SchoolName = string.Empty;
                SelectedSchool = null;
                tb_SchoolName.Focus();
            }
        }

        #endregion

        /// <summary>
        /// Lets outside code restore the clear-filter action after applying its own filter.
        /// </summary>
        public void ShowClearFilter()
        {
            Toolbar.SetAction(ContentToolbarActions.FilterClear, ToolbarClearFilter);
        }

        public RbdExperts SelectedRow
        {
            // Never null: with no expert selected the shared RbdExperts.NullObject is returned.
            get { return SelectedObject as RbdExperts ?? RbdExperts.NullObject; }
        }

        public bool InConflictCommission
        {
            get { return inConflictCommissionCheckEdit.Checked; }
            set { inConflictCommissionCheckEdit.Checked = value; }
        }

        /// <summary>
        /// Starts with an empty delegate so it can be raised with no subscribers.
        /// </summary>
        public virtual event Action OnChangeCategory = delegate {};

        /// <summary>
        /// Any get or set throws NotSupportedException here; being virtual, only an override in a
        /// derived class can supply this value, and the same holds for the two members below.
        /// </summary>
        public virtual bool ThirdVerifyAcc
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public virtual int? SelectedExpertCategory
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public virtual bool AllowedThirdVerifyAcc
        {
            set
            {
                throw new NotSupportedException();
            }
        }
    }
}
