/*
 * Event data that carries an exam appointment so a handler can report whether it is locked.
 */
using System;
using RBD.Client.Common.Entity;

namespace RBD.Client.Forms.Dialogs.MVP
{
    public class QueryIsLockExamEntityEventArgs : EventArgs
    {
        public QueryIsLockExamEntityEventArgs(AuditoriumsAppointmentOnExam examEntity)
        {
            ExamEntity = examEntity;
        }

        public AuditoriumsAppointmentOnExam ExamEntity { get; private set; }
        /// <summary>
        /// Stays false unless a handler sets it.
        /// </summary>
        public bool IsLock { get; set; }
    }
}
