/*
 * View contract for filtering PPE workers by code, education organization codes, workplace, name,
 * subjects and positions.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Common.Entity;
using RBD.Client.MVP;
using RBD.Common.EventArgs;

namespace RBD.Client.Forms.Dialogs.MVP
{
    public interface IPPEWFilterDialog : IView
    {
        /// <summary>
        /// Nullable codes let the view report no value at all, as distinct from 0.
        /// </summary>
        int? Code { get; set; }
        int? MOYOCode { get; set; }
        int? YOCode { get; set; }
        string Workplace { get; set; }
        string FIO { get; set; }
        bool LastY { get; set; }

        List<INameEntity<int>> SubjList { set; }
        List<int> SubjSelected { get; set; }

        List<INameEntity<int>> PositionList { set; }
        List<int> PositionSelected { get; set; }
        /// <summary>
        /// All criteria as one object; Find passes the same type to the presenter.
        /// </summary>
        PPEWFilterVals vals { get; set; }

        event EventHandler CancelEvent;
        event EventHandler<CustomEventArgs<PPEWFilterVals>> Find;
    }
}
