using System;
using NHibernate.Criterion;
using RBD.Client.Domain;

namespace RBD.Client.Common
{
    /// <summary>
    /// вспомогательные методы при работе со справочниками
    /// </summary>
    public class DictionaryHelper
    {
        /// <summary>
        /// Проверяет можно ли редактировать региональные справочники
        /// </summary>
        public static bool IsRegionalDictionaryEditingAllowed()
        {
            // Any exception, such as an unreachable database, is treated as "not allowed", so
            // callers never see a failure here, only false.
            try
                {
                // Editing is allowed only when at least one area is not deleted and at least one
                // government has DeleteType.None; both queries must succeed.
                return RbdAreas.Exists(Restrictions.Eq("IsDeleted", false))
                    && RbdGovernments.Exists(Restrictions.Eq("DeleteType", RBD.Common.Enums.DeleteType.None));
                }
            catch (Exception)
                {
                return false;
                }
        }
    }
}
