/*
 * Report view contract filtered by exam, government, area and school, with nullable IsOvz and
 * LimitPotencial filters that this contract only lets the presenter read.
 */
using System;
using RBD.Client.MVP;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting.MVP
{
    public interface IParticipantSpecConditionReport : IReportView, IView
    {
        Nullable<int> SelectedExam { get; set; }

        Nullable<bool> IsOvz { get; }

        Nullable<Guid> SelectedGovernment { get; set; }

        Nullable<Guid> SelectedArea { get; set; }

        Nullable<Guid> SelectedSchool { get; set; }

        Nullable<LimitPotencial> LimitPotencial { get; }
    }
}
