using RBD.Client.Forms.Reporting.MVP;

namespace RBD.Client.Forms.Reporting
{
    /// <summary>
    /// K-10 filter (IControlVerbalPlaningWokerAndAuditoriums, as ControlVerbalPlaningWokerAndAuditoriumsPresenter asks
    /// it): the K-03 filters (exam, municipality or district, grouping) under the K-10 caption.
    /// </summary>
    public class ControlVerbalPlaningWokerAndAuditoriumsDialog : RoomControlReportDialog, IControlVerbalPlaningWokerAndAuditoriums
    {
        public ControlVerbalPlaningWokerAndAuditoriumsDialog()
        {
            Text = "К-10 Контроль назначения работников и аудиторий на устную часть экзамена";
        }
    }
}
