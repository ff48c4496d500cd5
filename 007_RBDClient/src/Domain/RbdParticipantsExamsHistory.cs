/*
 * Maps rows of rbd_ParticipantsExams_History, which link a participant, an exam and a PEActionType
 * with a history date, and offers static queries over them. Criteria queries run through
 * ActiveRecord FindAll and Exists, filtered on the participant's Id and sometimes on the exam or
 * the action type. GetParticipantExamsHistory turns the matching rows into display entities with
 * formatted text. The DTO finders fill one SQL template's WHERE placeholder with an IN condition,
 * on participants or on schools, and pass the ids to ActiveRecordExtensions.FindHugeData. Equality
 * compares every mapped value, while the hash code uses HistoryID alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using TORNETOR.Client.Dto;
using NHibernate.Criterion;
using RBD.Client.Forms.Controls.MVP.ParticipantExecutor;
using RBD.Common;
using RBD.Common.Enums;
using RBD.Common.Extensions;

namespace RBD.Client.Domain
{
    [ActiveRecord("rbd_ParticipantsExams_History")]
    public class RbdParticipantsExamsHistory : ActiveRecordBase<RbdParticipantsExamsHistory>
    {

        private int _historyId;
        private Guid _participantsExamsId;
        private RbdParticipants _participant;
        private DatExams _exam;
        private DateTime _historyDate;
        private PEActionType _actionType;
        private DateTime  _createDate;
        private DateTime _updateDate;
        private DateTime? _importCreateDate;
        private DateTime? _importUpdateDate;
        private int _region;
     
        #region Properties

        /// <summary>
        /// Native lets the database produce the key, using the GEN_RBD_ID sequence on dialects that
        /// work with sequences, so HistoryID stays 0 until the row is saved.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Native, "HistoryID", SequenceName = "GEN_RBD_ID")]
        public int HistoryID
        {
            get { return _historyId; }
            set { _historyId = value; }
        }

        [Property(NotNull = true)]
        public Guid ParticipantsExamsID
        {
            get { return _participantsExamsId; }
            set { _participantsExamsId = value; }
        }

        /// <summary>
        /// FetchEnum.Join loads the participant in the same SQL statement as the history row,
        /// through a join, instead of with a separate select.
        /// </summary>
        [BelongsTo("ParticipantID", NotNull = true, Fetch = FetchEnum.Join)]
        public RbdParticipants Participant
        {
            get { return _participant; }
            set { _participant = value; }
        }

        [BelongsTo("ExamGlobalID", NotNull = true)]
        public DatExams Exam
        {
            get { return _exam; }
            set { _exam = value; }
        }

        [Property]
        public DateTime HistoryDate
        {
            get { return _historyDate; }
            set { _historyDate = value; }
        }

        [Property]
        public PEActionType ActionType
        {
            get { return _actionType; }
            set { _actionType = value; }
        }

        /// <summary>
        /// This property has no mapping attribute, so it is not stored; it is worked out from the
        /// enum's description each time it is read.
        /// </summary>
        public string ActionTypeString
        {
            get { return ActionType.GetDescription(); }
        }

        [Property(NotNull = true)]
        public DateTime CreateDate
        {
            get { return _createDate; }
            set { _createDate = value; }
        }

        [Property]
        public DateTime UpdateDate
        {
            get { return _updateDate; }
            set { _updateDate = value; }
        }

        [Property]
        public DateTime? ImportCreateDate
        {
            get { return _importCreateDate; }
            set { _importCreateDate = value; }
        }

        [Property]
        public DateTime? ImportUpdateDate
        {
            get { return _importUpdateDate; }
            set { _importUpdateDate = value; }
        }

        [Property("REGION", NotNull = true)]
        public int Region
        {
            get { return _region; }
            set { _region = value; }
        }
        #endregion

        /// <summary>
        /// Finds the participant's rows with the newest HistoryDate first and projects each one
        /// into a ParticipantsExamHistoryEntity. HistoryDate becomes the short date, a space, then
        /// the long time string. SubjectName is the subject code, " - " and the subject name, read
        /// through each item's Exam. A participant with no rows gives an empty array.
        /// </summary>
        public static ParticipantsExamHistoryEntity[] GetParticipantExamsHistory(Guid participantId)
        {
            RbdParticipantsExamsHistory[] items = FindAll(
                DetachedCriteria.For<RbdParticipantsExamsHistory>()
                .Add(Restrictions.Eq("Participant.Id", participantId))
                , Order.Desc("HistoryDate"));

            ParticipantsExamHistoryEntity[] result = items.Select(item => new ParticipantsExamHistoryEntity
                                                               {
                                                                   HistoryDate =
                                                                       item.HistoryDate.ToShortDate() + " " + item.HistoryDate.ToLongTimeString(),
                                                                   ActionTypeString = item.ActionTypeString,
                                                                   SubjectName = item.Exam.SubjectCode.SubjectCode + " - " + item.Exam.SubjectCode.SubjectName,
                                                                   ExamDate = item.Exam.ExamDateParsed
                                                               }).ToArray();

            return result;
        }
        
        /// <summary>
        /// Вернуть список всех экзменов, в которые записаны участник пользователем выполним клонирование анкеты.
        /// </summary>
        public static RbdParticipantsExamsHistory[] FindAddedByClone(Guid participantId)
        {
            // Keeps only rows whose action is RegisteredInClone. No ordering is requested, so rows
            // come back in whatever order the database returns.
            return FindAll(
                DetachedCriteria.For<RbdParticipantsExamsHistory>()
                .Add(Restrictions.Eq("Participant.Id", participantId))
                .Add(Restrictions.Eq("ActionType", PEActionType.RegisteredInClone)));
        }

        public static RbdParticipantsExamsHistory[] FindByParticipantAndExams(Guid participantId, int[] exams)
        {
            // An empty exam list returns at once, so no query is built with an empty IN list. A
            // null array throws here, when Length is read.
            if (exams.Length < 1)
                return new RbdParticipantsExamsHistory[0];

            // The AndExpression requires both the participant match and an exam whose ExamGlobalID
            // is in the list. Results are sorted newest first by HistoryDate.
            return FindAll(
               DetachedCriteria.For<RbdParticipantsExamsHistory>()
               .Add(
                    new AndExpression(
                        Restrictions.Eq("Participant.Id",
                        participantId),
                        Restrictions.In("Exam.ExamGlobalID",
                        exams)))
                , Order.Desc("HistoryDate"));
        }

        public static bool ParticipantWasRegisteredOnExam(Guid participantId, int examGlobalId)
        {
            // True if any history row exists for this participant and exam, whatever its action
            // type. A row recording a later change of that registration still makes this true.
            return Exists(
                DetachedCriteria.For<RbdParticipantsExamsHistory>().
                Add(
                    new AndExpression(
                        Restrictions.Eq("Participant.Id",
                        participantId),
                        Restrictions.Eq("Exam.ExamGlobalID",
                        examGlobalId))));
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // The exact type test means an instance of a subclass, such as an NHibernate proxy
            // type, is never equal to a plain instance, even with the same values.
            if (obj.GetType() != typeof(RbdParticipantsExamsHistory))
            {
                return false;
            }
            return Equals((RbdParticipantsExamsHistory)obj);
        }

        public bool Equals(RbdParticipantsExamsHistory obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // Participant is compared by Id only, while Exam relies on DatExams' own Equals.
            // Nullable import dates count as equal when both are null.
            return obj.HistoryID == HistoryID
                    && obj.ParticipantsExamsID.Equals(ParticipantsExamsID)
                    && Equals(obj.Participant.Id, Participant.Id)
                    && Equals(obj.Exam, Exam)
                    && obj.HistoryDate.Equals(HistoryDate)
                    && Equals(obj.ActionType, ActionType)
                    && obj.CreateDate.Equals(CreateDate)
                    && obj.UpdateDate.Equals(UpdateDate)
                    && obj.ImportCreateDate.Equals(ImportCreateDate)
                    && obj.ImportUpdateDate.Equals(ImportUpdateDate)
                    && obj.Region == Region;
        }

        /// <summary>
        /// Only HistoryID feeds the hash, which keeps it consistent with Equals, because equal
        /// objects share a HistoryID. Unsaved rows all have 0 and so share one hash value.
        /// </summary>
        public override int GetHashCode()
        {
            return HistoryID;
        }

        #region DtoFind
        /// <summary>
        /// Shared query template: {0} is replaced by the WHERE condition. The join to
        /// rbd_Participants lets the condition filter on participant columns. ActionType is cast to
        /// INTEGER, and the aliases are the names under which the columns come back.
        /// </summary>
        private const string FindDtoAll_Query = @"SELECT 
                    peh.HistoryID as HistoryId,
                    peh.ParticipantID as Participant,
                    peh.Region as Region,
                    peh.ParticipantsExamsID as ParticipantExamId,
                    peh.ExamGlobalID as Exam,
                    peh.CreateDate,
                    peh.UpdateDate,                    
                    peh.HistoryDate, 
                    CAST(peh.ActionType AS INTEGER) as ActionTypeProperty                    
                FROM rbd_ParticipantsExams_History peh
	                JOIN rbd_Participants p ON peh.ParticipantID = p.ParticipantID                    
                WHERE {0}";

        public static List<ParticipantsExamsHistoryDto> FindDtoAllByParticipants(IEnumerable<Guid> participantsIds)
        {
            // An empty sequence returns an empty list without querying. A lazy sequence is
            // enumerated both here and again inside FindHugeData.
            if (!participantsIds.Any())
            {
                return new List<ParticipantsExamsHistoryDto>();
            }

            // The :ids parameter is left unbound here; FindHugeData receives the ids alongside the
            // query text.
            var condition = "peh.ParticipantID IN (:ids)";
            string queryText = string.Format(FindDtoAll_Query, condition);

            return ActiveRecordExtensions.FindHugeData<ParticipantsExamsHistoryDto, RbdParticipantsExamsHistory, Guid>(participantsIds, queryText);
        }

        public static List<ParticipantsExamsHistoryDto> FindDtoAllBySchools(IEnumerable<Guid> schoolsIds)
        {
            if (!schoolsIds.Any())
            {
                return new List<ParticipantsExamsHistoryDto>();
            }

            // Filters through the joined participant's SchoolRegistration, so the result holds the
            // history of every participant registered to any of the given schools.
            var condition = "p.SchoolRegistration IN (:ids)";
            string queryText = string.Format(FindDtoAll_Query, condition);

            return ActiveRecordExtensions.FindHugeData<ParticipantsExamsHistoryDto, RbdParticipantsExamsHistory, Guid>(schoolsIds, queryText);
        }
        #endregion
    }
}
