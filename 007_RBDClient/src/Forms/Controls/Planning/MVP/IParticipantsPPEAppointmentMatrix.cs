/*
 * Matrix view contract. The caller reads the exam filter, limit and display options and main
 * subject, fills the matrix from a list, and reads and writes the station array. It handles show,
 * appoint and cancel-last events.
 */
using System;
using System.Collections.Generic;
using RBD.Client.MVP;
using RBD.Client.Common.Entity;
using RBD.Common.Interfaces;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.Planning.MVP
{
    public interface IParticipantsPPEAppointmentMatrix : IView, ILockPlanning
    {
        IExamMainControl ExamFilter
        {
            get;
        }

        bool PPELimit
        {
            get;
        }

        ShowType PPEShow
        {
            get;
        }

        /// <summary>
        /// Write-only flag the caller sets; the view raises OnCancelLastAction separately.
        /// </summary>
        bool CanCancelLastAction
        {
            set;
        }

        void FillMatrix(List<ParticipantAppointmentMatrixEntity> datasource);

        Nullable<Int32> SelectedMainSubject
        {
            get;
        }

        StationAppointmentMatrixEntity[] Stations
        {
            get;
            set;
        }

        event EventHandler OnPPEShow;
        event EventHandler OnAppiontment;
        event EventHandler OnCancelLastAction;

        /// <summary>
        /// На дату есть бланки: изменения запрещены
        /// </summary>
        bool LockExamDate { set; }
    }
}
