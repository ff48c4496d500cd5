/*
 * Holds nullable integer settings for a calculation of how much material is needed. Most of them
 * are percent/unit pairs for reserve and spare stock at the Gov, Region and Station levels. Being
 * a Serializable struct, assigning it copies every field, and null stands for a value that was not
 * given.
 */
using System;

namespace RBD.Client.Forms.Reporting.Planing.MVP
{
    /// <summary>
    /// Параметры расчета потребности в материалах
    /// </summary>
    [Serializable]
    public struct CalculationPrm
    {
        /// <summary>
        /// AudioStation has both a percent and a unit value.
        /// </summary>
        public int? AudioStation_Percent;
        public int? AudioStation_Unit;
        /// <summary>
        /// Form2Region has only a percent field, with no unit counterpart.
        /// </summary>
        public int? Form2Region_Percent;
        /// <summary>
        /// Reserve fields come in percent/unit pairs for the suffixes 15, 5 and 6 at each of the
        /// Gov, Region and Station levels.
        /// </summary>
        public int? ReserveGov15_Percent;
        public int? ReserveGov15_Unit;
        public int? ReserveGov5_Percent;
        public int? ReserveGov5_Unit;
        public int? ReserveGov6_Percent;
        public int? ReserveGov6_Unit;
        public int? ReserveRegion15_Percent;
        public int? ReserveRegion15_Unit;
        public int? ReserveRegion5_Percent;
        public int? ReserveRegion5_Unit;
        public int? ReserveRegion6_Percent;
        public int? ReserveRegion6_Unit;
        public int? ReserveStation15_Percent;
        public int? ReserveStation15_Unit;
        public int? ReserveStation5_Percent;
        public int? ReserveStation5_Unit;
        public int? ReserveStation6_Percent;
        public int? ReserveStation6_Unit;
        /// <summary>
        /// Spare fields pair percent and unit once per level, with no numeric suffix.
        /// </summary>
        public int? SpareGov_Percent;
        public int? SpareGov_Unit;
        public int? SpareRegion_Percent;
        public int? SpareRegion_Unit;
        public int? SpareStation_Percent;
        public int? SpareStation_Unit;
    }
}
