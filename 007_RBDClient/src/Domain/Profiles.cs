/*
 * Maps rows of the usr_Profiles table to ActiveRecord entities, each holding one parameter value
 * for one profile, and looks up a single value by its profile and parameter ids.
 */
using Castle.ActiveRecord;
using NHibernate.Criterion;

namespace RBD.Client.Domain
{
    [ActiveRecord("usr_Profiles")]
    public class Profiles : ActiveRecordBase<Profiles>
    {
        [PrimaryKey(Generator = PrimaryKeyType.Native, Column = "ID", SequenceName = "GEN_TELBETEC_ID")]
        public int Id { get; set; }

        [Property]
        public string ProfileId { get; set; }

        [Property]
        public string ParameterId { get; set; }

        [Property]
        public string ParameterValue { get; set; }

        public static Profiles FindByPropertyId(string profileId, string propertyId)
        {
            var list = FindAll(Restrictions.Eq("ProfileId", profileId),
                               Restrictions.Eq("ParameterId", propertyId));

            // Several matching rows yield whichever comes first in the result; no match yields
            // null.
            return list.Length > 0 ? list[0] : null;
        }
    }
}
