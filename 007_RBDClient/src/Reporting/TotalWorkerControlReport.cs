/*
 * Builds a per-government staffing report for one exam in the current region. It gives registered
 * participants, stations and auditoriums, worker counts per position, and how many organizer
 * places are still short. GetItems runs one SQL query for government totals and appends a row
 * without a government. A second query gives worker counts per government and position. The
 * seating algorithms then supply stations that need organizers, and everything is merged into one
 * array. The owner control is only handed on to that station search.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using NHibernate;
using NHibernate.Transform;
using RBD.Client.BL;
using RBD.Client.Common.Entity;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Common.Enums;
using RBD.Client.Interfaces;


namespace RBD.Client.Reporting
{
	internal class TotalWorkerControlReport
	{
		/// <summary>
		/// Resolved from the container on every access; RegionCode restricts the first query's
		/// schools, stations and governments.
		/// </summary>
		private static TORNETOR.Client.Dto.Interfaces.IKeyCode Key
		{
			get { return WinsdorContainer.GetContainer.Resolve<TORNETOR.Client.Dto.Interfaces.IKeyCode>(); }
		}

		/// <summary>
		/// Returns one row per non-deleted government of the region plus the appended row. In the
		/// first query a government gets a participants branch row and a stations branch row, such
		/// as (40, 0, 0) and (0, 3, 10), which sum to 40 registered, 3 stations and 10 auditoriums.
		/// The left join with coalesce gives zeros to governments with neither row.
		/// </summary>
		public static TotalWorkerControlItem[] GetItems(int exam, Control owner)
		{
			// Get all governments with number of people registered, stations and auditoriums for the exam
			SimpleQuery<TotalWorkerControlItem> q1 = new SimpleQuery<TotalWorkerControlItem>(
				typeof (RbdSchools), QueryLanguage.Sql, string.Format(@"
                select
	                G.GovernmentID as GId,
	                cast(G.GovernmentCode as varchar(100)) as GCode,
	                G.GovernmentName as GName,
                    sum(coalesce(A1.PeopleRegistered, 0)) as PeopleRegistered,
                    sum(coalesce(A1.StationSet, 0)) as StationSet,
                    sum(coalesce(A1.AudCount, 0)) as AudCount
                from 
	                rbd_Governments G 
                    left join 
	                (
                    select 
                        S.GovernmentID,
                        count(distinct cast(P.ParticipantID as varchar(100))) as PeopleRegistered,
                        0 as StationSet,
                        0 as AudCount
                    from 
                        rbd_Schools S
                        inner join rbd_Participants P on P.SchoolRegistration = S.SchoolID
                        inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                    where
                        P.DeleteType = 0 and S.DeleteType = 0
                        and S.REGION = :region and PE.ExamGlobalID = :exam
                    group by
                        S.GovernmentID


                    union all


                    select
                        ST.GovernmentID,
                        0 as PeopleRegistered,
                        count(distinct cast(ST.StationID as varchar(38))) as StationSet,
                        count(distinct cast(SEA.AuditoriumID as varchar(38))) as AudCount
                    from
                        rbd_Stations ST
                        inner join rbd_StationsExams SE on SE.StationID = ST.StationID
                        left join rbd_StationExamAuditory SEA on SEA.StationsExamsID = SE.StationsExamsID
                    where
                        ST.DeleteType = 0 and SE.ExamGlobalID = :exam
                        and ST.REGION = :region
                    group by
                        ST.GovernmentID
	                ) A1 on A1.GovernmentID = G.GovernmentID
                where
	                G.REGION = :region and G.DeleteType = 0
                group by
	                G.GovernmentID,
	                G.GovernmentCode,
	                G.GovernmentName

            "));
			// The same :exam value filters both the participant branch and the station branch.
			q1.SetParameter("region", Key.RegionCode);
            q1.SetParameter("exam", exam);
			q1.SetResultTransformer(Transformers.AliasToBean(typeof (TotalWorkerControlItem)));

			List<TotalWorkerControlItem> q1Items = q1.Execute().ToList();

			// Добавим элемент для случаев, когда не определено окр250жение конкретного МСУ
		    q1Items.Add(new TotalWorkerControlItem{GName = "Не прикреплены к МСУ", GCode = "-", PeopleRegistered = 0 , StationSet = 0, AudCount = 0});


			// Get Positions
			SimpleQuery<TotalWorkerPositionItem> q2 = new SimpleQuery<TotalWorkerPositionItem>(
				typeof (RbdcSWorkerPositions), QueryLanguage.Sql, string.Format(@"
                select 
	                SW.GovernmentID as GovernmentId,
                    SWP.SWorkerPositionID as PositionId,
                    SWP.SWorkerPositionCode as PositionCode,
                    count(distinct cast(SW.StationWorkerID as varchar(38))) as PositionValue
                from 
	                rbd_StationWorkers SW
                    inner join rbdc_SWorkerPositions SWP on SWP.SWorkerPositionID = SW.WorkerPositionID
                where
	                SW.DeleteType = 0    
                group by
	                SW.GovernmentID,
                    SWP.SWorkerPositionID,
                    SWP.SWorkerPositionCode
            "));
			// Counts every non-deleted station worker per government and position, with no region
			// or exam condition.
			q2.SetResultTransformer(Transformers.AliasToBean(typeof (TotalWorkerPositionItem)));

			List<TotalWorkerPositionItem> q2Result = q2.Execute().ToList();

			// This SWorkerPositionCode order fixes the order of every row's Positions list.
			IOrderedEnumerable<RbdcSWorkerPositions> positions = RbdcSWorkerPositions.FindAll().OrderBy(x => x.SWorkerPositionCode);

			var datExam = DatExams.Find(exam);
			// The filter carries only the exam's date and test type, so the search covers
			// organizer needs for that date; matching to this exam happens later through ExamIds.
			var param = new SWorkersSeatingAlgorithms.ExamMainControlFake(datExam.ExamDate, null, null, (TestTypeCode)datExam.TestTypeCode);
			var stationList = SWorkersSeatingAlgorithms.FindStationsSync(
				new SWorkersSeatingAlgorithms.StationWorkerParams
				{
					examFilter = param,
					workerPositionCode = WorkerPositionCode.Organizer
				}, owner);


            // ManagerRoomWant sums NotEnough over the WorkerNeeded entries of this government's
            // stations that list the exam. A station for which Locker.IsPPEInSeat returns true on
            // the exam's normalized date adds nothing, and ExamDateNormalize must have a value.
            // For example, an unseated station with entries 2 (this exam) and 3 (another exam) and
            // a seated station with 4 give 2. Each position value comes from the matching q2 row,
            // or 0.
            TotalWorkerControlItem[] subResult = q1Items.Select(station => new TotalWorkerControlItem
			{
				GId = station.GId,
				GCode = station.GCode,
				GName = station.GName,
				PeopleRegistered = station.PeopleRegistered,
				StationSet = station.StationSet,
				AudCount = station.AudCount,
				ManagerRoomWant = stationList.Where(x => x.GovernmentID == station.GId).Sum(x => x.WorkerNeeded.Where(y => !Locker.IsPPEInSeat(x.StationID, datExam.ExamDateNormalize.Value, null) && y.ExamIds.Contains(exam)).Sum(y => y.NotEnough)),

				Positions = positions.Select(position => new TotalWorkerPositionItem
				{
					PositionCode = (WorkerPositionCode)position.SWorkerPositionCode,
					GovernmentId = station.GId,
					PositionValue = q2Result.Exists(
								c => c.PositionId == position.SWorkerPositionID && c.GovernmentId == station.GId) ?
								q2Result.First(
								c => c.PositionId == position.SWorkerPositionID && c.GovernmentId == station.GId).
								PositionValue : 0
				}).ToList()

			}).ToArray();

			return subResult;
		}

		/// <summary>
		/// Resolved from the container on each access, which happens once per WorkerNeeded entry
		/// checked.
		/// </summary>
		private static ILocker Locker
		{
			get { return WinsdorContainer.GetContainer.Resolve<ILocker>(); }
		}
	}
}
