/*
 * Holds one station row as String auto-properties on ChooseEntity. Counts, flags and dates are all
 * text, so any parsing is left to callers.
 */
using System;

namespace RBD.Client.Services.Import.Common.Entities.UIEntities
{
    public class StationViewEntity : ChooseEntity
    {
        #region Properties
        public String Deleted { get; set; }
        public String CreateDate { get; set; }
        public String UpdateDate { get; set; }
        public String School { get; set; }
        public String AreaCode { get; set; }
        public String StationCode { get; set; }
        public String Government { get; set; }
        public String StationName { get; set; }
        public String StationAddress { get; set; }
        /// <summary>
        /// sVolume and AuditoriumsCountNeeded are String rather than numeric types, so they may
        /// hold null or any text and need converting before arithmetic.
        /// </summary>
        public String sVolume { get; set; }
        public String AuditoriumsCountNeeded { get; set; }
        public String IsTOM { get; set; }
        public String SourceTypeName { get; set; }
        public String VideoControl { get; set; }
        public String ExamForm { get; set; }
        #endregion
    }
}
