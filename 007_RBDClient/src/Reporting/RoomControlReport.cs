/*
 * Produces a per-station seating balance for one exam, grouped under either governments or areas
 * of the current region. GetItems picks one of two SQL texts by report kind. Both compute, for
 * each non-deleted station, the participants distributed to it, the usable places assigned to it
 * for that exam, their difference, and the usable places in auditoriums left free on the exam's
 * date. The region comes from an IKeyCode resolved through the Windsor container, and the optional
 * government and area filters are spliced in and bound the same way in both branches. Rows are
 * mapped onto RoomControlItem by column alias.
 */
using System;
using System.Linq;
using RBD.Client.Domain;
using RBD.Client.Common.Entity.Reporting;
using NHibernate.Transform;
using Castle.ActiveRecord.Queries;
using NHibernate.Criterion;
using Castle.ActiveRecord;
using NHibernate;
using NHibernate.SqlCommand;
using RBD.Common.Enums;
using RBD.Client.Common;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Reporting
{
    /// <summary>
    /// Static report helper, accessible only inside its assembly, that keeps no state of its own.
    /// </summary>
    class RoomControlReport
    {
        /// <summary>
        /// Resolves IKeyCode from the container on every read; GetItems reads it once, to bind the
        /// region code.
        /// </summary>
        private static IKeyCode Key
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        /// <summary>
        /// exam must have a value, since exam.Value throws InvalidOperationException before any
        /// query runs if it is null. rkind equal to ReportDataType.MOUO groups stations under
        /// rbd_Governments, and any other value groups them under rbd_Areas. EmptyCapacity sums
        /// good places in the station's auditoriums that B2 finds assigned to no exam held on the
        /// chosen exam's date: auditoriums of 30 and 20 places, with the second in use that day,
        /// give 30. If the exam id matches no exam, the date lookup yields null, B2 is empty and
        /// every good place counts as free.
        /// </summary>
        public static RoomControlItem[] GetItems(RBD.Common.Enums.ReportDataType rkind, int? exam, Guid? moyo, Guid? ate)
        {
            // A1 counts distinct non-deleted participants placed on each station for the exam
            // through rbd_ParticipantsExamsOnStation. A2 counts distinct places with IsBad = 0 in
            // non-deleted auditoriums assigned to the station for that exam. Want is A1 minus A2,
            // so 120 placed against 100 places gives 20, and a negative value means spare seats.
            // Coalesce turns a station missing from a subquery into 0, while the WHERE test on
            // ST.DeleteType drops governments or areas that have no non-deleted station.
            SimpleQuery<RoomControlItem> qu = new SimpleQuery<RoomControlItem>(typeof(RbdStations), QueryLanguage.Sql,
                string.Format(rkind == ReportDataType.MOUO ? @"
                select 
                	GV.GovernmentCode as GCode2,
                    GV.GovernmentName as GName2,
	                ST.StationCode as DCode,
                    ST.StationName as DName,
                    coalesce(A1.PeopleDistributed, 0) as PDistributed,
                    coalesce(A2.DistributedCapacity, 0) as Capacity,
                    coalesce(A1.PeopleDistributed, 0) - coalesce(A2.DistributedCapacity, 0) as Want,
                    coalesce(A3.AllPlaces, 0) as EmptyCapacity
                from 
                    rbd_Governments GV
                    left join rbd_Stations ST on ST.GovernmentID = GV.GovernmentID
	                left join 
                    (
                      select
                          SE.StationID,
                          count(distinct cast(PE.ParticipantID as varchar(100))) as PeopleDistributed
                      from dat_Exams E
                          inner join rbd_ParticipantsExams PE on PE.ExamGlobalID = E.ExamGlobalID
                          inner join rbd_Participants P on P.ParticipantID = PE.ParticipantID
                          inner join rbd_ParticipantsExamsOnStation PES on PES.ParticipantsExamsID = PE.ParticipantsExamsID
                          inner join rbd_StationsExams SE on SE.StationsExamsID = PES.StationsExamsID
                      where P.DeleteType = 0 and E.ExamGlobalID = :exam
                      group by SE.StationID
                    ) as A1 on A1.StationID = ST.StationID
                    left join 
                    (
                      select 
                          SE.StationID,
                          count(distinct cast(PC.PlacesID as varchar(100))) as DistributedCapacity
                      from rbd_Stations I_ST
                          inner join rbd_StationsExams SE on I_ST.StationID = SE.StationID
                          inner join rbd_StationExamAuditory I_SEA on I_SEA.StationsExamsID = SE.StationsExamsID
                          inner join rbd_Auditoriums AU on AU.AuditoriumID = I_SEA.AuditoriumID
                          inner join rbd_Places PC on PC.AuditoriumID = AU.AuditoriumID
                      where AU.DeleteType = 0 and PC.IsBad = 0 and I_ST.DeleteType = 0 and SE.ExamGlobalID = :exam
                      group by SE.StationID
                    ) as A2 on A2.StationID = ST.StationID
                    left join
                    (
                      select
                          B1.StationID,
                          sum(B1.AllPlaces) as AllPlaces
                      from
                        (
                          select
                              I_S.StationID,
                              AU.AuditoriumID,
                              count(distinct cast(PC.PlacesID as varchar(100))) as AllPlaces
                          from rbd_Stations I_S
                              inner join rbd_Auditoriums AU on AU.StationID = I_S.StationID
                              inner join rbd_Places PC on PC.AuditoriumID = AU.AuditoriumID
                          where
                              PC.IsBad = 0
                          group by     
                              I_S.StationID,
                              AU.AuditoriumID
                        ) as B1
                        left join 
                        (
                          select 
                              I_S.StationID,
                              SEA.AuditoriumID
                          from rbd_Stations I_S
                              inner join rbd_StationsExams SE on SE.StationID = I_S.StationID
                              inner join dat_Exams E on E.ExamGlobalID = SE.ExamGlobalID
                              inner join rbd_StationExamAuditory SEA on SEA.StationsExamsID = SE.StationsExamsID
                          where 
                              E.ExamDate = (select I_E.ExamDate from dat_Exams I_E where I_E.ExamGlobalID = :exam)
                          group by 
                              I_S.StationID,
                              SEA.AuditoriumID
                        ) as B2 on B2.StationID = B1.StationID and B2.AuditoriumID = B1.AuditoriumID
                      where B2.StationID is null
                      group by B1.StationID
                    ) as A3 on A3.StationID = ST.StationID
                where ST.DeleteType = 0 and GV.DeleteType = 0 and GV.REGION = :region
                {0}
                {1}
                " : @"
                select 
                    AR.AreaCode as GCode2,
                    AR.AreaName as GName2,
	                ST.StationCode as DCode,
                    ST.StationName as DName,
                    coalesce(A1.PeopleDistributed, 0) as PDistributed,
                    coalesce(A2.DistributedCapacity, 0) as Capacity,
                    coalesce(A1.PeopleDistributed, 0) - coalesce(A2.DistributedCapacity, 0) as Want,
                    coalesce(A3.AllPlaces, 0) as EmptyCapacity
                from 
                    rbd_Areas AR
                    left join rbd_Stations ST on ST.AreaID = AR.AreaID
	                left join 
                    (
                      select
                          SE.StationID,
                          count(distinct cast(PE.ParticipantID as varchar(100))) as PeopleDistributed
                      from dat_Exams E
                          inner join rbd_ParticipantsExams PE on PE.ExamGlobalID = E.ExamGlobalID
                          inner join rbd_Participants P on P.ParticipantID = PE.ParticipantID
                          inner join rbd_ParticipantsExamsOnStation PES on PES.ParticipantsExamsID = PE.ParticipantsExamsID
                          inner join rbd_StationsExams SE on SE.StationsExamsID = PES.StationsExamsID
                      where P.DeleteType = 0 and E.ExamGlobalID = :exam
                      group by SE.StationID
                    ) as A1 on A1.StationID = ST.StationID
                    left join 
                    (
                      select 
                          SE.StationID,
                          count(distinct cast(PC.PlacesID as varchar(100))) as DistributedCapacity
                      from rbd_Stations I_ST
                          inner join rbd_StationsExams SE on I_ST.StationID = SE.StationID
                          inner join rbd_StationExamAuditory I_SEA on I_SEA.StationsExamsID = SE.StationsExamsID
                          inner join rbd_Auditoriums AU on AU.AuditoriumID = I_SEA.AuditoriumID
                          inner join rbd_Places PC on PC.AuditoriumID = AU.AuditoriumID
                      where AU.DeleteType = 0 and PC.IsBad = 0 and I_ST.DeleteType = 0 and SE.ExamGlobalID = :exam
                      group by SE.StationID
                    ) as A2 on A2.StationID = ST.StationID
                    left join
                    (
                      select
                          B1.StationID,
                          sum(B1.AllPlaces) as AllPlaces
                      from
                        (
                          select
                              I_S.StationID,
                              AU.AuditoriumID,
                              count(distinct cast(PC.PlacesID as varchar(100))) as AllPlaces
                          from rbd_Stations I_S
                              inner join rbd_Auditoriums AU on AU.StationID = I_S.StationID
                              inner join rbd_Places PC on PC.AuditoriumID = AU.AuditoriumID
                          where
                              PC.IsBad = 0
                          group by     
                              I_S.StationID,
                              AU.AuditoriumID
                        ) as B1
                        left join 
                        (
                          select 
                              I_S.StationID,
                              SEA.AuditoriumID
                          from rbd_Stations I_S
                              inner join rbd_StationsExams SE on SE.StationID = I_S.StationID
                              inner join dat_Exams E on E.ExamGlobalID = SE.ExamGlobalID
                              inner join rbd_StationExamAuditory SEA on SEA.StationsExamsID = SE.StationsExamsID
                          where 
                              E.ExamDate = (select I_E.ExamDate from dat_Exams I_E where I_E.ExamGlobalID = :exam)
                          group by 
                              I_S.StationID,
                              SEA.AuditoriumID
                        ) as B2 on B2.StationID = B1.StationID and B2.AuditoriumID = B1.AuditoriumID
                      where B2.StationID is null
                      group by B1.StationID
                    ) as A3 on A3.StationID = ST.StationID
                where ST.DeleteType = 0 and AR.IsDeleted = 0 and AR.REGION = :region
                {0}
                {1}
                ", moyo.HasValue ? " and ST.GovernmentID = :moyo " : String.Empty,
                ate.HasValue ? " and ST.AreaID = :ate " : String.Empty));
            // The region code restricts the outer query to that region's governments or areas. The
            // single :exam binding serves A1, A2 and the exam-date lookup inside A3.
            qu.SetParameter("region", Key.RegionCode);
            qu.SetParameter("exam", exam.Value);
            // moyo filters on ST.GovernmentID and ate on ST.AreaID in either branch; each is bound
            // only when its clause was spliced in, keeping the named parameters and the bound
            // values matched.
            if (moyo.HasValue)
                qu.SetParameter("moyo", moyo.Value);
            if (ate.HasValue)
                qu.SetParameter("ate", ate.Value);

            // The aliases GCode2, GName2, DCode, DName, PDistributed, Capacity, Want and
            // EmptyCapacity must match RoomControlItem property names for AliasToBean to fill
            // them.
            qu.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(RoomControlItem)));
            // Returns one item per station row, in whatever order the database yields, since the
            // SQL has no ORDER BY.
            return qu.Execute();
        }
    }
}
