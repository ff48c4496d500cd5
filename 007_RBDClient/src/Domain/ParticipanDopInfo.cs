using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using NHibernate.Transform;

namespace RBD.Client.Domain
{
    /// <summary>
    /// Дополнительная информация об участнике: his exams, his chosen subjects (of them the
    /// required ones: Russian, 1, and mathematics, 2 or 22, as one) and his school's government
    /// code, for the participants' grid and the subject count check.
    /// </summary>
    public class ParticipanDopInfo
    {
        public static readonly ParticipanDopInfo Empty = new ParticipanDopInfo();

        public Guid ParticipantId { get; set; }

        public int GovernmentCode { get; set; }

        public int ExamCount { get; set; }

        public int SubjectCount { get; set; }

        public int RequiredSubjectCount { get; set; }

        /// <summary>
        /// The subject count as the grid shows it; empty with no subject.
        /// </summary>
        public string SubjectCountString
        {
            get { return SubjectCount > 0 ? SubjectCount.ToString() : string.Empty; }
        }

        private const string DopInfoQuery = @"
            SELECT
                p.ParticipantID AS ParticipantId,
                COALESCE(g.GovernmentCode, 0) AS GovernmentCode,
                CAST((SELECT COUNT(*) FROM rbd_ParticipantsExams pe
                      WHERE pe.ParticipantID = p.ParticipantID) AS INTEGER) AS ExamCount,
                CAST((SELECT COUNT(DISTINCT ps.SubjectCode) FROM rbd_ParticipantsSubject ps
                      WHERE ps.ParticipantID = p.ParticipantID) AS INTEGER) AS SubjectCount,
                CAST((SELECT COUNT(DISTINCT CASE WHEN ps.SubjectCode = 1 THEN 1 ELSE 2 END) FROM rbd_ParticipantsSubject ps
                      WHERE ps.ParticipantID = p.ParticipantID AND ps.SubjectCode IN (1, 2, 22)) AS INTEGER) AS RequiredSubjectCount
            FROM rbd_Participants p
            LEFT JOIN rbd_Schools s ON s.SchoolID = p.SchoolRegistration
            LEFT JOIN rbd_Governments g ON g.GovernmentID = s.GovernmentID
            WHERE p.ParticipantID IN (:ids)";

        /// <summary>
        /// In groups of 200 ids, as the other participant look-ups.
        /// </summary>
        public static ParticipanDopInfo[] GetParticipantsDopInfo(Guid[] participantIds)
        {
            var result = new List<ParticipanDopInfo>();
            if (participantIds == null) return result.ToArray();
            for (var i = 0; i < participantIds.Length; i += 200)
            {
                var q = new SimpleQuery<ParticipanDopInfo>(typeof(RbdParticipants), QueryLanguage.Sql, DopInfoQuery);
                q.SetParameterList("ids", participantIds.Skip(i).Take(200).ToArray());
                q.SetResultTransformer(Transformers.AliasToBean(typeof(ParticipanDopInfo)));
                result.AddRange(q.Execute());
            }
            return result.ToArray();
        }
    }
}
