using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using NHibernate.Criterion;
using NHibernate.Transform;

using RBD.Client.Common.Attributes;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Base;
using RBD.Common.Enums;
using RBD.Client.Common;

namespace RBD.Client.Domain
{
    /// <summary>
    /// Центры документирования
    /// </summary>
	public class RbdPCentersNull : RbdPCenters, INull
    {
    }
}
