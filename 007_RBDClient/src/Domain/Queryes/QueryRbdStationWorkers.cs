/*
 * Holds raw SQL templates for reading station workers, worker counts and per-station lab
 * auditorium counts, plus SortOrder, which builds ORDER BY clauses from a sort direction and a
 * field list. The templates are never run here. Callers fill in the numbered placeholders with
 * string.Format and bind the named parameters before running them. SortOrder produces both the
 * requested direction and its reverse, the pair a nested, re-ordered query like the worker card
 * template needs.
 */
namespace RBD.Client.Domain.Queryes
{
	using System;
	using System.Collections.Generic;
	using Castle.ActiveRecord;
	using Castle.ActiveRecord.Queries;
	using NHibernate;
	using NHibernate.Transform;
	using Common.Entity;
	using TORNETOR.Client.Dto;
	using DevExpress.Data;

	/// <summary>
	/// Pairs a grid sort direction with the columns to sort on. The two properties give that
	/// ordering and its exact reverse.
	/// </summary>
	public class SortOrder
	{
		public SortOrder(ColumnSortOrder sortOrder, IEnumerable<string> fields)
		{
			Order = sortOrder;
			Fields = fields;
		}

		private ColumnSortOrder Order { get; set; }

		private IEnumerable<string> Fields { get; set; }

		public string Sort
		{
			// The suffix handed to ListToString is "" for Ascending and " desc" for any other
			// ColumnSortOrder value, so None also sorts descending here.
			get { return String.Format("ORDER BY {0}", Fields.ListToString(true, Order == ColumnSortOrder.Ascending ? "" : " desc")); }
		}

		public string SortNegative
		{
			// Mirrors Sort with the suffixes swapped, so for the same fields it yields the
			// opposite direction.
			get { return String.Format("ORDER BY {0}", Fields.ListToString(true, Order == ColumnSortOrder.Ascending ? " desc" : "")); }
		}
	}

	public class QueryRbdStationWorkers
	{
        #region WorkersEntity

        /// <summary>
        /// Returns the full worker row for the ids bound to :StationWorkerID, skipping workers
        /// whose DeleteType is not 0. The :propCode parameter picks which property row fills
        /// NeedCertificate. Because every join is a LEFT JOIN, a worker with two issued-certificate
        /// rows comes back twice, once per certificate.
        /// </summary>
        public static readonly string WorkerEntity = @"SELECT 	
							w.StationWorkerID as StationWorkerID,
							w.StationWorkerCode,
							w.Surname, 
							w.Name, 
							w.SecondName,
							w.DocumentNumber,
							w.DocumentSeries,
							w.DocumentTypeCode as DocumentType,
							w.BirthYear,
							w.NotSchoolJob,
							w.SchoolPosition,
							cast(w.Sex as integer) as SexProperty,								
							w.WorkerPositionID,
							g.GovernmentCode,
							g.GovernmentID as GovernmentId,
							w.SchoolID as SchoolID,
							g.GovernmentName,
							w.PrecedingYear,
							w.Seniority,
                            w.SWorkerCategory,
                            w.EducationTypeID,
							c.RegNumber AS CertificateSubject,
							c.TokenSN AS TokenSerial,
                            wp.PropertyValue as NeedCertificate,
                            cs.CertificateStatusName,
                            w.Phones ,
                            w.Mails,
                            cast(role.PropertyValue as int) as WorkerRoleId,
                            wp5.PropertyValue as Snils
						FROM rbd_StationWorkers w
                        left outer join rbd_Governments g on g.GovernmentID = w.GovernmentID
						LEFT JOIN rbd_CertificatesIssued ci ON ci.StationWorkerID = w.StationWorkerID
						LEFT JOIN rbd_Certificates c ON c.CertificateID = ci.CertificateID
                        LEFT JOIN rbd_StationWorkerProperties wp ON w.StationWorkerID = wp.StationWorkerID and PropertyType = :propCode
                        LEFT JOIN rbdc_CertificateStatuses cs ON cs.CertificateStatusID = ci.CertificateStatusID
                        LEFT JOIN rbd_StationWorkerProperties role ON w.StationWorkerID = role.StationWorkerID AND role.PropertyType = 3
                        LEFT JOIN rbd_StationWorkerProperties wp5 ON w.StationWorkerID = wp5.StationWorkerID AND wp5.PropertyType = 5
						WHERE w.DeleteType = 0 and w.StationWorkerID in (:StationWorkerID) ";

        #endregion

		#region WorkerCard

        /// <summary>
        /// Three nested selects: the innermost takes the text of QueryBase.Top plus {0} rows in
        /// order {3}, the middle takes Top plus {1} of those in order {4}, and the outer restores
        /// order {3}. {2} is appended after DeleteType = 0, so it must be empty or start with AND.
        /// If Top renders a row limit and {4} is the reverse of {3}, then {0}=60 and {1}=20 yield
        /// rows 41 to 60.
        /// </summary>
        public static readonly string QueryWorkerCard =
			@"SELECT  *
				FROM
				(
					SELECT " + QueryBase.Top + @" {1} *
					FROM
					(
						SELECT " + QueryBase.Top + @" {0}	
							w.StationWorkerID as StationWorkerID,
							w.StationWorkerCode,
							w.Surname, 
							w.Name, 
							w.SecondName,
							w.DocumentNumber,
							w.DocumentSeries,
							w.DocumentTypeCode as DocumentType,
							w.BirthYear,
							w.NotSchoolJob,
							w.SchoolPosition,
							cast(w.Sex as integer) as SexProperty,								
							w.WorkerPositionID,
							g.GovernmentCode,
							g.GovernmentID as GovernmentId,
							w.SchoolID as SchoolID,
							g.GovernmentName,
							w.PrecedingYear,
							w.Seniority,
                            w.SWorkerCategory,
                            w.EducationTypeID,
							c.RegNumber AS CertificateSubject,
							c.TokenSN AS TokenSerial,
                            wp.PropertyValue as NeedCertificate,
                            cs.CertificateStatusName,
                            w.Phones ,
                            w.Mails,
                            cast(role.PropertyValue as int) as WorkerRoleId,
                            wp5.PropertyValue as Snils
						FROM rbd_StationWorkers w
                        LEFT JOIN rbd_StationWorkerProperties wp ON w.StationWorkerID = wp.StationWorkerID AND wp.PropertyType = 1
                        left outer join rbd_Governments g on g.GovernmentID = w.GovernmentID
						LEFT JOIN rbd_CertificatesIssued ci ON ci.StationWorkerID = w.StationWorkerID
						LEFT JOIN rbd_Certificates c ON c.CertificateID = ci.CertificateID
                        LEFT JOIN rbdc_CertificateStatuses cs ON cs.CertificateStatusID = ci.CertificateStatusID
                        LEFT JOIN rbd_StationWorkerProperties role ON w.StationWorkerID = role.StationWorkerID AND role.PropertyType = 3
                        LEFT JOIN rbd_StationWorkerProperties wp5 ON w.StationWorkerID = wp5.StationWorkerID AND wp5.PropertyType = 5
                        WHERE w.DeleteType = 0 {2}
						ORDER BY {3}
					) w
					ORDER BY {4}
				) w
				ORDER BY {3}";

		/// <summary>
		/// Returns the template unformatted. The caller must still supply all five placeholders.
		/// </summary>
		public static string GetQueryWorkerCard()
		{
			return QueryWorkerCard;
		}

		#endregion

        #region Count

        /// <summary>
        /// {0} and {1} go before count(*). {6} and {9} sit between the join and WHERE, which is
        /// where extra joins go. {2} to {5}, {7}, {8}, {10} and {11} follow DeleteType = 0, so each
        /// must be empty or begin with AND. The g.DeleteType test is in the ON clause, so workers
        /// whose government is deleted are still counted.
        /// </summary>
        public const string WorkerCardCountQuery =
	@"	SELECT {0} {1} count(*)
			FROM rbd_StationWorkers w
			left outer JOIN rbd_Governments g ON w.GovernmentID = g.GovernmentID AND g.DeleteType = 0
			{6}
			{9}
			WHERE w.DeleteType = 0 {2} {3} {4} {5} {7} {8} {10} {11} 
		";

		#endregion

        #region StationAuditoriumCounts

        /// <summary>
        /// Groups non-deleted lab auditoriums by non-deleted station, giving LabAuditoryCount per
        /// station. The correlated subquery counts distinct lab AuditoriumCode values at that
        /// station linked through station exams to the exams in :ExamGlobalID. Because the join to
        /// rbd_Auditoriums is an inner join, stations with no lab auditorium are absent. {0} and
        /// {1} extend the WHERE clause.
        /// </summary>
        public const string StationAuditoriumCounts =
@"SELECT s.StationID,
	            COUNT(*) AS LabAuditoryCount,
	            (SELECT COUNT(DISTINCT a.AuditoriumCode)
		            FROM rbd_Auditoriums a 
		            JOIN rbd_StationExamAuditory sea ON sea.AuditoriumID = a.AuditoriumID
		            JOIN rbd_StationsExams se ON se.StationsExamsID = sea.StationsExamsID
		            WHERE a.StationID = s.StationID
                        AND a.DeleteType = 0
                        AND a.IsLab = 1
			            AND se.ExamGlobalID IN (:ExamGlobalID)) AS LabAuditoryAppoint
            FROM rbd_Stations s
            JOIN rbd_Auditoriums au ON au.StationID = s.StationID
            WHERE s.DeleteType = 0
	            AND au.DeleteType = 0
	            AND au.IsLab = 1 
                {0} {1}
            GROUP BY s.StationID";

        #endregion
        
    }
}
