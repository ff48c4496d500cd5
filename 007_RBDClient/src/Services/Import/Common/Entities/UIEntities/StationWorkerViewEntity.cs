/*
 * Holds one station worker row as String auto-properties on ChooseEntity. No member has logic,
 * defaults or validation.
 */
using System;

namespace RBD.Client.Services.Import.Common.Entities.UIEntities
{
    public class StationWorkerViewEntity : ChooseEntity
    {
        #region Properties
        public String Deleted { get; set; }
        public String CreateDate { get; set; }
        public String UpdateDate { get; set; }
        /// <summary>
        /// The worker code is held as text rather than a number, so whatever formatting the filler
        /// gives it is kept unchanged.
        /// </summary>
        public String StationWorkerCodeString { get; set; }
        public String FIO { get; set; }
        public String DocumentType { get; set; }
        public String Government { get; set; }
        public String School { get; set; }
        public String SchoolPosition { get; set; }
        public String NotSchoolJob { get; set; }
        public String WorkerPosition { get; set; }
        /// <summary>
        /// BirthYear, PrecedingYear and Seniority are String too, so they can be null or empty and
        /// need parsing before any arithmetic.
        /// </summary>
        public String BirthYear { get; set; }
        public String SourceTypeName { get; set; }
        public String PrecedingYear { get; set; }
        public String Seniority { get; set; }
        public String EducationType { get; set; }
        public String SWorkerCategory { get; set; }
        public String Phones { get; set; }
        public String Mails { get; set; }
        #endregion
    }
}
