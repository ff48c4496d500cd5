/*
 * Builds the participants-by-station report. One SQL query lists the participants of one exam with
 * their school, government unit, area and assigned station, and a second pass spreads each
 * school's not-distributed count onto those rows. GetItems is the entry point: GetPeoples only
 * reads, and GetItems then fills NotDistributed on the returned objects.
 */
using System;
using System.Linq;
using Castle.ActiveRecord.Queries;
using TORNETOR.Client.Dto.Interfaces;
using NHibernate.Transform;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;

namespace RBD.Client.Reporting
{
	public class ParticipantByStationReport
	{
		private static IKeyCode Key { get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); } }

        /// <summary>
        /// Optional filters are spliced into the SQL text as {0}–{2}, and the matching named
        /// parameters are bound only when the same argument has a value, so each filter clause and
        /// its SetParameter call must be changed together. Only participants with DeleteType = 0 in
        /// the current key's region are returned.
        /// </summary>
        private static ParticipantByStationItem[] GetPeoples(int exam, Guid? governmentId, Guid? areaId, Guid? schoolId)
		{
			var sq = new SimpleQuery<ParticipantByStationItem>(
				typeof (RbdStations),
				QueryLanguage.Sql,
				string.Format(@"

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
                
                P.Surname,
                P.Name,
                P.SecondName,
                P.pClass as Room,
                
                ST.StationCode,
                ST.StationName,
                ST.StationAddress
            from 
	            rbd_Schools S
                inner join rbd_Governments G on G.GovernmentID = S.GovernmentID
                inner join rbd_Areas A on A.AreaID = S.AreaFK
                inner join rbd_Participants P on P.SchoolRegistration = S.SchoolID
                inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                inner join rbd_ParticipantsExamsOnStation PES on PES.ParticipantsExamsID = PE.ParticipantsExamsID AND pe.ExamGlobalID = PES.ExamGlobalID
                inner join rbd_StationsExams SE on SE.StationsExamsID = PES.StationsExamsID
                inner join rbd_Stations ST on ST.StationID = SE.StationID
            where
                P.DeleteType = 0
	            and S.REGION = :region and PE.ExamGlobalID = :exam {0} {1} {2}

            ",
                              governmentId.HasValue ? " and S.GovernmentID = :governmentId " : string.Empty,
                              areaId.HasValue ? " and S.AreaFK = :areaId " : string.Empty,
                              schoolId.HasValue ? " and S.SchoolID = :schoolId " : string.Empty
							  )
				);
			sq.SetParameter("region", Key.RegionCode);
            sq.SetParameter("exam", exam);
            if (governmentId.HasValue) sq.SetParameter("governmentId", governmentId.Value);
            if (areaId.HasValue) sq.SetParameter("areaId", areaId.Value);
            if (schoolId.HasValue) sq.SetParameter("schoolId", schoolId.Value);

			// AliasToBean fills ParticipantByStationItem properties by column alias, so every
			// alias in the select list must match a property name.
			sq.SetResultTransformer(Transformers.AliasToBean(typeof(ParticipantByStationItem)));

			return sq.Execute();
		}

      public static ParticipantByStationItem[] GetItems(int exam, Guid? governmentId, Guid? areaId, Guid? schoolId)
		{
			var items = GetPeoples(exam, governmentId, areaId, schoolId);
            // The school filter is not passed here, and matching to a school happens per row
            // below.
            var notDistributed = SharedData.NotDistributed.GetAll(exam, governmentId, areaId);
            var prevSchool = Guid.Empty;
            // Walking the rows sorted by school, only the first row of each school gets that
            // school's not-distributed total and the rest get 0, so summing the column over the
            // report counts each school once. Example: a school with three rows and
            // not-distributed entries of 2 and 3 gets 5, 0, 0. The returned array keeps the
            // query's order, and only the objects are updated.
            foreach (var item in items.OrderBy(x => x.SchoolId))
            {
                if (prevSchool != item.SchoolId)
                {
                    item.NotDistributed = notDistributed.Where(x => x.SchoolId == item.SchoolId).Sum(x => x.NotDistributed);
                    prevSchool = item.SchoolId;
                }
                else
                {
                    item.NotDistributed = 0;
                }
            }
			return items;
		}
	}
}
