/*
 * Expert appointment view contract with two lists: all experts and experts on the exam. Each is
 * written as an IList and read back only as its selected List. The caller also reads the exam
 * filter, main subject and two flags, keeps two counters, and handles show, appoint and unappoint
 * events.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Common.Entity;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Controls.Planning.MVP
{
    public interface IExpertAppointment : IView
    {
        IExamMainControl ExamFilter
        {
            get;
        }

        Nullable<Int32> SelectedMainSubject
        {
            get;
        }

        bool AccordingPositionOnly
        {
            get;
        }

        Boolean CheckVoiceAllowed
        {
            get;
        }

        IList<ExpertEntity> Experts
        {
            set;
        }

        List<ExpertEntity> SelectedExperts
        {
            get;
        }

        IList<ExpertEntity> ExpertsOnExam
        {
            set;
        }

        List<ExpertEntity> SelectedExpertsOnExam
        {
            get;
        }

        Int32 RegisteredParticipantsCount
        {
            get;
            set;
        }

        Int32 ExpertsAppointedCount
        {
            get;
            set;
        }

        void LabourPerExpertCount();

        event EventHandler OnShow;
        event EventHandler Appoint;
        event EventHandler Unappoint;

        void SetEgeColumnsVisible(bool visible);
    }
}
