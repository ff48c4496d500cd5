/*
 * Implements IExamMainControl with plain settable properties and no UI, so filter values such as
 * governments, areas, date, subjects and exams can be set in code and read through the interface.
 * Its behavioural members do nothing: ExamGlobalId gives a constant, no event is raised by this
 * class, and ClearEvents is empty.
 */
using System;
using RBD.Client.Forms.Controls.Planning.MVP;
using RBD.Common.EventArgs;
using RBD.Common.Enums;

namespace RBD.Client.Services.Export.ExportCSV
{
    public class ExportExamFilterStub : IExamMainControl
    {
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
        public bool IsAddonWave { get; set; }
        /// <summary>
        /// Returns 0 for every subject code; no lookup is made.
        /// </summary>
        public int ExamGlobalId(int subjectCode)
        {
            return 0;
        }
        public bool DisplayButtonVisible { get; set; }
        /// <summary>
        /// Nothing in this class raises these events, so attached handlers are never called from
        /// here.
        /// </summary>
        public event EventHandler OnSearch;
        public event EventHandler<CustomEventArgs<ExamMainFilterType>> OnGovernmentAreaChange;
        public event EventHandler OnSubjectChange;
        public event EventHandler OnClear;
        /// <summary>
        /// Empty body: any handlers already attached to the events above stay attached.
        /// </summary>
        public void ClearEvents()
        {
        }
        public bool GovementSelectorEnabled { get; set; }
    }
}
