/*
 * Builds paged, sorted lists of certificate print records for participants, optionally narrowed by
 * the inherited Government and Yo filters and by a set of record ids. CertsFactory turns the
 * pager's column name into sort fields. CertsStandart runs the page query and a matching count
 * query, then stores the count in RecordCount. CertsSingle reuses that query, narrowed through
 * Prepare to one certificate record.
 */
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using NHibernate.Transform;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Consolidation;
using RBD.Client.Forms.FormCommon;
using System;
using System.Collections.Generic;

namespace RBD.Client.Forms.Controls.MVP.CertsExecutor
{
    /// <summary>
    /// Holds the filters shared by the concrete queries and supplies their sort order; subclasses
    /// implement Get.
    /// </summary>
    public abstract class CertsFactory : AbstractFactory<ParticipantCertMain>
    {
        private int? _certId;
        public int? CertId
        {
            get { return _certId; }
            set { _certId = value; }
        }

        /// <summary>
        /// A null Government or Yo means no filter on that level; Get adds a WHERE clause only for
        /// values that are present.
        /// </summary>
        protected CertsFactory(Guid? government, Guid? yo)
        {
            Government = government;
            Yo = yo;
        }

        private Guid[] _prepare;
        /// <summary>
        /// When not null, Get and the count query both keep only rows whose CertificatePrintMainID
        /// is in this array.
        /// </summary>
        public Guid[] Prepare
        {
            get { return _prepare; }
            set { _prepare = value; }
        }

        protected CertsFactory()
        {
        }

        /// <summary>
        /// The chosen column only decides the first sort key, and Surname, Name, SecondName always
        /// follow as tie-breakers. For example, "PClassColumn" sorts by pClass, Surname, Name,
        /// SecondName. An unknown column sorts by the three name fields alone.
        /// </summary>
        protected override SqlSortObject SortString(PagerController pager)
        {
            SqlSortObject sortObject = new SqlSortObject(pager.SortOrder);

            switch (pager.ColumnName)
            {
                case "SchoolColumn":
                    {
                        sortObject.AddFieldName("SchoolCode");
                        break;
                    }
                case "PClassColumn":
                    {
                        sortObject.AddFieldName("pClass");
                        break;
                    }
                case "ParticipantCodeColumn":
                    {
                        sortObject.AddFieldName("ParticipantCode");
                        break;
                    }
            }
            sortObject.AddFieldName("Surname",
                                    "Name",
                                    "SecondName");
            return sortObject;
        }
    }

    public class CertsStandart : CertsFactory
    {
        public CertsStandart(Guid? government, Guid? yo)
            : base(government, yo)
        {
        }
        public CertsStandart()
        {
        }

        /// <summary>
        /// The innermost SELECT keeps the first pageSize*(1+currentPage) rows in SortFirst order,
        /// so page 0 takes pageSize rows and page 2 with pageSize 20 takes 60. The middle level
        /// reorders by SortSecond and keeps recordOnPage rows. The outer level restores SortFirst
        /// order. HAVING keeps only the latest reprint row per certificate, and keeps certificates
        /// that have no reprint row through the LEFT JOIN's null.
        /// </summary>
        protected override IEnumerable<ParticipantCertMain> Get(int pageSize, int currentPage, int recordOnPage)
        {
            SimpleQuery<ParticipantCertMain> frq = new SimpleQuery<ParticipantCertMain>(typeof(PrnfCertificatePrintMain), QueryLanguage.Sql,
                string.Format(@"
                SELECT TOP {3} * FROM  (
	                SELECT TOP {3} * FROM (
						SELECT top {2}
							cm.CertificatePrintMainID AS Id,
							p.ParticipantID AS ParticipantId,
							a.AreaCode AS AreaCode,
							g.GovernmentCode AS GovernmentCode,
							school.SchoolCode AS SchoolCode,
							p.Surname AS Surname,
							p.SecondName AS SecondName,
							p.Name AS Name,
							p.pClass AS pClass,
							p.ParticipantCode AS ParticipantCode,
							p.DocumentSeries AS DocumentSeries,
							p.DocumentNumber AS DocumentNumber,
							cm.LicenseNumber AS LicenseNumber,
							minor.ProbableNumber AS ProbableNumber,
							minor.ReasonPrint  AS ReasonPrint,
							minor.PrintTime AS PrintTime
						FROM 
							prnf_CertificatePrintMain cm
						left JOIN prnr_CertificatePrintMinor minor ON cm.CertificatePrintMainID = minor.MainFK
						JOIN rbd_Participants p ON cm.ParticipantFK = p.ParticipantID
						JOIN rbd_Schools school ON school.SchoolID = p.SchoolRegistration
						JOIN rbd_Governments g ON g.GovernmentID = school.GovernmentID
						JOIN rbd_Areas a ON school.AreaFK = a.AreaID
						WHERE 
							p.DeleteType = 0 AND school.DeleteType = 0 AND g.DeleteType = 0  {0} {1} {6}
						GROUP BY 	
							cm.CertificatePrintMainID, p.ParticipantID, a.AreaCode, g.GovernmentCode, school.SchoolCode, 
							p.Surname, p.SecondName, p.Name, p.pClass, p.ParticipantCode, p.DocumentSeries, p.DocumentNumber, 
							cm.LicenseNumber, minor.PrintTime, minor.ProbableNumber, minor.ReasonPrint
						HAVING 
							minor.PrintTime = (SELECT MAX(reprint.PrintTime) FROM prnr_CertificatePrintMinor reprint WHERE reprint.MainFK = cm.CertificatePrintMainID) OR minor.PrintTime IS null
						order by {4} 												
					) AS T
					order by {5}
				) AS T
                order by {4} ",
                Government.HasValue ? " and g.GovernmentID=:gid" : string.Empty,
                Yo.HasValue ? " and school.SchoolID=:sid" : string.Empty,
                pageSize * (1 + currentPage),
                recordOnPage,
                SortObject.SortFirst, 
                SortObject.SortSecond,
                Prepare!=null ? " and cm.CertificatePrintMainID IN (:ids)" : string.Empty));
            
            // Each parameter is bound only when its clause was put into the SQL text above, so
            // names and placeholders stay paired.
            if (Government.HasValue)
                frq.SetParameter("gid", Government.Value);
            if (Yo.HasValue)
                frq.SetParameter("sid", Yo.Value);
            if (Prepare != null)
                frq.SetParameterList("ids", Prepare);

            // Column aliases in the SELECT must match ParticipantCertMain property names for this
            // mapping to fill them.
            frq.SetResultTransformer(Transformers.AliasToBean(typeof (ParticipantCertMain)));

            ParticipantCertMain[] result = frq.Execute();

            // Applies the same three filters but leaves out the reprint join, paging and sorting,
            // so it counts certificate records across all pages.
            ScalarQuery<int> total = new ScalarQuery<int>(typeof(ResComplects), QueryLanguage.Sql,
                      string.Format(@"
				SELECT COUNT(*) FROM prnf_CertificatePrintMain cm
				JOIN rbd_Participants p ON cm.ParticipantFK = p.ParticipantID
				JOIN rbd_Schools school ON school.SchoolID = p.SchoolRegistration
				JOIN rbd_Governments g ON g.GovernmentID = school.GovernmentID
				JOIN rbd_Areas a ON school.AreaFK = a.AreaID
				WHERE p.DeleteType = 0 AND school.DeleteType = 0 AND g.DeleteType = 0 {0} {1} {2} ",
                Government.HasValue ? " and g.GovernmentID=:gid" : string.Empty,
                Yo.HasValue ? " and school.SchoolID=:sid" : string.Empty,
                Prepare != null ? " and cm.CertificatePrintMainID IN (:ids)" : string.Empty));

            if (Government.HasValue)
                total.SetParameter("gid", Government.Value);
            if (Yo.HasValue)
                total.SetParameter("sid", Yo.Value);
            if (Prepare != null)
                total.SetParameterList("ids", Prepare);

            RecordCount = total.Execute();

            return result;
        }
    }

    /// <summary>
    /// Same query as CertsStandart; the Guid constructor narrows it to one certificate record.
    /// </summary>
    public class CertsSingle : CertsStandart
    {
        public CertsSingle(){}
        public CertsSingle(Guid certId)
        {
            // Setting Prepare adds the IN (:ids) clause to both the page query and the count
            // query.
            Prepare = new Guid[] {certId };
        }
    }
}
