/*
 * Sends Items to the stored procedure named by the subclass, one Step-sized portion per call, each
 * serialized to XML.
 */
using NHibernate;
using NHibernate.Type;
using System.Linq;
using System.Xml.Serialization;

namespace RBD.Client.Services.SeatingServices.SeatExecutors.DB
{
    public abstract class StoredMethodSimpleBase<T> : StoredMethodBase<T> where T : class 
    {
        protected abstract string StoredProcedureName { get; }

        public override void ExecuteNonQuery(ISession session)
        {
            while (Items.Any())
            {
                var portion = Items.Take(Step).ToArray();
                ExecutePortion(portion, session);
                // The portion is removed only after its call returns, so if execution throws, the
                // unsent portion, including the one that failed, stays in Items.
                Items.ExceptWith(portion);
            }
        }

        protected virtual void ExecutePortion(T[] portion, ISession session)
        {
            var serialized = Serializer.Serialize(portion);
            var execScript = string.Format("exec {0} :xml", StoredProcedureName);

            var query = session.CreateSQLQuery(execScript);
            query.SetParameter("xml", serialized, NHibernateUtil.StringClob);
            query.ExecuteUpdate();
        }
    }
}
