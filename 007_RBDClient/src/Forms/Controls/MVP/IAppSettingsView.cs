/*
 * Application settings view for report generator, lab control and print options, saved through
 * OnSave. OnChemicalLabControlChanging uses CancelEventHandler, so a handler can set Cancel to
 * veto the lab-control change.
 */
using System.ComponentModel;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Controls.MVP
{
    public interface IAppSettingsView : IShowMessage, IView
    {
        bool NewMachineReportGenerator { get; set; }
        bool СhemicalLabControl { get; set; }

        event System.EventHandler OnSave;
        event CancelEventHandler OnChemicalLabControlChanging;

        void ChemicalLabControlVisisble(bool visible);
        void ChemicalLabControlEnabled(bool enabled);
        int ValuePrintPull { get; set; }
        bool NotDuplexPrintCheck { get; set; }
        void OpusPrintSettingsVisisble(bool visible);
    }
}
