using System;
using RBD.Client.MVP;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting.FormatControl.MVP
{
    /// <summary>
    /// Duplicate worker report; each true flag adds a match rule, as in IParticipantDublication.
    /// </summary>
    public interface ISWorkerDublicationReport : IReportView, IView
    {
        Nullable<Guid> SelectedGovernment { get; set; }

        Nullable<Guid> SelectedSchool { get; set; }

        Nullable<int> SelectedRegion { get; set; }

        /// <summary>
        /// Проверка по ФИО и серии и номеру документа
        /// </summary>
        bool FIODoc { get; set; }

        /// <summary>
        /// Проверка по типу документа
        /// </summary>
        bool TypeDoc { get; set; }
        /// <summary>
        /// Matches on full name together with code.
        /// </summary>
        bool FIOCode { get; set; }
        /// <summary>
        /// Matches on full name and birth year only, which is looser than a full date.
        /// </summary>
        bool FIOBirthYear { get; set; }
        /// <summary>
        /// Ignores whitespace when comparing values.
        /// </summary>
        bool WithoutWhiteSpaces { get; set; }
        /// <summary>
        /// Merges characters before comparing values.
        /// </summary>
        bool CharMerge { get; set; }
    }
}
