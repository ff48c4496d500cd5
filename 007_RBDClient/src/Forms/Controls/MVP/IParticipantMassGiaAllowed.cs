/*
 * Defines a view with a message display and two events, one for setting GIA allowed and one for
 * setting it not allowed.
 */
using System;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Controls.MVP
{
    public interface IParticipantMassGiaAllowed : IView, IShowMessage
    {
        event EventHandler OnGiaAllowed;
        event EventHandler OnGiaNotAllowed;
        
    }
}
