/*
 * Holds the rows of a per-exam count report as three plain property bags with no computed members.
 * PCountByExamItem gives a row's government, area and row identity together with a registered
 * count. PCountByExamColumnItem holds one count for a RowId and ExamGlobalId pair.
 * PCountByExamExamItem describes an exam by ExamGlobalId, with its subject and date. RowId and
 * ExamGlobalId are the only properties these classes share, so they are the keys that relate a
 * count to its row and to its exam.
 */
using System;

namespace RBD.Client.Common.Entity.Reporting
{
    public class PCountByExamItem
    {
        private Guid _governmentId;

        public Guid GovernmentId { get { return _governmentId; } set { _governmentId = value; } }

        private Int32 _governmentCode;

        public Int32 GovernmentCode { get { return _governmentCode; } set { _governmentCode = value; } }

        private String _governmentName;

        public String GovernmentName { get { return _governmentName; } set { _governmentName = value; } }

        private Guid _areaId;

        public Guid AreaId { get { return _areaId; } set { _areaId = value; } }

        private Int32 _areaCode;

        public Int32 AreaCode { get { return _areaCode; } set { _areaCode = value; } }

        private String _areaName;

        public String AreaName { get { return _areaName; } set { _areaName = value; } }

        private Guid _rowId;

        public Guid RowId { get { return _rowId; } set { _rowId = value; } }

        private Int32 _rowCode;

        public Int32 RowCode { get { return _rowCode; } set { _rowCode = value; } }

        /// <summary>
        /// PeopleRegistired is held as text, apart from the numeric RegisteredCount; nothing here
        /// keeps the two in step.
        /// </summary>
        private String _peopleRegistired;

        public String PeopleRegistired { get { return _peopleRegistired; } set { _peopleRegistired = value; } }

        private Int64 _registeredCount;

        public Int64 RegisteredCount { get { return _registeredCount; } set { _registeredCount = value; } }
    }

    /// <summary>
    /// One count cell, identified by the RowId of a PCountByExamItem row and the ExamGlobalId of a
    /// PCountByExamExamItem.
    /// </summary>
    public class PCountByExamColumnItem
    {
        private Guid _rowId;

        public Guid RowId { get { return _rowId; } set { _rowId = value; } }

        private Int32 _examGlobalId;

        public Int32 ExamGlobalId { get { return _examGlobalId; } set { _examGlobalId = value; } }

        private Int64 _pcount;

        public Int64 PCount { get { return _pcount; } set { _pcount = value; } }
    }

    /// <summary>
    /// Exam header for the count cells. ExamDate is a string, so it is never parsed or checked here
    /// and keeps whatever form it was given.
    /// </summary>
    public class PCountByExamExamItem
    {
        private Int32 _examGlobalId;

        public Int32 ExamGlobalId { get { return _examGlobalId; } set { _examGlobalId = value; } }

        private Int32 _subjectCode;

        public Int32 SubjectCode { get { return _subjectCode; } set { _subjectCode = value; } }

        private String _subjectName;

        public String SubjectName { get { return _subjectName; } set { _subjectName = value; } }

        private String _examDate;

        public String ExamDate { get { return _examDate; } set { _examDate = value; } }
    }
}
