/*
 * Builds the materials report, with one row per live station and non-voice subject holding the
 * wave's exam dates and the registered participants and auditoriums for main and additional exams.
 * GetItems drives the work: it loads per-station exam aggregates, a station-by-subject list and
 * the wave's exam records, then merges them in memory by station ID and subject code. The helper
 * queries run raw SQL through ActiveRecord, bind the wave and an optional region as named
 * parameters, and map columns onto DTOs by alias. The SQL aliases must therefore match the
 * property names of PrimaryItem, MaterialsItem and ExamDayItem.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using Castle.ActiveRecord.Queries;
using RBD.Client.Domain;
using RBD.Client.Domain.Extensions;
using RBD.Client.Common.Entity.Reporting;
using RBD.Common.Enums;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Framework;
using Castle.ActiveRecord.Framework.Config;

namespace RBD.Client.Reporting
{
    public class MaterialsReport
    {
        protected static PrimaryItem[] GetPrimaryData(int wave, Int32? region)
        {
            // Produces one row per station, subject, date and exam type, with distinct
            // participants and distinct auditoriums for live participants in the wave. The left
            // join keeps station-exams that have no auditoriums, and those rows get an AudCount of
            // 0. The region filter applies to PE.Region and is inserted into {0} only when a
            // region is given.
            SimpleQuery<PrimaryItem> query = new SimpleQuery<PrimaryItem>(typeof(RBD.Client.Domain.RbdStations), QueryLanguage.Sql, String.Format(@"

            select 
                SE.StationID as StationId,
                EX.SubjectCode,
                EX.ExamDate,
                EX.ExamType,
                count(distinct cast(PE.ParticipantID as varchar(100))) as PeopleRegistered,
                count(distinct cast(SEA.AuditoriumID as varchar(100))) as AudCount
            from
                dat_Exams EX
                inner join rbd_ParticipantsExams PE on PE.ExamGlobalID = EX.ExamGlobalID
                inner join rbd_ParticipantsExamsOnStation PES on PES.ParticipantsExamsID = PE.ParticipantsExamsID AND pe.ExamGlobalID = PES.ExamGlobalID
                inner join rbd_StationsExams SE on SE.StationsExamsID = PES.StationsExamsID
                inner join rbd_Participants P on P.ParticipantID = PE.ParticipantID
                left join rbd_StationExamAuditory SEA on SEA.StationsExamsID = SE.StationsExamsID
            where
                P.DeleteType = 0
                and EX.WaveCode = :wave {0}
            group by
                SE.StationID,
                EX.SubjectCode,
                EX.ExamDate,
                EX.ExamType
            ", region.HasValue ? " and PE.Region = :region " : string.Empty));

            query.SetParameter("wave", wave);
            // The :region parameter exists only when the filter clause was inserted, so it is
            // bound under the same condition.
            if (region.HasValue) query.SetParameter("region", region.Value);
	        // AliasToBean sets PrimaryItem properties by column name. Aliased columns such as
	        // StationId and unaliased ones such as SubjectCode must both match those property
	        // names.
	        query.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(PrimaryItem)));

	        return query.Execute();
        }

        protected static MaterialsItem[] GetDic(Int32? region)
        {
            // The cross join pairs every live station with every subject, so 10 stations and 12
            // subjects give 120 rows. Rows that no exam uses are dropped later in GetItems.
            SimpleQuery<MaterialsItem> query = new SimpleQuery<MaterialsItem>(typeof(RBD.Client.Domain.RbdStations), QueryLanguage.Sql, String.Format(@"

            select
	            SB.SubjectCode,
                SB.SubjectName,
                
                R.REGION as RegionCode,
                R.RegionName,
                
                G.GovernmentID as GovernmentId,
                G.GovernmentCode,
                G.GovernmentName,

	            ST.StationID as StationId,
                ST.StationCode,
                ST.StationName
            from
	            rbd_Stations ST
                inner join rbd_Governments G on G.GovernmentID = ST.GovernmentID
                inner join rbdc_Regions R on R.REGION = ST.REGION
                cross join dat_Subjects SB
            where
	            ST.DeleteType = 0 {0}

            ", region.HasValue ? " and R.Region = :region " : string.Empty));

            if (region.HasValue) query.SetParameter("region", region.Value);
            query.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(MaterialsItem)));

            return query.Execute();
        }

        protected static ExamDayItem[] GetExams(int wave)
        {
            // Returns the subject code and date of each exam in the given wave, mapped onto
            // ExamDayItem.
            SimpleQuery<ExamDayItem> query = new SimpleQuery<ExamDayItem>(typeof(RBD.Client.Domain.RbdStations), QueryLanguage.Sql, String.Format(@"

            select
	            E.SubjectCode,
                E.ExamDate
            from 
	            dat_Exams E 
            where
	            E.WaveCode = :wave

            "));

            query.SetParameter("wave", wave);
            query.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(ExamDayItem)));

            return query.Execute();
        }

        public static List<MaterialsItem> GetItems(int wave, Int32? region)
        {
            var data = GetPrimaryData(wave, region);
            // Voice subjects are removed, so no report rows are built for them.
            var dic = GetDic(region).Where(x => !DatSubjectsExtensions.VoiceSubjectCodes.Contains(x.SubjectCode)).ToArray();
            var exams = GetExams(wave);
            // Loads every exam through ActiveRecord and filters in memory to this wave and
            // non-voice subjects; these records supply the date columns.
            var extDats = DatExams.FindAll().Where(x => x.WaveCode == wave).Where(x => !x.SubjectCode.IsVoice).ToArray();

            var result = new List<Client.Common.Entity.Reporting.MaterialsItem>();

            foreach (var item in dic)
            {
                var eitem = new Client.Common.Entity.Reporting.MaterialsItem();

                eitem.SubjectCode = item.SubjectCode;
                eitem.SubjectName = item.SubjectName;
                eitem.RegionCode = item.RegionCode;
                eitem.RegionName = item.RegionName;
                eitem.GovernmentId = item.GovernmentId;
                eitem.GovernmentCode = item.GovernmentCode;
                eitem.GovernmentName = item.GovernmentName;
                eitem.StationId = item.StationId;
                eitem.StationCode = item.StationCode;
                eitem.StationName = item.StationName;

                // Main-exam dates for the subject are ordered by their stored ExamDate text. Each
                // is then parsed with DateTime.Parse, written as a long date and joined with ", ".
                var es = extDats.Where(x => x.SubjectCode.SubjectCode == item.SubjectCode).Where(x => x.ExamType == ExamType.Main).Select(x => x.ExamDate).OrderBy(x => x).Select(x => DateTime.Parse(x).ToLongDateString()).ToArray();
                eitem.PrimaryDate = string.Join(", ", es);

                es = extDats.Where(x => x.SubjectCode.SubjectCode == item.SubjectCode).Where(x => x.ExamType == ExamType.Additional).Select(x => x.ExamDate).OrderBy(x => x).Select(x => DateTime.Parse(x).ToLongDateString()).ToArray();
                eitem.SecondaryDate = string.Join(", ", es);

                if (eitem.PrimaryDate == null && eitem.SecondaryDate == null)
                    continue;

                // Sums over every aggregate row for this station, subject and exam type. A subject
                // with two main dates, where 20 and 15 people are registered, gives 35. Auditorium
                // counts are summed the same way, so one auditorium used on both dates adds 2.
                eitem.PrimaryRegistered = data.Where(x => x.StationId == item.StationId).Where(x => x.SubjectCode == item.SubjectCode).Where(x => x.ExamType == ExamType.Main).Sum(x => x.PeopleRegistered);
                eitem.PrimaryAudCount = data.Where(x => x.StationId == item.StationId).Where(x => x.SubjectCode == item.SubjectCode).Where(x => x.ExamType == ExamType.Main).Sum(x => x.AudCount);

                eitem.SecondaryRegistered = data.Where(x => x.StationId == item.StationId).Where(x => x.SubjectCode == item.SubjectCode).Where(x => x.ExamType == ExamType.Additional).Sum(x => x.PeopleRegistered);
                eitem.SecondaryAudCount = data.Where(x => x.StationId == item.StationId).Where(x => x.SubjectCode == item.SubjectCode).Where(x => x.ExamType == ExamType.Additional).Sum(x => x.AudCount);

                // Skips the row when neither exam type has registered participants or auditoriums,
                // so only stations that are used for the subject remain in the result.
                if ((eitem.PrimaryRegistered == 0 || eitem.PrimaryRegistered == null) &&
                    (eitem.SecondaryRegistered == 0 || eitem.SecondaryRegistered == null) &&
                    (eitem.PrimaryAudCount == 0 || eitem.PrimaryAudCount == null) &&
                    (eitem.SecondaryAudCount == 0 || eitem.SecondaryAudCount == null))
                        continue;

                result.Add(eitem);
            }

            return result;
        }
    }
}
