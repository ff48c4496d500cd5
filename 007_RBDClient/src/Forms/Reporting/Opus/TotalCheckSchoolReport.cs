/*
 * Runs two raw SQL report queries through ActiveRecord for the current region, which is read from
 * the IKeyCode resolved from the container. GetExam lists distinct school, government and subject
 * rows for an exam. GetItems lists the participants assigned to schools for one exam. Both format
 * optional government and school filter fragments into {0} and {1}, and bind the matching
 * parameters only when a fragment was added. Both then map result columns onto report items by
 * alias.
 */
using System;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Common.Entity.Reporting.Opus;
using RBD.Client.Domain;
using Castle.ActiveRecord.Queries;

namespace RBD.Client.Forms.Reporting.Opus
{
    public class TotalCheckSchoolReport
    {

        /// <summary>
        /// Resolved anew from the container on each access; both queries read RegionCode from it.
        /// </summary>
        static IKeyCode Key
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        /// <summary>
        /// sSchoolIds must not be null because its Length is read. An empty array drops the school
        /// filter, and a null governmentId drops the government filter. DISTINCT collapses the
        /// per-participant join rows into one row per school and exam.
        /// </summary>
        public static ExamSchoolReportItem[] GetExam(int? examGlobalIds, Guid? governmentId, Guid[] sSchoolIds)
        {
            var query =
            new SimpleQuery<ExamSchoolReportItem>(typeof(RbdStations), QueryLanguage.Sql, string.Format(
@"

            select
            	distinct
                S.SchoolID as SSchoolID,
                S.SchoolCode as SSchoolCode,
                S.SchoolName as SSchoolName,
                G.GovernmentCode,
                E.ExamGlobalId,
                SUB.SubjectCode,
                SUB.SubjectName,
                E.ExamDate
            from
                rbd_Schools S
                inner join rbd_Governments G ON G.GovernmentID = S.GovernmentID
                inner join rbd_ParticipantsExamsOnSchool PES on PES.SchoolID = S.SchoolID
                inner join rbd_ParticipantsExams PE on PE.ParticipantsExamsID = PES.ParticipantsExamsID
				inner join dat_Exams E on E.ExamGlobalID = PE.ExamGlobalID
				inner join dat_Subjects SUB on SUB.SubjectCode = E.SubjectCode
             where S.DeleteType = 0
                and S.Region = :region 
                and E.ExamGlobalId in (:examGlobalIds) {0} {1}
            order by
                G.GovernmentCode, SUB.SubjectCode
            ",
            governmentId.HasValue ? " and S.GovernmentID = :governmentId " : string.Empty,
            sSchoolIds.Length > 0 ? " and S.SchoolID in (:SSchoolID)" : string.Empty));
            query.SetParameter("region", Key.RegionCode);
            query.SetParameter("examGlobalIds", examGlobalIds);
            if (governmentId.HasValue) query.SetParameter("governmentId", governmentId.Value);
            if (sSchoolIds.Length > 0) query.SetParameterList("SSchoolID", sSchoolIds);
            // AliasToBean fills ExamSchoolReportItem properties by column alias, so each alias in
            // the select list must match a property name.
            query.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(ExamSchoolReportItem)));
            return query.Execute();
        }

        /// <summary>
        /// Returns one row per participant exam. S is the school where the participant is
        /// registered, and the region filter checks it. SS is the school the exam is held at, and
        /// the government and school filters check it. The left join keeps rows whose SS has no
        /// government, and GovernmentCode is then null.
        /// </summary>
        public static TotalCheckSchoolReportItem[] GetItems(int examGlobalId, Guid? governmentId, Guid[] sSchoolIds)
        {
            
            var query =
            new SimpleQuery<TotalCheckSchoolReportItem>(typeof(RbdSchools), QueryLanguage.Sql, string.Format(
@"

           select
	            SS.SchoolID as SSchoolId,
	            SS.SchoolCode as SSchoolCode,
	            SS.SchoolName as SSchoolName,
                SS.ChargeFIO,
                E.ExamGlobalID,
                E.ExamDate,
                SB.SubjectCode,
                SB.SubjectName,
	            S.SchoolID as SchoolId,
                S.SchoolCode,
                S.SchoolName,
                P.pClass,
                P.ParticipantId as ParticipantId,
                P.Surname,
                P.Name,
                P.SecondName,
                P.DocumentSeries,
                P.DocumentNumber,
                G.GovernmentCode
             from
	            rbd_Schools S
	            inner join rbd_Participants P on P.SchoolRegistration = S.SchoolID
                inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                inner join rbd_ParticipantsExamsOnSchool PES on PES.ParticipantsExamsID = PE.ParticipantsExamsID
                inner join rbd_Schools SS on SS.SchoolID = PES.SchoolID
                inner join dat_Exams E on E.ExamGlobalID = PE.ExamGlobalID
                inner join dat_Subjects SB on SB.SubjectCode = E.SubjectCode
                left join rbd_Governments G on G.GovernmentID = SS.GovernmentID
            where
	            P.DeleteType = 0 
                and S.Region = :region 
                and E.ExamGlobalId = :examGlobalId {0} {1}
            ",
            governmentId.HasValue ? " and SS.GovernmentID = :governmentId " : string.Empty,
            sSchoolIds.Length > 0 ? " and SS.SchoolID in (:SSchoolID)" : string.Empty));
            query.SetParameter("region", Key.RegionCode);
            query.SetParameter("examGlobalId", examGlobalId);
            if (governmentId.HasValue) query.SetParameter("governmentId", governmentId.Value);
            if (sSchoolIds.Length > 0) query.SetParameterList("SSchoolID", sSchoolIds);
            query.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(TotalCheckSchoolReportItem)));
            return query.Execute();
        }
    }
}
