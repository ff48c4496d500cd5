/*
 * Maps school-participant link records, each tying a school to a participant with a registration
 * date, through ActiveRecord, and offers lookups by participant, by id lists and by school.
 * Id-list lookups query in batches of 200 keys. The DTO lookups fill one shared SQL template with
 * a filter on the participant's registered school or on the participant id, then pass it with the
 * ids to ActiveRecordExtensions.FindHugeData. FindHugeByParticipants builds on FindAllBySchools
 * and then keeps only rows for the given participants.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using TORNETOR.Client.Dto;
using RBD.Client.Common;
using RBD.Client.Domain.Base;

namespace RBD.Client.Domain
{
    /// <summary>
    /// Представлят сущность школа-участник
    /// </summary>
    [ActiveRecord("rbd_SchoolParticipant", Lazy = true)]
    [Serializable]
    public class RbdSchoolParticipant : BaseGuidKey<RbdSchoolParticipant>, IEquatable<RbdSchoolParticipant>
    {
        #region Конструкторы
        /// <summary>
        /// конструктор
        /// </summary>
        public RbdSchoolParticipant()
        {
            // New instances take the current time from DateTimeService; the column is not updated
            // later, so this value persists only on insert.
            RegistrationDate = DateTimeService.Now;
        }
        #endregion
        #region Properties

        /// <summary>
        /// первичный ключ
        /// </summary>
        [PrimaryKey(PrimaryKeyType.GuidComb, "ID", UnsavedValue = "00000000-0000-0000-0000-000000000000")]
        public override Guid Id { get; set; }

        /// <summary>
        /// ID школы 
        /// </summary>
        [BelongsTo("SchoolID", NotNull = true, Cascade = CascadeEnum.None)]
        public virtual RbdSchools School { get; set; }

        /// <summary>
        /// ID участника, от кого зависит регистрация школы на тур
        /// </summary>
        [BelongsTo("ParticipantID", NotNull = true)]
        public virtual RbdParticipants Participant { get; set; }

        /// <summary>
        /// Регистрационная дата
        /// </summary>
        [Property(Column = "RegistrationDate", Update = false)]
        public virtual DateTime RegistrationDate { get; set; }

        #endregion

        #region IEquatable<SchoolParticipan> Members

        public virtual bool Equals(RbdSchoolParticipant other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // When both sides have school and participant, every field is compared, including the
            // base-class check and Id.
            if (other.School != null && School != null && other.Participant != null && Participant != null)
            {
                return (base.Equals(other) &&
                        other.Id.Equals(Id) &&
                        Equals(other.School, School) &&
                        Equals(other.Participant, Participant) &&
                        other.RegistrationDate.Equals(RegistrationDate));
            }
            // From here on a one-sided null in School or Participant makes the two unequal.
            if (other.School != null && School == null)
            {
                return false;
            }
            if (other.School == null && School != null)
            {
                return false;
            }
            if (other.Participant != null && Participant == null)
            {
                return false;
            }
            if (other.Participant == null && Participant != null)
            {
                return false;
            }
            // Both schools are null while both participants are set, so school is skipped and the
            // rest is compared.
            if (other.School == null && School == null && other.Participant != null && Participant != null)
            {
                return (base.Equals(other) &&
                        other.Id.Equals(Id) &&
                        Equals(other.Participant, Participant) &&
                        other.RegistrationDate.Equals(RegistrationDate));
            }
            if (other.School != null && School != null && other.Participant == null && Participant == null)
            {
                return (base.Equals(other) &&
                        other.Id.Equals(Id) &&
                        Equals(other.School, School) &&
                        other.RegistrationDate.Equals(RegistrationDate));
            }
            // Reached only when School and Participant are null on both sides; such instances
            // count as equal without comparing Id or date.
            return true;
        }
        #endregion

        #region Методы-запросы

        /// <summary>
        /// Ищет все школы-участников для выбранного участника
        /// </summary>
        /// <param name="participant">Id участника</param>
        public static RbdSchoolParticipant[] FindAllByParticipant(Guid participant)
        {
            // Filters on the id of the joined participant, so passing a participant Guid returns
            // every link for that participant.
            return FindAll(NHibernate.Criterion.Restrictions.Eq("Participant.Id",participant));
        }

        /// <summary>
        /// Loads the records by their Guid keys in batches of 200.
        /// </summary>
        public static RbdSchoolParticipant[] FindAllSafeByIds(Guid[] sp)
        {
            var result = new HashSet<RbdSchoolParticipant>();
            var ids = new HashSet<Guid>();
            var counter = sp.Length;
            var ind = 0;
            foreach (Guid s in sp)
            {
                ind++;
                ids.Add(s);
                // A query runs after every 200th key and after the last one; with 450 keys it runs
                // at 200, 400 and 450. An empty array runs no query and returns an empty array.
                if (ind % 200 == 0 || ind == counter)
                {
                    // The batch set is cleared after each query, so no key is sent twice within
                    // one call.
                    result.UnionWith(FindAll(NHibernate.Criterion.Restrictions.In("Id", ids.ToArray())));
                    ids.Clear();
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// The {0} placeholder takes a WHERE condition containing the :ids parameter; the join to
        /// rbd_Participants makes p.SchoolRegistration usable there.
        /// </summary>
        private const string FindDtoAll_Query =
            @"SELECT 
                    sp.ID as DtoID,
                    sp.REGION as Region,
                    sp.SchoolID as School,
                    sp.ParticipantID as Participant,
                    sp.RegistrationDate
				FROM rbd_SchoolParticipant sp inner join rbd_Participants p
                    on sp.ParticipantID = p.ParticipantID
                WHERE {0}";

        public static List<SchoolParticipantDto> FindAllBySchools(IEnumerable<Guid> schoolsIds)
        {
            // An empty sequence returns at once with an empty list.
            if (!schoolsIds.Any())
            {
                return new List<SchoolParticipantDto>();
            }

            return ActiveRecordExtensions.FindHugeData<SchoolParticipantDto, RbdSchoolParticipant, Guid>(
                schoolsIds, string.Format(FindDtoAll_Query, "p.SchoolRegistration IN (:ids)"));
        }

        public static SchoolParticipantDto[] FindHugeByParticipants(IEnumerable<ParticipantsDto> participants)
        {
            if (!participants.Any()) return new SchoolParticipantDto[0];
            // Collects the distinct schools the participants registered in, so one query can serve
            // many participants.
            var schoolIds = participants.Select(c => c.SchoolRegistration).Distinct();
            var participantsIds = new HashSet<Guid>(participants.Select(c => c.DtoID));
            var schoolsTmp = FindAllBySchools(schoolIds.ToArray());
            // The school query also returns links of other participants from those schools; only
            // rows whose participant is in the given set are kept.
            return schoolsTmp.Where(c => participantsIds.Contains(c.Participant)).ToArray();
        }

        public static List<SchoolParticipantDto> FindAllByParticipants(IEnumerable<Guid> participantsIds)
        {
            // As in FindAllBySchools, an empty input returns an empty list.
            if (!participantsIds.Any()) return new List<SchoolParticipantDto>();

            return ActiveRecordExtensions.FindHugeData<SchoolParticipantDto, RbdSchoolParticipant, Guid>(
                participantsIds, string.Format(FindDtoAll_Query, "sp.ParticipantID IN (:ids)"));
        }
        #endregion
    }
}
