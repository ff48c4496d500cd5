using System;
using System.Collections.Generic;
using System.Linq;

namespace RBD.Client.Common.Entity
{
    public class AuditoryExamWorkerNeed
    {
        /// <summary>
        /// The exam id set is stored by reference, so later changes to the caller's set show up
        /// here.
        /// </summary>
        public AuditoryExamWorkerNeed(HashSet<int> examIds, Guid auditoryId, int notEnough)
        {
            ExamIds = examIds;
            AuditoryId = auditoryId;
            NotEnough = notEnough;
        }
        public HashSet<int> ExamIds { get; set; }
        public Guid AuditoryId { get; set; }
        public int NotEnough { get; set; }

        /// <summary>
        /// Предметы экзаменов аудитории через запятую (для подсказки о нехватке работников).
        /// </summary>
        public string Exams
        {
            get { return string.Join(", ", RBD.Client.Domain.DatExams.FromIds(ExamIds).Select(x => x.SubjectCode.SubjectName).ToArray()); }
        }

        /// <summary>
        /// Сколько работников не хватает в аудитории.
        /// </summary>
        public int Sum
        {
            get { return NotEnough; }
        }
    }
}
