/*
 * Lays out a results grid above a detail panel in a horizontal split. The grid is read-only and
 * shows a footer count under the name column. The presenter supplies the detail view through
 * SetDetailControl, reads the current row through SelectedRow, and calls SetupGridControl to
 * choose the mark columns for the exam kind.
 */
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls
{
    ///<summary>
    /// Панель просмотра результатов участников: список результатов и под ним детализация
    /// выбранного результата, которую задаёт презентер.
    ///</summary>
    public class ParticipantsAnswersControl : UserControlBasePager, IParticipantAnswers
    {
        private SplitContainer splitContainer1;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private GridColumn SchoolColumn;
        private GridColumn StationColumn;
        private GridColumn FioColumn;
        private GridColumn DocumentColumn;
        private GridColumn Exam;
        private GridColumn Status;
        private GridColumn PrimaryMark;
        private GridColumn Mark100;
        private GridColumn Mark5;
        private DevExpress.XtraEditors.PanelControl detailContainer;

        public ParticipantsAnswersControl()
        {
            InitializeComponent();
            SetupControls(gridControl1);
        }

        public override void SubscribeToEvents()
        {
            base.SubscribeToEvents();
            Toolbar.SetAction(ContentToolbarActions.Search, ToolbarSearch);
            Toolbar.AddGroupAction(ContentToolbarActions.ColumnSelector, string.Empty, null);
        }

        public ParticipantAnswerMain SelectedRow
        {
            // Never null: with no selection, or a selection of another type, an empty
            // ParticipantAnswerMain comes back.
            get { return (SelectedObject as ParticipantAnswerMain) ?? new ParticipantAnswerMain(); }
        }

        public void SetDetailControl(Control control)
        {
            // Any previous detail control is removed first, so the panel holds one control at a
            // time.
            detailContainer.Controls.Clear();
            control.Dock = DockStyle.Fill;
            detailContainer.Controls.Add(control);
        }

        /// <summary>
        /// The essay is graded pass/fail and shows its result instead of the marks; the other
        /// kinds show the primary mark with the 100-point mark (ЕГЭ) or the 5-point mark.
        /// </summary>
        public void SetupGridControl(TestTypeCode testTypeCode)
        {
            var opus = testTypeCode == TestTypeCode.Opus;
            PrimaryMark.Visible = !opus;
            Mark100.Visible = !opus && testTypeCode == TestTypeCode.Ege;
            // Mark5 visibility is simply the opposite of Mark100. For the essay Mark100 is off, so
            // Mark5 is on and carries the result.
            Mark5.Visible = !Mark100.Visible;
            // Field and caption are reset on every call, so switching from the essay back to
            // another kind rebinds the column to Mark5.
            Mark5.FieldName = opus ? "OpusResultName" : "Mark5";
            Mark5.Caption = opus ? "Результат" : "Отметка";
        }

        private static GridColumn Column(string name, string caption, string field, int index, int width)
        {
            // Every column starts visible at the given position; SetupGridControl later hides some
            // of them.
            return new GridColumn { Name = name, Caption = caption, FieldName = field, Visible = true, VisibleIndex = index, Width = width };
        }

        private void InitializeComponent()
        {
            splitContainer1 = new SplitContainer();
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            detailContainer = new DevExpress.XtraEditors.PanelControl();
            SchoolColumn = Column("SchoolColumn", "Код ОО", "SchoolCode", 0, 60);
            StationColumn = Column("StationColumn", "Код ППЭ", "StationCode", 1, 60);
            FioColumn = Column("FioColumn", "ФИО", "Fio", 2, 180);
            DocumentColumn = Column("DocumentColumn", "Документ", "Document", 3, 120);
            Exam = Column("Exam", "Экзамен", "ExamName", 4, 180);
            Status = Column("Status", "Статус", "ProcessConditionName", 5, 150);
            PrimaryMark = Column("PrimaryMark", "Первичный балл", "PrimaryMark", 6, 80);
            Mark100 = Column("Mark100", "Тестовый балл", "Mark100", 7, 80);
            Mark5 = Column("Mark5", "Отметка", "Mark5", 8, 80);
            FioColumn.SummaryItem.DisplayFormat = "Кол-во результатов: {0}";
            FioColumn.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            FioColumn.SummaryItem.FieldName = "PagerCount";

            splitContainer1.SuspendLayout();
            SuspendLayout();
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Orientation = Orientation.Horizontal;
            splitContainer1.Panel1.Controls.Add(gridControl1);
            splitContainer1.Panel2.Controls.Add(detailContainer);
            splitContainer1.Size = new System.Drawing.Size(900, 507);
            splitContainer1.SplitterDistance = 260;

            gridControl1.Dock = DockStyle.Fill;
            gridControl1.MainView = gridView1;
            gridControl1.Name = "gridControl1";
            gridControl1.UseEmbeddedNavigator = true;
            gridControl1.EmbeddedNavigator.TextStringFormat = "Записей с {0} по {1}";
            gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView1 });

            gridView1.GridControl = gridControl1;
            gridView1.Name = "gridView1";
            gridView1.Columns.AddRange(new[] { SchoolColumn, StationColumn, FioColumn, DocumentColumn, Exam, Status, PrimaryMark, Mark100, Mark5 });
            gridView1.OptionsBehavior.Editable = false;
            gridView1.OptionsView.ShowFooter = true;
            gridView1.OptionsView.ShowGroupPanel = false;

            detailContainer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            detailContainer.Dock = DockStyle.Fill;
            detailContainer.Name = "detailContainer";

            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(splitContainer1);
            MinimumSize = new System.Drawing.Size(900, 0);
            Name = "ParticipantsAnswersControl";
            Size = new System.Drawing.Size(900, 507);
            splitContainer1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
