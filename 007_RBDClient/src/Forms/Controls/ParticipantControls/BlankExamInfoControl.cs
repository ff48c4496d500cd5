/*
 * Read-only header panel for a blank, with five captioned text boxes for exam, school code,
 * station code, room number and barcode. AddField places them on a fixed grid, and write-only
 * properties fill them.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace RBD.Client.Forms.Controls.ParticipantControls
{
    /// <summary>
    /// Шапка бланка: экзамен, код ОО, код ППЭ, номер аудитории, штрих-код. Только для чтения.
    /// </summary>
    public class BlankExamInfoControl : XtraUserControl
    {
        private readonly TextEdit tbExam;
        private readonly TextEdit tbSchoolCode;
        private readonly TextEdit tbStationCode;
        private readonly TextEdit tbAudNum;
        private readonly TextEdit tbBarCode;

        public BlankExamInfoControl()
        {
            tbExam = AddField("Экзамен:", 0, 0, 400);
            tbSchoolCode = AddField("Код ОО:", 0, 1, 120);
            tbStationCode = AddField("Код ППЭ:", 1, 1, 120);
            tbAudNum = AddField("Аудитория:", 0, 2, 120);
            tbBarCode = AddField("Штрих-код:", 1, 2, 120);
            // The size fits the widest row: the exam box starts at x 84 and is 400 wide, ending at
            // 484 of 493.
            Size = new Size(493, 79);
        }

        /// <summary>
        /// Places a caption label and a read-only editor in a cell of a grid with 250-pixel columns
        /// and 26-pixel rows; for column 1, row 2 the label sits at (250, 54) and the editor at
        /// (334, 54).
        /// </summary>
        private TextEdit AddField(string caption, int column, int row, int width)
        {
            var left = column * 250;
            var top = 2 + row * 26;
            Controls.Add(new Label { Text = caption, AutoSize = false, TextAlign = ContentAlignment.MiddleLeft, Location = new Point(left, top), Size = new Size(80, 20) });
            var edit = new TextEdit { Location = new Point(left + 84, top), Width = width };
            edit.Properties.ReadOnly = true;
            Controls.Add(edit);
            return edit;
        }

        /// <summary>
        /// The properties only set text; values cannot be read back through this control.
        /// </summary>
        public string Exam
        {
            set { tbExam.Text = value; }
        }

        public string SchoolCode
        {
            set { tbSchoolCode.Text = value; }
        }

        public string StationCode
        {
            set { tbStationCode.Text = value; }
        }

        public string AudNum
        {
            set { tbAudNum.Text = value; }
        }

        public string BarCode
        {
            set { tbBarCode.Text = value; }
        }
    }
}
