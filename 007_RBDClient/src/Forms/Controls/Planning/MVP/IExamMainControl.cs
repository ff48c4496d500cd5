/*
 * Exam filter contract that several planning views expose as ExamFilter. It gives the chosen
 * governments, areas, date, test type, GIA form, subjects and exams, and maps a subject code to an
 * id through ExamGlobalId. It raises search, government-or-area, subject and clear events.
 */
using System;
using RBD.Client.Common.Entity;
using RBD.Client.MVP;
using RBD.Common.EventArgs;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.Planning.MVP
{
    /// <summary>
    /// Government is 0 and None is 2, so a default ExamMainFilterType value is Government, not
    /// None.
    /// </summary>
    public enum ExamMainFilterType
    {
        Government,
        Area,
        None
    }

    public interface IExamMainControl
    {
        Guid[] Governments
        {
            get;
        }

        Guid[] Areas
        {
            get;
        }

        DateTime? ExamDate
        {
            get;
        }

        TestTypeCode? TestType
        {
            get;
        }
        Boolean IsVerbalExam
        {
            get;
        }
        GiaForm GiaForm
        {
            get;
        }

        Int32[] Subjects
        {
            get;
        }

        Int32[] Exams
        {
            get;
        }

        string DisplayText
        {
            get;
            set;
        }

        ExamMainFilterType SelectedType
        {
            get;
        }

        Boolean IsAddonWave
        {
            get;
        }

        Int32 ExamGlobalId(Int32 subjectCode);

        bool DisplayButtonVisible
        {
            get;
            set;
        }

        event EventHandler OnSearch;
        /// <summary>
        /// Carries an ExamMainFilterType value in CustomEventArgs, the same type SelectedType
        /// reports.
        /// </summary>
        event EventHandler<CustomEventArgs<ExamMainFilterType>> OnGovernmentAreaChange;
        event EventHandler OnSubjectChange;
        event EventHandler OnClear;

        void ClearEvents();
        Boolean GovementSelectorEnabled { get; set; }
    }
}
