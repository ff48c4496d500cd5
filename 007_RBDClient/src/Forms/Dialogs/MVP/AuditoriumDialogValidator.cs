/*
 * Checks proposed auditorium dimensions against data already stored for the station and
 * auditorium. For a given pair, one SQL query returns: station seat volume, participant counts
 * split into voice and non-voice subjects, seats already assigned per exam date, and the furthest
 * occupied row and column. Validate compares these figures with the proposed rows × columns, minus
 * bad places, and ORs any failures into a flags result. Query results are cached per auditorium
 * id. The constructor subscribes to four UIService refresh events, and any one of them empties the
 * cache.
 */
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using NHibernate.Transform;
using RBD.Client.Common.Exceptions;
using RBD.Client.Components;
using RBD.Client.Domain;
using RBD.Client.Domain.Extensions;
using RBD.Client.Domain.Queryes;
using RBD.Client.Interfaces;
using RBD.Common.Enums;
using System;
using System.Collections.Generic;

namespace RBD.Client.Forms.Dialogs.MVP
{
	internal class AuditoriumDialogValidator
	{
		/// <summary>
		/// Cache keyed by auditorium id. An entry is added after its first query and is dropped
		/// only when ClearCache empties the whole dictionary.
		/// </summary>
		private readonly Dictionary<Guid, AuditoriumValidatorEntity> auditories = new Dictionary<Guid, AuditoriumValidatorEntity>();
		/// <summary>
		/// MAX over the joined rows collapses the result to a single row. The au and au_v
		/// subqueries sum places per exam date for this auditorium: au counts non-voice subjects
		/// plus preparation rows, au_v counts voice subjects outside preparation. The aliases must
		/// match AuditoriumValidatorEntity property names, because AliasToBean maps by name.
		/// </summary>
		private string validators = @" SELECT 
	                    cast(MAX(se.PlacesCount) as int) AS StationVolume,
	                    cast(MAX(p.pcnt) as int) AS ParticipantCount,
                        cast(MAX(p_v.pcnt) as int) AS ParticipantCountVoice,
	                    cast(MAX(auPlacesCount) as int) AS AuditoryAppoint,
                        cast(MAX(auPlacesCountVoice) as int) AS AuditoryAppointVoice,
	                    cast(MAX(pl.Row) as int) AS LastRowSeat,
	                    cast(MAX(pl.Col) as int) AS LastColSeat
                    FROM rbd_Stations s
                    JOIN rbd_Auditoriums a ON s.StationID = a.StationID
                    JOIN rbd_StationsExams se ON se.StationID = s.StationID
                    JOIN dat_Exams e ON e.ExamGlobalID = se.ExamGlobalID
                    LEFT JOIN
                    (
	                    SELECT se.StationsExamsID, COUNT(CAST(pes.ParticipantsExamsOnStationID AS VARCHAR(38))) pcnt
	                    FROM rbd_StationsExams se
	                    JOIN rbd_ParticipantsExamsOnStation pes ON se.StationsExamsID = pes.StationsExamsID
                        JOIN dat_Exams e ON e.ExamGlobalID = se.ExamGlobalID
                        WHERE e.SubjectCode NOT IN (:VoiceSubjectCodes)
	                    GROUP BY se.StationsExamsID
                    ) p ON p.StationsExamsID = se.StationsExamsID 
                    LEFT JOIN
                    (
                        SELECT se.StationsExamsID, COUNT(CAST(pes.ParticipantsExamsOnStationID AS VARCHAR(38))) pcnt
	                    FROM rbd_StationsExams se
	                    JOIN rbd_ParticipantsExamsOnStation pes ON se.StationsExamsID = pes.StationsExamsID
                        JOIN dat_Exams e ON e.ExamGlobalID = se.ExamGlobalID
                        WHERE e.SubjectCode IN (:VoiceSubjectCodes)
                        GROUP BY se.StationsExamsID
                    ) p_v ON p_v.StationsExamsID = se.StationsExamsID
                    LEFT JOIN
                    (
	                    SELECT e.ExamDate, sa.AuditoriumID, SUM(sa.PlacesCount) auPlacesCount
	                    FROM rbd_StationsExams se
                        JOIN dat_Exams e ON e.ExamGlobalID = se.ExamGlobalID
	                    JOIN rbd_StationExamAuditory sa ON se.StationsExamsID = sa.StationsExamsID
                        
                        WHERE (e.SubjectCode NOT IN (:VoiceSubjectCodes) OR sa.IsPreparation = 1)
                            and sa.AuditoriumID = :AuditoriumID
	                    GROUP BY e.ExamDate, sa.AuditoriumID
                    ) au ON au.ExamDate = e.ExamDate AND au.AuditoriumID = a.AuditoriumID
                    LEFT JOIN
                    (
	                    SELECT e.ExamDate, sa.AuditoriumID, SUM(sa.PlacesCount) auPlacesCountVoice
	                    FROM rbd_StationsExams se
                        JOIN dat_Exams e ON e.ExamGlobalID = se.ExamGlobalID
	                    JOIN rbd_StationExamAuditory sa ON se.StationsExamsID = sa.StationsExamsID
                        WHERE e.SubjectCode IN (:VoiceSubjectCodes) and COALESCE(sa.IsPreparation, 0) = 0
                            and sa.AuditoriumID = :AuditoriumID
	                    GROUP BY e.ExamDate, sa.AuditoriumID
                    ) au_v ON au_v.ExamDate = e.ExamDate AND au_v.AuditoriumID = a.AuditoriumID
                    LEFT JOIN
                    (
	                    SELECT se.StationsExamsID, MAX(pl.Row) Row, MAX(pl.Col) Col
	                    FROM rbd_StationsExams se
	                    JOIN rbd_ParticipantsExamPStation pp ON se.StationsExamsID = pp.StationsExamsID
	                    JOIN rbd_Places pl ON pp.PlacesID = pl.PlacesID AND pp.AuditoriumID = pl.AuditoriumID
	                    where pp.AuditoriumID = :AuditoriumID
                        GROUP BY se.StationsExamsID
                    ) pl ON pl.StationsExamsID = se.StationsExamsID
                    WHERE s.StationID = :StationID";

		/// <summary>
		/// Each of these refresh events may change the stored figures, so the cache is cleared on
		/// any of them.
		/// </summary>
		public AuditoriumDialogValidator()
		{
			UIService.AuditoriumsAppointmentExamRefresh += ClearCache;
			UIService.AutomaticSeatingRefresh += ClearCache;
			UIService.ParticipantsPPEAppointmentRefresh += ClearCache;
			UIService.PPEAppointmentExamRefresh += ClearCache;
		}

		private void ClearCache(object sender, EventArgs e)
		{
			auditories.Clear();
		}

		/// <summary>
		/// Capacity is NewRow * NewCol - BadPlacesCount. For example, 5 × 6 = 30 with 2 bad places
		/// gives 28. Adding VolumeOtherAuditories of 40 gives 68, so a StationVolume of 70 sets
		/// StationAppointVolumeError.
		/// </summary>
		public AuditoriumValidatorResult Validate(Guid StationId,
                                                    Guid AuditoryId,
                                                    LimitPotencial limitPotencial,
                                                    int NewRow,
													int NewCol,
													int BadPlacesCount,
													int VolumeOtherAuditories,
													int VerbalPlacesCount,
                                                    int otherVoicePlaceCount)
		{
			AuditoriumValidatorEntity Validvalues = null;
			AuditoriumValidatorResult Result = AuditoriumValidatorResult.OK;
            
			// An empty AuditoryId is never served from the cache, so it is queried again on every
			// call, even though it is stored once below.
			if (auditories.ContainsKey(AuditoryId) && Guid.Empty != AuditoryId)
			{
				Validvalues = auditories[AuditoryId];
			}
			else
			{
				ScalarQuery<AuditoriumValidatorEntity> sq = new ScalarQuery<AuditoriumValidatorEntity>(typeof(RbdAuditoriums), QueryLanguage.Sql, validators);
				sq.SetParameter("AuditoriumID", AuditoryId);
				sq.SetParameter("StationID", StationId);
				sq.SetParameterList("VoiceSubjectCodes", DatSubjectsExtensions.VoiceSubjectCodes);

				sq.SetResultTransformer(Transformers.AliasToBean(typeof(AuditoriumValidatorEntity)));

				Validvalues = sq.Execute();
				// AuditoryId is not among the query aliases, so it is set by hand.
				Validvalues.AuditoryId = AuditoryId;
			}

			// Each check is skipped when the stored figure is zero, so a station or auditorium
			// with nothing assigned passes.
			if (Validvalues.StationVolume > 0 && Validvalues.StationVolume > (NewRow * NewCol) - BadPlacesCount + VolumeOtherAuditories)
			{
				Result |= AuditoriumValidatorResult.StationAppointVolumeError;
			}

			if (Validvalues.ParticipantCount > 0 && Validvalues.ParticipantCount > (NewRow * NewCol) - BadPlacesCount + VolumeOtherAuditories)
			{
				Result |= AuditoriumValidatorResult.ParticipantCountError;
			}

            // Voice seat limit comes from the policy, based on the verbal place count and
            // limitPotencial.
            var auPlaceVoiceLimit = PreparationAuditoryVolumePolicy.GetAuditoriumVoiceVolume(VerbalPlacesCount, limitPotencial);

            if (Validvalues.AuditoryAppointVoice > 0 && Validvalues.AuditoryAppointVoice > auPlaceVoiceLimit)
            {
                Result |= AuditoriumValidatorResult.AuditoryAppointVolumeError;
            }

            // Voice participants may also use places in other auditoriums, so otherVoicePlaceCount
            // is added to the limit here.
            if (Validvalues.ParticipantCountVoice > 0 && Validvalues.ParticipantCountVoice > (auPlaceVoiceLimit + otherVoicePlaceCount))
            {
                Result |= AuditoriumValidatorResult.ParticipantCountError;
            }

            if (Validvalues.AuditoryAppoint > 0 && Validvalues.AuditoryAppoint > ((NewRow * NewCol) - BadPlacesCount))
			{
				Result |= AuditoriumValidatorResult.AuditoryAppointVolumeError;
			}

			// Overruns of columns and of rows set the same SeatLastRowError flag.
			if (Validvalues.LastColSeat > 0 && Validvalues.LastColSeat > NewCol)
			{
				Result |= AuditoriumValidatorResult.SeatLastRowError;
			}

			if (Validvalues.LastRowSeat > 0 && Validvalues.LastRowSeat > NewRow)
			{
				Result |= AuditoriumValidatorResult.SeatLastRowError;
			}

			// Bad and verbal places must fit in the grid: 4 × 5 = 20 with 3 bad and 18 verbal
			// gives 21 > 20, which sets VerbalCountError.
			if ((NewRow * NewCol) < BadPlacesCount + VerbalPlacesCount)
			{
				Result |= AuditoriumValidatorResult.VerbalCountError;
			}

			// Caching happens after the checks, so a first call and a cached call give the same
			// result for the same arguments.
			if (!auditories.ContainsKey(AuditoryId))
			{
				auditories.Add(AuditoryId, Validvalues);
			}

			return Result;
		}

		protected static IUIService UIService
		{
			get
			{
				// Resolved from the container on each access, not stored.
				return WinsdorContainer.GetContainer.Resolve<IUIService>();
			}
		}
	}

	/// <summary>
	/// Filled by AliasToBean from the query's column aliases. AuditoryId is set separately by
	/// Validate.
	/// </summary>
	public class AuditoriumValidatorEntity
	{
		public Guid AuditoryId { get; set; }

		public int StationVolume { get; set; }

		public int ParticipantCount { get; set; }

		public int AuditoryAppoint { get; set; }

		public int LastRowSeat { get; set; }

		public int LastColSeat { get; set; }

		public int AuditoryAppointVoice { get; set; }

        public int ParticipantCountVoice { get; set; }
	}
}
