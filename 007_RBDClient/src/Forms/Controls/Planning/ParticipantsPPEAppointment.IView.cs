using System;

using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.Planning.MVP;
using RBD.Common.Interfaces;

namespace RBD.Client.Forms.Controls.Planning {

    /// <summary>  
    /// Интерфейс пользователя для: Распределение участников по ППЭ
    /// </summary>
    public partial class ParticipantsPPEAppointment : UserControlPlanning, IParticipantsPPEAppointment, RBD.Client.MVP.IView, ILockPlanning, IShowMessage {
        #region Properties

        // переопределено из интерфейса IView, из-за конфликта имен
        bool RBD.Client.MVP.IView.Enabled {
            // The explicit implementation forwards to the control's own Enabled, so disabling
            // through the view interface disables this control and all its child controls.
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }
        // переопределено из интерфейса IView, из-за конфликта имен
        event EventHandler RBD.Client.MVP.IView.Load {
            // Subscribers attached through the view interface are added to the control's own Load
            // event, so they run when the control is first shown.
            add { Load += value; }
            remove { Load -= value; }
        }

        #endregion
    }
}
