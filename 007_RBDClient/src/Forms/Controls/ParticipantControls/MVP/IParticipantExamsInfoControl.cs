/*
 * View contract for subject and exam data: the caller pushes a bound subject list and an exam date
 * source in, reads the selected row and exam lists back, and calls the refresh methods. Events
 * report registering, unregistering, selection, list popups and GIA changes. OnGiaChanged alone
 * carries its own GiaEventArgs; the others use plain EventHandler.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.ControlCommon;

namespace RBD.Client.Forms.Controls.ParticipantControls.MVP
{
    public interface IParticipantExamsInfoControl: IShowMessage
    {
        void RefreshSelectedSubjInfo();
        void RefreshSelectedSubjInfo(SubjectExamEntity subj);

        void ExamListUpdateState();
        void RefreshingBegin();
        void RefreshingEnd();

        /// <summary>
        /// Write-only binding; the chosen item comes back only through SelectedExamsRow.
        /// </summary>
        RbdBinding<SubjectExamEntity> SubjectsExamsList
        {
            set;
        }

        SubjectExamEntity SelectedExamsRow
        {
            get;
        }

        bool GiaAllowed
        {
            get;
            set;
        }

        bool IsEnabled
        {
            get;
            set;
        }

        IEnumerable<ExamInfoEntity> DatesOfExamSource
        {
            set;
        }

        IEnumerable<ExamInfoEntity> ExamList
        {
            get;
        }

        IEnumerable<ExamInfoEntity> CheckedExamList
        {
            get;
        }

        event EventHandler OnRegisterExam;
        event EventHandler OnUnregisterExam;
        event EventHandler OnSelectRow;
        event EventHandler ExamDatesListQueryPopUp;
        event EventHandler OnPopupExamList;
        event EventHandler OnCloseUpExamList;
        event EventHandler<GiaEventArgs> OnGiaChanged;

        String ParticipantExamDecisionsText
        {
            get;
            set;
        }

        Boolean ExamFormCodeColumntVisible
        { set; }
    }
}
