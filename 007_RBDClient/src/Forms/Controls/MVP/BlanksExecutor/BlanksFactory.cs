/*
 * Pages through participants' answer-sheet sets for the blanks grid. The base class holds the
 * government, school and test-type filters and maps the grid's sort column to SQL fields. The
 * concrete class runs two native SQL queries through ActiveRecord: one for the requested page,
 * mapped onto ParticipantBlankComplect rows, and a count query under the same filters that sets
 * RecordCount.
 */
using System;
using Castle.ActiveRecord.Queries;
using NHibernate.Transform;
using RBD.Client.Forms.FormCommon;
using RBD.Common.Enums;
using RBD.Client.Components;
using System.Collections.Generic;
using Castle.ActiveRecord;
using RBD.Client.Domain.Consolidation;
using RBD.Client.Common.Entity;

namespace RBD.Client.Forms.Controls.MVP.BlanksExecutor
{
    /// <summary>
    /// Keeps the filter values shared by every blanks listing and turns pager sorting into SQL
    /// field names for subclasses.
    /// </summary>
    public abstract class BlanksFactory : AbstractFactory<ParticipantBlankComplect>
    {
        /// <summary>
        /// A null government or yo means that filter is left out of the generated SQL.
        /// </summary>
        protected BlanksFactory(Guid? government, Guid? yo, TestTypeCode testTypeCode)
        {
            this.Government = government;
            this.Yo = yo;
            this.TestTypeCode = testTypeCode;
        }

        protected TestTypeCode TestTypeCode
        {
            get;
            private set;
        }

        /// <summary>
        /// A known grid column becomes the first sort key. Surname, name and second name are always
        /// appended, so rows tie-break by person. An unknown column sorts by person only.
        /// </summary>
        protected override SqlSortObject SortString(PagerController pager)
        {
            var result = new SqlSortObject(pager.SortOrder);
            switch (pager.ColumnName)
            {
                case "SchoolColumn": result.AddFieldName("SchoolCode"); break;
                case "PClassColumn": result.AddFieldName("pClass"); break;
                case "ParticipantCodeColumn": result.AddFieldName("ParticipantCode"); break;
            }
            result.AddFieldName("p.Surname", "p.Name", "p.SecondName");
            return result;
        }
        /// <summary>
        /// Uses the same columns as the paged query, for an explicit set of complect ids bound to
        /// :cid. The {0} placeholder must be filled by string.Format with an ORDER BY clause before
        /// execution. Column aliases must match ParticipantBlankComplect property names for
        /// alias-to-bean mapping.
        /// </summary>
        protected string queryBlanksFilter = @"SELECT
							cp.ComplectID AS Id,
							p.ParticipantID AS ParticipantId,
							cp.SheetFK_R as RSheetId,
							cp.SheetFK_AB AS ABSheetId,
							COALESCE(c1.SheetID, c2.SheetID) AS CSheetId,
							school.SchoolCode AS SchoolCode,
							r.StationCode as StationCode,
							p.Surname AS Surname,
							p.SecondName AS SecondName,
							p.Name AS Name,
							p.DocumentSeries AS DocumentSeries,
							p.DocumentNumber AS DocumentNumber,						    
							ab.VariantCode AS Variant,
							cp.Barcode_R AS SheetR,
							cp.Barcode_AB AS SheetAB,
							cp.Barcode_C AS SheetC,
							(COALESCE(c1.ImageNumber, c2.ImageNumber) / 2 - 1) AS AdditionalBlanksCount,
                            h.ExamDate,
                            sbj.SubjectName
						FROM res_Complects cp
                        JOIN res_HumanTests h ON h.HumanTestID = cp.ComplectID
						JOIN sht_Sheets_R r ON cp.SheetFK_R = r.SheetID
                        JOIN dat_Subjects sbj ON sbj.SubjectCode = h.SubjectCode
						LEFT JOIN sht_Sheets_AB ab ON ab.SheetID = cp.SheetFK_AB
						LEFT JOIN sht_Sheets_C c1 ON c1.SheetID = COALESCE(cp.SheetFK_C, cp.ExchangedID) and c1.REGION = cp.region
                        LEFT JOIN sht_Sheets_C c2 ON cp.ExchangedID IS NOT NULL 
                                                    AND c2.DeleteType = 3 
                                                    and c2.Barcode = cp.Barcode_C 
                                                    and c2.region = cp.region 
						JOIN rbd_Participants p  ON h.ParticipantFK = p.ParticipantID
						JOIN rbd_Schools school ON school.SchoolID = p.SchoolRegistration
						JOIN rbd_Governments g ON g.GovernmentID = school.GovernmentID
						WHERE p.DeleteType = 0 
                            AND school.DeleteType = 0 
                            AND g.DeleteType = 0 
                            and cp.ComplectID in (:cid)
                        order by {0}";
    }

    /// <summary>
    /// Standard listing: filters by government, school and test type, with paging done in SQL.
    /// </summary>
    public class BlanksStandart : BlanksFactory
    {
        public BlanksStandart(Guid? Government, Guid? yo, TestTypeCode testTypeCode)
            : base(Government, yo, testTypeCode)
        {
        }

        /// <summary>
        /// Builds a three-level TOP query. The inner level takes the first pageSize*(1+currentPage)
        /// rows in SortFirst order. The middle level keeps recordOnPage of them in SortSecond
        /// order, and the outer level restores SortFirst order. For example, pageSize 20 and
        /// currentPage 2 give an inner TOP 60. If SortSecond orders the other way round, the middle
        /// step keeps the last recordOnPage of those 60.
        /// </summary>
        protected override IEnumerable<ParticipantBlankComplect> Get(int pageSize, int currentPage, int recordOnPage)
        {
            // Uses the alias "h" so the filter applies to res_HumanTests in both queries.
            var testTypeFilter = SqlHelper.GetTestTypeCodeSqlFilter(TestTypeCode, "h");

            // c1 finds the C sheet by SheetFK_C, falling back to ExchangedID. c2 finds one by
            // barcode only for exchanged complects with DeleteType 3. COALESCE prefers c1.
            // AdditionalBlanksCount is ImageNumber/2-1, so 6 images give 2.
            var query = string.Format(@"
                SELECT TOP {3} * FROM  (
	                SELECT TOP {3} * FROM (
		                SELECT top {2}
							cp.ComplectID AS Id,
							p.ParticipantID AS ParticipantId,
							cp.SheetFK_R as RSheetId,
							cp.SheetFK_AB AS ABSheetId,
							COALESCE(c1.SheetID, c2.SheetID) AS CSheetId,
							school.SchoolCode AS SchoolCode,
							r.StationCode as StationCode,
							p.Surname AS Surname,
							p.SecondName AS SecondName,
							p.Name AS Name,
							p.pClass AS pClass,
							p.ParticipantCode AS ParticipantCode,
							p.DocumentSeries AS DocumentSeries,
							p.DocumentNumber AS DocumentNumber,						    
							ab.VariantCode AS Variant,
							cp.Barcode_R AS SheetR,
							cp.Barcode_AB AS SheetAB,
							cp.Barcode_C AS SheetC,
                            (COALESCE(c1.ImageNumber, c2.ImageNumber) / 2 - 1) AS AdditionalBlanksCount,
                            h.ExamDate,
                            sbj.SubjectName
						FROM res_Complects cp
                        JOIN res_HumanTests h ON h.HumanTestID = cp.ComplectID and cp.region = h.region 
						JOIN sht_Sheets_R r ON cp.SheetFK_R = r.SheetID and r.REGION = cp.region
                        JOIN dat_Subjects sbj ON sbj.SubjectCode = h.SubjectCode
						LEFT JOIN sht_Sheets_AB ab ON ab.SheetID = cp.SheetFK_AB and ab.Region  = cp.region
						LEFT JOIN sht_Sheets_C c1 ON c1.SheetID = COALESCE(cp.SheetFK_C, cp.ExchangedID) and c1.REGION = cp.region
                        LEFT JOIN sht_Sheets_C c2 ON cp.ExchangedID IS NOT NULL 
                                                    AND c2.DeleteType = 3 
                                                    and c2.Barcode = cp.Barcode_C 
                                                    and c2.region = cp.region 
						JOIN rbd_Participants p  ON h.ParticipantFK = p.ParticipantID 
                        JOIN rbd_Schools school ON school.SchoolID = p.SchoolRegistration
						JOIN rbd_Governments g ON g.GovernmentID = school.GovernmentID
						WHERE p.DeleteType = 0 
                            AND school.DeleteType = 0 
                            AND g.DeleteType = 0 
                            {0} {1} {6}
						order by {4}
					) AS p
					order by {5}
				) AS p
                order by {4} "
                                , Government == null ? string.Empty : " and g.GovernmentID=:gid"
                                , Yo == null ? string.Empty : " and school.SchoolID=:sid"
                                , pageSize * (1 + currentPage)
                                , recordOnPage
                                , SortObject.SortFirst
                                , SortObject.SortSecond
                                , testTypeFilter);

            // ResComplects only picks the ActiveRecord session. Rows come back through the result
            // transformer below, not as entities.
            var q = new SimpleQuery<ParticipantBlankComplect>(typeof(ResComplects), QueryLanguage.Sql, query);
            // Each parameter is set under the same null check that added its placeholder to the
            // SQL, so these checks must stay in step with the format arguments.
            if (Government != null)
                q.SetParameter("gid", Government.Value);
            if (Yo != null)
                q.SetParameter("sid", Yo.Value);
            // Maps each column alias to the property of the same name. A renamed alias would leave
            // that property unset.
            q.SetResultTransformer(Transformers.AliasToBean<ParticipantBlankComplect>());
            var list = q.Execute();

            // Counts with the same deletion, government, school and test-type conditions as the
            // page query, but without the sort and TOP limits, so the pager knows the total.
            var queryRecordCount = string.Format(@"
				SELECT
					COUNT(*)
				FROM res_Complects cp
                JOIN res_HumanTests h ON h.HumanTestID = cp.ComplectID and h.region = cp.region
				JOIN sht_Sheets_R r ON cp.SheetFK_R = r.SheetID and r.REGION = cp.region
				JOIN rbd_Participants p  ON h.ParticipantFK = p.ParticipantID 
				JOIN rbd_Schools school ON school.SchoolID = p.SchoolRegistration
				JOIN rbd_Governments g ON g.GovernmentID = school.GovernmentID
				WHERE p.DeleteType = 0 
                    AND school.DeleteType = 0 
                    AND g.DeleteType = 0 
                    {0} {1} {2}"
                                           , Government == null ? string.Empty : " and g.GovernmentID=:gid"
                                           , Yo == null ? string.Empty : " and school.SchoolID=:sid"
                                           , testTypeFilter);

            // This query carries its own copy of the conditional parameters because it is a
            // separate query object.
            var q2 = new ScalarQuery<int>(typeof(ResComplects), QueryLanguage.Sql, queryRecordCount);
            if (Government != null)
                q2.SetParameter("gid", Government.Value);
            if (Yo != null)
                q2.SetParameter("sid", Yo.Value);
            // Set after the page query so the base class has the total for page calculations. The
            // returned list holds only the current page.
            base.RecordCount = q2.Execute();
            return list;
        }
    }
}
