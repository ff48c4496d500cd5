/*
 * Shows printed certificates in a paged grid, with a two-tab panel beneath it. The "Свидетельство"
 * tab lists the details of one certificate as caption–value rows, and the "Баллы" tab lists marks
 * by subject. The write-only setters of IParticipantsCerts fill the value labels and the marks
 * table. SelectedRow reads the grid selection back. The constructor builds every control first and
 * only then hands the tab control and the grid to SetupControls.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTab;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Consolidation;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls
{
    ///<summary>
    /// Панель просмотра напечатанных свидетельств: список и под ним вкладки «Свидетельство»
    /// (сведения выбранного свидетельства) и «Баллы» (баллы по предметам).
    ///</summary>
    public class ParticipantsCertsControl : UserControlBasePager, IParticipantsCerts
    {
        private SplitContainer splitContainer1;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private XtraTabControl tabControl;
        private XtraTabPage certPage;
        private XtraTabPage marksPage;
        private TableLayoutPanel certInfo;
        private DataGridView marksGrid;
        /// <summary>
        /// Value labels built by Field in InitializeComponent, one per row of certInfo; the
        /// matching setters below write into them.
        /// </summary>
        private Label schoolCode, areaCode, fio, docSeries, docNumber, licenseNumber, wave, probableNumber, printDate, reasonPrint;

        public ParticipantsCertsControl()
        {
            InitializeComponent();
            // Needs the controls that InitializeComponent has just created; before that,
            // tabControl and gridControl1 are still null.
            SetupControls(tabControl, gridControl1);
        }

        public override void SubscribeToEvents()
        {
            base.SubscribeToEvents();
            // The base subscriptions run first; this adds the search action and a column-selector
            // group action with an empty caption and no handler.
            Toolbar.SetAction(ContentToolbarActions.Search, ToolbarSearch);
            Toolbar.AddGroupAction(ContentToolbarActions.ColumnSelector, string.Empty, null);
        }

        public ParticipantCertMain SelectedRow
        {
            // If nothing is selected, or the selection is not a ParticipantCertMain, this falls
            // back to ParticipantCertMain.NullObject instead of null.
            get { return (SelectedObject as ParticipantCertMain) ?? ParticipantCertMain.NullObject; }
        }

        /// <summary>
        /// The integer codes are shown through ToString with no formatting.
        /// </summary>
        public int SchoolCode { set { schoolCode.Text = value.ToString(); } }
        public int AreaCode { set { areaCode.Text = value.ToString(); } }
        public string FIO { set { fio.Text = value; } }
        public string DocSeries { set { docSeries.Text = value; } }
        public string DocNumber { set { docNumber.Text = value; } }
        public string LicenseNumber { set { licenseNumber.Text = value; } }
        public string Wave { set { wave.Text = value; } }
        public string ProbableNumber { set { probableNumber.Text = value; } }
        public string PrintDate { set { printDate.Text = value; } }
        public string ReasonPrint { set { reasonPrint.Text = value; } }

        public PrnfCertificatePrintMainMarks[] CertMarksList
        {
            set
            {
                // The old rows are cleared first, so each assignment replaces the marks table
                // instead of appending to it.
                marksGrid.Rows.Clear();
                // A null array counts as no marks. Rows are sorted by subject code, and a mark
                // with no subject sorts as code 0. For example, codes 5, none and 2 come out as
                // none, 2, 5, and the subject-less row shows an empty subject name.
                foreach (var mark in (value ?? new PrnfCertificatePrintMainMarks[0]).OrderBy(x => x.SubjectCode == null ? 0 : x.SubjectCode.SubjectCode))
                    marksGrid.Rows.Add(mark.SubjectCode == null ? string.Empty : mark.SubjectCode.SubjectName, mark.Mark100);
            }
        }

        /// <summary>
        /// Builds one visible grid column from its name, caption, bound field, visible position and
        /// width.
        /// </summary>
        private static GridColumn Column(string name, string caption, string field, int index, int width)
        {
            return new GridColumn { Name = name, Caption = caption, FieldName = field, Visible = true, VisibleIndex = index, Width = width };
        }

        /// <summary>
        /// Adds one caption–value row to certInfo and returns the value label. RowCount++ yields
        /// the old count, so the first call fills row 0 and leaves RowCount at 1.
        /// </summary>
        private Label Field(string caption)
        {
            var value = new Label { AutoSize = true };
            var row = certInfo.RowCount++;
            certInfo.Controls.Add(new Label { Text = caption, AutoSize = true }, 0, row);
            certInfo.Controls.Add(value, 1, row);
            return value;
        }

        /// <summary>
        /// certInfo must be created before the Field calls, because each call adds a row to it. The
        /// ФИО column gets a custom footer summary bound to PagerCount and formatted as a
        /// certificate count.
        /// </summary>
        private void InitializeComponent()
        {
            splitContainer1 = new SplitContainer();
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            tabControl = new XtraTabControl();
            certPage = new XtraTabPage { Text = "Свидетельство", Name = "certPage" };
            marksPage = new XtraTabPage { Text = "Баллы", Name = "marksPage" };
            certInfo = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8), AutoScroll = true };
            marksGrid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            marksGrid.Columns.Add("subject", "Предмет");
            marksGrid.Columns.Add("mark", "Балл");

            schoolCode = Field("Код ОО");
            areaCode = Field("Код АТЕ");
            fio = Field("ФИО");
            docSeries = Field("Серия документа");
            docNumber = Field("Номер документа");
            licenseNumber = Field("Номер свидетельства");
            wave = Field("Этап");
            probableNumber = Field("Типографский номер");
            printDate = Field("Дата печати");
            reasonPrint = Field("Причина печати");

            var fioColumn = Column("FioColumn", "ФИО", "Fio", 2, 180);
            fioColumn.SummaryItem.DisplayFormat = "Кол-во свидетельств: {0}";
            fioColumn.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            fioColumn.SummaryItem.FieldName = "PagerCount";

            splitContainer1.SuspendLayout();
            SuspendLayout();
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Orientation = Orientation.Horizontal;
            splitContainer1.Panel1.Controls.Add(gridControl1);
            splitContainer1.Panel2.Controls.Add(tabControl);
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
            gridView1.Columns.AddRange(new[]
            {
                Column("SchoolColumn", "Код ОО", "SchoolCode", 0, 60),
                Column("AreaColumn", "Код АТЕ", "AreaCode", 1, 60),
                fioColumn,
                Column("DocumentColumn", "Документ", "Document", 3, 120),
                Column("LicenseNumberColumn", "Номер свидетельства", "LicenseNumber", 4, 120),
                Column("ProbableNumberColumn", "Типографский номер", "ProbableNumber", 5, 100),
                Column("PrintTimeColumn", "Дата печати", "PrintTimeS", 6, 90),
                Column("ReasonPrintColumn", "Причина печати", "ReasonPrintS", 7, 150)
            });
            gridView1.OptionsBehavior.Editable = false;
            gridView1.OptionsView.ShowFooter = true;
            gridView1.OptionsView.ShowGroupPanel = false;

            certPage.Controls.Add(certInfo);
            marksPage.Controls.Add(marksGrid);
            tabControl.Dock = DockStyle.Fill;
            tabControl.TabPages.AddRange(new[] { certPage, marksPage });

            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(splitContainer1);
            MinimumSize = new System.Drawing.Size(900, 0);
            Name = "ParticipantsCertsControl";
            Size = new System.Drawing.Size(900, 507);
            splitContainer1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
