/*
 * Base for Guid-keyed objects: IsNull holds when the instance implements INull, and IsNew holds
 * while Id is Guid.Empty.
 */
using System;

namespace RBD.Client.Domain.Base
{
    public class GuidKeyBase : IGuidKey
    {
        public Guid Id { get; set; }

        public virtual bool IsNull
        {
            get { return this is INull; }
        }

        public virtual bool IsNew
        {
            get { return Id == Guid.Empty; }
        }
    }
}
