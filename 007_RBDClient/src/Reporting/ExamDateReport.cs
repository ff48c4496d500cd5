/*
 * Builds rows for an exam-date report of one region and wave. A row is a participant who either
 * sits more than one exam on the same date or has an exam on a date that also carries an exam of
 * type 1, or both. GetItems drives the work. GetParticipants and GetPExams embed the same
 * participant-ID subquery, chosen by ParticipantExamType, and apply the same government, area and
 * school filters, so the exam rows belong to the reported participants. GetSchedule supplies the
 * subject order. Each participant then gets two caret-joined flag strings with one entry per
 * scheduled subject.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord.Queries;
using TORNETOR.Client.Dto.Interfaces;
using NHibernate.Transform;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Common.Enums;
using RBD.Common.Interfaces;

namespace RBD.Client.Reporting
{
    /// <summary>
    /// #168 Cписки Распределение по датам сдачи экзаменов
    /// Отчет по расхождениям дат (СЗ с повторением дат)
    /// </summary>
    public class ExamDateReport
    {
        /// <summary>
        /// Finds non-deleted participants holding two or more exams on one ExamDate. {0} takes the
        /// Gia condition on P and {1} the test-type condition on E. Grouping by date and
        /// participant makes each date count separately, and distinct collapses a participant who
        /// clashes on several dates into one ID.
        /// </summary>
        private static readonly string _multiplyExamsQuery = @"
            select
                distinct PE.ParticipantID
            from
                rbd_Participants P
                inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                inner join dat_Exams E on E.ExamGlobalID = PE.ExamGlobalID
            where
                P.DeleteType = 0 
                AND {0}
                AND {1}
                and P.Region = :region and E.WaveCode = :wave
            group by
                E.ExamDate,
                PE.ParticipantID
            having 
                count(*) > 1
            ";

        /// <summary>
        /// Finds participants with any exam whose date matches the date of some exam of type 1 in
        /// the same wave. The inner subquery reuses alias E, so the {1} test-type condition fits
        /// both levels. The :wave parameter appears twice and is bound once by the caller.
        /// </summary>
        private static readonly string _reserveDateQuery = @"
            select
                distinct PE.ParticipantID
            from
                rbd_Participants P
                inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                inner join dat_Exams E on E.ExamGlobalID = PE.ExamGlobalID
                inner join (
                select
                    E.ExamDate 
                from
                    dat_Exams E
                where
                    E.WaveCode = :wave
                    AND e.ExamType = 1
                    AND {1}                
                ) B on B.ExamDate = E.ExamDate
            where
                P.DeleteType = 0 
                AND {0}
                AND {1}
                and P.Region = :region and E.WaveCode = :wave
            ";

        /// <summary>
        /// Both halves use the same {0} and {1} placeholders, so one string.Format fills them
        /// together. The SQL union removes participants found by both halves.
        /// </summary>
        private static string _bothQuery => _multiplyExamsQuery + " union " + _reserveDateQuery;

        /// <summary>
        /// The container is asked again on every access. RegionCode supplies the :region parameter
        /// for both participant queries.
        /// </summary>
        private static IKeyCode Key => WinsdorContainer.GetContainer.Resolve<IKeyCode>();

        /// <summary>
        /// BlockByDateEnabled is read twice in GetPExams. The first read decides whether the lock
        /// condition is written into the SQL, the second whether :lockStatus is bound.
        /// </summary>
        protected static IConfigService ConfigService => WinsdorContainer.GetContainer.Resolve<IConfigService>();

        /// <summary>
        /// Returns one ExamDateItem per participant ID from the chosen subquery, joined to school,
        /// government and area. Its flag strings are left unset here.
        /// </summary>
        private static ExamDateItem[] GetParticipants(int wave, Gia gia, Guid? governmentId, Guid? areaId, Guid? schoolId, ParticipantExamType pExamType)
        {
            string hql = @"

            select
	            G.GovernmentID as GovernmentId,
                G.GovernmentCode,
                G.GovernmentName,
                
                A.AreaID as AreaId,
                A.AreaCode,
                A.AreaName,
                
                S.SchoolID as SchoolId,
                S.SchoolCode,
                S.SchoolName,
                
                P.ParticipantId as ParticipantId,
                P.pClass,
                P.Surname,
                P.Name,
                P.SecondName,
                P.DocumentSeries,
                P.DocumentNumber
            from
	            (
                    {3}
                ) B 
                inner join rbd_Participants P on P.ParticipantID = B.ParticipantID
	            inner join rbd_Schools S on S.SchoolID = P.SchoolRegistration
                inner join rbd_Governments G on G.GovernmentID = S.GovernmentID
                inner join rbd_Areas A on A.AreaID = S.AreaFK
            where
	            1=1 
                and " + PeopleCountReport.BuildGiaExpression("P.Gia", gia) + @"
                {0} {1} {2}
            ";
            // The subquery is formatted first and then inserted as argument {3}. string.Format
            // does not re-read inserted text, so the subquery's own placeholders cannot clash with
            // the outer ones. Any pExamType other than DateReserve or MultiplyExams takes the
            // union.
            var query = new SimpleQuery<ExamDateItem>(typeof(RbdStations), QueryLanguage.Sql, string.Format(hql, governmentId.HasValue ? " and S.GovernmentID = :governmentId " : String.Empty,
                areaId.HasValue ? " and S.AreaFK = :areaId " : String.Empty,
                schoolId.HasValue ? " and S.SchoolID = :schoolId " : String.Empty,
                pExamType == ParticipantExamType.DateReserve ?
                string.Format(_reserveDateQuery, PeopleCountReport.BuildGiaExpression("P.Gia", gia), PeopleCountReport.BuildTestTypeCodeExpression("E.TestTypeCode", gia)) :
                    pExamType == ParticipantExamType.MultiplyExams ?
                    string.Format(_multiplyExamsQuery, PeopleCountReport.BuildGiaExpression("P.Gia", gia), PeopleCountReport.BuildTestTypeCodeExpression("E.TestTypeCode", gia)) :
                    string.Format(_bothQuery, PeopleCountReport.BuildGiaExpression("P.Gia", gia), PeopleCountReport.BuildTestTypeCodeExpression("E.TestTypeCode", gia))));
            // Each optional parameter is bound only when its filter text was inserted above, which
            // keeps the named parameters in the SQL and the bindings in step.
            query.SetParameter("region", Key.RegionCode);
            query.SetParameter("wave", wave);
            if (governmentId.HasValue) query.SetParameter("governmentId", governmentId.Value);
            if (areaId.HasValue) query.SetParameter("areaId", areaId.Value);
            if (schoolId.HasValue) query.SetParameter("schoolId", schoolId.Value);
            // Each column alias must match a property name of ExamDateItem for the transformer to
            // fill it.
            query.SetResultTransformer(Transformers.AliasToBean(typeof(ExamDateItem)));
            return query.Execute();
        }

        /// <summary>
        /// Returns every exam of the selected participants, not only the clashing ones. GetItems
        /// needs the full list to build the per-subject flags.
        /// </summary>
        private static ExamDateExamItem[] GetPExams(int wave, Gia gia, Guid? governmentId, Guid? areaId, Guid? schoolId, ParticipantExamType pExamType)
        {
            string hql = @"
            select
                P.ParticipantID as ParticipantId,
                E.ExamGlobalID,
                E.SubjectCode,
	            E.ExamDate,
                E.TestTypeCode,
                E.ExamType
            from
                (
                    {3}
                ) B
                inner join rbd_Participants P on P.ParticipantId = B.ParticipantId
                inner join rbd_Schools S on S.SchoolID = P.SchoolRegistration
                inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                left join rbd_locks l on pe.ParticipantID = l.objectId and l.ExamGlobalId = pe.ExamGlobalId
                inner join dat_Exams E on E.ExamGlobalID = PE.ExamGlobalID
            where
	            P.DeleteType = 0
                and " + PeopleCountReport.BuildTestTypeCodeExpression("E.TestTypeCode", gia) + @"
                and " + PeopleCountReport.BuildGiaExpression("P.Gia", gia) + @"
                and P.Region = :region and E.WaveCode = :wave {0} {1} {2} {4}

            ";

            // Placeholder {4} adds the lock condition only when blocking by date is on. COALESCE
            // turns a missing rbd_locks row into 0, so unlocked exams stay. A participant whose
            // exams are all locked still appears in GetParticipants, but with no exam rows here.
            var query = new SimpleQuery<ExamDateExamItem>(typeof(RbdStations), QueryLanguage.Sql,
                string.Format(hql,
                    governmentId.HasValue ? " and S.GovernmentID = :governmentId " : String.Empty,
                    areaId.HasValue ? " and S.AreaFK = :areaId " : String.Empty,
                    schoolId.HasValue ? " and S.SchoolID = :schoolId " : String.Empty,
                    pExamType == ParticipantExamType.DateReserve
                        ? string.Format(_reserveDateQuery, PeopleCountReport.BuildGiaExpression("P.Gia", gia),
                            PeopleCountReport.BuildTestTypeCodeExpression("E.TestTypeCode", gia))
                        : pExamType == ParticipantExamType.MultiplyExams
                            ? string.Format(_multiplyExamsQuery, PeopleCountReport.BuildGiaExpression("P.Gia", gia),
                                PeopleCountReport.BuildTestTypeCodeExpression("E.TestTypeCode", gia))
                            : string.Format(_bothQuery,
                                PeopleCountReport.BuildGiaExpression("P.Gia", gia),
                                PeopleCountReport.BuildTestTypeCodeExpression("E.TestTypeCode", gia)),
                    ConfigService.BlockByDateEnabled ? " and COALESCE(l.LockStatusCode, 0) !=  :lockStatus " : ""));

            query.SetParameter("region", Key.RegionCode);
            query.SetParameter("wave", wave);
            if (governmentId.HasValue) query.SetParameter("governmentId", governmentId.Value);
            if (areaId.HasValue) query.SetParameter("areaId", areaId.Value);
            if (schoolId.HasValue) query.SetParameter("schoolId", schoolId.Value);
            if (ConfigService.BlockByDateEnabled)
            {
                query.SetParameter("lockStatus", LockStatusType.Locked);
            }
            query.SetResultTransformer(Transformers.AliasToBean(typeof(ExamDateExamItem)));
            // The SQL already filters on test type. This in-memory check keeps only rows whose
            // TestTypeCode is in gia.ToTestTypeCodes().
            return query
                .Execute()
                .Where(c => gia.ToTestTypeCodes().Contains(c.TestTypeCode))
                .ToArray();

        }

        /// <summary>
        /// Lists every exam of the wave that matches the test-type filter, with subject names,
        /// sorted by SubjectCode. GetItems takes its subject order from this sort.
        /// </summary>
        public static ExamDateScheduleItem[] GetSchedule(int wave, Gia gia)
        {
            string hql = @"

            select
	            S.SubjectCode,
                S.SubjectName,
                E.ExamDate,
                E.ExamGlobalID,
                E.TestTypeCode
            from
	            dat_Exams E
                inner join dat_Subjects S on S.SubjectCode = E.SubjectCode
            where
	            E.WaveCode = :wave
                and " + PeopleCountReport.BuildTestTypeCodeExpression("E.TestTypeCode", gia) +
                                @"
            order by
	            S.SubjectCode

            ";
            var query = new SimpleQuery<ExamDateScheduleItem>(typeof(RbdStations), QueryLanguage.Sql, hql);
            query.SetParameter("wave", wave);
            query.SetResultTransformer(Transformers.AliasToBean(typeof(ExamDateScheduleItem)));
            return query.Execute();
        }

        /// <summary>
        /// Combines the three queries. Both flag strings use the distinct subject codes of the
        /// schedule as positions, so every participant's strings have the same length and order.
        /// </summary>
        public static ExamDateItem[] GetItems(int wave, Gia gia, Guid? governmentId, Guid? areaId, Guid? schoolId, ParticipantExamType pExamType)
        {
            var participants = GetParticipants(wave, gia, governmentId, areaId, schoolId, pExamType);
            var pExams = GetPExams(wave, gia, governmentId, areaId, schoolId, pExamType);
            var schedule = GetSchedule(wave, gia);

            // This query is deferred and runs again on each enumeration inside the loops, each
            // time over the same schedule array.
            var subjects = schedule.Select(x => x.SubjectCode).Distinct();
            // For DateReserve the ExamDublicates field is not assigned.
            if (pExamType == ParticipantExamType.MultiplyExams || pExamType == ParticipantExamType.Both)
            {
                foreach (var item in participants)
                {
                    var groupedPExams = pExams
                        .Where(x => x.ParticipantId == item.ParticipantId);

                    var sExams = new List<int>();

                    // Only dates that hold two or more of the participant's exams are kept. A
                    // single exam on a date adds nothing.
                    foreach ( var dublicates in groupedPExams.GroupBy(x => x.ExamDate).Where(x => x.Count() > 1) )
                    {
                        // Every clashing exam must appear in the schedule, because Max over no
                        // matching rows throws. When an exam maps to several schedule rows, the
                        // highest SubjectCode is used.
                        foreach(var b in dublicates)
                            sExams.Add(schedule.Where(y => y.ExamGlobalId == b.ExamGlobalId).Max(x => x.SubjectCode));
                    }

                    // Example: subjects 1, 2 and 7, with the participant's subjects 1 and 7 on the
                    // same date, gives "1^0^1".
                    item.ExamDublicates = string.Join("^", subjects.Select(x => sExams.Exists(y => y == x) ? "1" : "0").ToArray());
                }
            }

            // Runs for every exam type and fills ReserveExams for all participants.
            foreach (var item in participants)
            {
                var groupedPExams = pExams
                    .Where(x => x.ParticipantId == item.ParticipantId);

                var reserveDates = new List<string>();

                foreach (var subject in subjects)
                {
                    var examTypes = groupedPExams
                            .Where(x => x.SubjectCode == subject)
                            .Select(x => x.ExamType)
                            .Distinct()
                            .ToArray();

                    // Any two distinct ExamType values for a subject give "3", whichever two they
                    // are.
                    if (examTypes.Count() == 2)
                    {
                        reserveDates.Add("3");
                    }
                    else if (examTypes.Contains(ExamType.Reserve))
                    {
                        reserveDates.Add("2"); // Есть только резервный
                    }
                    else if (examTypes.Contains(ExamType.Main))
                    {
                        reserveDates.Add("1"); // Есть только основной
                    }
                    else
                    {
                        reserveDates.Add("0"); // Нет ни основного ни резервного
                    }
                }

                // Example: subjects 1, 2 and 7, where subject 1 has only a main exam, subject 2
                // none, and subject 7 both types, gives "1^0^3".
                item.ReserveExams = string.Join("^", reserveDates.ToArray());
            }

            return participants;
        }
    }
}
