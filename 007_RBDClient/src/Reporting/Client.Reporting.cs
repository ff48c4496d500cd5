/*
 * Builds per-subject participant counts for a report, grouped by school, government, area or
 * township depending on which of the four static methods is called. Each method formats one native
 * SQL string and splices in optional filter clauses for its nullable arguments. It then binds only
 * the parameters whose clauses were spliced in, and maps the result columns onto
 * ParticipantsQuantityEntity by alias. All four queries share the same join chain from schools
 * through participants and their exams to subjects, and differ only in the grouping table and its
 * deletion check. No state is kept between calls.
 */
using System;
using Castle.ActiveRecord.Queries;
using RBD.Client.Domain;
using RBD.Client.Common.Entity.Reporting;

namespace RBD.Client.Reporting
{
    /// <summary>
    /// Holds the four report queries as static methods, each building a fresh query on every call.
    /// </summary>
    public class ParticipantsQuantityReporting
    {
        /// <summary>
        /// The inner query collapses duplicate join rows so each participant counts once per
        /// school, exam and subject, and the outer query counts what remains. Because the outer
        /// grouping includes ExamGlobalID without selecting it, a subject with two exams yields two
        /// rows with the same ObjName and SubjName. Rows are keyed by school name, so schools
        /// sharing a name are counted together. With every argument null, no filter is added and
        /// every non-deleted school with non-deleted participants registered for an exam is
        /// reported.
        /// </summary>
        public static ParticipantsQuantityEntity[] ReportItemsSchool(Guid? moyo, Guid? ate, Guid? oy, int? wave)
        {
            // Placeholders {0} to {3} take the government, school, area and wave clauses in that
            // order, which differs from the order of the method arguments. The type argument names
            // the ActiveRecord type whose session runs the query; the row shape comes from the
            // result transformer set below.
            var qu = new SimpleQuery<ParticipantsQuantityEntity>(typeof(RbdSchools), QueryLanguage.Sql,
                string.Format(@"
                SELECT 
	                pexams.SchoolName as ObjName, pexams.SubjectName as SubjName, COUNT(CAST(pexams.ParticipantID AS VARCHAR(38))) as Quantity
                FROM 
                (
	                SELECT 
		                s.SchoolName, p.ParticipantID, exams.ExamGlobalID, subj.SubjectName	 
	                FROM 
		                rbd_Schools AS s
	                JOIN 
		                rbd_Participants AS p ON p.SchoolRegistration = s.SchoolID
	                JOIN
		                rbd_ParticipantsExams AS ex ON ex.ParticipantID = p.ParticipantID
	                JOIN 
		                dat_Exams AS exams ON exams.ExamGlobalID = ex.ExamGlobalID
	                JOIN 
		                dat_Subjects AS subj ON exams.SubjectCode = subj.SubjectCode
	                WHERE
		                s.DeleteType = 0 AND p.DeleteType = 0 {0} {1} {2} {3}
	                GROUP BY s.SchoolName, 	p.ParticipantID, exams.ExamGlobalID, subj.SubjectName	
                ) AS pexams
                GROUP BY pexams.SchoolName, pexams.ExamGlobalID, pexams.SubjectName
                ",
                moyo.HasValue ? " AND s.GovernmentID = :gid " : string.Empty,
                oy.HasValue ? " AND s.SchoolID = :sid " : string.Empty,
                ate.HasValue ? " AND s.AreaFK = :aid " : string.Empty,
                wave.HasValue ? "AND exams.WaveCode = :wc " : string.Empty));
            // Each parameter is bound under the same HasValue test as its clause, so the named
            // placeholders in the SQL and the bound values stay in step. A clause added without
            // its binding would leave a named parameter unbound when the query runs.
            if (moyo.HasValue)
                qu.SetParameter("gid", moyo.Value);
            if (oy.HasValue)
                qu.SetParameter("sid", oy.Value);
            if (ate.HasValue)
                qu.SetParameter("aid", ate.Value);
            if (wave.HasValue)
                qu.SetParameter("wc", wave.Value);
            // AliasToBean fills the properties of ParticipantsQuantityEntity whose names match the
            // column aliases ObjName, SubjName and Quantity, so renaming an alias in the SQL needs
            // a matching property.
            qu.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(ParticipantsQuantityEntity)));
            // Returns one entity per outer group row, or an empty array when nothing matches the
            // filters.
            return qu.Execute();
        }

        /// <summary>
        /// Same counting as ReportItemsSchool, grouped by government name instead, with deleted
        /// governments excluded through g.DeleteType. The filters still test school columns, so
        /// moyo limits the result to schools whose GovernmentID matches and therefore to that one
        /// government.
        /// </summary>
        public static ParticipantsQuantityEntity[] ReportItemsGov(Guid? moyo, Guid? ate, Guid? oy, int? wave)
        {
            var qu = new SimpleQuery<ParticipantsQuantityEntity>(typeof(RbdGovernments), QueryLanguage.Sql,
                string.Format(@"
                SELECT 
                    pexams.GovernmentName as ObjName, pexams.SubjectName as SubjName, COUNT(CAST(pexams.ParticipantID AS VARCHAR(38))) as Quantity
                FROM     
                (
	                SELECT 
		                g.GovernmentName, p.ParticipantID, exams.ExamGlobalID, subj.SubjectName	 
	                FROM rbd_Governments g     
	                join 
		                rbd_Schools AS s ON g.GovernmentID = s.GovernmentID
	                JOIN 
		                rbd_Participants AS p ON p.SchoolRegistration = s.SchoolID
	                JOIN
		                rbd_ParticipantsExams AS ex ON ex.ParticipantID = p.ParticipantID
	                JOIN 
		                dat_Exams AS exams ON exams.ExamGlobalID = ex.ExamGlobalID
	                JOIN 
		                dat_Subjects AS subj ON exams.SubjectCode = subj.SubjectCode
	                WHERE
		                g.DeleteType = 0 AND s.DeleteType = 0 AND p.DeleteType = 0 {0} {1} {2} {3}
	                GROUP BY g.GovernmentName, 	p.ParticipantID, exams.ExamGlobalID, subj.SubjectName	
                ) AS pexams
                GROUP BY pexams.GovernmentName, pexams.ExamGlobalID, pexams.SubjectName
                ",
                moyo.HasValue ? " AND s.GovernmentID = :gid " : string.Empty,
                oy.HasValue ? " AND s.SchoolID = :sid " : string.Empty,
                ate.HasValue ? " AND s.AreaFK = :aid " : string.Empty,
                wave.HasValue ? "AND exams.WaveCode = :wc " : string.Empty));
            if (moyo.HasValue)
                qu.SetParameter("gid", moyo.Value);
            if (oy.HasValue)
                qu.SetParameter("sid", oy.Value);
            if (ate.HasValue)
                qu.SetParameter("aid", ate.Value);
            if (wave.HasValue)
                qu.SetParameter("wc", wave.Value);
            qu.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(ParticipantsQuantityEntity)));
            return qu.Execute();
        }

        /// <summary>
        /// Same counting, grouped by area name. Areas are excluded through IsDeleted rather than
        /// DeleteType, and the join goes through s.AreaFK, the same column the ate filter tests.
        /// </summary>
        public static ParticipantsQuantityEntity[] ReportItemsArea(Guid? moyo, Guid? ate, Guid? oy, int? wave)
        {
            var qu = new SimpleQuery<ParticipantsQuantityEntity>(typeof(RbdAreas), QueryLanguage.Sql,
                string.Format(@"
                SELECT 
                    pexams.AreaName as ObjName, pexams.SubjectName as SubjName, COUNT(CAST(pexams.ParticipantID AS VARCHAR(38))) as Quantity
                FROM     
                (
                    SELECT 
	                    a.AreaName, p.ParticipantID, exams.ExamGlobalID, subj.SubjectName	 
                    FROM 
	                    rbd_Areas a     
                    join 
	                    rbd_Schools AS s ON a.AreaID = s.AreaFK
                    JOIN 
	                    rbd_Participants AS p ON p.SchoolRegistration = s.SchoolID
                    JOIN
	                    rbd_ParticipantsExams AS ex ON ex.ParticipantID = p.ParticipantID
                    JOIN 
	                    dat_Exams AS exams ON exams.ExamGlobalID = ex.ExamGlobalID
                    JOIN 
	                    dat_Subjects AS subj ON exams.SubjectCode = subj.SubjectCode
                    WHERE
	                    a.IsDeleted = 0 AND s.DeleteType = 0 AND p.DeleteType = 0  {0} {1} {2} {3}
                    GROUP BY a.AreaName, p.ParticipantID, exams.ExamGlobalID, subj.SubjectName	
                ) AS pexams
                GROUP BY pexams.AreaName, pexams.ExamGlobalID, pexams.SubjectName                
                ",
                moyo.HasValue ? " AND s.GovernmentID = :gid " : string.Empty,
                oy.HasValue ? " AND s.SchoolID = :sid " : string.Empty,
                ate.HasValue ? " AND s.AreaFK = :aid " : string.Empty,
                wave.HasValue ? "AND exams.WaveCode = :wc " : string.Empty));
            if (moyo.HasValue)
                qu.SetParameter("gid", moyo.Value);
            if (oy.HasValue)
                qu.SetParameter("sid", oy.Value);
            if (ate.HasValue)
                qu.SetParameter("aid", ate.Value);
            if (wave.HasValue)
                qu.SetParameter("wc", wave.Value);
            qu.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(ParticipantsQuantityEntity)));
            return qu.Execute();
        }

        /// <summary>
        /// Same counting, grouped by township name through s.TownshipFK; here only schools and
        /// participants carry a deletion condition, the township table has none.
        /// </summary>
        public static ParticipantsQuantityEntity[] ReportItemsTown(Guid? moyo, Guid? ate, Guid? oy, int? wave)
        {
            // The query runs through the RbdSchools type, as in ReportItemsSchool.
            var qu = new SimpleQuery<ParticipantsQuantityEntity>(typeof(RbdSchools), QueryLanguage.Sql,
                string.Format(@"
                SELECT 
                    pexams.TownshipName as ObjName, pexams.SubjectName as SubjName, COUNT(CAST(pexams.ParticipantID AS VARCHAR(38))) as Quantity
                FROM     
                (
                    SELECT 
	                    t.TownshipName, p.ParticipantID, exams.ExamGlobalID, subj.SubjectName	 
                    FROM 
	                    rbd_Townships as t     
                    join 
	                    rbd_Schools AS s ON t.TownshipID = s.TownshipFK
                    JOIN 
	                    rbd_Participants AS p ON p.SchoolRegistration = s.SchoolID
                    JOIN
	                    rbd_ParticipantsExams AS ex ON ex.ParticipantID = p.ParticipantID
                    JOIN 
	                    dat_Exams AS exams ON exams.ExamGlobalID = ex.ExamGlobalID
                    JOIN 
	                    dat_Subjects AS subj ON exams.SubjectCode = subj.SubjectCode
                    WHERE
	                    s.DeleteType = 0 AND p.DeleteType = 0 {0} {1} {2} {3}
                    GROUP BY t.TownshipName, p.ParticipantID, exams.ExamGlobalID, subj.SubjectName	
                ) AS pexams
                GROUP BY pexams.TownshipName, pexams.ExamGlobalID, pexams.SubjectName                        ",
                moyo.HasValue ? " AND s.GovernmentID = :gid " : string.Empty,
                oy.HasValue ? " AND s.SchoolID = :sid " : string.Empty,
                ate.HasValue ? " AND s.AreaFK = :aid " : string.Empty,
                wave.HasValue ? "AND exams.WaveCode = :wc " : string.Empty));
            if (moyo.HasValue)
                qu.SetParameter("gid", moyo.Value);
            if (oy.HasValue)
                qu.SetParameter("sid", oy.Value);
            if (ate.HasValue)
                qu.SetParameter("aid", ate.Value);
            if (wave.HasValue)
                qu.SetParameter("wc", wave.Value);
            qu.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(ParticipantsQuantityEntity)));
            return qu.Execute();
        }
    }
}
