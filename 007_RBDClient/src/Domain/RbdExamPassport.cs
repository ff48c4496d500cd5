/*
 * Stores passport rows for participant exams and provides static helpers to read and change them.
 * One table holds two kinds of rows, told apart by ExamPassStatus. Printed-pass rows have a status
 * below IssuedApplyment and carry flag bits. Issue-date rows have a status equal to
 * IssuedApplyment and keep the date in ExamPassLastPrintDate. Instance methods treat the status as
 * a bit set, while the Find… methods fill an SQL template with a WHERE condition and return DTO
 * rows through FindHugeData, with the ids bound to :ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using TORNETOR.Client.Dto;
using NHibernate.Criterion;
using RBD.Client.Common.Entity;
using RBD.Client.Services;
using RBD.Common.Enums;

namespace RBD.Client.Domain
{
    [ActiveRecord("rbd_ExamPassport", Lazy = true)]
    public class RbdExamPassport : ActiveRecordBase<RbdExamPassport>
    {
        /// <summary>
        /// {0} is replaced by a WHERE condition that uses :ids. The status is cast to INTEGER for
        /// the DTO's integer field, and the join to rbd_Participants is what allows filtering by
        /// school or participant.
        /// </summary>
        private const string FindDtoAllQuery = @"
            SELECT 
                ep.ParticipantsExamsPropertyId,
                pe.REGION AS Region,
                pe.ParticipantID as Participant,
                pe.ExamGlobalID as Exam,
                CAST(ep.ExamPassStatus as INTEGER) as ExamPassStatusInt,
                ep.ExamPassLastPrintDate
            FROM 
                rbd_ExamPassport ep 
                JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = ep.ParticipantsExamsId
                JOIN rbd_Participants p on p.ParticipantID = pe.ParticipantID
            WHERE {0}";

        /// <summary>
        /// The key comes from the GEN_RBD_ID sequence, so the database sets it on insert.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Native, "ParticipantsExamsPropertyId", SequenceName = "GEN_RBD_ID")]
        public virtual int ParticipantsExamsPropertyId { get; set; }
        
        [BelongsTo("ParticipantsExamsId")] 
        public virtual RbdParticipantsExams ParticipantExam { get; set; }

        [PropertyAttribute(Column = "ExamPassLastPrintDate")]
        public virtual DateTime ExamPassLastPrintDate { get; set; }

        [Property(Column = "ExamPassStatus")]
        public virtual ExamPassType ExamPassStatus { get; set; }

        /// <summary>
        /// Resolved from the container on every access rather than cached.
        /// </summary>
        protected static IDateTimeService DateTimeService => WinsdorContainer.GetContainer.Resolve<IDateTimeService>();

        /// <summary>
        /// Builds an unsaved record; the caller decides when to save it.
        /// </summary>
        public static RbdExamPassport Create(RbdParticipantsExams participantsExams)
        {
            return new RbdExamPassport
            {
                ParticipantExam = participantsExams
            };
        }

        /// <summary>
        /// Returns the first printed-pass row for the participant exam, or null when there is none.
        /// </summary>
        public static RbdExamPassport GetExamPassport(Guid participantExamId)
        {
            return GetExamPassport(new[] { participantExamId }).FirstOrDefault();
        }

        /// <summary>
        /// Returns only rows whose status is exactly IssuedApplyment, which are the issue-date
        /// rows.
        /// </summary>
        public static RbdExamPassport[] GetIssueDate(Guid[] participantExamId)
        {
            return FindAll(
                Restrictions.In("ParticipantExam.Id", participantExamId),
                Restrictions.Eq("ExamPassStatus", ExamPassType.IssuedApplyment)
            );
        }
        
        public static RbdExamPassport GetIssueDate(Guid participantExamId)
        {
            return GetIssueDate(new [] {participantExamId}).FirstOrDefault();
        }

        /// <summary>
        /// Removes only the first matching issue-date row and does nothing when none exists.
        /// </summary>
        public static void DeleteIssueDate(Guid participantExamId)
        {
            var issueDate = GetIssueDate(participantExamId);

            if (issueDate != null)
            {
                issueDate.DeleteAndFlush();
            }
        }

        /// <summary>
        /// Inserts a new issue-date row on every call without checking for an existing one, after
        /// loading the participant exam by id.
        /// </summary>
        public static void AddIssueDate(Guid participantExamId, DateTime issueDate)
        {
            var item = new RbdExamPassport
            {
                ExamPassLastPrintDate = issueDate,
                ExamPassStatus = ExamPassType.IssuedApplyment,
                ParticipantExam = ActiveRecordBase<RbdParticipantsExams>.Find(participantExamId),
            };

            item.CreateAndFlush();
        }
        
        /// <summary>
        /// Changes the date only when an issue-date row already exists; otherwise nothing is
        /// stored, so the first date must go through AddIssueDate.
        /// </summary>
        public static void SetIssueDate(Guid participantExamId, DateTime issueDate)
        {
            var item = GetIssueDate(participantExamId);

            if (item != null)
            {
                item.ExamPassLastPrintDate = issueDate;
                item.SaveAndFlush();
            }
        }

        /// <summary>
        /// A status below IssuedApplyment keeps these rows separate from the issue-date rows.
        /// </summary>
        public static RbdExamPassport[] GetExamPassport(Guid[] participantExamIds)
        {
            return FindAll(
                Restrictions.In("ParticipantExam.Id", participantExamIds),
                Restrictions.Lt("ExamPassStatus", ExamPassType.IssuedApplyment)
            );
        }

        /// <summary>
        /// None clears all flags; any other value is ORed in, so setting A and then B leaves both
        /// set.
        /// </summary>
        public virtual void SetExamPassStatus(ExamPassType examPassType)
        {
            if (examPassType == ExamPassType.None) 
            {
                ExamPassStatus = ExamPassType.None;
            }
            else
            {
                ExamPassStatus |= examPassType;
            }
        }

        /// <summary>
        /// For None, this asks whether no flag is set. Otherwise every bit of the argument must be
        /// present, so a combination of two flags is true only when both are set.
        /// </summary>
        public virtual bool GetExamPassStatus(ExamPassType examPassType)
        {
            if (examPassType == ExamPassType.None)
            {
                return ExamPassStatus == ExamPassType.None;
            }
            
            return (ExamPassStatus & examPassType) == examPassType;
        }

        /// <summary>
        /// Reuses the existing printed-pass row or creates one, stamps the current time and resets
        /// all flags to None; SaveAndFlush then inserts or updates as needed.
        /// </summary>
        public static void PrintPass(RbdParticipantsExams participantsExams)
        {
            var item = GetExamPassport(participantsExams.Id) ?? Create(participantsExams);
            item.ExamPassLastPrintDate = DateTimeService.Now;
            item.ExamPassStatus = ExamPassType.None;
            item.SaveAndFlush();
        }

        /// <summary>
        /// Возвращает строку в котрой указана вся разбивка по типам удостоверений
        /// </summary>
        /// <param name="examPassTypeFlags"></param>
        /// <returns></returns>
        public static string GetExamPassTypeString(int examPassTypeFlags)
        {
            // Zero flags give an empty string without reading the enum.
            if (examPassTypeFlags == 0)
            {
                return string.Empty;
            }

            var list = EnumExtensions.ToEnumList(typeof(ExamPassType));
            
            // Keeps positive members whose bits all lie inside the flags. With members 1, 2 and 4
            // and flags 5, 5&1=1 and 5&4=4 match while 5&2=0 does not, so the two matching
            // descriptions are joined with commas.
            return string.Join(", ", 
                (from e in list where e.Value > 0 && (e.Value & examPassTypeFlags) == e.Value select e.Description)
                .ToArray()
            );
        }

        /// <summary>
        /// Возвращает список типов удостоверений
        /// </summary>
        /// <returns></returns>
        public static List<INameEntity<int>> GetListExamPassType()
        {
            var list = EnumExtensions.ToEnumList(typeof(ExamPassType));
            
            // Members with value 0 or below are left out of the list.
            return (
                from item in list where item.Value > 0 select new NameEntity<int>
                {
                    ID = item.Value,
                    Name = item.Description,
                }
            ).Cast<INameEntity<int>>()
             .ToList();
        }

        /// <summary>
        /// Loads all issued passes for the participants' distinct schools in one call, then filters
        /// in memory: first to the participants' ids through a HashSet, then to the given exam ids.
        /// An empty participant list returns at once, before any query runs.
        /// </summary>
        public static ExamPassportDto[] FindHugeByParticipantsExams(IEnumerable<ParticipantsDto> participants, IEnumerable<int> examsIds)
        {
            if (!participants.Any()) return new ExamPassportDto[0];
            
            var schoolsIds = participants.Select(c => c.SchoolRegistration).Distinct();
            var participantsIds = new HashSet<Guid>(participants.Select(c => c.DtoID));
            var issuedPasses = FindAllIssuedBySchools(schoolsIds.ToArray());
            var issuedPassesIsForParticipants = issuedPasses.Where(c => participantsIds.Contains(c.Participant)).ToArray();
            return issuedPassesIsForParticipants.Where(c => examsIds.Contains(c.Exam)).ToArray();
        }

        /// <summary>
        /// An empty id list returns an empty list without querying; the condition also filters on
        /// status value 8.
        /// </summary>
        public static List<ExamPassportDto> FindAllIssuedBySchools(IEnumerable<Guid> schoolsIds)
        {
            if (!schoolsIds.Any())
            {
                return new List<ExamPassportDto>();
            }

            return ActiveRecordExtensions.FindHugeData<ExamPassportDto, RbdExamPassport, Guid>(
                schoolsIds,
                string.Format(FindDtoAllQuery, "ep.ExamPassStatus = 8 AND p.SchoolRegistration IN (:ids)")
            );
        }

        /// <summary>
        /// Unlike the Issued variants, this applies no status filter, so both printed-pass rows and
        /// issue-date rows come back.
        /// </summary>
        public static List<ExamPassportDto> FindAllByParticipants(IEnumerable<Guid> participantsIds)
        {
            if (!participantsIds.Any())
            {
                return new List<ExamPassportDto>();
            }

            return ActiveRecordExtensions.FindHugeData<ExamPassportDto, RbdExamPassport, Guid>(
                participantsIds,
                string.Format(FindDtoAllQuery, "p.ParticipantID IN (:ids)") 
            );
        }

        public static List<ExamPassportDto> FindAllIssuedByParticipants(IEnumerable<Guid> participantsIds)
        {
            if (!participantsIds.Any())
            {
                return new List<ExamPassportDto>();
            }

            return ActiveRecordExtensions.FindHugeData<ExamPassportDto, RbdExamPassport, Guid>(
                participantsIds,
                string.Format(FindDtoAllQuery, "ep.ExamPassStatus = 8 AND p.ParticipantID IN (:ids)") 
            );
        }
    }
}
