/*
 * Writes participant seat placements to the database in batches, passing the registration code,
 * the limit setting and the exam format code with each batch.
 */
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using NHibernate.Metadata;
using NHibernate.Type;
using RBD.Client.Domain;
using RBD.Client.Services.SeatingServices.SeatExecutors.DB;
using RBD.Client.Services.SeatingServices.Entity;
using System.Xml.Serialization;
using RBD.Common.Enums;

namespace RBD.Client.Services.SeatingServices.SeatExecutors.DB
{
    public class WriteToDbParticipantStored : StoredMethodBase<PlacesEntitySchoolSeating>
    {
        public LimitPotencial LimitPotencial { get; set; }
        public int ExamFormatCode { get; set; }

        public override void ExecuteNonQuery(ISession session)
        {
            // Works on a copy, so Items keeps all placements after the run and a second run sends
            // them again.
            var distribution = new HashSet<PlacesEntitySchoolSeating>(Items);
            while (distribution.Count > 0)
            {
                var item = distribution.Take(Step).ToArray();
                
                // Each placement is reduced to six fields (auditory, class name, place, school,
                // exam and station ids) before serializing.
                var serialized = Serializer.Serialize(item.Select(x => new PlacesEntityDto
                {
                    AuditoryId = x.AuditoryId,
                    ClassName = x.ClassName,
                    PlaceId = x.PlaceId,
                    SchoolId = x.SchoolId,
                    ExamGlobalId = x.ExamGlobalId,
                    StationId = x.StationId
                }).ToArray());

                distribution.ExceptWith(item);

                var query = session.CreateSQLQuery("exec usp_SeatingDto_fromXml :hash, :limit, :xml, :examFormatCode");
                // The registration code is read again for each batch; the limit and format values
                // are the same for every batch and must be set before running.
                query.SetParameter("hash", Seat.RegistrationCode());
                query.SetParameter("limit", LimitPotencial);
                query.SetParameter("xml", serialized, NHibernateUtil.StringClob);
                query.SetParameter("examFormatCode", ExamFormatCode);
                query.ExecuteUpdate();
            }
        }
    }
}
