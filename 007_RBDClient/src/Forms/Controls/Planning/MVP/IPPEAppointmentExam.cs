/*
 * View contract for PPE appointment. The caller reads the exam filter, an extra parameter control
 * and two rise values, reads and writes the station list, and pushes exam totals in. It handles
 * search, apply and technology-dialog events.
 */
using System;
using System.Collections.Generic;
using RBD.Client.MVP;
using RBD.Client.Common.Entity;
using RBD.Common.EventArgs;
using RBD.Client.Forms.Controls.Planning.PPEAppointmentControls;
using RBD.Common.Interfaces;
using RBD.Client.Forms.Controls.Planning.MVP.PPEAppointmentCalculation;

namespace RBD.Client.Forms.Controls.Planning.MVP
{
    public interface IPPEAppointmentExam : IView, ILockPlanning
    {
        IExamMainControl ExamFilter
        {
            get;
        }

        IPlanningParamControl AdditionalParams
        {
            get;
        }

        int ParticipantRise
        {
            get;
        }

        int StationVolumeRerise
        {
            get;
        }

        IList<StationAppointmentEntity> Stations
        {
            get;
            set;
        }

        IEnumerable<ExamCalculationTotals> ExamCalculation
        { 
            set; 
        }

        event EventHandler OnSearchClick;
        /// <summary>
        /// Passes the list of StationAppointmentEntity to apply inside the event args.
        /// </summary>
        event EventHandler<CustomEventArgs<List<StationAppointmentEntity>>> OnApplyExamsClick;
        event EventHandler OnOpenTechnologyDialog;
        
        /// <summary>
        /// The constraint limits T to IPlanningParamControl types, the same type AdditionalParams
        /// returns.
        /// </summary>
        void SetupParametersControl<T>()
           where T : IPlanningParamControl;

        void SetLaboratoryVolumeMode(Boolean value);

        /// <summary>
        /// На дату есть бланки: изменения запрещены
        /// </summary>
        bool LockExamDate { set; }
    }
}
