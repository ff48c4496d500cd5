/*
 * Computes, for each station, how many participants distributed to it for an exam have not been
 * placed on seats. GetAll takes per-station distribution counts from
 * PeopleDistributedByStation.GetAll. It subtracts the number of distinct participants that a raw
 * SQL query finds with a place record. Both sources use the same exam and optional moyo and ate
 * filters, and the SQL also filters by the region code resolved from the container. The result has
 * one entry per distribution row, in that order.
 */
namespace RBD.Client.Reporting.SharedData
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Castle.ActiveRecord;
    using Castle.ActiveRecord.Queries;
    using RBD.Client.Common.Entity.Reporting;
    using RBD.Client.Domain;
    using NHibernate.Transform;
    using RBD.Client.Interfaces;
    using TORNETOR.Client.Dto.Interfaces;

    public static class NotSeat
    {
        /// <summary>
        /// Resolved from the container on every access; it supplies the region code that restricts
        /// the query.
        /// </summary>
        private static IKeyCode Key
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        private static PeopleOnPlacesItem[] GetPeopleOnPlaces(int exam, Guid? moyo, Guid? ate)
        {
            // Each optional filter is added to the SQL only when its value is present, matching
            // the parameters set below.
            var query =
                new SimpleQuery<PeopleOnPlacesItem>
                    (typeof (RbdStations), QueryLanguage.Sql,
                     string.Format(@"
            select 
                ST.StationID as StationId,
                count(distinct cast(PE.ParticipantID as varchar(100))) as PeopleOnPlaces
            from
                rbd_ParticipantsExams PE
                inner join rbd_ParticipantsExamsOnStation PES on PES.ParticipantsExamsID = PE.ParticipantsExamsID
                inner join rbd_ParticipantsExamPStation PEPS on PEPS.ParticipantsExamsOnStationID = PES.ParticipantsExamsOnStationID
                inner join rbd_StationsExams SE on SE.StationsExamsID = PES.StationsExamsID
                inner join rbd_Stations ST on ST.StationID = SE.StationID
                inner join rbd_Participants P on P.ParticipantID = PE.ParticipantID
            where
                P.DeleteType = 0 and PE.ExamGlobalID = :exam and ST.Region = :region
                {0} {1}
            group by 
                ST.StationID
            ",
moyo.HasValue ? " and ST.GovernmentID = :moyo " : string.Empty,
ate.HasValue ? " and ST.AreaID = :ate " : string.Empty
)
                     );
            query.SetParameter("exam", exam);
            query.SetParameter("region", Key.RegionCode);
            if (moyo.HasValue) query.SetParameter("moyo", moyo.Value);
            if (ate.HasValue) query.SetParameter("ate", ate.Value);
            // Columns map to PeopleOnPlacesItem properties by alias, so the SQL aliases must match
            // the property names.
            query.SetResultTransformer(Transformers.AliasToBean(typeof (PeopleOnPlacesItem)));
            return query.Execute();
        }

        public static List<NotSeatItem> GetAll(int exam, Guid? moyo, Guid? ate)
        {
            var data = PeopleDistributedByStation.GetAll(exam, moyo, ate);
            var seats = GetPeopleOnPlaces(exam, moyo, ate);

            var ret = new List<NotSeatItem>();

            foreach (var item in data)
            {
                var i = new NotSeatItem();
                i.StationId = item.StationId;
                // Sum yields 0 for a station with no place rows, so 30 distributed and none seated
                // gives NotSeat 30.
                var peopleOnPlace = seats.Where(x => x.StationId == item.StationId).Sum(y => y.PeopleOnPlaces);
                i.NotSeat = item.PeopleDistributed - peopleOnPlace;
                // This does not depend on seating; for example, 30 distributed, 4 with Gia and 2
                // NotVtg gives 24.
                i.NotSeatWithoutGiaAllowed = item.PeopleDistributed - item.PeopleDistributedWithGia - item.PeopleDistributedNotVtg;
                ret.Add(i);
            }

            return ret;
        }
    }
}
