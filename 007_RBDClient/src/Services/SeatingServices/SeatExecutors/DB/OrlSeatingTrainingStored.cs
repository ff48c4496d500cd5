/*
 * Defines row DTOs for seating places and database commands that push them to stored procedures in
 * batches. Each command drains its inherited Items set in chunks of Step. It serializes each chunk
 * to XML and passes it, together with Seat.RegistrationCode(), to a stored procedure through an
 * NHibernate SQL query. AuditoriumAppointStoredSave only supplies a procedure name to its base
 * class.
 */
using System;
using System.Linq;
using NHibernate;
using NHibernate.Type;
using RBD.Client.Services.SeatingServices.Entity;

namespace RBD.Client.Services.SeatingServices.SeatExecutors.DB
{
    public class PlacesEntityDto
    {
        public Guid StationId { get; set; }
        public Guid AuditoryId { get; set; }
        public Guid PlaceId { get; set; }
        public Guid SchoolId { get; set; }
        public string ClassName { get; set; }
        public int ExamGlobalId { get; set; }
        public int QueueNumber { get; set; }
        public Guid? VoiceAuditoriumId { get; set; }
    }

    public class OrlSeatingTrainingStored : StoredMethodBase<PlacesEntityVoiceDto>
    {
        public override void ExecuteNonQuery(ISession session)
        {
            while (Items.Count > 0)
            {
                var items = Items.Take(Step).ToArray();
                var xml = Serializer.Serialize(items);
                // Removing the chunk from Items before executing is what lets the loop end once
                // the set is empty. A chunk whose ExecuteUpdate throws has already been removed.
                Items.ExceptWith(items);
                var query = session.CreateSQLQuery("exec usp_OrlSeatingTrainingDto_fromXml :hash, :xml");
                query.SetParameter("hash", Seat.RegistrationCode());
                // StringClob binds the XML as a large text parameter, so big batches are not cut
                // to an ordinary string length.
                query.SetParameter("xml", xml, NHibernateUtil.StringClob);
                query.ExecuteUpdate();
            }
        }
    }

    public class PlaceAppointEntitiesStored : StoredMethodBase<PlacesEntityVoiceDto>
    {
        /// <summary>
        /// Uses the same chunk, serialize and remove loop as OrlSeatingTrainingStored, but targets
        /// the voice seating procedure.
        /// </summary>
        public override void ExecuteNonQuery(ISession session)
        {
            while (Items.Count > 0)
            {
                var items = Items.Take(Step).ToArray();
                var xml = Serializer.Serialize(items);
                Items.ExceptWith(items);
                var query = session.CreateSQLQuery("exec usp_OrlSeatingVoiceDto_fromXml :hash, :xml");
                query.SetParameter("hash", Seat.RegistrationCode());
                query.SetParameter("xml", xml, NHibernateUtil.StringClob);
                query.ExecuteUpdate();
            }
        }
    }

    /// <summary>
    /// This is the element type serialized by both batching commands above.
    /// </summary>
    public class PlacesEntityVoiceDto
    {
        public Guid PlaceId { get; set; }
        public Guid ParticipantId { get; set; }
        public int ExamGlobalId { get; set; }
        public int QueueNumber { get; set; }
        public Guid? VoiceAuditoriumId { get; set; }
        public bool IsManual { get; set; }
    }

    public class AuditoriumAppointStoredSave : StoredMethodSimpleBase<AuditoryAppointDto>
    {
        protected override string StoredProcedureName
        {
            get { return "usp_SeatingVoiceAuditoryDto_fromXml"; }
        }
    }
}
