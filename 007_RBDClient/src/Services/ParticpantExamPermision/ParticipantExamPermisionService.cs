/*
 * Caches exam admission decisions and the participant/subject pairs with a disqualifying mark,
 * loaded by SQL, and answers lookups from these in-memory sets. Fill loads both sets, replacing
 * their contents. Each public lookup first runs CheckTimeForUpdate, which may call Clear. Once
 * Clear has set Reset, the lookup calls Fill again before reading. Configuration and the current
 * time come from the Windsor container on every access through Key and DateTimeService.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord.Queries;
using TORNETOR.Client.Dto.Interfaces;
using NHibernate.Transform;
using RBD.Client.Domain;
using RBD.Client.Domain.Private;
using RBD.Client.Extensions;
using RBD.Client.Interfaces;

namespace RBD.Client.Services.ParticpantExamPermision
{
    using RBD.Client.Common.Entity;

    /// <summary>
    /// Решения о допуске к экзаменам, проверка наличия нарушений у участника по предмету экзамена, оценки в бланках и ч/с
    /// пришлось делать его, чтобы не обновлять старые прогрмаммы
    /// </summary>
    public class ParticipantExamPermisionService : IParticipantExamPermisionService
    {
        /// <summary>
        /// Последнее обновление данных
        /// </summary>
        private DateTime LastCheckData { get; set; }

        /// <summary>
        /// Pairs of participant and subject code taken from res_HumanTests rows whose
        /// ProcessCondition is in HumanTests.NotRespectfulProcessConditionIds.
        /// </summary>
        private readonly HashSet<Tuple<Guid, int>> _notRespectfulParticipantBySubject = new HashSet<Tuple<Guid, int>>();

        /// <summary>
        /// Decision rows in query column order: participant, station (null when the exam has no
        /// station link), exam, decision value, cause.
        /// </summary>
        private readonly HashSet<Tuple<Guid, Guid?, int, bool, string>> _particpantExamDecision = new HashSet<Tuple<Guid, Guid?, int, bool, string>>();

        /// <summary>
        /// Set by Clear; while true, each lookup reloads through Fill before reading.
        /// </summary>
        protected bool Reset;

        public ParticipantExamPermisionService()
        {
            // Loading here means the first lookup finds data without waiting for a time-based
            // refresh.
            Fill();
            LastCheckData = DateTimeService.Now;
        }

        private void Fill()
        {
            // Only an VALNOREN that is not a distribution region loads anything; every other region
            // keeps both sets empty, so lookups find no decision and no mark.
            if (!Key.IsValnoren || Key.IsGiaDistrib()) return;

            // The LEFT JOINs keep decisions whose participant exam has no station assignment,
            // which is why StationID is read as a nullable Guid.
            var sql = @"SELECT
                          rped.ParticipantID AS X1
                         ,rse.StationID AS X2
                         ,rped.ExamGlobalID AS X3
                         ,rped.DecisionValue AS X4
                         ,rped.Cause AS X5
                    FROM rbd_ParticipantExamDecisions rped
                    JOIN rbd_ParticipantsExams rpe ON rped.ParticipantID = rpe.ParticipantID AND rped.ExamGlobalID = rpe.ExamGlobalID
                    LEFT JOIN rbd_ParticipantsExamsOnStation rpeos ON rpe.ParticipantsExamsID = rpeos.ParticipantsExamsID
                    LEFT JOIN rbd_StationsExams rse ON rpeos.StationsExamsID = rse.StationsExamsID AND rpeos.ExamGlobalID = rse.ExamGlobalID";

            var query = new SimpleQuery<Tuple<Guid, Guid?, int, bool, string>>(typeof(RbdParticipantExamDecisions), QueryLanguage.Sql, sql);

            // The aliases X1 to X5 fill the tuple members of the same names that the lookups read.
            query.SetResultTransformer(Transformers.AliasToBean(typeof(Tuple<Guid, Guid?, int, bool, string>)));

            var decisions = query.Execute();
            // The set is cleared before the union, so a reload replaces the old rows instead of
            // adding to them.
            _particpantExamDecision.Clear();
            _particpantExamDecision.UnionWith(decisions);

            sql = "SELECT ParticipantFK AS X1, SubjectCode AS X2 FROM res_HumanTests WHERE ProcessCondition IN (:conditions)";
            var query2 = new SimpleQuery<Tuple<Guid, int>>(typeof(RbdParticipantExamDecisions), QueryLanguage.Sql, sql);
            // The condition list is bound as a parameter list and expanded into the IN clause.
            query2.SetParameterList("conditions", HumanTests.NotRespectfulProcessConditionIds);
            query2.SetResultTransformer(Transformers.AliasToBean(typeof(Tuple<Guid, int>)));
            var results = query2.Execute();
            _notRespectfulParticipantBySubject.Clear();
            _notRespectfulParticipantBySubject.UnionWith(results);
        }


        public virtual void Clear()
        {            
            // Only the flag is set here; the data is reloaded by the next lookup, not by Clear
            // itself.
            Reset = true;
            _particpantExamDecision.Clear();
            _notRespectfulParticipantBySubject.Clear();
        }

        /// <summary>
        /// Решение о допуске 
        /// </summary>
        public ParticpantExamPermisionEntity GetDecision(Guid participantId, int examId)
        {
            CheckTimeForUpdate();
            if (Reset) Fill();
            // Returns the first matching row found; if a participant has rows for the same exam at
            // several stations, only one of them is mapped.
            var decision = _particpantExamDecision.FirstOrDefault(x => x.X1 == participantId && x.X3 == examId);
            return decision != null ? new ParticpantExamPermisionEntity()
            {
                ParticpantId = decision.X1,
                StationId = decision.X2,
                ExamGlobalId = decision.X3,
                DecisionValue = decision.X4,
                Cause=decision.X5
            } : null;
        }

        /// <summary>
        /// Наличие не допустившей оценки (-, н, не явился, удален) на участнка по предмету экзамена
        /// </summary>
        public bool HaveNotRespectFulMark(Guid participantId, int examId)
        {
            CheckTimeForUpdate();
            if (Reset) Fill();
            // The exam id is compared with the subject code column, so examId must be a subject
            // code here.
            return _notRespectfulParticipantBySubject.Any(x => x.X1 == participantId && x.X2 == examId);
        }

        /// <summary>
        /// Проверим устарела ли информация
        /// </summary>
        private void CheckTimeForUpdate()
        {
            // Data counts as stale when the hour has advanced by more than 2, or the day or month
            // number is above the stored one; for example, stored 10:00 and now 13:00 gives 13 -
            // 10 = 3, so the sets are cleared.
            if (!(DateTimeService.Now.Hour - LastCheckData.Hour <= 2 &&
                 DateTimeService.Now.Day <= LastCheckData.Day &&
                 DateTimeService.Now.Month <= LastCheckData.Month))
            {
                // The timestamp is updated before Clear, so the next call measures from this
                // moment.
                LastCheckData = DateTimeService.Now;
                Clear();
            }
        }

        /// <summary>
        /// Наличие положительного решения для участника сдавашего конкретный предмет
        /// </summary>
        public bool HavePositivDecision(Guid participantId, int examId)
        {
            CheckTimeForUpdate();
            if (Reset) Fill();            
            var decision = _particpantExamDecision.FirstOrDefault(x => x.X1 == participantId && x.X3 == examId);
            // A missing decision and a negative decision both give false.
            return decision != null && decision.X4;
        }

        public ParticpantExamPermisionEntity[] GetDecisionByStationsExams(Guid[] stationIds, int examId)
        {
            CheckTimeForUpdate();
            if (Reset)
            {
                Fill();
            }
            // A null station becomes Guid.Empty, so unassigned rows match only when stationIds
            // contains Guid.Empty.
            var decisons = _particpantExamDecision.Where(x => stationIds.Contains(x.X2 ?? Guid.Empty) && x.X3 == examId).Select(decision => new ParticpantExamPermisionEntity()
            {
                ParticpantId = decision.X1,
                StationId = decision.X2,
                ExamGlobalId = decision.X3,
                DecisionValue = decision.X4,
                Cause = decision.X5
            }).ToArray(); ;
            return decisons;
        }

        protected static IKeyCode Key
        {
            // Resolved again on each access rather than stored.
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        protected static IDateTimeService DateTimeService
        {
            get { return WinsdorContainer.GetContainer.Resolve<IDateTimeService>(); }
        }
    }
}
