/*
 * Schedule view contract: the caller reads the exam filter and an IgnoreDates flag, handles
 * OnShow, and writes the resulting StationSheduleEntity array.
 */
using System;
using RBD.Client.MVP;
using RBD.Client.Common.Entity;

namespace RBD.Client.Forms.Controls.Planning.MVP
{
    public interface IPPEScheduleControl : IView
    {
        IExamMainControl ExamFilter
        {
            get;
        }

        Boolean IgnoreDates
        {
            get;
        }

        StationSheduleEntity[] DataSource
        {
            set;
        }

        event EventHandler OnShow;
    }
}
