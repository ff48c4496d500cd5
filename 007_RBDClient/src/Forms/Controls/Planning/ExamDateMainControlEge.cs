/*
 * Sets the caption of the ExamDateMainControl base, hides label2, comboMain2 and checkEdit3, and
 * makes it 115 pixels narrower.
 */
namespace RBD.Client.Forms.Controls.Planning
{
    public class ExamDateMainControlEge : ExamDateMainControl
    {
        public ExamDateMainControlEge()
        {
            Text = "Расписание ГИА";
            label2.Visible = comboMain2.Visible = checkEdit3.Visible = false;
            Width -= 115;
        }
    }
}
