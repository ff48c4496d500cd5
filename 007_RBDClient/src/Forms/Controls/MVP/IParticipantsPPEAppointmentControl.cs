/*
 * Defines a control for choosing PPE rows for one subject and exam date, with selection, clearing
 * and change notification.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Common.EventArgs;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.MVP
{
    public interface IParticipantsPPEAppointmentControl
    {
        List<PPEAppointmentEntity> GetSelectedPPE { get; }
        /// <summary>
        /// Binds the list together with the exam date and subject code; the date may be null.
        /// </summary>
        void Bind(RbdBinding<PPEAppointmentEntity> PPEList, DateTime? examDate, int CurrentSubject);
        Int32 CurrentSubject { get; set; }
        void SelectAllPPE(bool state);
        void Clear();
        /// <summary>
        /// Returns a String rather than a bool, so the result can carry text for the caller.
        /// </summary>
        String CanChangeDataPPE();
        Boolean IsVerbalExam { get; }
        GiaForm GiaForm { get; set; }
        /// <summary>
        /// Carries an Int32 value with each change.
        /// </summary>
        event EventHandler<CustomEventArgs<Int32>> OnChanged;
    }
}
