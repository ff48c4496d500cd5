/*
 * A user control shows a pivot grid of participant distribution by school, class and exam, where
 * each cell lists station codes with summed participant counts. Rows assigned through
 * ParticipantsMatrix are also grouped into a per-school lookup, which the display-text, sort,
 * cell-text and tooltip handlers read. Filter events subscribed on Load either raise
 * OnDistributionShow after a valid search, or disable the grid behind an info panel when a filter
 * input changes. Double-clicking a school or class row header opens a detail dialog for that
 * school.
 */
using DevExpress.XtraPivotGrid;
using DevExpress.XtraPivotGrid.ViewInfo;
using PerpetuumSoft.Reporting.DOM;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.Planning.MVP;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.MVP;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using RBD.Client.Domain;
using System.Drawing;

namespace RBD.Client.Forms.Controls.Planning
{
    public partial class ParticipantDistributionPlanControl : Controls.ControlCommon.UserControlPlanning, IParticipantDistributionPlanView
    {
        /// <summary>
        /// Maps each SchoolID to its rows. It is rebuilt on every ParticipantsMatrix assignment.
        /// Handlers index it directly, so every school guid that appears in the grid must be a key.
        /// </summary>
        private Dictionary<Guid, IEnumerable<ClassDistributionEntity>> datasourceBySchool = new Dictionary<Guid, IEnumerable<ClassDistributionEntity>>();
        /// <summary>
        /// Text of the last cell the tooltip was built for. Mouse moves over a cell with the same
        /// text return early and skip the drill-down.
        /// </summary>
        string currentToolTipText = "";

        public ParticipantDistributionPlanControl()
        {
            InitializeComponent();

            Text = "План распределения участников";

            pivotMatrix.FieldValueDisplayText += pivotMatrix_FieldValueDisplayText;
            pivotMatrix.MouseDoubleClick += pivotMatrix_MouseDoubleClick;

            // Filter subscriptions happen on Load. If ExamFilter is null at that point, no filter
            // or checkbox events are handled.
            this.Load += new EventHandler(ParticipantDistributionPlanControl_Load);
        }

        void ParticipantDistributionPlanControl_Load(object sender, EventArgs e)
        {
            //Подписка на предметы
            if (ExamFilter != null)
            {
                // A search needs at least one exam; otherwise it warns and leaves the grid as it
                // is. On success it hides the info panel, re-enables the grid and raises
                // OnDistributionShow with null event args.
                ExamFilter.OnSearch += (a,b) =>
                    {
                        if (ExamFilter == null) return;

                        if (ExamFilter.Exams.Length == 0)
                        {
                            XtraMessageBox.Show(this, "Необходимо выбрать экзамен", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }

                        pn_info.Visible = false;
                        pivotMatrix.Enabled = true;
                        
                        OnDistributionShow(this, null);
                    };
                ExamFilter.OnClear += ExamFilter_OnClear;                
                // Subject, area and special-seats changes all do the same thing: the
                // FilterStateChange message fills the control and the grid stays disabled until
                // the next successful search.
                ExamFilter.OnSubjectChange += (a,b) =>
                    {
                        l_info.Text = FilterStateChange;
                        pn_info.Visible = true;
                        pn_info.Dock = DockStyle.Fill;
                        pivotMatrix.Enabled = false;
                    };               
                ExamFilter.OnGovernmentAreaChange += (a, b) =>
                {
                    l_info.Text = FilterStateChange;
                    pn_info.Visible = true;
                    pn_info.Dock = DockStyle.Fill;
                    pivotMatrix.Enabled = false;
                };
                cb_speicialSeats.CheckedChanged += (a, b) =>
                {
                    l_info.Text = FilterStateChange;
                    pn_info.Visible = true;
                    pn_info.Dock = DockStyle.Fill;
                    pivotMatrix.Enabled = false;
                };
            }
        }

        /// <summary>
        /// Unchecking the box here raises CheckedChanged if it was checked, so clearing also brings
        /// up the info panel.
        /// </summary>
        void ExamFilter_OnClear(object sender, EventArgs e)
        {
            cb_speicialSeats.Checked = false;
            pivotMatrix.DataSource = null;
        }

        public IList<ClassDistributionEntity> ParticipantsMatrix
        {
            set
            {
                // For rows with SchoolIDs A, A, B, the keys are A and B, and A maps to two rows.
                // Each value is a deferred Where over the assigned list, so it is evaluated again
                // on every lookup.
                datasourceBySchool = value.Select(x => x.SchoolID).Distinct().ToDictionary(x => x, y => value.Where(z => z.SchoolID == y));
                pivotMatrix.DataSource = value;
                pivotMatrix.CollapseAllRows();
            }
        }

        public bool SpecialSeatsOnly 
        {
            get
            {
                return cb_speicialSeats.Checked;
            }
            set
            {
                cb_speicialSeats.Checked = value;
            }
        }

        /// <summary>
        /// The empty delegate lets the search handler invoke the event without a null check.
        /// </summary>
        public event EventHandler OnDistributionShow = delegate { };

        private void pivotMatrix_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (ExamFilter == null)
                return;

            PivotGridHitInfo hitInfo = this.pivotMatrix.CalcHitInfo(e.Location);
            // Only clicks on row field-value headers proceed; data cells and column headers are
            // ignored.
            if (hitInfo.ValueInfo != null && hitInfo.ValueInfo.FieldCellViewInfo != null && hitInfo.ValueInfo.FieldCellViewInfo.RowField != null)
            {
                Guid? schoolid = null;
                string classname = string.Empty;

                if (hitInfo.ValueInfo.FieldCellViewInfo.RowField.FieldName == "Class")
                {
                    // For a class header, the school is read from the first higher-level row
                    // field, which is treated as the SchoolID level.
                    var school = hitInfo.ValueInfo.GetHigherLevelFieldValue(hitInfo.ValueInfo.GetHigherLevelFields()[0]);
                    
                    schoolid = new Guid(school.ToString());
                    if (hitInfo.ValueInfo.Value != null)
                        classname = hitInfo.ValueInfo.Value.ToString();
                }
                
                // A school header leaves classname empty, so the dialog receives the whole school
                // with no class.
                if (hitInfo.ValueInfo.FieldCellViewInfo.RowField.FieldName == "SchoolID")
                {
                    schoolid = new Guid( (hitInfo.ValueInfo.FieldCellViewInfo as PivotFieldsAreaCellViewInfoBase).Value.ToString() );
                }

                if (schoolid != null)
                {
                    var planDialog = new ParticipantDistributionPlanDialogPresenter(typeof(ParticipantDistributionPlanDialog));
                    planDialog.ShowForm(this, schoolid.Value, classname, SpecialSeatsOnly, ExamFilter);
                }
            }
        }

        /// <summary>
        /// SchoolID values arrive as guid text and are replaced by the SchoolCodeName of that
        /// school's first row. Total and other non-value rows show "Всего".
        /// </summary>
        private void pivotMatrix_FieldValueDisplayText(object sender, PivotFieldDisplayTextEventArgs e)
        {
            if (e.Field != null)
            {
                switch (e.Field.FieldName)
                {
                    case "SchoolID":
                        if (e.ValueType == PivotGridValueType.Value)
                        {
                            Guid schoolID = new Guid(e.DisplayText);
                            ClassDistributionEntity result = datasourceBySchool[schoolID].FirstOrDefault();
                            if (result != null)
                            {
                                e.DisplayText = result.SchoolCodeName;
                            }
                        }
                        else
                        {
                            e.DisplayText = "Всего";
                        }
                        break;
                    // A numeric exam id is resolved through DatExams to its subject code name.
                    // Text that does not parse as an int is left unchanged.
                    case "ExamGlobalID":
                        int examId = 0;
                        if (int.TryParse(e.DisplayText, out examId))
                            e.DisplayText = DatExams.Find(examId).SubjectCode.SubjectCodeName;
                        break;
                }
            }
            
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ReportingService.ExportGrDtoBaseExcel(pivotMatrix, "План распределения участников");
        }

        private void pivotMatrix_MouseMove(object sender, MouseEventArgs e)
        {
            Point pt = new Point(e.X, e.Y);
            PivotGridHitInfo hitInfo = this.pivotMatrix.CalcHitInfo(pt);

            if (hitInfo.CellInfo != null)
            {
                if (currentToolTipText == hitInfo.CellInfo.DisplayText) return;
                currentToolTipText = hitInfo.CellInfo.DisplayText;

                // Reads the underlying rows behind the hovered cell. Each StationCode is listed
                // once, in first-seen order, as a bold code followed by the station name.
                PivotDrillDownDataSource source = hitInfo.CellInfo.CreateDrillDownDataSource();
                StringBuilder result = new StringBuilder();
                List<Object> unique = new List<object>();
                for (int i = 0; i < source.RowCount; i++)
                {
                    if (!unique.Contains(source[i]["StationCode"]))
                    {
                        result.AppendLine(String.Format("<b>{0}</b> - {1}", source[i]["StationCode"], source[i]["StationName"]));
                        unique.Add(source[i]["StationCode"]);
                    }
                }
                
                // The old hint is always hidden. A new hint is shown at the screen position only
                // when at least one station was found.
                toolTipController1.HideHint();
                if (result.Length > 0)
                {
                    toolTipController1.ShowHint(result.ToString(), pivotMatrix.PointToScreen(pt));
                }

            }            
        }

        /// <summary>
        /// Orders schools by numeric SchoolCode instead of guid text. With codes 12 and 7, Result
        /// is 1, so the school with code 7 sorts first. Equal codes yield 0.
        /// </summary>
        private void pivotMatrix_CustomFieldSort(object sender, PivotGridCustomFieldSortEventArgs e)
        {
            if (e.Field.FieldName == "SchoolID")
            {
                int sch1 = datasourceBySchool[new Guid(e.Value1.ToString())].FirstOrDefault().SchoolCode,
                    sch2 = datasourceBySchool[new Guid(e.Value2.ToString())].FirstOrDefault().SchoolCode;
                e.Handled = true;

                if (sch1 > sch2) e.Result = 1;
                else if (Convert.ToInt32(sch1) == Convert.ToInt32(sch2)) e.Result = Comparer<int>.Default.Compare(Convert.ToInt32(sch1), Convert.ToInt32(sch2));
                else e.Result = -1;
            }
        }

        private void pivotMatrix_CustomCellDisplayText(object sender, PivotCellDisplayTextEventArgs e)
        {
            // The first row field is taken as the school guid. Cells with no row fields, or with
            // no column field, keep their default text.
            if (e.GetRowFields().Length == 0) return;
            Guid id = new Guid(e.GetFieldValue(e.GetRowFields()[0], e.RowIndex).ToString());
            IEnumerable<ClassDistributionEntity> cdl = null;
            if (e.ColumnField == null) return;
            // Only ExamGlobalID (int) and ExamDate (string) column fields are handled. Any other
            // column field leaves cdl null and the text unchanged.
            if (e.ColumnField.FieldName == "ExamGlobalID")
            {
                int exam = (int)e.GetFieldValue(e.ColumnField, e.ColumnIndex);
                cdl = datasourceBySchool[id].Where(x => x.ExamGlobalID == exam);
            }
            else if (e.ColumnField.FieldName == "ExamDate")
            {
                string examDate = (string)e.GetFieldValue(e.ColumnField, e.ColumnIndex);
                cdl = datasourceBySchool[id].Where(x => x.ExamDate == examDate);
            }
            if (cdl == null) return;
            // When a second row field exists, its value is treated as the class name and the rows
            // are narrowed to that class.
            if (e.GetRowFields().Length > 1)
            {
                object classname = e.GetFieldValue(e.GetRowFields()[1], e.RowIndex);
                cdl = cdl.Where(x => x.Class == classname.ToString());
            }
            // Counts are summed per station, in order of first appearance. Rows for station 101
            // with pCount 3 and 2, plus station 205 with pCount 1, display as "101(5),205(1)".
            var r = cdl.GroupBy(v => new { v.StationCode }).Select(g => new { g.Key.StationCode, Sum = g.Sum(z => z.pCount) });            
            e.DisplayText = String.Join(",", r.Select(x => String.Format("{0}({1})", x.StationCode, x.Sum)).ToArray());            
        }
    }
}
