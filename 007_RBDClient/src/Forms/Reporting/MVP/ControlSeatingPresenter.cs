using System;
using System.Windows.Forms;
using RBD.Client.Common.Entity.Reporting.StationsReport;
using RBD.Client.MVP;
using RBD.Client.Services.Reporting;

namespace RBD.Client.Forms.Reporting.MVP
{
    /// <summary>
    /// Отчет «Контроль рассадки» по итогам автоматической рассадки: параметры рассадки и ППЭ с
    /// распределенными и рассаженными участниками; просмотр и сохранение в файл.
    /// </summary>
    public class ControlSeatingPresenter : Presenter<IControlSeating, Form>
    {
        private const string ReportName = "ControlSeatingReport";

        private readonly ControlSeating _controlSeating;

        public ControlSeatingPresenter(Type form, ControlSeating controlSeating)
            : base(form)
        {
            _controlSeating = controlSeating;
            View.OnShow += (s, e) => Prepare().ShowReport(ReportName, CurrentView);
            View.OnSave += (s, e) => Prepare().LoadReport(ReportName).ExportReport(ReportName);
        }

        /// <summary>
        /// The seating parameters go in as one object, the stations as the report's rows.
        /// </summary>
        private ReportingService Prepare()
        {
            return new ReportingService()
                .AddDataSource("ControlSeating", _controlSeating)
                .AddDataSource("Stations", _controlSeating.Stations);
        }
    }
}
