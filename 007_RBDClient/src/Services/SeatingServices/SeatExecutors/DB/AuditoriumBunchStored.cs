/*
 * Sends the collected auditorium bunch records to a stored procedure in batches of Step, with
 * action 1 on every call.
 */
using System.Linq;
using System.Xml.Serialization;
using NHibernate;
using NHibernate.Metadata;
using NHibernate.Type;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Services.SeatingServices.Entity;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.SeatingServices.SeatExecutors.DB
{
    public class AuditoriumBunchStored : StoredMethodBase<AuditoriumBunchDto>
    {
        public override void ExecuteNonQuery(ISession session)
        {
            while (Items.Count > 0)
            {
                // Each batch is removed from Items before its call runs, so running this empties
                // Items and a second run sends nothing.
                var item = Items.Take(Step).ToArray();
                var serialized = Serializer.Serialize(item);
                Items.ExceptWith(item);

                var query = session.CreateSQLQuery("exec usp_AuditoriumBunchDto_fromXml :action, :xml");
                query.SetParameter("action", 1);
                query.SetParameter("xml", serialized, NHibernateUtil.StringClob);
                query.ExecuteUpdate();
            }
        }
    }
}
