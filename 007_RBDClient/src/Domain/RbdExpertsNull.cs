/*
 * Empty subclass serving as the expert's null-object form, marked by INull.
 */
using Castle.ActiveRecord;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Nested;

namespace RBD.Client.Domain
{
    public class RbdExpertsNull : RbdExperts, INull
    {
        public RbdExpertsNull()
        { 
        }
    }
}
