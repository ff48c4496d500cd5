/*
 * Holds one school row as auto-properties on ChooseEntity, nearly all as String, including the
 * dates and the yes/no style fields such as Deleted, IsTOM and IsVirtualSchool.
 */
using System;

namespace RBD.Client.Services.Import.Common.Entities.UIEntities
{
    public class SchoolViewEntity : ChooseEntity
    {
        #region Properties
        public String Deleted { get; set; }
        /// <summary>
        /// The dates are strings, so no date parsing or ordering happens here.
        /// </summary>
        public String CreateDate { get; set; }
        public String UpdateDate { get; set; }
        public String SchoolCode { get; set; }
        public String SchoolName { get; set; }
        public String AreaCode { get; set; }
        public String GovernmentName { get; set; }
        public String TypeKindName { get; set; }
        public String OPF { get; set; }
        public String TownType { get; set; }
        public String LawAddress { get; set; }
        public String DPosition { get; set; }
        public String ChargeFIO { get; set; }
        public String Phones { get; set; }
        /// <summary>
        /// People11 and People9 are the only Int32 fields, so they default to 0 rather than null
        /// when unset.
        /// </summary>
        public Int32 People11 { get; set; }
        public Int32 People9 { get; set; }
        public String FIO { get; set; }
        public String Township { get; set; }
        public String IsTOM { get; set; }
        public String IsVirtualSchool { get; set; }
        public String SourceTypeName { get; set; }
        #endregion
    }
}
