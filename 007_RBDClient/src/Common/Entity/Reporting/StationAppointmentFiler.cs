/*
 * Implements the exam filter control interface as a plain object holding filter values for station
 * appointment reports, with nothing visual behind it. Some members are fixed: IsAddonWave is
 * false, ExamGlobalId returns 0 for any subject, and DisplayButtonVisible always reads true and
 * discards writes.
 */
using System;
using RBD.Common.Enums;
using RBD.Common.EventArgs;
using RBD.Client.Forms.Controls.Planning.MVP;

namespace RBD.Client.Common.Entity.Reporting
{
    public class StationAppointmentFiler : IExamMainControl
    {
        #region Public

        public Guid[] Governments { get; set; }
        public Guid[] Areas { get; set; }
        public DateTime? ExamDate { get; set; }
        public TestTypeCode? TestType { get; set; }
        public GiaForm GiaForm { get; set; }
        public int[] Subjects { get; set; }
        public int[] Exams { get; set; }
        public string DisplayText { get; set; }
        public ExamMainFilterType SelectedType { get; set; }
        public bool IsVerbalExam { get; set; }
        public bool IsAddonWave
        {
            get { return false; }
        }

        public int ExamGlobalId(int subjectCode)
        {
            return 0;
        }

        public bool DisplayButtonVisible
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Each event starts with an empty handler, so raising it needs no null check.
        /// </summary>
        public event EventHandler OnSearch = (sender, e) => { };
        public event EventHandler<CustomEventArgs<ExamMainFilterType>> OnGovernmentAreaChange = (sender, e) => { };
        public event EventHandler OnSubjectChange = (sender, e) => { };
        public event EventHandler OnClear = (sender, e) => { };

        /// <summary>
        /// Replaces every handler list with a single empty handler, which drops all subscribers
        /// while keeping events safe to raise.
        /// </summary>
        public void ClearEvents()
        {
            OnSearch = (sender, e) => { };
            OnGovernmentAreaChange = (sender, e) => { };
            OnSubjectChange = (sender, e) => { };
            OnClear = (sender, e) => { };
        }

        public bool GovementSelectorEnabled { get; set; }

        #endregion
    }
}
