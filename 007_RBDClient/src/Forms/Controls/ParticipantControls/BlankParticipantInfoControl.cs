/*
 * Read-only panel showing a participant on a blank: name, document series and number, and sex.
 * AddField places the fields, and write-only properties fill them; sex arrives as a Gender value
 * and is shown as text.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.ParticipantControls
{
    /// <summary>
    /// Участник на бланке: ФИО, серия и номер документа, пол. Только для чтения.
    /// </summary>
    public class BlankParticipantInfoControl : XtraUserControl
    {
        private readonly TextEdit tbFio;
        private readonly TextEdit tbDocSeries;
        private readonly TextEdit tbDocNumber;
        private readonly TextEdit tbSex;

        public BlankParticipantInfoControl()
        {
            tbFio = AddField("ФИО:", 0, 0, 450);
            tbDocSeries = AddField("Серия:", 0, 1, 120);
            tbDocNumber = AddField("Номер:", 1, 1, 120);
            tbSex = AddField("Пол:", 0, 2, 120);
            Size = new Size(544, 79);
        }

        /// <summary>
        /// Same grid as the exam header but with 260-pixel columns: the document number (column 1,
        /// row 1) gets its label at (260, 28) and its editor at (344, 28).
        /// </summary>
        private TextEdit AddField(string caption, int column, int row, int width)
        {
            var left = column * 260;
            var top = 2 + row * 26;
            Controls.Add(new Label { Text = caption, AutoSize = false, TextAlign = ContentAlignment.MiddleLeft, Location = new Point(left, top), Size = new Size(80, 20) });
            var edit = new TextEdit { Location = new Point(left + 84, top), Width = width };
            edit.Properties.ReadOnly = true;
            Controls.Add(edit);
            return edit;
        }

        public string FIO
        {
            set { tbFio.Text = value; }
        }

        public string DocSeries
        {
            set { tbDocSeries.Text = value; }
        }

        public string DocNumber
        {
            set { tbDocNumber.Text = value; }
        }

        public Gender ParticipantSex
        {
            set
            {
                // Male and Female map to the Russian words for them; any other Gender value clears
                // the box.
                tbSex.Text = value == Gender.Male ? "Мужской" : value == Gender.Female ? "Женский" : string.Empty;
            }
        }
    }
}
