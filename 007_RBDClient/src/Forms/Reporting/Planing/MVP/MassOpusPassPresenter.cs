/*
 * Takes a form type and participant list, but its constructor keeps neither and does nothing.
 */
using System;
using System.Collections.Generic;

namespace RBD.Client.Forms.Reporting.Planing.MVP
{
    public class MassOpusPassPresenter
    {
        public MassOpusPassPresenter(Type form, List<Domain.RbdParticipants> participants)
        {
        }
    }
}
