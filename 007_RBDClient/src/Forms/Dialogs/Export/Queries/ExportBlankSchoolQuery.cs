/*
 * SQL query giving one row per non-deleted school, joined to its government for GovernmentCode
 * used in export file names. ParticipantCount counts participants registered at the school.
 * RegisteredCount counts those with exam :ExamGlobalId placed at the school through
 * ParticipantsExamsOnSchool. BlankCodeExportedCount sums the inclusive sizes of type 0 ranges
 * linked to the school, or 0 when there are none.
 */
#region

using RBD.Client.Domain.QueryObject;
using RBD.Client.Forms.Dialogs.Export.MVP;

#endregion

namespace RBD.Client.Forms.Dialogs.Export.Queries
{
	public class ExportBlankSchoolQuery : ReportBaseQuery<ExportBlankCodeEntity>, IExportBlankQuery
	{
		protected override string Query
		{
			get
			{
				return @"SELECT s.SchoolID Id,
						s.SchoolCode Code,
	                    s.SchoolName Name,
                        g.GovernmentCode,

	                    (SELECT COUNT(*)
	                    FROM rbd_Participants p
	                    WHERE p.SchoolRegistration = s.SchoolID
		                    AND p.DeleteType = 0) ParticipantCount,

	                    (SELECT COUNT(*)
	                    FROM rbd_Participants p
	                    JOIN rbd_ParticipantsExams pe ON pe.ParticipantID = p.ParticipantID
	                    JOIN rbd_ParticipantsExamsOnSchool peos ON peos.ParticipantsExamsID = pe.ParticipantsExamsID
	                    WHERE peos.SchoolID = s.SchoolID
		                    AND p.DeleteType = 0
		                    AND pe.ExamGlobalID = :ExamGlobalId) RegisteredCount,

						COALESCE((SELECT SUM(r.EndCode - r.StartCode + 1)
						FROM rbd_CodeRanges r
						WHERE r.SchoolID = s.SchoolID
							AND r.CodeRangeType = 0), 0) BlankCodeExportedCount

                    FROM rbd_Schools s
                    JOIN rbd_Governments g ON g.GovernmentID = s.GovernmentID
                    WHERE s.DeleteType = 0";
			}
		}

		/// <summary>
		/// Must be set before Execute; a school without a matching government row is left out by
		/// the inner join.
		/// </summary>
		[Parameter]
		public int ExamGlobalId
		{
			get; set;
		}
	}
}
