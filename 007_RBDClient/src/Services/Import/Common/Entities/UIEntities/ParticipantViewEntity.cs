/*
 * Holds one participant row as auto-properties on top of ChooseEntity, plus a list of
 * SubjectDatesViewEntity pairs. Nothing in these classes fills, checks or formats the values.
 */
using System;
using System.Collections.Generic;

namespace RBD.Client.Services.Import.Common.Entities.UIEntities
{
    public class ParticipantViewEntity : ChooseEntity
    {
        #region Properties
        public String Deleted { get; set; }
        public String Fio { get; set; }
        public String DocumentSeries { get; set; }
        public String DocumentNumber { get; set; }
        public String DocumentType { get; set; }
        public String SchoolRegistration { get; set; }
        public String SchoolOutcoming { get; set; }
        /// <summary>
        /// Dates are kept as String, so their format is whatever the code filling them writes, and
        /// no date parsing or ordering happens here.
        /// </summary>
        public String CreateDate { get; set; }
        public String UpdateDate { get; set; }
        public String Sex { get; set; }
        public string PClass { get; set; }
        public String BirthDay { get; set; }
        public String LimitPotencial { get; set; }
        public String ParticipantCategory { get; set; }
        public String Citizenship { get; set; }
        public String Gia { get; set; }
        public String GiaAccept { get; set; }
        public String Study { get; set; }
        public String SourceTypeName { get; set; }
        public String Exams { get; set; }
        /// <summary>
        /// The list is never initialised, so it is null until assigned and readers should check it
        /// before iterating.
        /// </summary>
        public List<SubjectDatesViewEntity> SubjectDates { get; set; }
        public Boolean IsBlockedDbProperty { get; set; }
        public Boolean IsBlockedImportProperty { get; set; }
        public String BlockedDateProperty { get; set; }
        public String BlockedReasonProperty { get; set; }
        /// <summary>
        /// IsDuplicate and DuplicatesCount are set independently, and nothing here keeps them
        /// consistent with each other.
        /// </summary>
        public Boolean IsDuplicate { get; set; }
        public Int32 DuplicatesCount { get; set; }
        #endregion
    }

    /// <summary>
    /// Pairs a subject display name with its dates text, both held as plain strings.
    /// </summary>
    public class SubjectDatesViewEntity
    {
        #region Properties
        public String Dates { get; set; }
        public String SubjViewName { get; set; }
        #endregion
    }
}
