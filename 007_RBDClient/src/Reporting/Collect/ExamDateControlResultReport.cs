/*
 * Builds per-participant rows for a wave's exam date control report. GetItems runs two SQL queries
 * scoped by wave and by optional government, area and school. One returns participants with
 * station-assigned exams, and the other returns each such exam joined to any recorded human test
 * result. GetItems then takes the wave's sorted subject codes from GetSchedule and, for each
 * participant, writes two caret-joined strings with one position per code: one marks subjects that
 * lack results, the other marks which exam types are booked. Voice and quasi subjects from
 * DatSubjectsExtensions are left out of all three sources.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Castle.ActiveRecord.Queries;
using NHibernate.Transform;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Client.Domain.Extensions;
using RBD.Common.Enums;
using RBD.Common.Interfaces;

namespace RBD.Client.Reporting.Collect
{
    public class ExamDateControlResultReport
    {
        /// <summary>
        /// Resolved from WinsdorContainer on every read; no instance is cached here.
        /// </summary>
        protected static IConfigService ConfigService
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IConfigService>();
            }
        }

        private static ExamDateItem[] GetParticipants(int wave, Guid? governmentId, Guid? areaId, Guid? schoolId, bool onlyWithoutResults)
        {

            // Optional filters are spliced into placeholders {0} to {3} by string.Format, and each
            // named parameter is bound below only when its clause was added. A clause and its
            // SetParameter call must therefore be changed together, or the query fails on an
            // unbound or unknown name. A participant is returned only if at least one exam in the
            // wave has a station assignment; with onlyWithoutResults, that exam must also lack a
            // res_HumanTests row for the same date and subject. DopuskGia falls back to 0 when
            // property 4 is absent.
            SimpleQuery<ExamDateItem> query = new SimpleQuery<ExamDateItem>(
                typeof(RbdStations), QueryLanguage.Sql,
                string.Format(@"SELECT G.GovernmentID as GovernmentId,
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
                    P.DocumentNumber,
	                COALESCE(pp4.PValue, 0) AS DopuskGia
                FROM rbd_Participants p
                join rbd_Schools S on S.SchoolID = P.SchoolRegistration
                join rbd_Governments G on G.GovernmentID = S.GovernmentID
                join rbd_Areas A on A.AreaID = S.AreaFK
                LEFT JOIN rbd_ParticipantProperties pp4 ON pp4.ParticipantId = p.ParticipantID AND pp4.Property = 4
                WHERE EXISTS(SELECT DISTINCT pe.ParticipantID
	                FROM rbd_ParticipantsExams pe
	                JOIN rbd_ParticipantsExamsOnStation peos ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
	                JOIN dat_Exams e ON e.ExamGlobalID = pe.ExamGlobalID
	                LEFT JOIN res_HumanTests ht ON ht.ParticipantFK = pe.ParticipantID AND e.ExamDate = ht.ExamDate AND e.SubjectCode = ht.SubjectCode
	                WHERE pe.ParticipantID = p.ParticipantID
                        AND e.SubjectCode not in (:voiceSubjectCodes)
		                AND e.WaveCode = :wave {0} {1} {2} {3})", 
                        governmentId.HasValue ? " and S.GovernmentID = :governmentId " : string.Empty,
                        areaId.HasValue ? " and S.AreaFK = :areaId " : string.Empty,
                        schoolId.HasValue ? " and S.SchoolID = :schoolId " : string.Empty,
                        onlyWithoutResults ? " AND ht.SubjectCode IS NULL " : string.Empty));

            // voiceSubjectCodes is bound as a list so the IN clause expands to one value per code.
            query.SetParameter("wave", wave);
            query.SetParameterList("voiceSubjectCodes", DatSubjectsExtensions.VoiceAndQuasiSubjectCodes);
            if (governmentId.HasValue)
                query.SetParameter("governmentId", governmentId.Value);

            if (areaId.HasValue)
                query.SetParameter("areaId", areaId.Value);

            if (schoolId.HasValue)
                query.SetParameter("schoolId", schoolId.Value);

            // AliasToBean maps each column alias onto the ExamDateItem property of the same name,
            // so aliases in the SELECT must keep matching those properties.
            query.SetResultTransformer(Transformers.AliasToBean(typeof(ExamDateItem)));
            return query.Execute();
        }

        private static ExamDateControlResultExamItem[] GetPExams(int wave, Guid? governmentId, Guid? areaId, Guid? schoolId, bool onlyWithoutResults)
        {
            // Returns one row per station-assigned exam in the wave. HumanTestSubjectCode is null
            // when the left join finds no result for that date and subject, and a participant can
            // have several rows per subject.
            SimpleQuery<ExamDateControlResultExamItem> query = new SimpleQuery<ExamDateControlResultExamItem>(
                typeof(RbdStations), QueryLanguage.Sql,
                string.Format(@"SELECT pe.ParticipantID, 
	                e.SubjectCode,
                    e.ExamType,
	                ht.SubjectCode AS HumanTestSubjectCode
                FROM rbd_ParticipantsExams pe
                JOIN rbd_ParticipantsExamsOnStation peos ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                JOIN rbd_Participants p on p.ParticipantId = pe.ParticipantID
                JOIN rbd_Schools sc on sc.SchoolID = p.SchoolRegistration
                JOIN dat_Exams e ON e.ExamGlobalID = pe.ExamGlobalID
                LEFT JOIN res_HumanTests ht ON ht.ParticipantFK = pe.ParticipantID AND e.ExamDate = ht.ExamDate AND e.SubjectCode = ht.SubjectCode
                WHERE e.WaveCode = :wave 
                    AND e.SubjectCode not in (:voiceSubjectCodes) {0} {1} {2}",
            governmentId.HasValue ? " and sc.GovernmentID = :governmentId " : string.Empty,
            areaId.HasValue ? " and sc.AreaFK = :areaId " : string.Empty,
            schoolId.HasValue ? " and sc.SchoolID = :schoolId " : string.Empty));
            
            query.SetParameter("wave", wave);
            query.SetParameterList("voiceSubjectCodes", DatSubjectsExtensions.VoiceAndQuasiSubjectCodes);
            if (governmentId.HasValue)
                query.SetParameter("governmentId", governmentId.Value);

            if (areaId.HasValue)
                query.SetParameter("areaId", areaId.Value);

            if (schoolId.HasValue)
                query.SetParameter("schoolId", schoolId.Value);

            query.SetResultTransformer(Transformers.AliasToBean(typeof(ExamDateControlResultExamItem)));
            return query.Execute();
        }


        /// <summary>
        /// Loads all exams and filters them in memory: it keeps this wave, drops test type 6 and
        /// voice or quasi subjects, and orders by subject code. The result defines the positions
        /// used in both strings built by GetItems.
        /// </summary>
        public static ExamDateScheduleItem[] GetSchedule(int wave)
        {
            return DatExams.FindAll()
                    .Where(x => x.WaveCode == wave)
                    .Where(x => x.TestTypeCode != 6)
                    .Where(x => !DatSubjectsExtensions.VoiceAndQuasiSubjectCodes.Contains(x.SubjectCode.SubjectCode))
                    .Select(x => new ExamDateScheduleItem
                    {
                        SubjectCode = x.SubjectCode.SubjectCode,
                        ExamDate = x.ExamDate,
                        ExamGlobalId = x.ExamGlobalID,
                        SubjectName = x.SubjectCode.SubjectName,
                        TestTypeCode = x.TestTypeCode
                    })
                    .OrderBy(x => x.SubjectCode).ToArray();
        }

        public static ExamDateItem[] GetItems(int wave, Guid? governmentId, Guid? areaId, Guid? schoolId,
            bool onlyWithoutResults)
        {
            var participants = GetParticipants(wave, governmentId, areaId, schoolId, onlyWithoutResults);

            
            // Grouping before ToDictionary keeps keys unique, so a participant with several exam
            // rows does not make ToDictionary throw on a duplicate key.
            var exams = GetPExams(wave, governmentId, areaId, schoolId, onlyWithoutResults)
                .GroupBy(x => x.ParticipantId)
                .ToDictionary(x => x.Key);

            var schedule = GetSchedule(wave);
            // The distinct sorted codes fix the order of positions in both caret-joined strings.
            // Subjects that appear in exam rows but not in the schedule get no position.
            var codes = schedule
                .Select(x => x.SubjectCode)
                .Distinct()
                .OrderBy(x => x).ToArray();

            foreach (var item in participants)
            {
                // Participants without exam rows are returned with ExamDublicates and ReserveExams
                // left unset.
                if (exams.ContainsKey(item.ParticipantId))
                {
                    var withoutResults = exams[item.ParticipantId];
                    var pExams = new List<string>();
                    var subjectCodesWithoutResutl = withoutResults.Where(x => !x.HasResult).Select(x => x.SubjectCode).Distinct().ToArray();
                    // For codes [1, 2, 7], where subject 2 has a row whose HasResult is false,
                    // this yields "0^1^0".
                    item.ExamDublicates = string.Join("^", codes.Select(x => subjectCodesWithoutResutl.Contains(x) ? "1" : "0").ToArray());

                    foreach(int subjCode in codes)
                    {
                        var subjExams = exams[item.ParticipantId].Where(x => x.SubjectCode == subjCode);
                        var examTypes = subjExams.Select(x => x.ExamType).Distinct().ToArray();
                        // Two distinct exam types give "3"; otherwise Additional gives "2" and
                        // Main gives "1"; anything else, including no rows for the subject, gives
                        // "0". For codes [1, 2, 7], with Main on 1 and both Main and Additional on
                        // 2, the result is "1^3^0".
                        if (examTypes.Count() == 2)
                        {
                            pExams.Add("3");
                        }
                        else if (examTypes.Contains(ExamType.Additional))
                        {
                            pExams.Add("2");
                        }
                        else if (examTypes.Contains(ExamType.Main))
                        {
                            pExams.Add("1");
                        }
                        else
                        {
                            pExams.Add("0");
                        }
                    }
                    item.ReserveExams = string.Join("^", pExams.ToArray());
                }
            }

            // Returns the same array that came from GetParticipants, with its items filled in
            // place.
            return participants;
        }
    }
}
