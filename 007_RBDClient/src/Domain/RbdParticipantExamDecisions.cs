/*
 * Active Record entity for rbd_ParticipantExamDecisions, which stores a yes/no decision with a
 * cause for one participant on one exam. Each record references the participant, the exam and the
 * participant-exam row. Create looks up those three records, fills the timestamps and inserts the
 * entity at once. FindByparticpantExam reads one record back by participant id and exam id.
 */
using System;
using Castle.ActiveRecord;
using NHibernate.Criterion;
using RBD.Client.Common.Attributes;
using RBD.Client.Domain.Base;

namespace RBD.Client.Domain
{
    /// <summary>
    /// Lazy = true makes NHibernate load instances through proxies, which is why the mapped
    /// properties are virtual.
    /// </summary>
    [ActiveRecord("rbd_ParticipantExamDecisions", Lazy = true)]
    public class RbdParticipantExamDecisions : BaseGuidKey<RbdParticipantExamDecisions>
    {
        private Guid _DecisionID;
        private RbdParticipants _participant;
        private DatExams _exam;
        private bool _decisionValue;
        private string _cause;
        private RbdParticipantsExams _rbdParticipantsExams;
        private DateTime _createDate;
        private DateTime _updateDate;

        /// <summary>
        /// Primary key value 
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Guid, Column = "DecisionID", UnsavedValue = "00000000-0000-0000-0000-000000000000",
            Generator = PrimaryKeyType.Assigned)]
        public override Guid Id
        {
            // The key is mapped with the Assigned generator, so the database does not produce it.
            get { return _DecisionID; }
            set { _DecisionID = value; }
        }

        /// <summary>
        /// Parent Participant object 
        /// </summary>
        [BelongsTo("ParticipantID", Lazy = FetchWhen.Immediate)]
        public virtual RbdParticipants Participant
        {
            // Participant is fetched immediately with the entity. Exam and ParticipantExam keep
            // the default association loading.
            get { return _participant; }
            set { _participant = value; }
        }

        /// <summary>
        /// Parent Exam object 
        /// </summary>
        [BelongsTo("ExamGlobalID", NotNull = true)]
        public virtual DatExams Exam
        {
            get { return _exam; }
            set { _exam = value; }
        }

        /// <summary>
        /// DecisionValue 
        /// </summary>
        [Property(ColumnType = "Boolean", Column = "DecisionValue")]
        public virtual bool DecisionValue
        {
            get { return _decisionValue; }
            set { _decisionValue = value; }
        }

        /// <summary>
        /// Cause 
        /// </summary>
        [Property(Column = "Cause", NotNull = true)]
        [SizeValidator(0, 2000)]
        public virtual string Cause
        {
            // Cause must not be null and is validated to at most 2000 characters. An empty string
            // passes the validator, since its minimum is 0.
            get { return _cause; }
            set { _cause = value; }
        }

        [BelongsTo("ParticipantsExamsID", NotNull = true)]
        public virtual RbdParticipantsExams ParticipantExam
        {
            // Required link to the participant-exam row, filled in Create from the same
            // participant and exam ids.
            get { return _rbdParticipantsExams; }
            set { _rbdParticipantsExams = value; }
        }

        /// <summary>
        /// Дата создания 
        /// </summary>
        [Property(NotNull = true, Update = false)]
        public virtual DateTime CreateDate
        {
            // Update = false writes CreateDate only on insert. Later saves leave the stored value
            // unchanged even if the property is changed.
            get { return _createDate; }
            set { _createDate = value; }
        }

        /// <summary>
        /// Дата обновления 
        /// </summary>
        [Property()]
        public virtual DateTime UpdateDate
        {
            get { return _updateDate; }
            set { _updateDate = value; }
        }

        /// <summary>
        /// Resolves the participant, exam and participant-exam by id, then persists through
        /// Create(), so the record is in the session when it is returned. Both timestamps read
        /// DateTimeService.Now separately.
        /// </summary>
        public static RbdParticipantExamDecisions Create(Guid particpantId, int examId, string cause, bool decisionValue)
        {
            var result = new RbdParticipantExamDecisions()
            {
                Participant = RbdParticipants.Find(particpantId),
                Exam = DatExams.Find(examId),
                ParticipantExam = RbdParticipantsExams.Find(particpantId, examId),
                DecisionValue = decisionValue,
                Cause = cause,
                CreateDate = DateTimeService.Now,
                UpdateDate = DateTimeService.Now
            };

            result.Create();
            return result;
        }

        /// <summary>
        /// Filters through the Participant and Exam associations by their key properties and
        /// returns the first matching record. When several decisions exist for the pair, no
        /// ordering is applied.
        /// </summary>
        public static RbdParticipantExamDecisions FindByparticpantExam(Guid participantId, int examId)
        {
            return FindFirst(
                            Restrictions.Eq("Participant.Id", participantId),
                            Restrictions.Eq("Exam.ExamGlobalID", examId));
        }
    }
}
