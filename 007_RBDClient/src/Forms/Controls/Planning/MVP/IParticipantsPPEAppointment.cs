/*
 * View contract for assigning participants to PPE. The caller reads the exam filter, main subject,
 * display and limit options and addon scope, writes participant, PPE and filter lists, and reads
 * the nested PPEControl. Events carry their payloads: one entity for an appointment, lists for
 * cancelling participants or PPE and for automatic appointment, and an Int32 for addon subject
 * changes.
 */
using System;
using System.Collections.Generic;
using RBD.Client.MVP;
using RBD.Common.Enums;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Common.EventArgs;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Common.Interfaces;

namespace RBD.Client.Forms.Controls.Planning.MVP
{
    public interface IParticipantsPPEAppointment : IView, ILockPlanning, IShowMessage
    {
        IExamMainControl ExamFilter
        {
            get;
        }

        Nullable<Int32> SelectedMainSubject
        {
            get;
        }

        ShowType PPEParametrShow
        {
            get;
        }

        Int32 ParticipantParametrShow
        {
            get;
        }

        Int32 SelectedExamFormat
        {
            get;
        }

        bool ParticipantLimit
        {
            get;
        }

        bool OnlyGiaAllowed
        {
            get;
        }

        bool PPELimit
        {
            get;
        }

        bool HasAppointCache
        {
            set;
        }

        Guid[] AddonPPEGovernments
        {
            get;
        }

        Guid[] AddonPPEAreas
        {
            get;
        }

        /// <summary>
        /// Keyed by string, matching SelectedExamWave, while AddonSubjectsFilter uses int keys
        /// matching the nullable SelectedSubject.
        /// </summary>
        List<INameEntity<string>> AddonWaveFilter
        {
            set;
        }

        List<INameEntity<int>> AddonSubjectsFilter
        {
            set;
        }

        IParticipantsPPEAppointmentControl PPEControl
        {
            get;
        }

        IList<ParticipantAppointmentEntity> ParticipantList
        {
            set;
        }

        string SelectedExamWave
        {
            get;
        }

        Int32? SelectedSubject
        {
            get;
        }

        RbdBinding<PPEAppointmentEntity> PPEList 
        { 
            set; 
        }

        Int32 ParticipantTotal
        {
            set;
        }

        event EventHandler<CustomEventArgs<PartisipantPPEEntity>> OnAppiontment;
        /// <summary>
        /// Unlike the EventHandler events around it, this is an Action, so the handler gets the
        /// list directly with no sender.
        /// </summary>
        event Action<List<ParticipantAppointmentEntity>> OnCancelAppiontment;
        event EventHandler<CustomEventArgs<List<PPEAppointmentEntity>>> OnCancelAppiontmentPpe;
        event EventHandler OnSearch;
        event EventHandler OnCancelLastAction;
        event EventHandler<CustomEventArgs<Int32>> OnAddonSubjectChange;
        event EventHandler<CustomEventArgs<List<PPEAutomaticEntity>>> OnAutomaticAppointment;

        /// <summary>
        /// Read-write, unlike most options here, so both the caller and the view can change it.
        /// </summary>
        Boolean ReplaceAppointment
        {
            get;
            set;
        }

        void AddonExamDatesClear();

        void SetLabOnly(Boolean labOnly);

        /// <summary>
        /// На дату есть бланки: изменения запрещены
        /// </summary>
        bool LockExamDate { set; }
    }
}
