/*
 * Presenter for a dialog that appoints a group of workers to exams. It stores the selected worker
 * ids, shows their count in the view, and opens the form modally through ShowDialog.
 */
using System;
using Castle.ActiveRecord;
using System.Windows.Forms;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using System.Collections.Generic;
using RBD.Client.Domain.Extensions;
using RBD.Common.Enums;
using RBD.Client.Domain.Queryes;
using RBD.Common;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.MVP
{
    /// <summary>
    /// Пресентер назначения групп организаторов на экзамены
    /// </summary>
    public class GroupSWorkersAppointmentPreseter : Presenter<IGroupSWorkersAppointment, Form>
    {
        #region Fields
        private readonly Guid[] _sworkers;
        #endregion Fields

        #region Constructor
        /// <summary>
        /// Пресентер назначения групп организаторов на экзамены
        /// </summary>
        /// <param name="form"></param>
        /// <param name="sworkers"></param>
        public GroupSWorkersAppointmentPreseter(Type form, Guid[] sworkers) : base(form)
        {
            _sworkers = sworkers;
            // The count shown is the length of the array passed in; an empty array shows zero.
            View.SWorkerCount = _sworkers.Length;
        }
        #endregion Constructor
        #region Private
        private void View_Unregister(object sender, EventArgs e)
        {
        }

        private void View_Register(object sender, EventArgs e)
        {
        }

        private void RemoveExams(RbdParticipants participant, List<DatExams> newExams)
        {
        }

        #endregion Private
        #region Public
        public DialogResult ShowDialog(IWin32Window owner)
        {
            return CurrentView.ShowDialog(owner);
        }
        #endregion Public

    }
}
