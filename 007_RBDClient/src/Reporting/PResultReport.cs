/*
 * Builds a per-participant results report. One SQL query loads participant and school details, and
 * another loads primary and 100-point marks per participant and subject. GetItems merges them
 * against the subject list so each participant carries one entry per subject. Both queries share
 * the same wave filter and region parameter, plus four optional filters (government, school, area,
 * limit potencial); each filter is added as an SQL fragment only when its argument has a value and
 * is bound right after. Rows are mapped onto the report entity types by column alias.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Castle.ActiveRecord.Queries;

using NHibernate.Transform;

using RBD.Client.Common.Entity;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Components;
using RBD.Client.Domain;
using RBD.Common.Enums;


using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Reporting
{
    class PResultReport
    {

        /// <summary>
        /// Resolved from the container on each access; its RegionCode restricts both queries to one
        /// region.
        /// </summary>
        private static IKeyCode Key
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IKeyCode>();
            }
        }

        /// <summary>
        /// Turns a comma-separated wave string into a list for an SQL IN clause. Tokens are trimmed
        /// and only those that parse as int are kept, so " 1, x ,3" becomes "1,3"; null or empty
        /// input returns an empty string.
        /// </summary>
        private static string WaveList(string wave)
        {
            if (string.IsNullOrEmpty(wave)) return string.Empty;

            int code;
            return string.Join(",", wave.Split(',').Select(x => x.Trim()).Where(x => int.TryParse(x, out code)).ToArray());
        }

        #region Public

        /// <summary>
        /// Loads marks for participants who, within the given waves, have at least one subject
        /// tested exactly once with ProcessCondition 6 to 10. For those participants, every
        /// matching test in the waves and the region that passes the optional filters yields a row
        /// with its primary and 100-point mark, excluding subjects removed by NotOpusSubjects.
        /// </summary>
        public static List<PResultPeopleSubjectItem> GetPeopleMarks(string wave, Guid? moyo, Guid? ate, Guid? oy, LimitPotencial? limitPotencial)
        {
            var q = @"
            select
	            T1.ParticipantId,
                HT.SubjectCode,
                M.PrimaryMark PrimaryMark,
                M.Mark100 TestMark
            from
	            (
                select
                    distinct
                    HT.ParticipantFK as ParticipantId
                from
                    res_HumanTests HT
                    inner join dat_Exams E on HT.ExamDate = E.ExamDate and HT.SubjectCode = E.SubjectCode
                where
                    HT.ProcessCondition between 6 and 10
                    and E.WaveCode in (" + WaveList(wave) + @")
                group by
                    HT.ParticipantFK,
                    HT.SubjectCode
                having 
                    count(*) = 1
                ) T1
                inner join res_HumanTests HT on HT.ParticipantFK = T1.ParticipantId
	            inner join dat_Exams E on HT.ExamDate = E.ExamDate and HT.SubjectCode = E.SubjectCode
                inner join res_Marks M on M.HumanTestID = HT.HumanTestID
                inner join rbd_Participants P on P.ParticipantID = HT.ParticipantFK
	            inner join rbd_Schools S on S.SchoolID = P.SchoolRegistration
            where
	            P.DeleteType = 0 
                and E.WaveCode in (" + WaveList(wave) + @")
                and P.DeleteType = 0
                and P.Region = :region
                {0}
                {1}
                {2}
                {3}
                and HT.ProcessCondition IN (6, 7, 8, 9, 10)
                and " + SqlHelper.NotOpusSubjects("HT");

            // The four format arguments fill {0} to {3} in this order: government, school, area,
            // limit potencial. string.Format runs over the whole text, so any brace in a
            // concatenated fragment would be read as a placeholder.
            var query = new SimpleQuery<PResultPeopleSubjectItem>(typeof (RbdParticipants),
                                                                  QueryLanguage.Sql,
                                                                  string.Format(
                                                                  q,
                                                                  moyo.HasValue ? " and S.GovernmentID = :gid " : string.Empty,
                                                                  oy.HasValue ? " and S.SchoolID = :sid " : string.Empty,
                                                                  ate.HasValue ? " and S.AreaFK = :aid " : string.Empty,
                                                                  limitPotencial.HasValue ? " and P.LimitPotencial = :limit " : string.Empty));

            // Each parameter is bound only when its fragment was inserted above, keeping the named
            // parameters in the SQL and the bound ones in step.
            if (moyo.HasValue) query.SetParameter("gid", moyo.Value);
            if (oy.HasValue) query.SetParameter("sid", oy.Value);
            if (ate.HasValue) query.SetParameter("aid", ate.Value);
            if (limitPotencial.HasValue) query.SetParameter("limit", (int)limitPotencial.Value);

            query.SetParameter("region", Key.RegionCode);

            // AliasToBean sets properties by column alias, so aliases such as TestMark must match
            // PResultPeopleSubjectItem property names.
            query.SetResultTransformer(Transformers.AliasToBean(typeof(PResultPeopleSubjectItem)));

            return query.Execute().ToList();
        }

        /// <summary>
        /// Returns one row per participant who is in the region, is not deleted, belongs to a
        /// non-deleted school and has at least one non-excluded subject tested exactly once in the
        /// waves. Each row carries government, area and school names and codes plus personal and
        /// document fields.
        /// </summary>
        public static List<PResultItem> GetParticipants(string wave, Guid? moyo, Guid? ate, Guid? oy, LimitPotencial? limitPotencial)
        {
            // Codes are cast to varchar so these columns arrive as text for the alias mapping.
            var v = @"
            select 
                S.GovernmentID as GovernmentId,
                cast(G.GovernmentCode as varchar(100)) as GovernmentCode,
                G.GovernmentName,
                S.AreaFK as AreaId,
                cast(A.AreaCode as varchar(100)) AreaCode,
                A.AreaName,
                cast(S.SchoolCode as varchar(100)) as SchoolCode,
                S.SchoolID as SchoolId,
                S.SchoolName,
                P.pClass as RoomName,
                P.ParticipantID as DId,

                P.Surname,
                P.Name,
                P.SecondName,
                P.BirthDay as BirthDate,
                P.DocumentNumber,
                P.DocumentSeries
            from 
	            rbd_Participants P
	            inner join rbd_Schools S on S.SchoolID = P.SchoolRegistration
                inner join rbd_Governments G on G.GovernmentID = S.GovernmentID
                inner join rbd_Areas A on A.AreaID = S.AreaFK
                inner join 
                (
                select
                    distinct
                    HT.ParticipantFK as ParticipantId
                from
                    res_HumanTests HT
                    inner join dat_Exams E on HT.ExamDate = E.ExamDate and HT.SubjectCode = E.SubjectCode
                where
                    HT.ProcessCondition between 6 and 10
                    and E.WaveCode in (" + WaveList(wave) + @")
                    and " + SqlHelper.NotOpusSubjects("HT") + @" 
                group by
                    HT.ParticipantFK,
                    HT.SubjectCode
                having 
                    count(*) = 1
                ) T1 on T1.ParticipantId = P.ParticipantID
            where 
	            P.Region = :region 
                and P.DeleteType = 0 
                and S.DeleteType = 0
                {0}
                {1}
                {2}
                {3}
            ";

            var query = new SimpleQuery<PResultItem>(typeof (RbdParticipants),
                                                     QueryLanguage.Sql,
                                                     string.Format(
                                                     v,
                                                     moyo.HasValue ? " and S.GovernmentID = :gid " : string.Empty,
                                                     oy.HasValue ? " and S.SchoolID = :sid " : string.Empty,
                                                     ate.HasValue ? " and S.AreaFK = :aid " : string.Empty,
                                                     limitPotencial.HasValue ? " and P.LimitPotencial = :limit " : string.Empty));

            if (moyo.HasValue) query.SetParameter("gid", moyo.Value);
            if (oy.HasValue) query.SetParameter("sid", oy.Value);
            if (ate.HasValue) query.SetParameter("aid", ate.Value);
            if (limitPotencial.HasValue) query.SetParameter("limit", (int)limitPotencial.Value);

            query.SetParameter("region", Key.RegionCode);

            query.SetResultTransformer(Transformers.AliasToBean(typeof(PResultItem)));

            return query.Execute().ToList();
        }

        /// <summary>
        /// Both loaders get identical filter arguments; the subject list comes from the Gia9
        /// subjects.
        /// </summary>
        public static PResultItem[] GetItems(string wave, Guid? moyo, Guid? ate, Guid? oy, LimitPotencial? limitPotencial)
        {
            var participant = GetParticipants(wave, moyo, ate, oy, limitPotencial);
            var marks = GetPeopleMarks(wave, moyo, ate, oy, limitPotencial);

            var subjects = SharedReportData.GetSubjects(Gia.Gia9, null);

            // The query is deferred and runs once, at ToArray below.
            var result = (from item in participant
                          select new PResultItem
                          {
                              // Null name parts become empty strings, so a missing second name
                              // leaves a trailing space; Doc is built the same way from series and
                              // number.
                              GovernmentId = item.GovernmentId,
                              GovernmentCode = item.GovernmentCode,
                              GovernmentName = item.GovernmentName,

                              AreaId = item.AreaId,
                              AreaCode = item.AreaCode,
                              AreaName = item.AreaName,

                             
                              SchoolId = item.SchoolId,
                              SchoolCode = item.SchoolCode,
                              SchoolName = item.SchoolName,

                              RoomName = item.RoomName,
                              DId = item.DId,

                              DName = (item.Surname ?? string.Empty) + " " + (item.Name ?? string.Empty) + " " + (item.SecondName ?? string.Empty),
                              BirthDate = item.BirthDate,
                              Doc = (item.DocumentSeries ?? string.Empty) + " " + (item.DocumentNumber ?? string.Empty),

                              Marks = (from subj in subjects
                                       select new PResultPeopleSubjectItem
                                                  {
                                                      // Every participant gets one entry per subject.
                                                      // Where no mark row matches both participant and
                                                      // subject, both marks stay null, and where several
                                                      // match, the first is used. Exists and First each
                                                      // scan the whole mark list, so the work grows with
                                                      // participants times subjects times mark rows.
                                                      ParticipantId = item.DId,
                                                      SubjectCode = Convert.ToInt32(subj.SubjectCode),
                                                      PrimaryMark = marks.Exists(x => x.ParticipantId == item.DId && x.SubjectCode == subj.SubjectCode)
                                                                        ? marks.First(x => x.ParticipantId == item.DId && x.SubjectCode == subj.SubjectCode).PrimaryMark
                                                                        : null,
                                                      TestMark = marks.Exists(x => x.ParticipantId == item.DId && x.SubjectCode == subj.SubjectCode)
                                                                     ? marks.First(x => x.ParticipantId == item.DId && x.SubjectCode == subj.SubjectCode).TestMark
                                                                     : null
                                                  }).ToList()
                          });

            // Sorted by the composed full name, surname first.
            return result.OrderBy(x=>x.DName).ToArray();
        }

        #endregion
    }
}
