/*
 * Filter view contract. The caller writes wave and subject lists, then reads the chosen exam, date
 * text, wave, subject id and subject name, can reset them with ClearFilter, and listens for exam
 * and date changes.
 */
using System;
using System.Collections.Generic;
using RBD.Client.MVP;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Common.EventArgs;

namespace RBD.Client.Forms.Controls.Planning.FilterControls.MVP
{
    public interface IFilterExamsControl : IView
    {
        List<INameEntity<int>> WavesList
        {
            set;
        }

        List<INameEntity<int>> SubjectsList
        {
            set;
        }

        DatExams ExamSelected
        {
            get;
        }

        String DateSelected
        {
            get;
        }

        Nullable<int> SelectedWave
        {
            get;
        }

        Nullable<int> SelectedSubject
        {
            get;
        }

        String SelectedSubjectName
        {
            get;
        }

        void ClearFilter();

        /// <summary>
        /// Carries the chosen DatExams in CustomEventArgs, while OnExamDateChanged carries no data.
        /// </summary>
        event EventHandler<CustomEventArgs<DatExams>> SelectedExamChanged;
        event EventHandler OnExamDateChanged;
    }
}
