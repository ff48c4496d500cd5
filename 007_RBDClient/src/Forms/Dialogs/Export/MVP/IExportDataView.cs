/*
 * View contract for the export data dialog. The presenter fills ExamDates and ExportEntityList,
 * then reads the Path, the selected dates and the selected data ids. On OnExportBegin it reports
 * the result back through ExportSussecc or ExportError.
 */
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.MVP;
using RBD.Common.Enums;
using RBD.Common.EventArgs;
using System;
using System.Collections.Generic;

namespace RBD.Client.Forms.Dialogs.Export.MVP
{
    public interface IExportDataView : IView
    {
        string Path
        {
            get;
        }

        List<Guid> DataSelected
        {
            get;
            set;
        }

        ExportDataType ExportType
        {
            get;
            set;
        }

        bool CheckSeat
        {
            get;
        }

        event EventHandler OnExportBegin;

        /// <summary>
        /// The payload carries the Guid of the item to unlock.
        /// </summary>
        event EventHandler<CustomEventArgs<Guid>> OnUnlock;

        List<string> SelectedDates { get; }
        List<INameEntity<string>> ExamDates { set; }

        /// <summary>
        /// Success and error are separate callbacks, so the presenter calls exactly one of them per
        /// export attempt.
        /// </summary>
        void ExportSussecc();

        void ExportError();

        RbdBinding<ExportEntity> ExportEntityList
        {
            set;
        }
    }
}
