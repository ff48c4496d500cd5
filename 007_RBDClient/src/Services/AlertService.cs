/*
 * Pops up a DevExpress alert over a form and can forward a click on it to a caller's handler.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars.Alerter;

namespace RBD.Client.Services
{
    class AlertService : IAlertService
    {
        public void ShowAlert(Form owner, string caption, string text, EventHandler handler) {
            var ac = new AlertControl(owner.Container);
            
            ac.Show(owner, caption, text);

            // The click subscription closes the alert form before calling handler.
            if (handler != null) ac.AlertClick += (s, e) => { e.AlertForm.Close(); handler(s, e); };
        }
    }
}
