/*
 * Report view contract filtered by exam, MOYO and ATE, with nullable undivided-only, double
 * grouping and OUDetailed switches plus a plain NotEmpty flag.
 */
using System;
using RBD.Client.MVP;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting.MVP
{
    public interface IDistributedControlReport : IReportView, IView
    {
        Nullable<int> SelectedExam { get; set; }

        Nullable<Guid> SelectedMoyo { get; set; }

        Nullable<Guid> SelectedAte { get; set; }

        Nullable<bool> UndividedOnly { get; set; }

        ReportDataType RerportKind { get; }

        Nullable<bool> DoubleGroup { get; set; }

        Nullable<bool> OUDetailed { get; set; }

        bool NotEmpty { get; set; }
    }
}
