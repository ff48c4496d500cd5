    /*
     * Export dialog view: when the view raises OnExport, the presenter reads the chosen filters,
     * the target path and the mode flag.
     */
    using System;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Reporting.MVP
{
    public interface IExportTokenOgeDialog : IView, IShowMessage
    {
        Guid? SelectedMoyo { get; }
        Guid? SelectedAte { get; }
        Guid[] SelectedStations { get; }

        string ExportPath { get; }
        bool ForValnoren { get; }
        event EventHandler OnExport;
    }
}
