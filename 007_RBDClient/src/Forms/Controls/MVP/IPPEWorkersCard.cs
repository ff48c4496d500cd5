/*
 * Defines the view contract for a worker card that edits one PPEWorkerCardEntity at a time inside
 * a paged, filterable grid. Code driving the view fills lookup lists through set-only properties
 * and then reads and writes the card fields through get/set properties. The view reports user
 * actions through events, most of them plain EventHandler with no payload. WorkerExams and
 * WorkerHolidays expose nested views that can be reached through this card but not replaced.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.MVP;
using RBD.Common.Enums;
using RBD.Common.EventArgs;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Common.Interfaces;

namespace RBD.Client.Forms.Controls.MVP
{
    /// <summary>
    /// Because IPageControl is included, the worker grid is paged through the same Pager,
    /// OnPageChange and OnPagerSizeChange members as the other paged views.
    /// </summary>
    public interface IPPEWorkersCard : IViewSbor, IControlMode, IShowMessage, IFilterControl,
        ITabPageControl, ISourceControl<PPEWorkerCardEntity>, IPageControl
    {
        /// <summary>
        /// Set-only, so the card shows this value but cannot be asked for it.
        /// </summary>
        INameEntity<Guid> GovernmentName { set; }
        IWorkerExams WorkerExams { get; }
        IWorkerHolidays WorkerHolidays { get; }
        /// <summary>
        /// PPEName can only be written, while SelectedStation below has the same Guid[] type and
        /// can also be read back.
        /// </summary>
        Guid[] PPEName { set; }
        Int32? RegionNumber { get; set; }
        Guid? MOYONumber { get; set; }
        Int32? StationWorkerCode { get; set; }
        String Surname { get; set; }
        String WorkerName { get; set; }
        String SecondName { get; set; }
        String DocumentSeries { get; set; }
        String DocumentNumber { get; set; }
        Gender? Sex { get; set; }
        /// <summary>
        /// BirthYear is a plain Int32 and, like Seniority, cannot report a missing value as null
        /// the way the nullable codes can.
        /// </summary>
        Int32 BirthYear { get; set; }
        Guid? SelectedGovernment { get; set; }
        Guid[] SelectedStation { get; set; }
        String SchoolPosition { get; set; }
        String NotSchoolJob { get; set; }
        Guid? SelectedSchool { get; set; }
        String SchoolName { set; }
        Boolean WorkedInSchool { get; set; }
        Int32 Seniority { get; set; }
        Int32? PrecendingYear { get; set; }
        Boolean CertificateExist { get; set; }
        String CertificateSubject { get; set; }
        String TokenSerial { get; set; }
        String CertificateStatusName { get; set; }
        Boolean NoSubjects { get; set; }
        /// <summary>
        /// These lookup lists are set-only; a choice comes back through a separate nullable Int32
        /// property, so null there means nothing is selected.
        /// </summary>
        List<INameEntity<Int32>> WorkerPositions { set; }
        List<INameEntity<Int32>> WorkerRoles { set; }
        List<INameEntity<Int32>> EducationTypes { set; }
        List<EnumDescription> GenderTypes { set; }
        Int32? SelectedDocumentType { get; set; }
        IEnumerable<Int32> SubjectsSelected { get; set; }
        String SWorkerCategory { get; set; }
        Int32? EducationTypeSelected { get; set; }
        Int32? SelectedWorkerPosition { get; set; }
        Int32? SelectedWorkerRole { get; set; }
        /// <summary>
        /// Unlike the other lookup lists, DocumentTypes can also be read back.
        /// </summary>
        List<INameEntity<Int32>> DocumentTypes { get; set; }
        Boolean FioEnabled { set; }


        /// <summary>
        /// Plain EventHandler events carry no payload, so a handler has to read whatever it needs
        /// from the view's properties.
        /// </summary>
        event EventHandler OnDublicateFilter;
        /// <summary>
        /// The Guid array travels inside CustomEventArgs, so a handler does not depend on the
        /// grid's current selection.
        /// </summary>
        event EventHandler<CustomEventArgs<Guid[]>> OnDeleteGroup;
        event EventHandler ShowLocks;
        event EventHandler OnWorkerPositionChanged;
        event EventHandler Refresh;

        /// <summary>
        /// Takes a single entity, so one grid row can be refreshed without rebinding the whole
        /// source.
        /// </summary>
        void UpdateRowGrid(PPEWorkerCardEntity row);
        Boolean IsStationWorkerLockedToChange { get; set; }
        Boolean IsWorkerFioLocked { get; set; }

        /// <summary>
        /// Правила редактирования школ
        /// </summary>
        /// <param name="entity">лист редактирования</param>
        bool SchoolEditRule(PPEWorkerCardEntity entity);

        /// <summary>
        /// Set-only visibility switch, so its current state cannot be read back.
        /// </summary>
        Boolean WorkPanelVisible { set; }
        /// <summary>
        /// AutoBindPpe is paired with AutoBindPpeChanged, which lets the caller react when the
        /// value changes.
        /// </summary>
        Boolean AutoBindPpeVisible { get; set; }
        Boolean AutoBindPpe { get; set; }
        event EventHandler AutoBindPpeChanged;
        Boolean StationsSelectorEnabled { get; set; }
        event EventHandler OnAccreditationClick;
        event EventHandler OnHolidaysAdd;
        event EventHandler<CustomEventArgs<Guid[]>> OnCertificatesIssuance;
        Boolean IsNeedCertificate { get; set; }
        Boolean IsGveWorker { get; set; }
        String Mails { get; set; }
        String Phones { get; set; }
        Boolean IsTrainingComplete { get; set; }
        String Snils { get; set; }
    }
}
