/*
 * Maps rows of rbd_ParticipantsProfSubject, each linking one participant to one profiling-level
 * subject, and offers static lookups over them. FindAllByParticipant returns full entities through
 * NHibernate criteria. The DTO lookups fill the WHERE placeholder of one shared SQL template with
 * a filter on participant ids, registration schools or region, and pass the SQL to
 * ActiveRecordExtensions helpers. FindHugeByParticipants builds on FindAllBySchools: it fetches by
 * school and then narrows the result in memory to the requested participants.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using Castle.ActiveRecord;
using TORNETOR.Client.Dto;
using NHibernate;
using NHibernate.Criterion;
using RBD.Client.Domain.Base;
using RBD.Resources;

namespace RBD.Client.Domain
{
    /// <summary>
    /// Предметы участника профильного уровня.
    /// </summary>
    [ActiveRecord("rbd_ParticipantsProfSubject", Lazy = true)]
    public class RbdParticipantsProfilingSubject : BaseGuidKey<RbdParticipantsProfilingSubject>
    {
        #region Db requests

        /// <summary>
        /// Column aliases match DTO member names such as DtoID and Participant, which the code
        /// below reads from the results. The join to rbd_Participants exists so that the {0} filter
        /// can use p.SchoolRegistration, and {0} is filled by String.Format before execution.
        /// </summary>
        private const string FindDtoAll_Query =
@"SELECT 
                    ps.ID as DtoID,                    
                    ps.REGION as Region,
                    ps.ParticipantID as Participant,
                    ps.SubjectCode as SubjectCode
				FROM rbd_ParticipantsProfSubject ps 
                    inner join rbd_Participants p on p.ParticipantID = ps.ParticipantID                
                WHERE {0}";

        #endregion

        private Guid _id;
        private RbdParticipants _participant;
        private DatSubjects _subject;


        /// <summary>
        /// GuidComb makes NHibernate generate the Guid when a new record is saved, so callers do
        /// not assign Id themselves.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.GuidComb, "ID", UnsavedValue = "00000000-0000-0000-0000-000000000000")]
        public override Guid Id
        {
            [DebuggerStepThrough]
            get { return _id; }
            [DebuggerStepThrough]
            set { _id = value; }
        }

        /// <summary>
        /// ссылка на экземпляр участника(Id в таблице rbd_Participants)
        /// </summary>
        [BelongsTo("ParticipantID", NotNull = true, UniqueKey = "RbdParticipantsProfilingSubject")]
        public virtual RbdParticipants Participant
        {
            // Participant and Subject share the UniqueKey name "RbdParticipantsProfilingSubject",
            // so the generated schema gets one composite unique constraint over ParticipantID and
            // SubjectCode, and a participant cannot hold the same profiling subject twice.
            [DebuggerStepThrough]
            get { return _participant; }
            [DebuggerStepThrough]
            set { _participant = value; }
        }

        /// <summary>
        /// Предмет
        /// </summary>
        [BelongsTo("SubjectCode", NotNull = true, UniqueKey = "RbdParticipantsProfilingSubject")]
        public virtual DatSubjects Subject
        {
            [DebuggerStepThrough]
            get { return _subject; }
            [DebuggerStepThrough]
            set { _subject = value; }
        }


        #region Методы

        /// <summary>
        /// Selects the subject rows of every participant whose registration school is in the list.
        /// The :ids parameter in the filter receives schoolsIds through FindHugeData. An empty list
        /// returns at once without building or running SQL.
        /// </summary>
        public static List<ParticipantsProfilingSubjectDto> FindAllBySchools(IEnumerable<Guid> schoolsIds)
        {
            if (!schoolsIds.Any())
            {
                return new List<ParticipantsProfilingSubjectDto>();
            }

            return
                ActiveRecordExtensions.
                    FindHugeData<ParticipantsProfilingSubjectDto, RbdParticipantsProfilingSubject, Guid>(schoolsIds,
                                                                                                         String.Format(FindDtoAll_Query, "p.SchoolRegistration IN (:ids)"));
        }

        /// <summary>
        /// Same template filtered on ps.ParticipantID; an empty id collection returns an empty list
        /// without a query.
        /// </summary>
        public static List<ParticipantsProfilingSubjectDto> FindDtoAllByParticipants(IEnumerable<Guid> participantsIds)
        {
            if (!participantsIds.Any())
            {
                return new List<ParticipantsProfilingSubjectDto>();
            }

            return
                ActiveRecordExtensions.
                    FindHugeData<ParticipantsProfilingSubjectDto, RbdParticipantsSubject, Guid>(participantsIds,
                                                                                                String.Format(FindDtoAll_Query, "ps.ParticipantID IN (:ids)"));
        }

        /// <summary>
        /// Сформировать выборку записей предметов участников профильного уровня, привязанных к переданной коллекции участников
        /// </summary>
        /// <param name="participants">
        /// Список участников
        /// </param>
        public static ParticipantsProfilingSubjectDto[] FindHugeByParticipants(IEnumerable<ParticipantsDto> participants)
        {
            // An empty participant collection returns an empty array before any database work.
            if (!participants.Any())
                return new ParticipantsProfilingSubjectDto[0];

            // Distinct keeps each school once, so ten participants from one school produce a
            // single school id for the query.
            var schools = participants.Select(c => c.SchoolRegistration).Distinct();
            // Keeps the requested participant ids in a HashSet, so the filter below checks each
            // fetched row in constant time.
            var participantsIds = new HashSet<Guid>(participants.Select(c => c.DtoID));

            var participantsSubjects = FindAllBySchools(schools.ToArray());

            // The school query also returns rows of other participants at those schools. For
            // example, if two of a school's thirty participants are requested, rows for all thirty
            // are fetched and only the two requested participants' rows are kept.
            return participantsSubjects.Where(c => participantsIds.Contains(c.Participant)).ToArray();
        }


        /// <summary>
        /// Поиск дисциплин участника
        /// </summary>        
        /// <param name="participant"> Id участника</param>
        public static RbdParticipantsProfilingSubject[] FindAllByParticipant(Guid participant)
        {
            // Returns full entities, not DTOs, for one participant; with no matching rows, the
            // array is empty.
            return FindAll(new[]
                {
                    Restrictions.Eq("Participant.Id", participant), 
                });
        }

        public static ParticipantsProfilingSubjectDto[] FindDtoAllByRegion(Int32 regionId)
        {
            // Formats twice: the first call puts "ps.REGION = {0}" into the template, and the
            // second call replaces that new {0} with regionId, so a regionId of 77 ends the query
            // with "WHERE ps.REGION = 77".
            return ActiveRecordExtensions.FindByQuery<ParticipantsProfilingSubjectDto,RbdParticipantsProfilingSubject>(String
                                                                         .Format(
                                                                             String.Format(FindDtoAll_Query,"ps.REGION = {0}"),
                                                                             regionId)).ToArray();
        }

        #endregion
    }
}
