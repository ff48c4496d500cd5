using NHibernate.Criterion;
using RBD.Common.Enums;

namespace RBD.Client.Domain
{
    public partial class RbdSchools
    {
        /// <summary>
        /// The live school of the region with the code, as RbdGovernments.Find(region, code) finds
        /// a government; a null region or code gives null without a query.
        /// </summary>
        public static RbdSchools Find(int? region, int? schoolCode)
        {
            return region == null || schoolCode == null
                       ? null
                       : FindFirst(Restrictions.Eq("Region", region.Value),
                                   Restrictions.Eq("SchoolCode", schoolCode.Value),
                                   Restrictions.Eq("DeleteType", DeleteType.None));
        }
    }
}
