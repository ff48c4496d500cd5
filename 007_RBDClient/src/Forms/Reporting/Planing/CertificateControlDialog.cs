using System.Drawing;
using System.Windows.Forms;
using RBD.Client.Forms.Reporting.Planing.MVP;

namespace RBD.Client.Forms.Reporting.Planing
{
    /// <summary>
    /// K-11 filter dialog (ISWorkerPlanReport, as CertificateControlPresenter asks it): the PL-06 filters
    /// (stage, exam date, MSU, grouping) and whether the members' passport data is filled in.
    /// </summary>
    public class CertificateControlDialog : SWorkerPlanDialog, ISWorkerPlanReport
    {
        private readonly CheckBox documentFill;

        public CertificateControlDialog()
        {
            Text = "К-11 Контроль сертификатов членов ГЭК";
            // A row above the report buttons, below the filter box.
            documentFill = new CheckBox { Text = "Выводить паспортные данные", Dock = DockStyle.Bottom, Height = 24, Padding = new Padding(20, 0, 0, 0), Name = "documentFill" };
            ClientSize = new Size(ClientSize.Width, ClientSize.Height + 2 * documentFill.Height);
            Controls.Add(documentFill);
            Controls.SetChildIndex(documentFill, 0);
        }

        bool ISWorkerPlanReport.IsDocumentFill
        {
            get { return documentFill.Checked; }
        }
    }
}
