/*
 * View contract for assigning auditoriums to an exam at one station. It keeps three parallel
 * grids: general, execution and preparation. Each grid is filled by its own DataBind method, and
 * only its edited rows come back through the matching ChangedList getter. The presenter
 * recalculates totals on RecalcTotal, navigates with Previus/Next, saves, and asks whether exam
 * entities are locked. Bunches are handled through BunchListView and its add events.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Common.Entity;
using RBD.Common.Enums;
using RBD.Client.MVP;
using RBD.Common.EventArgs;
using RBD.Client.Forms.Controls.Planning.VoiceAuditoriumAppointments;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Common.Interfaces;
using RBD.Client.Forms.Dialogs.Export;

namespace RBD.Client.Forms.Dialogs.MVP
{
    public interface IAuditoriumsAppointmentDialog : IView, ILockPlanning, IShowMessage
    {
        int StationCode { set; }
        string StageName { set; }
        string StationName { set; }
        string SubjectName { set; }
        string ExamDate { set; }
        string LabelInfo { set; }
        List<AuditoryTotals> SetAuditoryTotals { set; }
        /// <summary>
        /// Exam ids as a set, so an id appears at most once.
        /// </summary>
        HashSet<int> Exams { get; set; }

        /// <summary>
        /// Each DataBind variant feeds one grid; read back that grid's edits from the ChangedList
        /// with the same suffix.
        /// </summary>
        void DataBind( List<AuditoriumsAppointmentOnExam> datasourse );
        void DataBindExecute( List<AuditoriumsAppointmentOnExam> datasourse );
        void DataBindPrepare( List<AuditoriumsAppointmentOnExam> source );

        IEnumerable<AuditoriumsAppointmentOnExam> ChangedList { get; }
        IEnumerable<AuditoriumsAppointmentOnExam> ChangedListExecute { get; }
        IEnumerable<AuditoriumsAppointmentOnExam> ChangedListPrepare { get; }

        /// <summary>
        /// Set by the presenter, for example cleared after a successful save; SetChangeGroupsFlag
        /// flags group changes separately.
        /// </summary>
        bool HasChange { get; set; }
        bool IsStationLock { get; set; }
        void SetupControl(GiaForm giaForm);
        bool LimitAuditoriumsOnly { set; }
        bool ShowExamFormat { set; }

        event Action RecalcTotal;

        event EventHandler Previus;
        event EventHandler Next;
        event EventHandler Save;
        event EventHandler OnUpdate;
        event EventHandler OnAutoAppointBunches;

        /// <summary>
        /// Raised so the presenter can answer through the event args whether an exam entity is
        /// locked.
        /// </summary>
        event EventHandler<QueryIsLockExamEntityEventArgs> OnQueryIsLockExamEntity;
        /// <summary>
        /// Marks whether group-level changes are pending, apart from HasChange.
        /// </summary>
        void SetChangeGroupsFlag( bool hasChanges );

        /// <summary>
        /// Nested view for auditorium bunches; OnBunchAdd and OnBunchLimitAdd add ordinary and
        /// limited bunches.
        /// </summary>
        IAuditoriumBunchListView BunchListView { get; }

        event EventHandler OnBunchAdd;
        event EventHandler OnBunchLimitAdd;
        event EventHandler<ValidateEventArgs> OnValidate;
    }
}
