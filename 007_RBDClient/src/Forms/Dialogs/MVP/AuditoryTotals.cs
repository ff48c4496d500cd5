/*
 * Row model for auditorium totals holding a type, subject and value. TypeName exposes the type's
 * GetDescription text, and TypeKey exposes its integer value.
 */
using Castle.ActiveRecord;
using System;
using RBD.Client.Domain;
using RBD.Client.Domain.Queryes;
using RBD.Client.Common.Entity;
using NHibernate.Transform;
using Castle.ActiveRecord.Queries;
using RBD.Client.Common.Exceptions;
using RBD.Client.Domain.Extensions;
using NHibernate;

namespace RBD.Client.Forms.Dialogs.MVP
{
    public class AuditoryTotals
    {
        public AuditoryTotalsType Type { set; get; }

        public string TypeName => Type.GetDescription();

        public string Subject { set; get; }

        public int Value { set; get; }

        public int TypeKey => (int)Type;
    }
}
