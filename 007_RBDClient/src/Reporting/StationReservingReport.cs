/*
 * Builds a seat-reservation summary for one exam in the current region and returns it as
 * StationReservingItem rows, one per grouping unit. The single static method picks one of two raw
 * SQL texts, grouping by government when the report kind is MOUO and by area otherwise. Optional
 * filter fragments are spliced into that text with string.Format, and the matching named
 * parameters are bound afterwards. The region comes from an IKeyCode resolved from the container.
 * NHibernate maps result columns onto StationReservingItem by alias.
 */
using System;

using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;

using NHibernate;
using NHibernate.SqlCommand;
using NHibernate.Transform;
using NHibernate.Criterion;

using RBD.Client.Domain;
using RBD.Client.Common.Entity.Reporting;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Reporting
{
    /// <summary>
    /// Stateless holder for the report query. Every call to GetItems builds a fresh SimpleQuery and
    /// reads the region code anew, so nothing is cached between calls.
    /// </summary>
    public class StationReservingReport
    {
        /// <summary>
        /// Resolves IKeyCode from the container on each access rather than storing it. The region
        /// code therefore reflects whatever the container hands out at the moment GetItems runs.
        /// </summary>
        private static IKeyCode Key
        {
            // Only RegionCode is read from it, and that value is bound to the :region parameter
            // used by every sub-select.
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        /// <summary>
        /// exam is required even though it is nullable, because Nullable.Value throws
        /// InvalidOperationException when exam is null. moyo and ate each add an equality filter
        /// only when non-null. wantOnly keeps only groups whose summed WantPlaces is above zero.
        /// reportKind chooses the grouping: MOUO groups by government, and any other value groups
        /// by area. The result is whatever array Execute returns after the alias-to-bean mapping.
        /// </summary>
        public static StationReservingItem[] GetItems(Int32? exam, Guid? moyo, Guid? ate, bool wantOnly, RBD.Common.Enums.ReportDataType reportKind)
        {
            // A1 unions four per-(GovernmentID, AreaID) sub-selects, each filling one measure and
            // zeroing the rest. They give distinct participants registered for the exam, distinct
            // non-bad places with AppointedPlaces counting only places whose station is linked to
            // the exam, the exam's summed reserved places, and places reserved for other exams on
            // the same date. The right join keeps every government or area row, and coalesce turns
            // missing sums into 0. WantPlaces is registered minus reserved, so 120 and 100 give
            // 20. EmptyPlaces is places minus both reservations, so 150 − 100 − 30 gives 20. "1 =
            // 1" lets the {0} G.GovernmentID, {1} A.AreaID and {2} having fragments start with
            // "and".
            SimpleQuery<StationReservingItem> query = new SimpleQuery<StationReservingItem>
            (
                typeof(RbdStations),
                QueryLanguage.Sql,
                string.Format
                (
                    reportKind == RBD.Common.Enums.ReportDataType.MOUO ?
                    @"
                    select
                        cast(A2.GovernmentId as varchar(100)) as GroupId,
                        A2.GovernmentCode as GroupCode,
                        A2.GovernmentName as GroupName,
                        sum(A2.PeopleRegistered) as PeopleRegistered,
                        sum(A2.PlacesCount) as PlacesCount,
                        sum(A2.Reserved) as Reserved,
                        sum(A2.WantPlaces) as WantPlacesTemp,
                        sum(A2.ReservedOther) as ReservedOther,
                        sum(A2.EmptyPlaces) as EmptyPlaces,
                        sum(A2.AppointedPlaces) as AppointedPlaces
                    from
                        (
                        select
                            G.GovernmentID as GovernmentId,
                            cast(G.GovernmentCode as varchar(100)) as GovernmentCode,
                            G.GovernmentName,
                            sum(coalesce(A1.PeopleRegistered, 0)) as PeopleRegistered,
                            sum(coalesce(A1.PlacesCount, 0)) as PlacesCount,
                            sum(coalesce(A1.Reserved, 0)) as Reserved,
                            sum(coalesce(A1.PeopleRegistered, 0)) - sum(coalesce(A1.Reserved, 0)) as WantPlaces,
                            sum(coalesce(A1.ReservedOther, 0)) as ReservedOther,
                            sum(coalesce(A1.PlacesCount, 0)) - sum(coalesce(A1.Reserved, 0)) - sum(coalesce(A1.ReservedOther, 0)) as EmptyPlaces,
                            sum(coalesce(A1.AppointedPlaces, 0)) as AppointedPlaces
                        from 
                            (
                            select
                                S.GovernmentID as GovernmentID,
                                S.AreaFK as AreaID,
                                count(distinct cast(P.ParticipantID as varchar(100))) PeopleRegistered,
                                0 as PlacesCount,
                                0 as Reserved,
                                0 as ReservedOther,
                                0 as AppointedPlaces
                            from 
                                rbd_Schools S
                                inner join rbd_Participants P on P.SchoolRegistration = S.SchoolID
                                inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                            where 
                                S.DeleteType = 0 and P.DeleteType = 0
                                and PE.ExamGlobalID = :exam and S.REGION = :region
                            group by
                                S.GovernmentID,
                                S.AreaFK
                                
                                
                            union all




                            select
                                ST.GovernmentID,
                                ST.AreaID,
                                0 as PeopleRegistered,
                                count(distinct cast(PC.PlacesID as varchar(100))) PlacesCount,
                                0 as Reserved,
                                0 as ReservedOther,
                                count(distinct cast((
		                            case
			                            when SE.StationID is null then null
			                            else PC.PlacesID
		                            end
	                            ) as varchar(100))) AppointedPlaces
                            from
                                rbd_Stations ST
                                inner join rbd_Auditoriums AU on AU.StationID = ST.StationID
                                inner join rbd_Places PC on PC.AuditoriumID = AU.AuditoriumID
                                left join rbd_StationsExams SE on SE.StationID = ST.StationID and SE.ExamGlobalID = :exam
                            where
                                ST.DeleteType = 0 and AU.DeleteType = 0 and PC.IsBad = 0
                                and ST.REGION = :region
                            group by
                                ST.GovernmentID,
                                ST.AreaID

                                
                            union all


                            select
                                ST.GovernmentID,
                                ST.AreaID,
                                0 as PeopleRegistered,
                                0 as PlacesCount,
                                sum(SE.PlacesCount) as Reserved,
                                0 as ReservedOther,
                                0 as AppointedPlaces
                            from 
                                rbd_Stations ST
                                inner join rbd_StationsExams SE on SE.StationID = ST.StationID
                            where
                                ST.DeleteType = 0
                                and ST.REGION = :region and SE.ExamGlobalID = :exam
                            group by
                                ST.GovernmentID,
                                ST.AreaID
                                
                                
                            union all


                            select
                                ST.GovernmentID,
                                ST.AreaID,
                                0 as PeopleRegistered,
                                0 as PlacesCount,
                                0 as Reserved,
                                sum(SE.PlacesCount) as ReservedOther,
                                0 as AppointedPlaces
                            from 
                                rbd_Stations ST
                                inner join rbd_StationsExams SE on SE.StationID = ST.StationID
                                inner join dat_Exams E on E.ExamGlobalID = SE.ExamGlobalID
                            where
                                ST.DeleteType = 0 
                                and ST.REGION = :region and SE.ExamGlobalID <> :exam and E.ExamDate = (select IE.ExamDate from dat_Exams IE where IE.ExamGlobalID = :exam)
                            group by
                                ST.GovernmentID,
                                ST.AreaID
                            ) A1
                            right join rbd_Governments G on G.GovernmentID = A1.GovernmentID and G.DeleteType = 0
                        where
                            1 = 1 {0} {1}
                        group by
                            G.GovernmentID,
                            G.GovernmentCode,
                            G.GovernmentName
                        ) A2
                    group by
                        A2.GovernmentId,
                        A2.GovernmentCode,
                        A2.GovernmentName
                    having
                        1 = 1 {2}
                    "
                    :
                    @"
                    select
                        cast(A2.AreaId as varchar(100)) as GroupId,
                        A2.AreaCode as GroupCode,
                        A2.AreaName as GroupName,
                        sum(A2.PeopleRegistered) as PeopleRegistered,
                        sum(A2.PlacesCount) as PlacesCount,
                        sum(A2.Reserved) as Reserved,
                        sum(A2.WantPlaces) as WantPlacesTemp,
                        sum(A2.ReservedOther) as ReservedOther,
                        sum(A2.EmptyPlaces) as EmptyPlaces,
                        sum(A2.AppointedPlaces) as AppointedPlaces
                    from
                        (
                        select
                            A.AreaID as AreaId, 
                            cast(A.AreaCode as varchar(100)) as AreaCode,
                            A.AreaName,
                            sum(coalesce(A1.PeopleRegistered, 0)) as PeopleRegistered,
                            sum(coalesce(A1.PlacesCount, 0)) as PlacesCount,
                            sum(coalesce(A1.Reserved, 0)) as Reserved,
                            sum(coalesce(A1.PeopleRegistered, 0)) - sum(coalesce(A1.Reserved, 0)) as WantPlaces,
                            sum(coalesce(A1.ReservedOther, 0)) as ReservedOther,
                            sum(coalesce(A1.PlacesCount, 0)) - sum(coalesce(A1.Reserved, 0)) - sum(coalesce(A1.ReservedOther, 0)) as EmptyPlaces,
                            sum(coalesce(A1.AppointedPlaces, 0)) as AppointedPlaces
                        from 
                            (
                            select
                                S.GovernmentID as GovernmentID,
                                S.AreaFK as AreaID,
                                count(distinct cast(P.ParticipantID as varchar(100))) PeopleRegistered,
                                0 as PlacesCount,
                                0 as Reserved,
                                0 as ReservedOther,
                                0 as AppointedPlaces
                            from 
                                rbd_Schools S
                                inner join rbd_Participants P on P.SchoolRegistration = S.SchoolID
                                inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                            where 
                                S.DeleteType = 0 and P.DeleteType = 0
                                and PE.ExamGlobalID = :exam and S.REGION = :region
                            group by
                                S.GovernmentID,
                                S.AreaFK
                                
                                
                            union all


                            select
                                ST.GovernmentID,
                                ST.AreaID,
                                0 as PeopleRegistered,
                                count(distinct cast(PC.PlacesID as varchar(100))) PlacesCount,
                                0 as Reserved,
                                0 as ReservedOther,
                                count(distinct cast((
		                            case
			                            when SE.StationID is null then null
			                            else PC.PlacesID
		                            end
	                            ) as varchar(100))) AppointedPlaces
                            from
                                rbd_Stations ST
                                inner join rbd_Auditoriums AU on AU.StationID = ST.StationID
                                inner join rbd_Places PC on PC.AuditoriumID = AU.AuditoriumID
                                left join rbd_StationsExams SE on SE.StationID = ST.StationID and SE.ExamGlobalID = :exam
                            where
                                ST.DeleteType = 0 and AU.DeleteType = 0 and PC.IsBad = 0
                                and ST.REGION = :region
                            group by
                                ST.GovernmentID,
                                ST.AreaID
                                
                                
                            union all


                            select
                                ST.GovernmentID,
                                ST.AreaID,
                                0 as PeopleRegistered,
                                0 as PlacesCount,
                                sum(SE.PlacesCount) as Reserved,
                                0 as ReservedOther,
                                0 as AppointedPlaces
                            from 
                                rbd_Stations ST
                                inner join rbd_StationsExams SE on SE.StationID = ST.StationID
                            where
                                ST.DeleteType = 0
                                and ST.REGION = :region and SE.ExamGlobalID = :exam
                            group by
                                ST.GovernmentID,
                                ST.AreaID
                                
                                
                            union all


                            select
                                ST.GovernmentID,
                                ST.AreaID,
                                0 as PeopleRegistered,
                                0 as PlacesCount,
                                0 as Reserved,
                                sum(SE.PlacesCount) as ReservedOther,
                                0 as AppointedPlaces
                            from 
                                rbd_Stations ST
                                inner join rbd_StationsExams SE on SE.StationID = ST.StationID
                                inner join dat_Exams E on E.ExamGlobalID = SE.ExamGlobalID
                            where
                                ST.DeleteType = 0 
                                and ST.REGION = :region and SE.ExamGlobalID <> :exam and E.ExamDate = (select IE.ExamDate from dat_Exams IE where IE.ExamGlobalID = :exam)
                            group by
                                ST.GovernmentID,
                                ST.AreaID
                            ) A1
                            right join rbd_Areas A on A.AreaID = A1.AreaID and A.IsDeleted = 0
                        where
                            1 = 1 {0} {1}
                        group by
                            A.AreaID, 
                            A.AreaCode,
                            A.AreaName
                        ) A2
                    group by
                        A2.AreaId,
                        A2.AreaCode,
                        A2.AreaName
                    having
                        1 = 1 {2}
                    ",
                    moyo == null ? string.Empty : " and G.GovernmentID = :moyo ",
                    ate == null ? string.Empty : " and A.AreaID = :ate ",
                    wantOnly ? " and sum(A2.WantPlaces) > 0 " : string.Empty
                )
            );

            // Every branch of both SQL texts filters schools and stations by :region, so this
            // binding is needed on each call.
            query.SetParameter("region", Key.RegionCode);

            // :exam appears in all four sub-selects, including the nested lookup of the exam's
            // date used to find other exams held on the same day. When exam is null, this line
            // throws before any SQL runs.
            query.SetParameter("exam", exam.Value);
            // Bound only when the {0} fragment was inserted, because :moyo occurs in the SQL text
            // only in that case. The null checks here and in the string.Format arguments must stay
            // in step.
            if (moyo != null)
                query.SetParameter("moyo", moyo.Value);
            // Same pairing as moyo. :ate exists in the SQL only when the {1} fragment was added
            // for a non-null ate.
            if (ate != null)
                query.SetParameter("ate", ate.Value);

            // AliasToBean sets StationReservingItem properties whose names match the column
            // aliases (GroupId, GroupCode, GroupName, PeopleRegistered, PlacesCount, Reserved,
            // WantPlacesTemp, ReservedOther, EmptyPlaces, AppointedPlaces). Renaming an alias in
            // either SQL text requires a matching property on the item type.
            query.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(StationReservingItem)));
            
            // The "as" cast yields null instead of throwing if Execute does not return a
            // StationReservingItem array. When no rows match, the result is whatever empty result
            // Execute produces.
            return query.Execute() as StationReservingItem[];
        }
    }
}
