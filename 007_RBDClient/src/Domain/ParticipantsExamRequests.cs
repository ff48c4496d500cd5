/*
 * Models a request that groups participant–exam pairs and turns them into participant exam
 * records. A request owns its detail rows through Details, and CreateDetail adds and inserts them
 * one at a time. SynchronizeExams asks each detail to LoadExam, which inserts a participant exam
 * only when none exists yet, and keeps every result in an unmapped in-memory list. CancelSyncExams
 * later deletes the records held in that list, so it can only undo records that this same instance
 * created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using RBD.Client.Domain.Base;

namespace RBD.Client.Domain
{
    [ActiveRecord("rbd_ParticipantsExamsOnRequest", Lazy = true)]
    public class RbdParticipantsExamsOnRequest : BaseGuidKey<RbdParticipantsExamsOnRequest>
    {
        private Guid _id;
        private Guid _requestID;
        private Guid _parentID;
        private string _code;
        private string _author;
        private string _responsible;
        private DateTime _createDate;
        private DateTime _updateDate;
        private IList<RbdParticipantsExamsOnRequestDetail> _details;
        /// <summary>
        /// In-memory only: it has no mapping attribute, so it is never persisted and is set to an
        /// empty list by the constructor; a null entry marks a detail whose exam already existed.
        /// </summary>
        private List<RbdParticipantsExams> _lastSyncExams;

        public RbdParticipantsExamsOnRequest()
        {
            Initialize();
        }

        /// <summary>
        /// Gives both collections empty lists so that Add calls work on a newly constructed
        /// request.
        /// </summary>
        private void Initialize()
	    {
		    Details = new List<RbdParticipantsExamsOnRequestDetail>();
            LastSyncExams = new List<RbdParticipantsExams>();
	    }

        #region Properties

        /// <summary>
        /// The generator is Assigned, so the database produces no key; Create and CreateAndFlush
        /// fill an empty Id with a new Guid before inserting.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.GuidComb,
            Column = "ParticipantsExamsOnRequestID", UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator = PrimaryKeyType.Assigned)]
        public override Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [Property(NotNull = true)]
        public virtual Guid RequestID
        {
            get { return _requestID; }
            set { _requestID = value; }
        }

        [Property]
        public virtual Guid ParentID
        {
            get { return _parentID; }
            set { _parentID = value; }
        }

        [Property(NotNull = true)]
        public virtual string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        [Property(NotNull = true)]
        public virtual string Author
        {
            get { return _author; }
            set { _author = value; }
        }

        [Property]
        public virtual string Responsible
        {
            get { return _responsible; }
            set { _responsible = value; }
        }

        /// <summary>
        /// Update = false writes this column on insert only, so later in-memory changes to
        /// CreateDate are not saved.
        /// </summary>
        [Property(NotNull = true, Update = false)]
        public virtual DateTime CreateDate
        {
            get { return _createDate; }
            set { _createDate = value; }
        }

        [Property]
        public virtual DateTime UpdateDate
        {
            get { return _updateDate; }
            set { _updateDate = value; }
        }

        /// <summary>
        /// Inverse = true means each detail's Request writes the foreign key, not this list, so a
        /// detail must have Request set; deleting the request cascades the delete to its details.
        /// </summary>
        [HasMany(Table = "rbd_ParticipantsExamsOnRequestDetail",
            ColumnKey = "ParticipantsExamsOnRequestID",
            Lazy = true,
            Cascade = ManyRelationCascadeEnum.Delete,
            Inverse = true)]
        public virtual IList<RbdParticipantsExamsOnRequestDetail> Details
        {
            get { return _details; }
            set { _details = value; }
        }

        #endregion

        /// <summary>
        /// Supplies a key when none was set, because the assigned-key mapping would otherwise
        /// insert the empty Guid.
        /// </summary>
        public override void CreateAndFlush()
        {
            if (Id == Guid.Empty)
            {
                Id = Guid.NewGuid();
            }

            base.CreateAndFlush();
        }

        public override void Create()
        {
            if (Id == Guid.Empty)
                Id = Guid.NewGuid();

            base.Create();
        }

        public static RbdParticipantsExamsOnRequest CreateRequest()
        {
            return new RbdParticipantsExamsOnRequest();
        }

        /// <summary>
        /// Inserts the detail at once with this request as its owner, and also adds it to Details
        /// so the in-memory list matches what was stored.
        /// </summary>
        public virtual RbdParticipantsExamsOnRequestDetail CreateDetail(RbdParticipants participant, DatExams exam)
        {
            var detail = new RbdParticipantsExamsOnRequestDetail()
                            {
                                Request = this,
                                Participant = participant,
                                Exam = exam
                            };

            Details.Add(detail);
            detail.Create();

            return detail;
        }

        /// <summary>
        /// Appends one entry per detail to LastSyncExams without clearing it first, and returns
        /// true only when no entry in the list is null. Example: with three details where the
        /// second already had an exam, the list becomes [new, null, new], so the result is false
        /// even though two records were created.
        /// </summary>
        public virtual bool SynchronizeExams()
        {
            foreach (var detail in Details)
            {
                var item = detail.LoadExam();
                LastSyncExams.Add(item);
            }

            return !LastSyncExams.Contains(null);
        }

        private List<RbdParticipantsExams> LastSyncExams
        {
            get { return _lastSyncExams; }
            set { _lastSyncExams = value; }
        }

        /// <summary>
        /// True when at least one record created by SynchronizeExams is still held, since those
        /// records are all that CancelSyncExams can remove.
        /// </summary>
        public virtual bool IsAvailableCancelSycn
        {
            get { return LastSyncExams.Exists(x => x != null); }
        }

        /// <summary>
        /// Hands each non-null record gathered by SynchronizeExams to Delete through Do, then
        /// empties the list so a second cancel has nothing left to delete.
        /// </summary>
        public virtual void CancelSyncExams()
        {
            LastSyncExams
                .Where(x => x != null)
                .Do(x => x.Delete());

            LastSyncExams.Clear();
        }

        /// <summary>
        /// Shared null-object placeholder for a request, obtained from the base AsSingleton helper.
        /// </summary>
        public static RbdParticipantsExamsOnRequestNull NullObject
        {
            get
            {
                return AsSingleton<RbdParticipantsExamsOnRequestNull>();
            }
        }
    }

    /// <summary>
    /// Adds no members; it carries the INull interface so the placeholder can be told apart from
    /// real requests.
    /// </summary>
    public class RbdParticipantsExamsOnRequestNull : RbdParticipantsExamsOnRequest, INull
    {
    }

    /// <summary>
    /// One participant–exam pair inside a request. Request and Participant are fetched when first
    /// accessed, while Exam, mapped through the ExamGlobalID column, is loaded with the row.
    /// </summary>
    [ActiveRecord("rbd_ParticipantsExamsOnRequestDetail", Lazy = true)]
    public class RbdParticipantsExamsOnRequestDetail : BaseGuidKey<RbdParticipantsExamsOnRequestDetail>
    {
        private Guid _id;
        private RbdParticipantsExamsOnRequest _request;
        private RbdParticipants _participant;
        private DatExams _exam;

        #region Properties

        [PrimaryKey(PrimaryKeyType.GuidComb,
            Column = "ParticipantsExamsOnRequestDetailID", UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator = PrimaryKeyType.Assigned)]
        public override Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [BelongsTo("ParticipantsExamsOnRequestID", Lazy = FetchWhen.OnInvoke, NotNull = true)]
        public virtual RbdParticipantsExamsOnRequest Request
        {
            get { return _request; }
            set { _request = value; }
        }

        [BelongsTo("ParticipantID", Lazy = FetchWhen.OnInvoke, NotNull = true)]
        public virtual RbdParticipants Participant
        {
            get { return _participant; }
            set { _participant = value; }
        }

        [BelongsTo("ExamGlobalID", NotNull = true)]
        public virtual DatExams Exam
        {
            get { return _exam; }
            set { _exam = value; }
        }

        #endregion

        /// <summary>
        /// Same key rule as the request: an empty Id is replaced with a new Guid before inserting.
        /// </summary>
        public override void CreateAndFlush()
        {
            if (Id == Guid.Empty)
            {
                Id = Guid.NewGuid();
            }

            base.CreateAndFlush();
        }

        public override void Create()
        {
            if (Id == Guid.Empty)
                Id = Guid.NewGuid();

            base.Create();
        }

        /// <summary>
        /// Looks up a participant exam for this participant and exam. If one exists, it returns
        /// null and creates nothing; otherwise it inserts a new record and returns it, which lets
        /// callers tell new records from existing ones.
        /// </summary>
        public virtual RbdParticipantsExams LoadExam()
        {
            var exam = RbdParticipantsExams.Find(Participant.Id, Exam.ExamGlobalID);

            if (exam != null)
                return null;

            exam = new RbdParticipantsExams
                   {
                        Exam = Exam,
                        Participant = Participant
                   };
            exam.Create();
            return exam;
        }
    }
}
