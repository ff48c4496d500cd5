/*
 * Maps the rbd_ParticipantsGiaSubjects table, which links a participant to a subject by code. The
 * pair is a named unique key, so each participant can hold a given subject only once. Entity
 * lookups work by one participant id or by batches of ids. DTO lookups share one SQL template
 * whose WHERE clause each method fills in, filtering by participants, by schools or by region.
 * FindHugeByParticipants builds on the school query and then narrows its rows to the requested
 * participants.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using TORNETOR.Client.Dto;
using NHibernate.Criterion;
using RBD.Client.Domain.Base;

namespace RBD.Client.Domain
{
    [ActiveRecord("rbd_ParticipantsGiaSubjects", Lazy = true)]
    public class RbdParticipantsGiaSubject : BaseGuidKey<RbdParticipantsGiaSubject>
    {
        [PrimaryKey(PrimaryKeyType.GuidComb, "ID", UnsavedValue = "00000000-0000-0000-0000-000000000000")]
        public override Guid Id { get; set; }

        [BelongsTo("ParticipantID", NotNull = true, UniqueKey = "RbdParticipantsGiaSubject")]
        public virtual RbdParticipants Participant { get; set; }

        [BelongsTo("SubjectCode", NotNull = true, UniqueKey = "RbdParticipantsGiaSubject")]
        public virtual DatSubjects Subject { get; set; }

        public static ParticipantsGiaSubjectDto[] FindHugeByParticipants(IEnumerable<ParticipantsDto> participants)
        {
            // Returns at once on empty input, so no query runs with an empty school list.
            if (!participants.Any())
                return new ParticipantsGiaSubjectDto[0];

            // Several participants from one school yield a single school id, so each school is
            // queried once.
            var schools = participants.Select(c => c.SchoolRegistration).Distinct();
            var participantsIds = new HashSet<Guid>(participants.Select(c => c.DtoID));

            var schoolSubjecstDtos = FindAllBySchools(schools.ToArray());
            // The school query returns rows for every participant in those schools. Only rows
            // whose Participant is in the requested set are kept.
            return schoolSubjecstDtos.Where(c => participantsIds.Contains(c.Participant)).ToArray();
        }

        /// <summary>
        /// Queries at most 200 ids at a time and concatenates the results. With 450 ids, queries
        /// run when j reaches 200, 400 and 450. An empty array runs no query and returns an empty
        /// list.
        /// </summary>
        public static List<RbdParticipantsGiaSubject> FindAllByParticipants(Guid[] participants)
        {
            var participantSubjects = new List<RbdParticipantsGiaSubject>();
            var currentEventIds = new HashSet<Guid>();
            var i = participants.Length;
            var j = 0;
            foreach (var e in participants)
            {
                j++;
                currentEventIds.Add(e);
                // The j == i test flushes the last, partial batch. Duplicate ids collapse in the
                // set, so a batch can hold fewer than 200 ids.
                if (j % 200 == 0 || j == i)
                {
                    participantSubjects.AddRange(FindAll(Restrictions.In("Participant.Id", currentEventIds.ToArray())));
                    currentEventIds.Clear();
                }
            }

            return participantSubjects;
        }

        public static RbdParticipantsGiaSubject[] FindAllByParticipant(Guid participant)
        {
            return FindAll(Restrictions.Eq("Participant.Id", participant));
        }

        /// <summary>
        /// {0} is filled with a WHERE condition. The join to rbd_Participants lets that condition
        /// filter by the participant's SchoolRegistration.
        /// </summary>
        private const string FindDtoAll_Query =
              @"SELECT 
                    ps.ID as DtoID,                    
                    ps.REGION as Region,
                    ps.ParticipantID as Participant,
                    ps.SubjectCode as SubjectCode
				FROM rbd_ParticipantsGiaSubjectS ps inner join rbd_Participants p
                    on p.ParticipantID = ps.ParticipantID                
                WHERE {0}";

        public static List<ParticipantsGiaSubjectDto> FindDtoAllByParticipants(IEnumerable<Guid> participantsIds)
        {
            if (!participantsIds.Any())
            {
                return new List<ParticipantsGiaSubjectDto>();
            }

            // Passes the ids together with a query whose condition uses the :ids parameter,
            // leaving binding to the extension helper.
            return ActiveRecordExtensions.FindHugeData<ParticipantsGiaSubjectDto, RbdParticipantsGiaSubject, Guid>(
                participantsIds, string.Format(FindDtoAll_Query, "ps.ParticipantID IN (:ids)"));
        }

        public static List<ParticipantsGiaSubjectDto> FindAllBySchools(IEnumerable<Guid> schoolsIds)
        {
            if (!schoolsIds.Any())
            {
                return new List<ParticipantsGiaSubjectDto>();
            }

            return ActiveRecordExtensions.FindHugeData<ParticipantsGiaSubjectDto, RbdParticipantsGiaSubject, Guid>(
                schoolsIds, string.Format(FindDtoAll_Query, "p.SchoolRegistration IN (:ids)"));
        }

        public static ParticipantsGiaSubjectDto[] FindDtoAllByRegion(int regionId)
        {
            // The inner Format inserts "ps.REGION = {0}" into the template. The outer Format then
            // replaces that {0} with the number, so 77 gives "WHERE ps.REGION = 77".
            return ActiveRecordExtensions.FindByQuery<ParticipantsGiaSubjectDto, RbdParticipantsGiaSubject>(string.Format(
                string.Format(FindDtoAll_Query, "ps.REGION = {0}"), regionId)).ToArray();
        }
    }
}
