/*
 * Refreshes the data of a form typed as an IView and announces refreshes of appointment, seating
 * and card views.
 */
using System;
using RBD.Client.MVP;

namespace RBD.Client.Interfaces
{
    public interface IUIService
    {
        /// <summary>
        /// обновить данные на форме
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="type"></param>
        void RefreshFormsData<T>( T type ) where T : IView;

        /// <summary>
        /// The appointment and seating refreshes are EventHandler events, while the three card
        /// refreshes below are parameterless Actions, so subscribers must match each signature.
        /// </summary>
        event EventHandler ParticipantsPPEAppointmentRefresh;
        event EventHandler PPEAppointmentExamRefresh;
        event EventHandler WorkersAppointmentExamRefresh;
        event EventHandler AuditoriumsAppointmentExamRefresh;
        event EventHandler AutomaticSeatingRefresh;
        event EventHandler ParticipantsPPEAppointmentMatrixRefresh;
        event Action RefreshSchoolCard;
        event Action ParticipantCard;
        event Action RefreshWorkerCard;
    }
}
