using System;
using System.Collections.Generic;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting.MVP
{
    /// <summary>
    /// Filter contract for the verification report dialog. Selections are nullable except
    /// SelectedType, so a presenter cannot assume a region, school or wave was picked.
    /// </summary>
    public interface IVerifyReport : IReportView
    {
        Guid? SelectedMoyo { get; set; }
        Guid[] SelectedSchoolIds { get; set; }
        Guid? SelectedAte { get; set; }
        int? SelectedWave { get; set; }
        TestTypeCode SelectedType { get; set; }
        LimitPotencial? IsLimitPotencial { get; set; }
        /// <summary>
        /// набор данных для заполнения элемента управления Waves
        /// </summary>
        List<INameEntity<int>> WavesList { set; }
        /// <summary>
        /// набор данных для заполнения элемента управления TestTypes
        /// </summary>
        List<INameEntity<int>> TestTypesList { set; }
        ReportDataType RerportKind { get; }
        bool OnlyWithExams { get; }
        /// <summary>
        /// Caption, the list setters and HideDocumentAndBirthdayEnabled are write-only, so their
        /// values cannot be read back through this interface.
        /// </summary>
        string Caption { set; }
        Gia SelectedGia { get; }
        /// <summary>
        /// набор данных для заполнения элемента управления GiaList
        /// </summary>
        List<INameEntity<int>> GiaList { set; }
        void SetGiaFilterVisible(bool visible);
        bool HideDocumentAndBirthdayEnabled { set; }
        bool HideDocumentAndBirthday { get; }
    }
}
