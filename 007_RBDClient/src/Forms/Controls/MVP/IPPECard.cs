/*
 * Station card view for StationsEntity records, stacking the shared card interfaces with key
 * sensitivity. It carries the station's region, MOYO, area, school and government links,
 * auditorium and participant lists, volume counts, station-type and capability flags, the exam and
 * wave selection, and worker lists. Events report user requests such as refreshing auditoriums,
 * deleting a group, changing home or NCP flags, cancelling export and unappointing workers; the
 * presenter answers through Rebuild, UpdateRowGrid and RecalcAuditoriumsData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using RBD.Client.Common.Entity;
using RBD.Client.Common.Entity.StationEntities;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;
using RBD.Common.Enums;
using RBD.Common.EventArgs;
using RBD.Common.Interfaces;

namespace RBD.Client.Forms.Controls.MVP
{
    public interface IPPECard : IViewSbor, IControlMode, IShowMessage, IFilterControl, ITabPageControl, ISourceControl<StationsEntity>, IKeySensitivityControl
    {
        int? RegionNumber { get; set; }
        Guid? MOYONumber { get; set; }
        /// <summary>
        /// Area, government and school each pair a Guid selection with a write-only
        /// INameEntity&lt;Guid&gt;.
        /// </summary>
        INameEntity<Guid> AreaName { set; }
        System.Guid SelectedArea { get; set; }
        IList<AuditoryEntity> AuditoriumsList { get; set; }
        StationParticipantEntity[] StationParticipants { set; }
        List<INameEntity<Guid>> PCentersList { set; }
        Guid? SelectedPCenter { get; set; }
        System.Guid SelectedGovernment { get; set; }
        INameEntity<Guid> GovernmentName { set; }

        int StationCode { get; set; }
        string StationName { get; set; }
        System.Guid? SelectedSchool { get; set; }
        INameEntity<Guid> SchoolName { set; }
        System.Guid StationId { get; set; }
        /// <summary>
        /// Volume is read-write while the verbal volume, the verbal and limit-potential auditorium
        /// counts and the verbal place count are write-only, so the view only shows them.
        /// </summary>
        int Volume { get; set; }
        int VerbalVolume { set; }
        bool IsNCP { get; set; }
        bool IsTOM { get; set; }
        bool IsHomePPE { get; set; }
        bool IsFarawayPPE { get; set; }
        bool IsBackingPPe { get; set; }
        bool VideoControl { get; set; }
        bool IsOfflineStaffAuditory { get; set; }
        bool IsJailPpe { get; set; }
        bool IsHospitalPpe { get; set; }
        bool IsStandardVerbal { set; }
        bool IsLab { set; }
        bool CanPrintEvvetia { get; set; }
        bool CanScan { get; set; }
        bool CanUseEge { get; set; }
        bool CanUseGve { get; set; }
        bool CanUseNationalLanguageAndLiterature { get; set; }
        bool ShowBlockedByDate { get; set; }
        string StationAddress { get; set; }
        string StaffAuditoryName { get; set; }
        int StaffAuditoryCode { get; set; }
        string Phones { get; set; }
        string Mails { get; set; }
        int AuditoriumsCountNeeded { get; set; }
        int VerbalAuditoriumsCountNeeded { set; }
        int LimitPotencialAuditoriumsCountNeeded { set; }
        List<INameEntity<int>> WavesList { set; }
        /// <summary>
        /// ExamSelected gives one exam and SelectedExams every chosen one; date and wave are
        /// read-only.
        /// </summary>
        DatExams ExamSelected { get; }
        DatExams[] SelectedExams { get; }
        string SelectedDate { get; }
        int? SelectedWave { get; }
        /// <summary>
        /// Three worker lists: all workers (write-only), workers on the exam (read-write) and the
        /// current selection (read-only).
        /// </summary>
        List<PPEWorkerEntity> StationWorkers { set; }
        List<PPEWorkerEntity> StationWorkersOnExam { get; set; }
        List<PPEWorkerEntity> SelectedStationWorkers { get; }
        bool AllowDeleteAuditory { get; set; }
        bool LockExamDate { set; }
        bool LockCode { get; set; }
        bool LockedToChange { get; set; }

        event EventHandler<CustomEventArgs<Guid>> OnRefreshAuditoriums;
        event EventHandler<CustomEventArgs<Guid>> OnSchoolAddressChoose;
        event EventHandler<CustomEventArgs<Guid[]>> OnDeleteGroup;
        event EventHandler<CustomEventArgs<StationFlags>> OnChangeHomeNCP;
        event EventHandler OnSetFarawayPPE;
        event EventHandler OnCheckUnblockedStations;
        /// <summary>
        /// CancelEventArgs lets a handler set Cancel to veto the pending change.
        /// </summary>
        event EventHandler<CancelEventArgs> OnChangingPPEatHome;
        event EventHandler<CancelEventArgs> OnChangingOO;
        /// <summary>
        /// Passes station Guids and a set of dates to the export cancellation handler.
        /// </summary>
        event Action<Guid[], HashSet<DateTime>> OnCancelExport;
        event Action<StationsEntity> OnUnappointWorkers;
        event EventHandler ShowLocks;
        event EventHandler OnAddressEdit;
        List<INameEntity<int>> TimeZoneList { set; }
        int? SelectedTimeZone { get; set; }
        /// <summary>
        /// Carries the selected exams and the station together as one key-value pair.
        /// </summary>
        event Action<KeyValuePair<DatExams[], StationsEntity>> OnUnappointWorkersOnExamCommon;
        event EventHandler OnAddStationOu;
        event Action<bool> OnShowBlockedByDate;

        void Rebuild(Guid stationId);
        void UpdateRowGrid(StationsEntity row);
        void RecalcAuditoriumsData();
        int VerbalPlaceCount { set; }
        int RowCount { get; }
    }
}
