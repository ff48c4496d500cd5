/*
 * View contract for filtering participants by code, name, document, deletion and duplicate flags,
 * and one subject.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Common.Entity;
using RBD.Client.MVP;
using RBD.Common.EventArgs;

namespace RBD.Client.Forms.Dialogs.MVP
{
    public interface IParticipantFilterDialog : IView
    {
        string Code { get; set; }
        string YOCode { get; set; }
        string FIO { get; set; }
        string DocSeries { get; set; }
        string DocNumber { get; set; }
        bool DelOnly { get; set; }
        bool HasDouble { get; set; }
        List<INameEntity<int>> SubjList { set; }
        /// <summary>
        /// A single nullable subject id, where null means any subject.
        /// </summary>
        int? SubjSelected { get; set; }
        /// <summary>
        /// All criteria as one object; Find passes the same type back.
        /// </summary>
        FilterVals vals { get; set; }
        event EventHandler CancelEvent;
        event EventHandler<CustomEventArgs<FilterVals>> Find;
    }
}
