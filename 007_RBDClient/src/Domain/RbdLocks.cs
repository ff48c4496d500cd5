/*
 * Records lock rows for stations, participants and participant-exam pairs, keyed by the object's
 * Guid and an object type code. The factory methods build a row, attach an exam when it exists,
 * and insert it. CreateParticipantExamLock first makes sure a participant-level row exists, then
 * reuses or creates the exam-level row. The query methods look up single rows or the exam ids
 * whose lock rows have a given status.
 */
using System;
using Castle.ActiveRecord;
using NHibernate.Criterion;
using RBD.Client.Common.Attributes;
using RBD.Client.Domain.Base;
using RBD.Common.Enums;
using Castle.ActiveRecord.Queries;

namespace RBD.Client.Domain
{
    [ActiveRecord("rbd_Locks", Lazy = true)]
    public class RbdLocks : BaseGuidKey<RbdLocks>
    {
        [PrimaryKey(PrimaryKeyType.Guid, Column = "LockId", UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator = PrimaryKeyType.Assigned)]
        public override Guid Id { get; set; }

        [Property]
        public virtual LockStatusType LockStatusCode { get; set; }

        [Property]
        public virtual ObjectTypeCode ObjectTypeCode { get; set; }
        
        [Property]
        [SizeValidator(0, 2000)]
        public virtual string DocumentNumber { get; set; }

        [Property]
        [SizeValidator(0, 2000)]
        public virtual string LockComment { get; set; }

        [BelongsTo("ExamGlobalID", NotNull = false)]
        public virtual DatExams Exam { get; set; }

        [Property]
        public virtual Guid ObjectId { get; set; }

        [Property(NotNull = true, Update = false)]
        public virtual DateTime CreateDate { get; set; }

        [Property]
        public virtual DateTime UpdateDate { get; set; }

        /// <summary>
        /// Only rows with Locked status count. A matching row with any other status gives false.
        /// </summary>
        public static bool IsActiveLocks(Guid id, ObjectTypeCode objectType)
        {
            var count = Count(
                           Restrictions.Eq("ObjectId", id) &&
                           Restrictions.Eq("LockStatusCode", LockStatusType.Locked) &&
                           Restrictions.Eq("ObjectTypeCode", objectType)
                       );

            return count > 0;
        }

        /// <summary>
        /// Station locks are always created as Locked and never have an exam.
        /// </summary>
        public static RbdLocks CreateStationLock(Guid objectId, string document, string comment)
        {
            return Create(ObjectTypeCode.Station, objectId, null, document, comment, LockStatusType.Locked);
        }

        public static RbdLocks CreateParticipantLock(Guid objectId, string document, string comment, LockStatusType status)
        {
            return Create(ObjectTypeCode.Participant, objectId, null, document, comment, status);
        }

        /// <summary>
        /// Calls run in order: the participant-level row is created with Locked status only when
        /// none exists yet. Next, an existing participant-exam row for this exam is returned as-is,
        /// whatever its status. Only when no such row exists is a new Locked row inserted.
        /// </summary>
        public static RbdLocks CreateParticipantExamLock(Guid objectId, int examGlobalId)
        {
            CreateIfNotExist(ObjectTypeCode.Participant, objectId, examGlobalId);

            var exam = FindFirstExamLocksByParticipant(objectId, examGlobalId);

            if (exam != null)
            {
                return exam;
            }

            return Create(ObjectTypeCode.ParticipantExam, objectId, examGlobalId, "", "", LockStatusType.Locked);
        }

        public static void CreateIfNotExist(ObjectTypeCode objectType, Guid objectId, int ExamGlobalId)
        {
            // Any existing row of this object and type counts, whatever its status.
            var lockObject = FindByObjectIdAndType(objectId, objectType);

            if (lockObject == null)
            {
                lockObject = Create(objectType, objectId, null, string.Empty, string.Empty, LockStatusType.Locked);
                // Flushes right away, so the row reaches the database before the caller continues.
                lockObject.SaveAndFlush();
            }
        }
        
        /// <summary>
        /// Both timestamps come from the same service, so a new row starts with CreateDate and
        /// UpdateDate from that moment.
        /// </summary>
        public static RbdLocks Create(ObjectTypeCode objectType, Guid objectId, int? examID, string document, string comment, LockStatusType lockStatusType)
        {
            var lockObject = new RbdLocks
                             {
                                 DocumentNumber = document,
                                 LockComment = comment,
                                 ObjectId = objectId,
                                 ObjectTypeCode = objectType,
                                 LockStatusCode = lockStatusType,
                                 CreateDate = DateTimeService.Now,
                                 UpdateDate = DateTimeService.Now,
                             };
            // An exam id that does not match any exam leaves Exam null, and the lock is still
            // created without it.
            if (examID.HasValue && DatExams.TryFind(examID) != null)
                lockObject.Exam = DatExams.Find(examID);
            lockObject.Create();
            return lockObject;
        }

        public static RbdLocks FindByParticipant(Guid id)
        {
            return FindByObjectIdAndType(id, ObjectTypeCode.Participant);
        }
        /// <summary>
        /// Returns null when there is no match. When several rows match, FindFirst returns only one
        /// of them.
        /// </summary>
        public static RbdLocks FindByObjectIdAndType(Guid id, ObjectTypeCode typeCode)
        {
            var result = FindFirst(Restrictions.Eq("ObjectId", id) &&
                               Restrictions.Eq("ObjectTypeCode", typeCode));
            return result;
        }

        public static RbdLocks FindFirstExamLocksByParticipant(Guid participantId, int examId)
        {
            // Filters on the ExamGlobalID of the associated Exam, so rows whose Exam is null never
            // match.
            return FindFirst(
                        Restrictions.Eq("Exam.ExamGlobalID", examId) &&
                              Restrictions.Eq("ObjectId", participantId) &&
                              Restrictions.Eq("ObjectTypeCode", ObjectTypeCode.ParticipantExam)
                    );
        }
        
        public static int[] FindBlockedExamIdsByParticipant(Guid id)
        {
            return FindExamIdsByParticipant(id, LockStatusType.Locked);
        }

        public static int[] FindUnBlockedExamIdsByParticipant(Guid id)
        {
            return FindExamIdsByParticipant(id, LockStatusType.Unlocked);
        }

        private static int[] FindExamIdsByParticipant(Guid id, LockStatusType lockType)
        {
            // This is native SQL (QueryLanguage.Sql) against the table and column names, not HQL.
            // It reads the raw ExamGlobalId column of participant-exam rows.
            var hql = @"SELECT                                  
                                ExamGlobalId                                 
                        FROM rbd_Locks
                        WHERE  ObjectId = :objId
                            and LockStatusCode = :lockType
                            AND ObjectTypeCode = :objType ";
            var sqlQuery = new SimpleQuery<int>(typeof(RbdLocks), QueryLanguage.Sql, hql);
            
            sqlQuery.SetParameter("objId", id);
            sqlQuery.SetParameter("lockType", lockType);
            sqlQuery.SetParameter("objType", ObjectTypeCode.ParticipantExam);
            
            // A participant with no matching rows gets an empty array.
            return sqlQuery.Execute();
        }
    }
}
