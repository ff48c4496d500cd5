/*
 * Defines the participant card view. It edits one RbdParticipants at a time inside a paged,
 * filterable grid. It inherits the additional flags, the Opus lists and the Opus info members, and
 * adds identity fields, exam and station lists, lock states, blocking and GIA controls. Lookup
 * lists are mostly set-only, while selections and card fields are get/set. User actions come back
 * as events, some as EventHandler with typed CustomEventArgs and some as Action delegates with no
 * sender.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Common;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;
using RBD.Common.Enums;
using RBD.Common.EventArgs;
using RBD.Common.Interfaces;

namespace RBD.Client.Forms.Controls.MVP
{
    /// <summary>
    /// Because IParticipantAdditional, IParticipantOpus and IParticipantOpusInfo are included,
    /// their members are part of every IParticipants implementation.
    /// </summary>
    public interface IParticipants : IViewSbor, IControlMode, IShowMessage, IFilterControl,
        ITabPageControl, ISourceControl<RbdParticipants>, IPageControl, IParticipantAdditional,
        IParticipantOpus, IParticipantOpusInfo
    {
        void SelectRow(RbdParticipants row);
        /// <summary>
        /// Declared as an Action, so a subscriber receives only the
        /// CustomHandlerOutValue&lt;RbdParticipants, bool&gt; argument and never a sender.
        /// </summary>
        event Action<CustomHandlerOutValue<RbdParticipants, bool>> OnCheckCompare;
        bool IsSchoolChange{ get; }
        void ApplyAnotherSchoolLogic();
        /// <summary>
        /// RegionInDb and RegionNumber are separate nullable values, so a stored region and an
        /// edited region can differ.
        /// </summary>
        Int32? RegionInDb { get; set; }
        Boolean DeletedOnly { get; set; }
        Int32? RegionNumber { get; set; }
        Guid? MOYONumber { get; set; }
        Guid? OYNumber { get; set; }
        IList<SubjectExamEntity> OriginalExamEntityList { get; set; }
        ParticipantDublicationItemExt[] DoublesList { get; set; }
        Boolean FromAnotherSchool { get; set; }
        Boolean IsVirtualSchool { get; set; }
        /// <summary>
        /// Mirrors the IParticipantOpus pattern: the full station list can be assigned, while the
        /// selected subset below is get-only.
        /// </summary>
        List<StationExamSubjectEntity> ParticipantExamsOnStation { get; set; }

        List<StationExamSubjectEntity> SelectedParticipantExamsOnStation { get; }

        Guid? ParticipantId { get; set; }
        String ParticipantCode { get; set; }
        String Surname { get; set; }
        String ParticipantName { get; set; }
        String SecondName { get; set; }
        String DocumentSeries { get; set; }
        String SnilsNumber { get; set; }
        String DocumentNumber { get; set; }
        Gender? Sex { get; set; }
        /// <summary>
        /// These two are non-nullable enums, unlike Sex, so they always hold some member value.
        /// </summary>
        LimitPotencial LimitPotencialTypeSelected { get; set; }
        GiaAccept GiaResultSelected { get; set; }
        String PClass { get; set; }
        DateTime? BirthDay { get; set; }
        List<INameEntity<Int32>> DocumentType { get; set; }
        List<INameEntity<Int32>> CitizenshipParticipant { get; set; }
        
        /// <summary>
        /// Get-only binding, so callers edit the rows it holds but cannot swap the binding itself.
        /// </summary>
        RbdBinding<SubjectExamEntity> SubjectsExamsList { get; }
        List<EnumDescription> GenderTypes { set; }
        /// <summary>
        /// This set-only RegionList hides the get-only one from IParticipantOpusInfo; through an
        /// IParticipants reference only the setter is visible.
        /// </summary>
        List<INameEntity<Int32>> RegionList { set; }
        Int32? SelectedRegion { get; set; }
        List<INameEntity<Int32>> ParticipiantCategories { set; }
        List<INameEntity<Int32>> EducationForms { set; }
        Int32? ParticipiantCategorySelected { get; set; }
        Int32? EducationFormSelected { get; set; }
        Guid? OutcomingSchool { get; set; }
        Guid? SchoolsSelected { get; set; }
        Guid[] SchoolParticipantsIds { get; set; }
        Int32? DocumentTypeSelected { get; set; }
        Int32 CitizenshipSelected { get; set; }
        /// <summary>
        /// Short and profiling subject choices are separate Int32 sequences, each readable and
        /// writable.
        /// </summary>
        IEnumerable<Int32> ShortSubjectsSelected { get; set; }
        IEnumerable<Int32> ProfilingSubjectsSelected { get; set; }
        IEnumerable<SubjectExamEntity> SubjectExamEntityList { get; set; }

        IList<SheetComlpectEntity> SheetBlanks { get; set; }
        IList<ParticipantCertEntity> Certs { get; set; }
        Boolean IsLoading { get; set; }
        IList<ParticipantAppels> Apells { get; set; }
        void CategoryAuthoSelect();
        Boolean GiaResultReadonly { set; }
        IList<AnswersMain> Answers { get; set; }
        void UpdateRowGrid(RbdParticipants row);
        void UpdateExamCount(Guid[] participantId);
        event EventHandler OnShowDropoutParticipants;
        event EventHandler OnDublicateFilter;
        event EventHandler OnFindByCSVFilter;
        event EventHandler OnCheckUnblockedParticipants;
        /// <summary>
        /// OnCancelAppointment, OnRestore and the print events each carry one Guid, while
        /// OnRestoreItems carries a List&lt;Guid&gt; for several rows.
        /// </summary>
        event EventHandler<CustomEventArgs<Guid>>  OnCancelAppointment;
        event EventHandler<CustomEventArgs<Guid[]>> OnDeleteGroup;
        event EventHandler<CustomEventArgs<Guid>> OnRestore;
        event EventHandler<CustomEventArgs<List<Guid>>> OnRestoreItems;
        /// <summary>
        /// Carries two Guids in one argument object.
        /// </summary>
        event EventHandler<CustomEventArgsSecondArgument<Guid, Guid>> OnOpenCard;
        event EventHandler<CustomEventArgs<Guid>> OnPrintPass;
        event EventHandler<CustomEventArgs<Guid>> OnPrintOpusPass;
        event EventHandler ParticipantCategoyChanged;
        event EventHandler<CustomEventArgs<Boolean>> OnParticipantDoublesOpen;
        /// <summary>
        /// An Action with two arrays: Guids and Int32 codes passed together without an EventArgs
        /// wrapper.
        /// </summary>
        event Action<Guid[], Int32[]> OnCancelStationAppoint;
        event EventHandler OnShowExamDecisions;
        event EventHandler ShowLocks;
        /// <summary>
        /// Typed LockType rather than Boolean, unlike IsParticipantLockedToChange below.
        /// </summary>
        LockType IsParticipantSubjectsLocked { get; set; }
        LockType IsParticipantProfSubjectsLocked { get; set; }
        Boolean IsParticipantLockedToChange { get; set; }
        Boolean IsParticipantSchoolLockedToChange { set; }
        bool GiaLastYearEnabled { set; }
        Boolean Blocked { get; set; }
        /// <summary>
        /// BlockedDate is set-only while BlockedReason is get/set, so only the reason can be read
        /// back.
        /// </summary>
        DateTime? BlockedDate { set; }
        String BlockedReason { get; set; }
        Boolean BlockedDisable { set; }
        event EventHandler Refresh;
        
        Boolean GiaVisible { set; }
        Boolean SecondWaveControlVisible { set; }
        void ChangeExamType(Gia examType);

        /// <summary>
        /// Get-only list of the rows currently selected in the grid.
        /// </summary>
        List<RbdParticipants> SelectedItems { get; }

        /// <summary>
        /// The new modifier hides an inherited SetPager member, so this IPager declaration is the
        /// one seen through IParticipants.
        /// </summary>
        new FormCommon.IPager SetPager { get; set; }
        Boolean GiaAllowed { get; set; }
        Boolean IsChangeGiaLock { set; }

        Gia Gia { get; set; }
        Boolean VisibleExamOnStationPage { set; }
        
        /// <summary>
        /// Redeclares the IParticipantOpusInfo member with the same signature, so one public
        /// property in an implementation can serve both.
        /// </summary>
        String SchoolOutcomingName { get; set; }
        String Comment { get; set; }

        event EventHandler<Controls.ParticipantControls.GiaEventArgs> OnGiaChanged;
        /// <summary>
        /// An Action that passes the new GiaAccept value straight to the handler.
        /// </summary>
        event Action<GiaAccept> OnGiaAcceptChanged;
        event EventHandler OnGiaTypeChanged;
        event EventHandler<CustomEventArgs<SchoolExamSubjectEntity>> OnChooseParticipantOpusSchool;
        event EventHandler<CustomEventArgs<ChoosingOpusDate>> OnChoosingParticipantOpusSchool;

        /// <summary>
        /// Uses the DevExpress ChangingEventArgs, which carries the old and new values and lets a
        /// handler cancel the change.
        /// </summary>
        event EventHandler<DevExpress.XtraEditors.Controls.ChangingEventArgs> OnChangingGiaAllowed;
        /// <summary>
        /// Carries the StationExamSubjectEntity to appoint.
        /// </summary>
        event EventHandler<CustomEventArgs<StationExamSubjectEntity>> OpenSingleAppoint;
        void SetStatusColumnVisiblity(Boolean show);

        ParticipantOvzInfo OvzInfo { get; set; }

        /// <summary>
        /// Заполняет контрол согласования результата ОПУС
        /// </summary>
        /// <param name="value">Экземпляр класса с данными для контрола согласования результата ОПУС</param>
        RBD.Client.Domain.Consolidation.MarksQueries.OpusExamResult OpusExamResult { set; }

        /// <summary>
        /// Same signature as in IParticipantOpusInfo, so both are satisfied by a single property.
        /// </summary>
        Int32 SelectedRegionAnother { get; set; }
        Boolean ParticipantExamDecisionsVisible { get; set; }
        void AfterSingleAppoint();
    }
}
