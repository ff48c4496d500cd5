/*
 * Holds one row of named fields as settable auto-properties on top of ChooseEntity, with no
 * validation, defaults or other logic of its own.
 */
using System;

namespace RBD.Client.Services.Import.Common.Entities.UIEntities
{
    public class PEOSEntity : ChooseEntity
    {
        #region Properties
        public String ParticipantName { get; set; }
        public String StationName { get; set; }
        public String ExamName { get; set; }
        /// <summary>
        /// Deletion is a Boolean here, whereas the other view entities keep Deleted as a String.
        /// </summary>
        public Boolean IsDeleted { get; set; }
        public String CreateDate { get; set; }
        public String UpdateDate { get; set; }
        public String SourceTypeName { get; set; }
        public String ParticipantGovernmentCode { get; set; }
        public String ParticipantSchoolCode { get; set; }
        public String ExamFormatName { get; set; }
        #endregion
    }
}
