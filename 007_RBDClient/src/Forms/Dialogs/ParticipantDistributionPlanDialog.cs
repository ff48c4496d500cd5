/*
 * Shows a read-only pivot of participant distribution rows: participant code and full name make up
 * the rows, exam date and subject make up the columns, and each cell holds the station code. Data
 * comes in only through the ParticipantsMatrix setter, and the pivot grid does all grouping and
 * summarising itself.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data.PivotGrid;
using DevExpress.XtraPivotGrid;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.FormCommon;

namespace RBD.Client.Forms.Dialogs
{
    /// <summary>
    /// План распределения участников (IParticipantDistributionPlanDialog): участники класса по
    /// строкам, экзамены (дата, предмет) по колонкам, в ячейке — код ППЭ, куда участник
    /// распределён на экзамен.
    /// </summary>
    public class ParticipantDistributionPlanDialog : RbdForm, IParticipantDistributionPlanDialog
    {
        /// <summary>
        /// Filling control. It is added before the bottom button panel, so WinForms docks the panel
        /// first and the grid takes the space that is left.
        /// </summary>
        private readonly PivotGridControl _matrix = new PivotGridControl { Dock = DockStyle.Fill };

        public ParticipantDistributionPlanDialog()
        {
            Text = "План распределения участников";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(900, 500);
            MinimizeBox = false;
            ShowInTaskbar = false;

            // Field names must match properties of ParticipantDistributionEntity. A data cell
            // always shows an aggregate, and Max is used for the station code. With one row per
            // participant and exam, the cell shows that row's code. If two rows fall into the same
            // date and subject cell, only the larger value is shown.
            _matrix.Fields.AddRange(new[]
                {
                    new PivotGridField { FieldName = "ParticipantCode", Caption = "Код участника", Area = PivotArea.RowArea, AreaIndex = 0 },
                    new PivotGridField { FieldName = "ParticipantFIO", Caption = "ФИО", Area = PivotArea.RowArea, AreaIndex = 1 },
                    new PivotGridField { FieldName = "ExamDate", Caption = "Дата", Area = PivotArea.ColumnArea, AreaIndex = 0 },
                    new PivotGridField { FieldName = "SubjName", Caption = "Предмет", Area = PivotArea.ColumnArea, AreaIndex = 1 },
                    new PivotGridField { FieldName = "StationCode", Caption = "ППЭ", Area = PivotArea.DataArea, AreaIndex = 0, SummaryType = PivotSummaryType.Max }
                });

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            var close = new Button { Text = "Закрыть", AutoSize = true, DialogResult = DialogResult.Cancel };
            buttons.Controls.Add(close);

            Controls.Add(_matrix);
            Controls.Add(buttons);
            // Esc presses the close button, which closes the dialog with Cancel.
            CancelButton = close;
        }

        public IList<ParticipantDistributionEntity> ParticipantsMatrix
        {
            set { _matrix.DataSource = value; }
        }
    }
}
