/*
 * Lets the user filter exam participants whose registrations need a repeat check, list them in a
 * grid, mark rows and raise events asking a presenter to load, block or unblock them, or open a
 * participant card. The control keeps no data of its own: filters live in the child controls, and
 * the list and selection live in the grid's data source. A presenter is expected to read the
 * filter properties after ShowData, assign ReregistrationList, and read SelectedReregistrationList
 * after Block or Unblock. Rows whose AllowEdit is false cannot be selected, are painted red and
 * explain why in a hint when clicked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.Planning.FilterControls;
using RBD.Client.Forms.Controls.Planning.MVP;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.MVP;
using RBD.Common.Enums;
using RBD.Common.EventArgs;

namespace RBD.Client.Forms.Controls.Planning
{
    /// <summary>
    /// Страничка проверки регистраций.
    /// </summary>
    public partial class ReregistrationCheck : ControlCommon.UserControlSbor, IReregistractionCheck
    {
        /// <summary>
        /// Создает экземпляр класса.
        /// </summary>
        public ReregistrationCheck()
        {
            InitializeComponent();

            // Both the caption and multi-selection are set again here, overriding the designer
            // values (the designer sets MultySelect to false).
            ppeControl1.Text = "Параметры выбора участников";
            ppeControl1.MultySelect = true;

            gridViewParticipants.RowCellClick += GridViewParticipantsRowCellClick;
            gridViewParticipants.CustomDrawCell += GridViewParticipantsCustomDrawCell;

            // The check date defaults to one year before now; BtClearFilterClick restores the same
            // default.
            dtCheckDate.Value = DateTime.Now.AddYears(-1);
            schoolsSelector.AllowMultiselect = true;
            schoolsSelector.UndefinedText = string.Empty;
            // The presenter is rebuilt on every click, so the school dialog is limited to the
            // governments and areas selected in ppeControl1 at that moment, not when the control
            // was created.
            schoolsSelector.OnClick += (o, e) => schoolsSelector.Presenter =
                new SchoolsDictionaryDialogPresenter(typeof (SchoolDictionaryDialog), ppeControl1.SelectedGovernmentsList.ToArray(), ppeControl1.SelectedAreasList.ToArray());
        }

        /// <summary>
        /// Подписка на события
        /// </summary>
        public override void SubscribeToEvents()
        {
            base.SubscribeToEvents();
            // These navigation actions are added only when Key.IsValnoren is set.
            if (Key.IsValnoren)
            {
                Toolbar.AddGroupAction(ContentToolbarActions.ParticipantRegistry, "Регистрация на экзамен",
                                       (o, e) => Messages.CallOpenParticipantsRegister());
                Toolbar.AddGroupAction(ContentToolbarActions.ParticipantsDoubles, "Дубликаты участников",
                                       (o, e) => Messages.CallOpenParticipantsDoubles());
                Toolbar.AddGroupAction(ContentToolbarActions.ReregisterCheck, "Проверка повторных регистраций",
                                       (o, e) => Messages.CallOpenParticipantsReregisterCheck());
            }
        }

        #region Свойства
        public PPEControl PpeControl
        {
            get { return ppeControl1; }
        }

        public List<Guid> SelectedSchools
        {
            get
            {
                // When nothing is picked, Selections is null and an empty list is returned.
                // Cast<Guid> requires every selection to be a boxed Guid.
                return schoolsSelector.Selections != null ? schoolsSelector.Selections.Cast<Guid>().ToList() : new List<Guid>();
            }
        }

        public bool ShowAdditionalWaveOnly
        {
            get { return cb_ShowAdditionalWaveOnly.Checked; }
            set { cb_ShowAdditionalWaveOnly.Checked = value; }
        }

        public bool DontShowBlocked
        {
            get { return cb_DontShowBlocked.Checked; }
            set { cb_DontShowBlocked.Checked = value; }
        }

        public DateTime CheckDate
        {
            get { return dtCheckDate.Value; }
            set { dtCheckDate.Value = value; }
        }

        public List<INameEntity<string>> Statuses
        {
            set
            {
                cb_StatusList.Bind(value);
            }
        }

        public List<string> SelectedStatuses
        {
            get
            {
                //Разбиваем список выбранных строк на отдельные статусы.
                var selectedItems = cb_StatusList.Properties.GetCheckedItems().ToString().Split(
                    new char[] { ',' },
                    StringSplitOptions.RemoveEmptyEntries);
                // Entries after the first keep the space that follows each comma, so each one is
                // trimmed; for example "A, B" gives ["A", "B"].
                var shortList = selectedItems.Select(x => x.Trim()).ToList();
                return shortList;
            }
        }

        public List<INameEntity<int>> ParticipiantCategories
        {
            set
            {
                cb_ParticipiantCategory.Bind(value);
            }
        }

        public List<int> ParticipiantCategorySelected
        {
            get
            {
                // The checked values come back as one comma-separated string, so each entry is
                // parsed back to an int; for example "1, 3" gives [1, 3]. Any entry that is not an
                // integer makes int.Parse throw.
                var selecteditem = cb_ParticipiantCategory.Properties.GetCheckedItems().ToString().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                var list = selecteditem.ToList();
                return list.Select(x => int.Parse(x.Trim())).ToList();
            }
        }

        public IList<ReregistrationCheckEntity> ReregistrationList
        {
            // Returns null if nothing is bound or if the data source is some other type.
            get { return gridControlParticipants.DataSource as IList<ReregistrationCheckEntity>; }
            set
            {
                // BeginUpdate and EndUpdate wrap the rebinding so the grid redraws once.
                gridControlParticipants.BeginUpdate();
                gridControlParticipants.DataSource = value;
                gridControlParticipants.EndUpdate();
            }
        }

        public List<ReregistrationCheckEntity> SelectedReregistrationList
        {
            get
            {
                // Only rows that are both marked and editable count. SelectAll(false) clears every
                // row, but marking goes only through SelectAll(true) or a cell click, and both of
                // those paths skip non-editable rows.
                return ReregistrationList != null
                           ? ReregistrationList.Where(x => x.Choose && x.AllowEdit).ToList()
                           : new List<ReregistrationCheckEntity>();
            }
        }

        public bool WithHumanTestOnly
        {
            get
            {
                return cb_WithHumanTestOnly.Checked;
            }
            set
            {
                cb_WithHumanTestOnly.Checked = value;
            }
        }

        public bool WithFbsCertOnly
        {
            get
            {
                return cb_WithFbsCertOnly.Checked;
            }
            set
            {
                cb_WithFbsCertOnly.Checked = value;
            }
        }
        #endregion

        #region События
        /// <summary>
        /// Each event starts with an empty handler, so raising it needs no null check even with no
        /// subscribers; all of them except ShowParticipantInfo are raised with null arguments.
        /// </summary>
        public event EventHandler ShowData = (a, b) => { };
        public event EventHandler Block = (a, b) => { };
        public event EventHandler Unblock = (a,b) =>{};
        public event EventHandler<CustomEventArgsSecondArgument<Guid, Guid>> ShowParticipantInfo =
            (a, b) => { };
        #endregion
        #region Обработчики событий
        private void BtShowClick(object sender, EventArgs e)
        {
            ShowData(this, null);
        }

        private void BtClearFilterClick(object sender, EventArgs e)
        {
            // Each control returns to the same state the constructor and designer give it. Because
            // setting the check boxes raises their CheckedChanged handlers, the final false on the
            // results-system box also disables the status list and the date picker.
            ppeControl1.ClearFilter();
            schoolsSelector.Selections = null;
            schoolsSelector.SetSelectedValue<object>(null);
            cb_ParticipiantCategory.EditValue = null;
            cb_ShowAdditionalWaveOnly.Checked = false;
            cb_DontShowBlocked.Checked = false;
            cb_WithHumanTestOnly.Checked = true;
            cb_WithFbsCertOnly.Checked = false;
            dtCheckDate.Value = DateTime.Now.AddYears(-1);
        }

        private void GridViewParticipantsRowCellClick(object sender, RowCellClickEventArgs e)
        {
            var gridView = gridViewParticipants;
            // The hit test makes sure the click landed in a column of a data row; a negative row
            // handle means a group or other non-data row.
            var info = gridView.CalcHitInfo(e.X, e.Y);
            if (info.Column != null && info.RowHandle >= 0)
            {

                var ent = gridView.GetRow(e.RowHandle) as ReregistrationCheckEntity;
                if (ent != null)
                {
                    if (ent.AllowEdit)
                        gridView.SetRowCellValue(e.RowHandle, gridView.Columns["Choose"], !ent.Choose);
                    else
                    {
                        // A non-zero PlanningCount picks the seating message; otherwise the lock
                        // is put down to existing forms.
                        ToolTipController.DefaultController.ShowHint(ent.PlanningCount != 0
                                                                         ? "Участник участвует в рассадке"
                                                                         : "У участника есть бланки",
                                                                     gridControlParticipants.PointToScreen(new Point(e.X, e.Y)));
                    }
                }
            }
        }

        private void GridViewParticipantsCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            var ent = gridViewParticipants.GetRow(e.RowHandle) as ReregistrationCheckEntity;
            if (ent != null)
            {
                if (!ent.AllowEdit)
                {
                    // Both colours are set so that the two-colour appearance fills each cell of a
                    // locked row with solid red.
                    e.Appearance.BackColor = Color.Red;
                    e.Appearance.BackColor2 = Color.Red;
                }
            }
        }

        private void BtBlockClick(object sender, EventArgs e)
        {
            Block(this, null);
        }

        private void SimpleButton1Click(object sender, EventArgs e)
        {
            Unblock(this, null);
        }

        private void BtParticipantCardClick(object sender, EventArgs e)
        {
            // The focused row is used first; only when no row is focused does the first marked
            // editable row serve as the fallback.
            var selected = gridViewParticipants.GetFocusedRow() as ReregistrationCheckEntity ??
                           (SelectedReregistrationList != null && SelectedReregistrationList.Count > 0 ? SelectedReregistrationList[0] : null);
            if (selected != null)
            {
                // The card event needs the school's Id, so the school code on the row is looked up
                // in RbdSchools.
                var school = RbdSchools.Find(selected.SchoolCode);
                ShowParticipantInfo(this, new CustomEventArgsSecondArgument<Guid, Guid>(selected.ParticipantId, school.Id));
            }
        }

        private void SelectallClick(object sender, EventArgs e)
        {
            SelectAll(true);
        }

        private void UnselectallClick(object sender, EventArgs e)
        {
            SelectAll(false);
        }

        private void SelectAll(bool select)
        {
            var source = gridControlParticipants.DataSource as IList<ReregistrationCheckEntity>;
            if (source != null)
            {
                // Selecting marks only editable rows, keeping the rule that locked rows cannot be
                // chosen, while deselecting clears every row.
                var items = !select ? source.ToList() : source.Where(x => x.AllowEdit).ToList();
                items.ForEach(x => x.Choose = select);
                // The entities are changed directly rather than through the grid, so the grid must
                // be told to reread its data source.
                gridControlParticipants.RefreshDataSource();
            }
        }


        private void CbWithFbsCertOnlyCheckedChanged(object sender, EventArgs e)
        {
            // This handler and the next one together keep at least one of the two result-source
            // boxes checked. For example, unchecking the database box checks this one, and this
            // handler then enables the status list and the date.
            if (!cb_WithFbsCertOnly.Checked)
                cb_WithHumanTestOnly.Checked = true;
            // The status list and the check date are used only for the results-system check, so
            // they are enabled only while it is on.
            cb_StatusList.Enabled = cb_WithFbsCertOnly.Checked;
            dtCheckDate.Enabled = cb_WithFbsCertOnly.Checked;
        }

        private void CbWithHumanTestOnlyCheckedChanged(object sender, EventArgs e)
        {
            if (!cb_WithHumanTestOnly.Checked)
                cb_WithFbsCertOnly.Checked = true;
        }
        #endregion

        private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Exports what the grid currently holds to Excel under the given title.
            ReportingService.ExportGrDtoBaseExcel(gridControlParticipants, "Повторная регистрация учстников");
        }
    }
}
