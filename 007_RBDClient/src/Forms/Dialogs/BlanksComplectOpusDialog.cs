/*
 * Builds the final-essay version of the participant blanks dialog. On top of the base layout it
 * adds a "Результат" tab that holds a criteria results control, a total label and an oral-form
 * label, and the overridden properties let a presenter fill them.
 */
using System.Windows.Forms;
using DevExpress.XtraTab;
using RBD.Client.Forms.Controls;

namespace RBD.Client.Forms.Dialogs
{
    /// <summary>
    /// Бланки участника итогового сочинения (изложения): к бланкам добавляется вкладка
    /// результата — оценки по критериям, итог и признак устной формы.
    /// </summary>
    public class BlanksComplectOpusDialog : BlanksComplectDialogBase
    {
        private readonly OpusResultsControl _opusResults = new OpusResultsControl { Dock = DockStyle.Fill };
        private readonly Label _mark5 = new Label { Dock = DockStyle.Top, Height = 24 };
        private readonly Label _voiceOvz = new Label { Dock = DockStyle.Top, Height = 24, Text = "Сдавал в устной форме", Visible = false };

        public BlanksComplectOpusDialog()
        {
            var resultsPage = new XtraTabPage { Text = "Результат" };
            resultsPage.Controls.Add(_opusResults);
            // In WinForms the last added control docks first, so _mark5 sits at the very top,
            // _voiceOvz goes under it, and the results control fills what is left.
            resultsPage.Controls.Add(_voiceOvz);
            resultsPage.Controls.Add(_mark5);
            xtraTabControl1.TabPages.Add(resultsPage);
        }

        public override string Mark5StringResult
        {
            set { _mark5.Text = string.Format("Итог: {0}", value); }
        }

        public override IOpusResultsView OpusResults
        {
            get { return _opusResults; }
        }

        public override bool VoiceOvz
        {
            set { _voiceOvz.Visible = value; }
        }
    }
}
