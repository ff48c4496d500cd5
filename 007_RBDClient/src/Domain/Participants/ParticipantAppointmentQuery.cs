/*
 * Builds the per-participant rows (ItemType 2) for one exam, with each participant's school,
 * class, assigned station and a lock indicator. The properties are settable and are filled in by
 * the caller before the query is built. Areas and Governments must be non-null, since
 * BeforeGetQuery reads their Length. The text holds seven slots, {0} to {6}, which BeforeGetQuery
 * fills with optional clauses. The rows are grouped by participant and by
 * pes.ParticipantsExamsOnStationID, and ordered by surname, name and second name.
 */
using RBD.Client.Common.Entity;
using RBD.Client.Domain.QueryObject;

namespace RBD.Client.Domain.Participants
{
	public class ParticipantAppointmentQuery : ReportBaseQuery<ParticipantAppointmentEntity>
	{
	    /// <summary>
	    /// This property has no [Parameter] and no placeholder in the SQL; it only switches the
	    /// "not distributed" clause in slot 0.
	    /// </summary>
	    public bool OnlyNotDistributed { get; set; }

        [Parameter]
        public int FormatCode { get; set; }

        [Parameter]
        public int ExamId { get; set; }

        [Parameter]
        public System.Guid[] Areas { get; set; }

        [Parameter]
        public System.Guid[] Governments { get; set; }

        [Parameter]
        public bool PartisipantLimit { get; set; }

        [Parameter]
        public bool OnlyGiaAllowed { get; set; }

        protected override string Query
        {
            get
            {
                // IsParticipantLockedInt adds two counts for the participant's assignment: its
                // rows in rbd_ParticipantsExamPStation, and its station-exam links with
                // LockOnStation = 1. For example, 2 PStation rows on a locked station give 3. With
                // no assignment, pes is null, so both counts are 0 and the result is 0. Station
                // columns stay null when there is no assignment.
                const string Query =
            @"select 
                    p.ParticipantID as ItemId, 
                    s.SchoolID as ParentItem, 
                    p.Surname as Surname,
                    p.Name as Name,
                    p.SecondName as SecondName, 
                    2 as ItemType,
					COUNT(p.Name) as ParcipantTotal,
					COUNT(pes.ExamGlobalID) as ParcipantAppiontment, 
                    p.PClass as PClass,
                    ST.GovernmentID as StationGovernmentId,
                    ST.StationCode as StationCode,
                    (
                     select CAST(sum(lck) AS INTEGER)
                                from (SELECT COUNT(peps.Region) lck
                                         FROM rbd_ParticipantsExamPStation peps
                                         WHERE peps.ParticipantsExamsOnStationID = pes.ParticipantsExamsOnStationID
                                           union all
                                         select count(LockOnStation)
                                            from rbd_StationsExams sub_se
											join rbd_ParticipantsExamsOnStation sub_pe on sub_pe.StationsExamsID = sub_se.StationsExamsID
                                            WHERE sub_pe.ParticipantsExamsOnStationID = pes.ParticipantsExamsOnStationID 
													and sub_se.LockOnStation = 1
                                    ) as t
                    ) as IsParticipantLockedInt,
                    s.SchoolCode
                from rbd_Participants as p
                join rbd_Schools s on s.SchoolID = p.SchoolRegistration
                join rbd_ParticipantsExams pe on pe.ParticipantID = p.ParticipantID
                join dat_Exams exam on exam.ExamGlobalID = pe.ExamGlobalID
                left join rbd_locks l on pe.ParticipantID = l.objectId and l.ExamGlobalId = exam.ExamGlobalId
                left join rbd_ParticipantsExamsOnStation pes on pes.ParticipantsExamsID = pe.ParticipantsExamsID
                left join rbd_StationsExams SE on SE.StationsExamsID = pes.StationsExamsID
                left join rbd_Stations ST on ST.StationID = SE.StationID
                where p.DeleteType = 0 
                    and s.DeleteType = 0 
                    and exam.ExamGlobalID = :ExamId
                    {0} {1} {2} {3} {4} {5} {6}
				group by p.ParticipantID, 
	                s.SchoolID,
	                p.PClass,
	                ST.StationCode,
	                p.Surname, 
	                p.Name, 
	                p.SecondName, 
	                ST.GovernmentID ,
	                pes.ParticipantsExamsOnStationID, 
                    s.SchoolCode 
                order by p.Surname, 
	                p.Name, 
	                p.SecondName
				";
                return Query;
            }
        }

        protected override void BeforeGetQuery()
        {
            // Because pes is left-joined, this keeps only participants without a station
            // assignment.
            SetStrParam(0, OnlyNotDistributed, " and pes.ParticipantsExamsOnStationID is null ");
            SetStrParam(1, Areas.Length > 0, " and s.AreaFK IN (:Areas) ");
            SetStrParam(2, Governments.Length > 0, " and s.GovernmentID IN (:Governments) ");
            SetStrParam(3, PartisipantLimit, " and p.LimitPotencial = 1 ");
            // Participants with no lock row get 0 from COALESCE, so they stay in; only the Locked
            // status is excluded.
            SetStrParam(4, ConfigService.BlockByDateEnabled, string.Format(" and COALESCE(l.LockStatusCode, 0) !=  {0} ",
                                                             (int)RBD.Common.Enums.LockStatusType.Locked));

            // The FormatCode filter applies only when the exam's TestTypeCode is 5;
            // DatExams.Find(ExamId) must find that exam.
            SetStrParam(5, DatExams.Find(ExamId).TestTypeCode == 5, " and pe.ExamFormatCode = :FormatCode ");


            // Keeps only participants that have a property row with Property 4 and PValue '1'.
            SetStrParam(6, OnlyGiaAllowed, " and exists(select * from rbd_ParticipantProperties pp4 where pp4.ParticipantId = p.ParticipantID and pp4.Property = 4 and pp4.PValue = '1') ");
        }
	}
}
