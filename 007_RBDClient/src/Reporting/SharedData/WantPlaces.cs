/*
 * Computes, for each station of an exam in the current region, how many seats are short: the
 * people distributed to the station minus the auditorium capacity from one of three SQL queries.
 * GetAll uses total capacity, GetVoice counts only non-preparation auditoriums, and GetTraining
 * counts usable places in preparation auditoriums. GetAllVoice combines the last two. The three
 * per-station methods share the same merge-and-clamp loop and differ only in which capacity query
 * they call. Every query is limited by the region code resolved from the container, and optionally
 * by government and area ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using Castle.ActiveRecord.Queries;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Reporting.SharedData
{
    public static class WantPlaces
    {
        #region Helper

        /// <summary>
        /// Resolved anew on each access; supplies the region code bound as :region in every query.
        /// </summary>
        private static IKeyCode Key
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IKeyCode>();
            }
        }

        #endregion

        private static AudCapacityItem[] GetAudCapacity(int exam, Guid? moyo, Guid? ate)
        {
            // Sums PlacesCount over all auditoriums of each station's exam entry, skipping
            // stations with a nonzero DeleteType. The moyo and ate clauses appear only when those
            // values exist, matching the conditional SetParameter calls.
            SimpleQuery<AudCapacityItem> q = new SimpleQuery<AudCapacityItem>(typeof(RbdStations), QueryLanguage.Sql, string.Format(@"
            select 
                ST.StationID as StationId,
                sum(sea.PlacesCount) as AudCapacity
            from
                rbd_Stations ST
                inner join rbd_StationsExams SE on SE.StationID = ST.StationID
                inner join rbd_StationExamAuditory SEA on SEA.StationsExamsID = SE.StationsExamsID                
            where
                ST.DeleteType = 0 
                and SE.ExamGlobalID = :exam and ST.REGION = :region
                {0} {1}
            group by
                ST.StationID
            ", moyo.HasValue ? " and ST.GovernmentID = :moyo " : string.Empty, ate.HasValue ? " and ST.AreaID = :ate " : string.Empty));
            q.SetParameter("exam", exam);
            q.SetParameter("region", Key.RegionCode);
            if (moyo.HasValue)
                q.SetParameter("moyo", moyo.Value);
            if (ate.HasValue)
                q.SetParameter("ate", ate.Value);
            // Maps the StationId and AudCapacity column aliases onto AudCapacityItem properties by
            // name, so the aliases must match those property names.
            q.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(AudCapacityItem)));
            return q.Execute();
        }

        private static AudCapacityItem[] GetAudVoiceCapacity(int exam, Guid? moyo, Guid? ate)
        {
            // Like GetAudCapacity, except that only auditoriums with IsPreparation = 0 count and
            // rows are not filtered by DeleteType.
            SimpleQuery<AudCapacityItem> q = new SimpleQuery<AudCapacityItem>(typeof(RbdStations), QueryLanguage.Sql, string.Format(@"
            select 
                         ST.StationID as StationId,
                         SUM(SEA.PlacesCount) as AudCapacity
                    from 
                        rbd_StationsExams SE
                        inner join rbd_StationExamAuditory SEA on SEA.StationsExamsID = SE.StationsExamsID
                        inner join rbd_Stations ST on ST.StationID = SE.StationID
                    where 
						 SEA.IsPreparation = 0
                         and SE.ExamGlobalID = :exam and ST.REGION = :region
                         {0} {1}
                    group by
                         ST.StationID
            ", moyo.HasValue ? " and ST.GovernmentID = :moyo " : string.Empty, ate.HasValue ? " and ST.AreaID = :ate " : string.Empty));
            q.SetParameter("exam", exam);
            q.SetParameter("region", Key.RegionCode);
            if (moyo.HasValue)
                q.SetParameter("moyo", moyo.Value);
            if (ate.HasValue)
                q.SetParameter("ate", ate.Value);
            q.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(AudCapacityItem)));
            return q.Execute();
        }

        private static AudCapacityItem[] GetAudTrainingCapacity(int exam, Guid? moyo, Guid? ate)
        {
            // Counts individual places instead of summing PlacesCount: only places not marked
            // IsBad, in auditoriums with IsPreparation = 1. Each PlacesID is cast to text and
            // counted once per station.
            SimpleQuery<AudCapacityItem> q = new SimpleQuery<AudCapacityItem>(typeof(RbdStations), QueryLanguage.Sql, string.Format(@"
            select 
                ST.StationID as StationId,
                count(distinct cast(PC.PlacesID as varchar(100))) as AudCapacity
            from
                rbd_Stations ST
                inner join rbd_StationsExams SE on SE.StationID = ST.StationID
                inner join rbd_StationExamAuditory SEA on SEA.StationsExamsID = SE.StationsExamsID
                inner join rbd_Places PC on PC.AuditoriumID = SEA.AuditoriumID
            where
                ST.DeleteType = 0 and PC.IsBad = 0
                and SEA.IsPreparation = 1
                and SE.ExamGlobalID = :exam and ST.REGION = :region
                {0} {1}
            group by
                ST.StationID
            ", moyo.HasValue ? " and ST.GovernmentID = :moyo " : string.Empty, ate.HasValue ? " and ST.AreaID = :ate " : string.Empty));
            q.SetParameter("exam", exam);
            q.SetParameter("region", Key.RegionCode);
            if (moyo.HasValue)
                q.SetParameter("moyo", moyo.Value);
            if (ate.HasValue)
                q.SetParameter("ate", ate.Value);
            q.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(AudCapacityItem)));
            return q.Execute();
        }

        public static List<WantPlacesItem> GetAll(int exam, Guid? governmentId, Guid? areaId)
        {
            // governmentId and areaId feed the moyo and ate filters. Station ids from both sources
            // are merged, so a station with only people or only capacity still gets a row.
            PeopleDistributedByStationItem[] data = PeopleDistributedByStation.GetAll(exam, governmentId, areaId);
            AudCapacityItem[] auds = GetAudCapacity(exam, governmentId, areaId);
            List<Guid> stations = new List<Guid>();
            stations.AddRange(data.Select(x => x.StationId));
            stations.AddRange(auds.Select(x => x.StationId));
            stations = stations.Distinct().ToList();
            List<WantPlacesItem> result = new List<WantPlacesItem>();
            foreach (Guid item in stations)
            {
                // Sums rather than picking one value, so repeated rows for a station in either
                // source add up.
                long claimed = data.Where(x => x.StationId == item).Sum(y => y.PeopleDistributed);
                long assigned = auds.Where(x => x.StationId == item).Sum(y => y.AudCapacity);
                // Stations with neither people nor capacity are skipped; a station with capacity
                // but no people yields a row with 0.
                if (claimed != 0 || assigned != 0)
                {
                    // The shortage is clamped at zero: 30 people and 25 seats give 5, while 10
                    // people and 40 seats give 0.
                    result.Add(new WantPlacesItem
                    {
                        StationId = item,
                        WantPlaces = claimed - assigned > 0 ? claimed - assigned : 0
                    });
                }
            }
            return result;
        }

        public static long GetAllVoice(int exam, Guid? governmentId, Guid? areaId)
        {
            // Each call fetches the distributed people again, together with its own capacity
            // query.
            long voiceWantPlaces = GetVoice(exam, governmentId, areaId).Sum(x => x.WantPlaces);
            long trainingWantPlaces = GetTraining(exam, governmentId, areaId).Sum(x => x.WantPlaces);
            // Returns the larger of the two totals, not their sum: a voice shortage of 12 and a
            // training shortage of 7 give 12.
            if (trainingWantPlaces < 0 && voiceWantPlaces < 0)
                return 0;
            else
                return trainingWantPlaces > voiceWantPlaces ? trainingWantPlaces : voiceWantPlaces;
        }

        public static List<WantPlacesItem> GetVoice(int exam, Guid? governmentId, Guid? areaId)
        {
            // Same merge and clamp as GetAll, but capacity counts only auditoriums with
            // IsPreparation = 0.
            PeopleDistributedByStationItem[] data = PeopleDistributedByStation.GetAll(exam, governmentId, areaId);
            AudCapacityItem[] auds = GetAudVoiceCapacity(exam, governmentId, areaId);
            List<Guid> stations = new List<Guid>();
            stations.AddRange(data.Select(x => x.StationId));
            stations.AddRange(auds.Select(x => x.StationId));
            stations = stations.Distinct().ToList();
            List<WantPlacesItem> result = new List<WantPlacesItem>();
            foreach (Guid item in stations)
            {
                long claimed = data.Where(x => x.StationId == item).Sum(y => y.PeopleDistributed);
                long assigned = auds.Where(x => x.StationId == item).Sum(y => y.AudCapacity);
                if (claimed != 0 || assigned != 0)
                {
                    result.Add(new WantPlacesItem
                    {
                        StationId = item,
                        WantPlaces = claimed - assigned > 0 ? claimed - assigned : 0
                    });
                }
            }
            return result;
        }

        public static List<WantPlacesItem> GetTraining(int exam, Guid? governmentId, Guid? areaId)
        {
            // Same merge and clamp again, with capacity taken as usable places in preparation
            // auditoriums, so the result is the training seat shortage per station.
            PeopleDistributedByStationItem[] data = PeopleDistributedByStation.GetAll(exam, governmentId, areaId);
            AudCapacityItem[] auds = GetAudTrainingCapacity(exam, governmentId, areaId);
            List<Guid> stations = new List<Guid>();
            stations.AddRange(data.Select(x => x.StationId));
            stations.AddRange(auds.Select(x => x.StationId));
            stations = stations.Distinct().ToList();
            List<WantPlacesItem> result = new List<WantPlacesItem>();
            foreach (Guid item in stations)
            {
                long claimed = data.Where(x => x.StationId == item).Sum(y => y.PeopleDistributed);
                long assigned = auds.Where(x => x.StationId == item).Sum(y => y.AudCapacity);
                if (claimed != 0 || assigned != 0)
                {
                    result.Add(new WantPlacesItem
                    {
                        StationId = item,
                        WantPlaces = claimed - assigned > 0 ? claimed - assigned : 0
                    });
                }
            }
            return result;
        }
    }
}
