/*
 * Maps rows of rbd_ParticipantsSubject, each linking one participant to one base-level subject,
 * and offers static lookups over them. FindAllByParticipant and FindAllByParticipants return full
 * entities through NHibernate criteria, the second one querying in groups of up to 200 participant
 * ids. The DTO lookups fill the WHERE placeholder of one SQL template with a filter on
 * participants, schools or region. FindHugeByParticipants calls FindAllBySchools and then keeps
 * only the rows of the requested participants.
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
    /// Предметы участника базового уровня.
    /// </summary>
    [ActiveRecord("rbd_ParticipantsSubject", Lazy = true)]
    public class RbdParticipantsSubject : BaseGuidKey<RbdParticipantsSubject>
    {
        #region Db requests

        /// <summary>
        /// Aliases match the DTO members read below (DtoID, Participant). The join to
        /// rbd_Participants is what allows the {0} filter to use p.SchoolRegistration.
        /// </summary>
        private const string FindDtoAll_Query =
@"SELECT 
                    ps.ID as DtoID,                    
                    ps.REGION as Region,
                    ps.ParticipantID as Participant,
                    ps.SubjectCode as SubjectCode
				FROM rbd_ParticipantsSubject ps inner join rbd_Participants p
                    on p.ParticipantID = ps.ParticipantID                
                WHERE {0}";

        #endregion

        private Guid _id;
        private RbdParticipants _participant;
        private DatSubjects _subject;
       

        /// <summary>
        /// GuidComb makes NHibernate generate the Guid on save, so new records need no Id from the
        /// caller.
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
        [BelongsTo("ParticipantID", NotNull = true, UniqueKey = "RbdParticipantsSubject")]
        public virtual RbdParticipants Participant
        {
            // Together with Subject's identical UniqueKey name, this creates one composite unique
            // constraint over ParticipantID and SubjectCode in the generated schema.
            [DebuggerStepThrough]
            get { return _participant; }
            [DebuggerStepThrough]
            set { _participant = value; }
        }

        /// <summary>
        /// Предмет
        /// </summary>
        [BelongsTo("SubjectCode", NotNull = true, UniqueKey = "RbdParticipantsSubject")]
        public virtual DatSubjects Subject
        {
            [DebuggerStepThrough]
            get { return _subject; }
            [DebuggerStepThrough]
            set { _subject = value; }
        }

        #region Методы     

        /// <summary>
        /// Сформировать выборку записей Предметов участников базового уровня, привязанных к переданной коллекции участников
        /// </summary>
        /// <param name="participants">
        /// Список участников
        /// </param>
        public static ParticipantsSubjectDto[] FindHugeByParticipants(IEnumerable<ParticipantsDto> participants)
        {
            // An empty input returns an empty array without touching the database.
            if (!participants.Any())
                return new ParticipantsSubjectDto[0];

            // Duplicate schools collapse here, so the query gets each registration school once.
            var schools = participants.Select(c => c.SchoolRegistration).Distinct();
            var participantsIds = new HashSet<Guid>(participants.Select(c => c.DtoID));

            var participantsSubjects = FindAllBySchools(schools.ToArray());

            // Discards rows of participants who share a school but were not requested; for
            // example, two requested participants from a school of thirty yield only those two
            // participants' rows.
            return participantsSubjects.Where(c => participantsIds.Contains(c.Participant)).ToArray();
        }

        /// <summary>
        /// Поиск дисциплин участника
        /// </summary>        
        /// <param name="participant"> Id участника</param>
        public static RbdParticipantsSubject[] FindAllByParticipant(Guid participant)
        {
            // Loads full entities for one participant; an unknown id gives an empty array.
            return FindAll(new[] { Restrictions.Eq("Participant.Id", participant) });
        }

        /// <summary>
        /// Loads entities for many participants with one query per group of ids. An empty array
        /// skips the loop and returns an empty list.
        /// </summary>
        public static List<RbdParticipantsSubject> FindAllByParticipants(Guid[] participants)
        {            
            var retVal = new List<RbdParticipantsSubject>();
            var pList = new HashSet<Guid>();           
            // count is the total number of input items, duplicates included, and is used to flush
            // the last partial group.
            int count = participants.Length;
            int sel = 0;
            foreach (var item in participants)
            {
                sel++;
                pList.Add(item);
                // A query runs at every 200th item and at the last item. For example, 450 ids give
                // queries after items 200, 400 and 450, which is three queries. A duplicate id
                // still counts toward the 200, but the HashSet sends it only once per group.
                if (sel % 200 == 0 || sel == count)
                {
                    retVal.AddRange(FindAll(new[] {Restrictions.In("Participant.Id", pList.ToArray())}));
                    // Clearing starts the next group empty, so no id is queried twice across
                    // groups unless it appears again in the input.
                    pList.Clear();
                }
            }
            return retVal;
        }

        public static List<ParticipantsSubjectDto> FindDtoAllByParticipants(IEnumerable<Guid> participantsIds)
        {
            // Returns an empty list at once for an empty collection; otherwise, the ids fill the
            // :ids parameter of a ParticipantID filter.
            if (!participantsIds.Any())
            {
                return new List<ParticipantsSubjectDto>();
            }                        

            return
                ActiveRecordExtensions.
                    FindHugeData<ParticipantsSubjectDto, RbdParticipantsSubject, Guid>(participantsIds,
                                                                                       String.Format(FindDtoAll_Query, "ps.ParticipantID IN (:ids)"));
        }  

        public static List<ParticipantsSubjectDto> FindAllBySchools(IEnumerable<Guid> schoolsIds)
        {
            // Filters on the joined participant's registration school; an empty school list
            // returns an empty list without a query.
            if (!schoolsIds.Any())
            {
                return new List<ParticipantsSubjectDto>();
            }

            return
                ActiveRecordExtensions.
                    FindHugeData<ParticipantsSubjectDto, RbdParticipantsSubject, Guid>(schoolsIds,
                                                                                       String.Format(FindDtoAll_Query, "p.SchoolRegistration IN (:ids)"));
        }

        public static ParticipantsSubjectDto[] FindDtoAllByRegion(Int32 regionId)
        {
            // The inner Format inserts "ps.REGION = {0}" into the template, and the outer one
            // replaces that {0} with regionId, so a regionId of 77 queries rows with REGION 77.
            return ActiveRecordExtensions.FindByQuery<ParticipantsSubjectDto, RbdParticipantsSubject>(String.Format(String
                                                                                                  .Format(FindDtoAll_Query,
                                                                                                          "ps.REGION = {0}"),
                                                                                             regionId)).ToArray();
        }        

        #endregion
    }
}
