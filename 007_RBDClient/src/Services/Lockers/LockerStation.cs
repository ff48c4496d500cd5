/*
 * Caches, per station, which exam dates, subjects and test types have seated participants or a
 * lock on the station, plus the set of participants sitting exams at locked stations, and answers
 * lookups from that cache. Fill loads everything with raw SQL. Each lookup that checks the
 * inherited Reset flag first refills the cache and then clears the flag, so the data is read again
 * only after Reset is set. Clear empties the station set alongside the base state.
 */
using System;
using System.Collections.Generic;
using NHibernate.Transform;
using RBD;
using System.Linq;
using NHibernate.Criterion;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Framework;
using Castle.ActiveRecord.Queries;
using RBD.Client.Domain;
using RBD.Common.Enums;

namespace RBD.Client.Services.Lockers
{
    public class LockerStation : LockerBase        
    {

        /// <summary>
        /// Rows from both seat queries; each row pairs a station with an exam date, subject and
        /// test type, with LockOnStation and HasSeat held as 0/1 integers.
        /// </summary>
        private readonly HashSet<StationExamDateSubject> Stations = new HashSet<StationExamDateSubject>();

        private Dictionary<Guid, bool> PPEExportParticipantLock = new Dictionary<Guid, bool>();

        protected override void Fill()
        {            
            string hql;

            // HasSeat is 1 when the left join finds a participant placed in this station-exam and
            // 0 otherwise; DISTINCT collapses rows that come out identical.
            hql = @"SELECT DISTINCT se.StationID AS StationId, 
								e.ExamDate AS ExamDate,
								e.SubjectCode AS SubjectCode,
                                e.TestTypeCode AS TestTypeCode,
								cast(se.LockOnStation as int) as LockOnStation, 
                                case when rr.StationsExamsID is null then 0 else 1 end as HasSeat
							FROM rbd_StationsExams se
							JOIN dat_Exams e ON se.ExamGlobalID = e.ExamGlobalID
							left outer JOIN rbd_ParticipantsExamPStation rr ON se.StationsExamsID = rr.StationsExamsID";
            var query = new SimpleQuery<StationExamDateSubject>(typeof(RbdStations), QueryLanguage.Sql, hql);
            query.SetResultTransformer(Transformers.AliasToBean(typeof(StationExamDateSubject)));
            // UnionWith adds to what the set already holds rather than replacing it; only Clear
            // empties it.
            Stations.UnionWith(query.Execute());

            // Same shape as the first query, but seats come from the orl_ participant table, so a
            // station counts as seated if either table places someone there.
            hql = @"SELECT DISTINCT se.StationID AS StationId, 
								e.ExamDate AS ExamDate,
								e.SubjectCode AS SubjectCode,
                                e.TestTypeCode AS TestTypeCode,
								cast(se.LockOnStation as int) as LockOnStation, 
                                case when rr.StationsExamsID is null then 0 else 1 end as HasSeat
							FROM rbd_StationsExams se
							JOIN dat_Exams e ON se.ExamGlobalID = e.ExamGlobalID
							left outer JOIN orl_ParticipantsExamPStation rr ON se.StationsExamsID = rr.StationsExamsID";
            var query2 = new SimpleQuery<StationExamDateSubject>(typeof(RbdStations), QueryLanguage.Sql, hql);
            query2.SetResultTransformer(Transformers.AliasToBean(typeof(StationExamDateSubject)));
            Stations.UnionWith(query2.Execute());

            hql = @"SELECT distinct pe.ParticipantID
					FROM rbd_ParticipantsExamsOnStation pos
					JOIN rbd_StationsExams se ON pos.StationsExamsID = se.StationsExamsID AND pos.ExamGlobalID = se.ExamGlobalID
					JOIN rbd_ParticipantsExams pe ON pe.ExamGlobalID = pos.ExamGlobalID AND 
						pe.ParticipantsExamsID = pos.ParticipantsExamsID
					WHERE se.LockOnStation = 1";
            // DISTINCT keeps ToDictionary from meeting a duplicate key; the value is always true,
            // so only the presence of a key matters.
            var query3 = new SimpleQuery<Guid>(typeof(RbdStations), QueryLanguage.Sql, hql);
            PPEExportParticipantLock = query3.Execute().ToDictionary(x => x, y => true);
        }
       
        #region is?

        public bool IsPPEInSeat(Guid stationId)
        {           
            if (Reset)
            {
                Fill();
                Reset = false;
            }
            return Stations.Any(x => x.StationId == stationId && x.HasSeat == 1);
        }

        public bool IsPPEInSeat(Guid stationId, DateTime? examDate, int? subjectCode, TestTypeCode? testTypeCode = null)
        {
            if (Reset)
            {
                Fill();
                Reset = false;
            }

            if (!examDate.HasValue)
                return false;

            // Cached ExamDate values are strings, so the date is put in dotted form before
            // comparing, e.g. 1 June 2015 becomes "2015.06.01".
            string _exDate = examDate.Value.ToString("yyyy.MM.dd");

            if (subjectCode.HasValue)
            {
                var a = new StationExamDateSubject()
                {
                    ExamDate = _exDate,
                    SubjectCode = subjectCode.Value,
                    StationId = stationId,
                    HasSeat = 1
                };
                // The probe carries HasSeat = 1, so a match means a seated row; which of its
                // fields decide a match is up to the equality of StationExamDateSubject.
                return Stations.Contains(a);
            }
            else
            {
                // With no subject code, any seated row for the station and date counts; a null
                // testTypeCode accepts every test type.
                return Stations.Where(x => x.StationId == stationId && x.ExamDate == _exDate && x.HasSeat == 1)
                    .Any(x => !testTypeCode.HasValue || x.TestTypeCode == (int)testTypeCode.Value);
            }
        }
        #endregion

        public override void Clear()
        {
            base.Clear();
            Stations.Clear();
        }

        public bool IsPPEExportLock(Guid stationId)
        {
            if (Reset)
            {
                Fill();
                Reset = false;
            }

            return Stations.Any(x => x.StationId == stationId && x.LockOnStation != 0);
        }

        public bool IsPPEExportLock(Guid stationId, string examDate)
        {
            if (Reset)
            {
                Fill();
                Reset = false;
            }

            // The date is compared as an exact string against the cached ExamDate.
            return Stations.Any(x => x.StationId == stationId && x.ExamDate == examDate && x.LockOnStation != 0);
        }

        public bool IsPPEExportParticipantLock(Guid participantId)
        {
            // Does not check Reset, so it answers from whatever the last Fill loaded.
            return PPEExportParticipantLock.ContainsKey(participantId);
        }

        public bool IsStationNotTechnology(Guid stationId, int examGlobalId)
        {
            return true;
        }
        
    }
}
