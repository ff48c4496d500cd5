/*
 * SQL query giving one row per non-deleted government for the export presenter, with both Code and
 * GovernmentCode taken from GovernmentCode. ParticipantCount counts participants registered at the
 * government's schools. RegisteredCount counts those with the exam :ExamGlobalId placed at those
 * schools. BlankCodeExportedCount sums the sizes of type 0 ranges linked to the government.
 */
#region

using RBD.Client.Domain.QueryObject;
using RBD.Client.Forms.Dialogs.Export.MVP;

#endregion

namespace RBD.Client.Forms.Dialogs.Export.Queries
{
	public class ExportBlankGovernmentQuery : ReportBaseQuery<ExportBlankCodeEntity>, IExportBlankQuery
	{
		protected override string Query
		{
			get
			{
				// Range sizes are inclusive, so 100..199 counts as 100. COALESCE yields 0 when the
				// government has no ranges.
				return @"SELECT g.GovernmentID Id,
						g.GovernmentCode,
						g.GovernmentCode Code,
	                    g.GovernmentName Name,

	                    (SELECT COUNT(*)
	                    FROM rbd_Participants p
						JOIN rbd_Schools s ON s.SchoolID = p.SchoolRegistration
	                    WHERE s.GovernmentID = g.GovernmentID
		                    AND p.DeleteType = 0) ParticipantCount,

	                    (SELECT COUNT(*)
	                    FROM rbd_Participants p
	                    JOIN rbd_ParticipantsExams pe ON pe.ParticipantID = p.ParticipantID
	                    JOIN rbd_ParticipantsExamsOnSchool peos ON peos.ParticipantsExamsID = pe.ParticipantsExamsID
						JOIN rbd_Schools s ON s.SchoolID = peos.SchoolID
	                    WHERE s.GovernmentID = g.GovernmentID
		                    AND p.DeleteType = 0
		                    AND pe.ExamGlobalID = :ExamGlobalId) RegisteredCount,

						COALESCE((SELECT SUM(r.EndCode - r.StartCode + 1)
						FROM rbd_CodeRanges r
						WHERE r.GovernmentID = g.GovernmentID
							AND r.CodeRangeType = 0), 0) BlankCodeExportedCount

                    FROM rbd_Governments g
                    WHERE g.DeleteType = 0";
			}
		}

		/// <summary>
		/// Bound as :ExamGlobalId in the SQL; LoadData sets it before Execute.
		/// </summary>
		[Parameter]
		public int ExamGlobalId
		{
			get; set;
		}
	}
}
