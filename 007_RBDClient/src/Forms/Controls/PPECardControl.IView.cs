/*
 * Exposes the control's own Enabled flag and Load event through IView by explicit implementation,
 * forwarding each to the base control members.
 */
using System;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Controls
{
    public partial class PPECardControl : UserControlSbor, IPPECard
    {
        bool IView.Enabled
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }
        /// <summary>
        /// Handlers attach to the control's own Load event, so they run when it loads.
        /// </summary>
        event EventHandler IView.Load
        {
            add { Load += value; }
            remove { Load -= value; }
        }
    }
}
