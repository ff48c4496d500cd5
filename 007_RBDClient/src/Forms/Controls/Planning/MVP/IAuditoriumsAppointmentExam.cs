/*
 * View contract for auditorium appointment. The caller reads the exam filter, option flags, the
 * current index and the selected appointments, writes need and appointed totals, and steps through
 * records with GetNextRecord. Events ask for search, deletion, reload, applying one
 * AuditoriumExamsApointmentEntity or applying automatically. Locking members come from
 * ILockPlanning and from LockExamDate.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Common.Entity;
using RBD.Common.EventArgs;
using RBD.Common.Enums;
using RBD.Client.MVP;
using RBD.Common.Interfaces;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.Planning.MVP.PPEAppointmentCalculation;

namespace RBD.Client.Forms.Controls.Planning.MVP
{
    public interface IAuditoriumsAppointmentExam : IView, ILockPlanning, IShowMessage
    {
        #region Свойства

        IExamMainControl ExamFilter
        {
            get;
        }

        int ReservedParticipants
        {
            get;
            set;
        }

        int PlacesReservedTotal
        {
            get;
            set;
        }

        /// <summary>
        /// These four verbal totals are write-only counts pushed into the view, while the two
        /// reserved counts above can also be read back.
        /// </summary>
        int ExecuteVerbalPlaceAppointedTotal
        {
            set;
        }

        int PrepareVerbalPlaceAppointedTotal
        {
            set;
        }

        int ExecuteVerbalPlaceNeedTotal
        {
            set;
        }

        int PrepareVerbalPlaceNeedTotal
        {
            set;
        }

        int CurrentIndex
        {
            get;
        }

        /// <summary>
        /// Nullable, so besides the LimitPotencial options it can hold no value at all.
        /// </summary>
        LimitPotencial? LimitPotencialRestrict
        {
            get;
            set;
        }

        bool VideoControlOnly
        {
            get;
        }

        bool GveAuditoryOnly
        {
            get;
        }

        IEnumerable<ExamCalculationTotals> GveExamTotals
        {
            set;
        }

        IList<AuditoriumExamsApointmentEntity> AppliedStations
        {
            get;
            set;
        }

        List<AuditoriumExamsApointmentEntity> StationAppointmentsSelections
        {
            get;
        }

        #endregion Свойства

        #region События

        event EventHandler OnSearchClick;
        event EventHandler OnDeleteAppointmentsClick;
        event EventHandler OnReload;

        event EventHandler<CustomEventArgs<AuditoriumExamsApointmentEntity>> OnApplingAuditoriums;
        event Action OnApplyAuthomatically;

        #endregion События

        #region Методы

        void RecalculateTotals();


        /// <summary>
        /// The moveForward flag picks the direction of the step; CurrentIndex is the read-only
        /// position alongside it.
        /// </summary>
        AuditoriumExamsApointmentEntity GetNextRecord(Boolean moveForward);

        bool IgnoreLimitPotentialPreparation
        { get; }

        /// <summary>
        /// Only this spec flag is writable; IsAuditoriumSpecAsExamsSpec and
        /// IsAuditoriumSpecNotUsing are read-only, so a caller can set this choice but only read
        /// the others.
        /// </summary>
        bool IsAuditoriumSpecNotAsExamsSpec
        {
            set; get;
        }

        bool IsAuditoriumSpecAsExamsSpec
        {
            get;
        }

        bool ExcludeExecuteAuditorium { get; }

        bool IsAuditoriumSpecNotUsing
        {
            get;
        }

        bool IsAuditoriumCountMinimize
        {
          get; set;
        }
        
        bool IsFreePlacesMinimize
        {
            get;
        }

        #endregion Методы

        /// <summary>
        /// На дату есть бланки: изменения запрещены
        /// </summary>
        bool LockExamDate { set; }
    }
}
