/*
 * Answers whether auditoriums and places are tied to seating or to exam assignments. Seating data
 * is cached. Fill loads every seated auditorium ID and place ID into two sets. The two seat checks
 * run Fill when they find the Reset flag set, then clear it. The two appointment checks skip the
 * cache and query the database on every call. Clear empties both sets after the base clear.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using RBD.Client.Domain;
using RBD.Client.Domain.Extensions;

namespace RBD.Client.Services.Lockers
{
    /// <summary>
    /// Блокировка аудитории назначенной в зону проведения
    /// </summary>
    public class LockerAuditory: LockerBase
    {
        /// <summary>
        /// Auditoriums linked through station exam assignments to participants' seat rows. The set
        /// drops the duplicates that the first query, which has no DISTINCT, can return.
        /// </summary>
        private readonly HashSet<Guid> Auditory = new HashSet<Guid>();

        /// <summary>
        /// Place IDs come from the same joins. Fill adds to whatever both sets already hold, so
        /// within this class they are only emptied by Clear.
        /// </summary>
        private readonly HashSet<Guid> PlacesWithSeating = new HashSet<Guid>();

        protected override void Fill()
        {
            SimpleQuery<Guid> qAuditoryId = new SimpleQuery<Guid>(typeof(RbdAuditoriums), QueryLanguage.Sql, @"SELECT sa.AuditoriumID 
							FROM rbd_ParticipantsExamPStation pp
							JOIN rbd_ParticipantsExamsOnStation pes ON pp.ParticipantsExamsOnStationID = pes.ParticipantsExamsOnStationID 
										AND pp.StationsExamsID = pes.StationsExamsID
							JOIN rbd_StationExamAuditory sa ON pes.StationsExamsID = sa.StationsExamsID");

            Auditory.UnionWith(qAuditoryId.Execute());

            SimpleQuery<Guid> qPlacesId = new SimpleQuery<Guid>(typeof(RbdcPlaces), QueryLanguage.Sql, @"SELECT DISTINCT pp.PlacesID
							FROM rbd_ParticipantsExamPStation pp
							JOIN rbd_ParticipantsExamsOnStation pes ON pp.ParticipantsExamsOnStationID = pes.ParticipantsExamsOnStationID 
										AND pp.StationsExamsID = pes.StationsExamsID
							JOIN rbd_StationExamAuditory sa ON pes.StationsExamsID = sa.StationsExamsID");

            PlacesWithSeating.UnionWith(qPlacesId.Execute());
        }

        /// <summary>
        /// Проверка что аудитория назначена для проведения подготовки к распределению
        /// над данной аудиторией
        /// </summary>
        /// <param name="auditoryId"></param>
        /// <returns></returns>
        public int[] IsAuditoryInPrepareAppoint(Guid auditoryId)
        {
            // Returns the global exam IDs of every assignment where this auditorium is marked as
            // preparation. An empty array means there are none.
            var qExamId = new SimpleQuery<int>(typeof(RbdStationExamAuditory), QueryLanguage.Sql,
                @"SELECT  se.ExamGlobalID
				FROM  rbd_StationExamAuditory sa 
                    left join rbd_StationsExams se on sa.StationsExamsID = se.StationsExamsID
                WHERE  sa.AuditoriumID = :auditory and sa.IsPreparation = 1 ");

            qExamId.SetParameter("auditory", auditoryId);

            return qExamId.Execute();
        }

        /// <summary>
        /// Проверка что аудитория назначена для проведения распределения и подготовки
        /// над данной аудиторией
        /// </summary>
        /// <param name="auditoryId"></param>
        /// <returns></returns>
        public int[] IsAuditoryInExecuteAppoint(Guid auditoryId)
        {
            // Only non-preparation assignments whose exam subject code is in
            // DatSubjectsExtensions.VoiceSubjectCodes count. The WHERE filter on e.SubjectCode
            // also drops rows whose left joins found no exam.
            var qSubjectCode = new SimpleQuery<int>(typeof(RbdStationExamAuditory), QueryLanguage.Sql,
                @"SELECT   e.ExamGlobalID
				FROM  rbd_StationExamAuditory sa 
				    left join rbd_StationsExams se on sa.StationsExamsID = se.StationsExamsID
				    left join dat_Exams e on e.ExamGlobalID = se.ExamGlobalID
                WHERE                  
                    sa.AuditoriumID = :auditory and 
                    sa.IsPreparation != 1 and
                    e.SubjectCode in (:subCodes)");

            qSubjectCode.SetParameter("auditory", auditoryId);
            qSubjectCode.SetParameterList("subCodes", DatSubjectsExtensions.VoiceSubjectCodes);

            return qSubjectCode.Execute();
        }

        /// <summary>
        /// В аудитории по предмету есть списки.
        /// </summary>
        /// <param name="auditoryId"></param>
        /// <returns></returns>
        public bool IsAuditoryInSeat(Guid auditoryId)
        {
            // The cache is filled on first use after Reset is set, so the answer reflects the
            // database at that Fill, not at this call.
            if (Reset)
            {
                Fill();
                Reset = false;
            }

            return Auditory.Contains(auditoryId);
        }

        /// <summary>
        /// В месте по предмету есть списки.
        /// </summary>
        /// <param name="placeId"></param>
        /// <returns></returns>
        public bool IsPlaceInSeat(Guid placeId)
        {
            // Uses the same lazy fill as IsAuditoryInSeat. Either check fills both sets at once.
            if (Reset)
            {
                Fill();
                Reset = false;
            }

            return PlacesWithSeating.Contains(placeId);
        }

        public override void Clear()
        {
            base.Clear();
            Auditory.Clear();
            PlacesWithSeating.Clear();
        }
    }
}
