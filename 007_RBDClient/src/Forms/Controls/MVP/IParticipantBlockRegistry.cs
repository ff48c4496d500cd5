/*
 * Defines a view that shows participant counts and raises block and release events, with reason
 * text read back.
 */
using System;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Controls.MVP
{
    public interface IParticipantBlockRegistry : IView
    {
        int Total { set; }
        int Blocked { set; }
        int Seated { set; }
        int Exported { set; }
        int Blanks { set; }
        /// <summary>
        /// Reason and InitReason are get-only, so a handler reads the text from the view.
        /// </summary>
        String Reason { get; }
        String InitReason { get; }

        event EventHandler OnBlock;
        event EventHandler OnReleaseBlock;
    }
}
