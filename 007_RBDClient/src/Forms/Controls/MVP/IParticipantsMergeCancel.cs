/*
 * Defines a view for undoing merges: it shows counts, exposes two delete options and raises a
 * restore event.
 */
using System;
using RBD.Client.MVP;
using RBD.Common.EventArgs;

namespace RBD.Client.Forms.Controls.MVP{

    public interface IParticipantsMergeCancel:IView
    {
        int TotalCount { set; }
        /// <summary>
        /// The only count that can also be read back.
        /// </summary>
        int WithDoublesCount { get; set; }
        int DoublesCount { set; }
        Boolean IsSchoolsDelete { get; }
        Boolean IsExamsDelete { get; }
        event EventHandler OnRestore;

    }
}
