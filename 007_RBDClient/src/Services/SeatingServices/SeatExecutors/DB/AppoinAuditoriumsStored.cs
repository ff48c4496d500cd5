/*
 * Collects station, auditorium and exam triples for auditoriums ready to appoint and sends them in
 * batches to a stored procedure with the exam format code.
 */
using System;

namespace RBD.Client.Services.SeatingServices.SeatExecutors.DB
{
    using System.Collections.Generic;
    using System.Linq;
    using NHibernate;
    using NHibernate.Type;
    using RBD.Client.Common.Entity;
    using RBD.Client.Domain;
    using RBD.Client.Services.SeatingServices.Entity;

    public class AppoinAuditoriumsStored : StoredMethodBase<StationEntitySeating>
    {
        public int ExamFormatCode { get; set; }

        public override void ExecuteNonQuery(ISession session)
        {
            // The set drops repeated triples, so each station, auditorium and exam pair reaches
            // the procedure once.
            var auditoriumsStored = new HashSet<Tuple<Guid, Guid, int>>();
	        foreach (StationEntitySeating station in Items)
	        {
		        foreach (AuditoryEntitySeating auditory in station.Auditory
					.Where(z=>z.AuditoryAppointStatus == AppointStatus.ReadyToAppoint))
                {
                    auditory
                        .AuditoryAppoint
                        .Where(x => x.ParticipantsSeat > 0)
                        .Do(z => auditoriumsStored.Add(new Tuple<Guid, Guid, int>(station.StationId, auditory.AuditoryId, z.ExamGlobalId)));  
                }
	        }
            while (auditoriumsStored.Count > 0)
            {
                // Up to Step triples are serialized per call, then removed from the working set
                // before the call runs, which ends the loop once every triple is sent; Items
                // itself is left unchanged.
                var item = auditoriumsStored.Take(Step).ToArray();
                var serializedWorkers = Serializer.Serialize(item.ToArray());
                auditoriumsStored.ExceptWith(item);

                var query = session.CreateSQLQuery("exec usp_SeatingAuditoryDto_fromXml :xml, :examFormatCode");
                query.SetParameter("xml", serializedWorkers, NHibernateUtil.StringClob);
                query.SetParameter("examFormatCode", ExamFormatCode);
                query.ExecuteUpdate();
            }
        }
    }
}
