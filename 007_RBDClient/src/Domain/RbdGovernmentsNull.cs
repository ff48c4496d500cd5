/*
 * Subclass of RbdGovernments that adds no members, only declaring INull.
 */
using RBD.Client.Domain.Base;

namespace RBD.Client.Domain
{
    public class RbdGovernmentsNull:RbdGovernments,INull
    {
        public RbdGovernmentsNull()
        {
            
        }
    }

}
