/*
 * Fetches, for each exam at the given stations, the exam's test type, subject, station code, a
 * summed technology value and a mixed-language flag. Each constructor sets the station IDs plus
 * either an exam date or a set of exam IDs. BeforeGetQuery fills the {0} and {1} placeholders in
 * the SQL with the matching filter clauses, and Execute runs the base query. The extension method
 * then classifies each returned item.
 */
using System;
using System.Linq;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Extensions;
using RBD.Client.Domain.QueryObject;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Stations
{
    public class StationExamTechnologyQuery : ReportBaseQuery<StationExamTechnologyItem>
    {
	    /// <summary>
	    /// Only ExamDate is set here, so ExamGlobalIds stays null and its filter is not applied.
	    /// </summary>
	    public StationExamTechnologyQuery(Guid[] stationIds, string examDate)
	    {
		    StationIds = stationIds;
		    ExamDate = examDate;
	    }

		public StationExamTechnologyQuery(Guid[] stationIds, int[] examGlobalIds)
	    {
		    StationIds = stationIds;
		    ExamGlobalIds = examGlobalIds;
	    }

		protected override string Query
		{
			get
			{
				// ExamTechnology adds up the property types among 1, 2 and 4 whose value is '1'.
				// For example, types 1 and 4 set give 5, and none set gives 0. A missing type-5
				// row becomes 0.
				return @"SELECT se.StationID,
	                se.ExamGlobalID,
                    e.TestTypeCode,
	                e.SubjectCode,
                    s.StationCode,
	                cast((SELECT COALESCE(SUM(sep.PropertyType), 0)
	                FROM rbd_StationsExamsProperties sep
	                WHERE sep.StationsExamsID = se.StationsExamsID
		                AND sep.PropertyType IN (1, 2, 4)
		                AND sep.PropertyValue = '1') as int) AS ExamTechnology,
                    cast(COALESCE(sep5.PropertyValue, '0') as int) AS IsMixedLingvoInt
                FROM rbd_StationsExams se
                JOIN rbd_Stations s ON s.StationID = se.StationID
                LEFT JOIN rbd_StationsExamsProperties sep5 ON sep5.StationsExamsID = se.StationsExamsID AND sep5.PropertyType = 5
                JOIN dat_Exams e ON e.ExamGlobalID = se.ExamGlobalID
                WHERE se.StationID IN (:StationIds)
	                {0} {1}";
			}
		}

	    protected override StationExamTechnologyItem[] Execute(SimpleQuery<StationExamTechnologyItem> query)
	    {
		    // With no station IDs, the method returns an empty array without querying the
		    // database.
		    if (!StationIds.Any())
			    return new StationExamTechnologyItem[0];

			return base.Execute(query);
	    }

	    [Parameter]
	    public Guid[] StationIds { get; set; }

		[Parameter]
	    public string ExamDate { get; set; }

		[Parameter]
		public int[] ExamGlobalIds { get; set; }

		protected override void BeforeGetQuery()
		{
			// Each clause is passed along with whether its filter is present; an empty date or
			// empty ID array counts as absent.
			SetStrParam(0, !string.IsNullOrEmpty(ExamDate), " and e.ExamDate = :ExamDate");
			SetStrParam(1, ExamGlobalIds != null && ExamGlobalIds.Any(), " and e.ExamGlobalID IN (:ExamGlobalIds)");
		}
    }

	public class StationExamTechnologyItem
	{
		public Guid StationId { get; set; }
		public int ExamGlobalId { get; set; }
		public ExamTechnology ExamTechnology { get; set; }
		public TestTypeCode TestTypeCode { get; set; }
		public int SubjectCode { get; set; }
		public int StationCode { get; set; }

		public int IsMixedLingvoInt
		{
			// Any positive value maps to true, so 0 from a missing type-5 row gives false.
			set { IsMixedLingvo = value > 0; }
		}

		public bool IsMixedLingvo { get; set; }
	}

	public static class StationExamTechnologyItemExtensions
	{
		/// <summary>
		/// True for an ЕГЭ (Ege) exam whose subject is not a voice subject and has no technology flag
		/// set.
		/// </summary>
		public static bool NotChooseTechnology(this StationExamTechnologyItem item)
		{
			return item.TestTypeCode == TestTypeCode.Ege &&
			       !DatSubjectsExtensions.VoiceSubjectCodes.Contains(item.SubjectCode) &&
			       item.ExamTechnology == ExamTechnology.None;
		}
	}
}
