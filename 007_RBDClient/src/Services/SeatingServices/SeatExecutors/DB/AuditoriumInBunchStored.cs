/*
 * Sends auditorium-in-bunch records to their stored procedure in Step-sized batches, action 1,
 * removing each batch from Items before its call.
 */
using System.Linq;
using NHibernate;
using NHibernate.Metadata;
using NHibernate.Type;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.SeatingServices.SeatExecutors.DB
{
    public class AuditoriumInBunchStored : StoredMethodBase<AuditoriumInBunchDto>
    {
        public override void ExecuteNonQuery(ISession session)
        {
            while (Items.Count > 0)
            {
                var item = Items.Take(Step).ToArray();
                var serialized = Serializer.Serialize(item);
                Items.ExceptWith(item);

                var query = session.CreateSQLQuery("exec usp_AuditoriumInBunchDto_fromXml :action, :xml");
                query.SetParameter("action", 1);
                query.SetParameter("xml", serialized, NHibernateUtil.StringClob);
                query.ExecuteUpdate();
            }
        }
    }
}
