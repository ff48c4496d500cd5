using System;
using System.ComponentModel;
using System.Windows.Forms;
using RBD.Client.MVP;
using RBD.Client.Services;

namespace RBD.Client.Forms.Controls.MVP
{
    /// <summary>
    /// Настройки приложения: пул печати бланков и проверка двусторонней печати (конфигурация
    /// клиента), модель экзамена по химии (показывается, только когда контроль лабораторий включен).
    /// </summary>
    public class AppSettingsViewPresenter : Presenter<IAppSettingsView, UserControl>
    {
        public AppSettingsViewPresenter(Type form) : base(form)
        {
            View.Load += View_Load;
            View.OnSave += View_OnSave;
        }

        void View_Load(object sender, EventArgs e)
        {
            View.ValuePrintPull = ServicesPresenter.ConfigService.PrintPullValue;
            View.NotDuplexPrintCheck = ServicesPresenter.ConfigService.NotDuplexPrintCheck;
            View.OpusPrintSettingsVisisble(true);

            View.СhemicalLabControl = RbdSettings.ChemicalLabControl;
            View.ChemicalLabControlVisisble(RbdSettings.ChemicalLabControl);
            // The save button stays available: it also saves the print settings.
            View.ChemicalLabControlEnabled(true);
            // Asked only once the stored model is shown: the editor raises EditValueChanging for a
            // value set in code too, and the initial value is no change of the user's.
            View.OnChemicalLabControlChanging += View_OnChemicalLabControlChanging;
        }

        void View_OnChemicalLabControlChanging(object sender, CancelEventArgs e)
        {
            e.Cancel = !View.ShowConfirmMessage("Изменить модель проведения экзамена по химии?", "Подтверждение");
        }

        void View_OnSave(object sender, EventArgs e)
        {
            ServicesPresenter.ConfigService.PrintPullValue = View.ValuePrintPull;
            ServicesPresenter.ConfigService.NotDuplexPrintCheck = View.NotDuplexPrintCheck;
            View.ShowInfoMessage("Настройки сохранены", "Настройки");
        }
    }
}
