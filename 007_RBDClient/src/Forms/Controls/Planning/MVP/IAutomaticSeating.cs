/*
 * Seating view contract. The caller reads the exam filter, the list and selection of
 * AutomaticAppointmentEntity items and typed parameters, and refreshes the grid. Results are shown
 * through ShowGridResultSeat and GridResultSeatNotAppointed. Events mix EventHandler and Action
 * forms; the Action ones pass their payload directly, such as a Boolean for CancelSeating, a Guid
 * for OnShowReport and a Guid array for CancelErrorSeating.
 */
using System;
using System.Collections.Generic;
using RBD.Client.MVP;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Common.Entity;
using RBD.Client.Services.SeatingServices.Entity;
using RBD.Common.Interfaces;
using RBD.Client.Domain;

namespace RBD.Client.Forms.Controls.Planning.MVP
{
    public interface IAutomaticSeating : IView, ILockPlanning, IShowMessage
    {
        IExamMainControl ExamFilter
        {
            get;
        }

        bool ShowWithUnappointedOnly
        {
            get;
        }

        IList<AutomaticAppointmentEntity> AppointmentEntities
        {
            get;
            set;
        }

        List<AutomaticAppointmentEntity> SelectedAppointmentEntities 
        { 
            get; 
        }

        event EventHandler ShowAppointment;
        event Action<Boolean> CancelSeating;
        event EventHandler ApplySeating;
        event Action TrySeating;
        event Action<Guid> OnShowReport;
        event Action<Guid[]> CancelErrorSeating;
        event EventHandler OnShowSeatLog;
        event EventHandler OnExecuteManualSeating;
        void ShowGridResultSeat(SeatingReport automaticStationReports, AutomaticAppointmentEntity[] selectedItems);

        /// <summary>
        /// The full name picks the Tuple from RBD.Client.Common.Entity, keeping it apart from
        /// System.Tuple since both namespaces are imported.
        /// </summary>
        void GridResultSeatNotAppointed(IList<RBD.Client.Common.Entity.Tuple<Guid, int, int>> stationNotAppointed);

        AutomaticAppointmentEntity SelectedItem
        {
            get;
        }

        event EventHandler OnShowUnappointParticipants;

        void RefreshGridData();
        T GetParameters<T>();

        void ClearStatusSelectedItems();
        void SetupVisibilityControls();

        /// <summary>
        /// На дату есть бланки: изменения запрещены
        /// </summary>
        bool LockExamDate { set; }
    }
}
