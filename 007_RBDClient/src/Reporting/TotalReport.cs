/*
 * Builds the rows of a per-exam summary report for the region of the current key, in two groups:
 * planning figures and control (shortage) figures. GetItems runs one combined SQL query for the
 * basic counts, then appends capacity rows from the smaller query methods, worker counts and
 * shortages from the SharedData aggregates, and organizer deficits from the worker seating
 * algorithm. Verbal exams, detected through the exam's subject code, get separate preparation and
 * conduct breakdowns in place of the single standard rows. All queries share the same exam and
 * region parameters and map columns onto TotalItem by alias.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Common.Entity.Reporting;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.BL;
using RBD.Client.Domain.Queryes;
using RBD.Client.Domain;
using Castle.ActiveRecord.Queries;
using NHibernate.Transform;
using RBD.Common.Enums;
using RBD.Common.Interfaces;
using RBD.Client.Domain.Base;
using RBD.Client.Interfaces;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments;

namespace RBD.Client.Reporting
{
    /// <summary>
    /// Static-only report builder; every public method takes a nullable exam id and reads the
    /// region from Key, so results are always limited to the current region.
    /// </summary>
    class TotalReport
    {
        /// <summary>
        /// Resolved from the container on every access rather than cached, so each query picks up
        /// whatever IKeyCode registration is current when the parameter is set.
        /// </summary>
        private static IKeyCode Key { get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); } }
        

        /// <summary>
        /// Returns the complete report: SQL rows come first, sorted by GroupId and OrderField, and
        /// the appended rows follow in insertion order, since the final projection does not
        /// re-sort. The owner control is passed only to the worker seating search. exam must have a
        /// value, because exam.Value is read without a null check and throws
        /// InvalidOperationException when it is null.
        /// </summary>
        public static TotalItem[] GetItems(int? exam, Control owner)
        {
            // The exam record supplies the verbal flag here and, further down, the date and test
            // type for the worker filter.
            var datExam = DatExams.Find(exam.Value);
            // This flag selects between the verbal layout (preparation and conduct auditoriums
            // listed separately) and the standard layout in each branch below.
            var isVoiceAcademiaExam = datExam.SubjectCode.IsVoice;
            // The {0} placeholder sits in two places: the registered-participant count and the
            // registered-school count. Only those two subqueries left-join rbd_locks and can drop
            // locked participants. The school subquery counts a school only when every registered
            // participant is distributed. For example, 10 registered and 10 distributed counts, 10
            // and 8 does not. A school with none distributed has a null PDistributed after the
            // left join and fails the equality.
            var query = new SimpleQuery<TotalItem>(typeof(RbdStationWorkers), QueryLanguage.Sql, string.Format(@"
                    select * from
                    (
                        select
                            0 as NeedSplit,
                            1 as GroupId,
                            -20 as OrderField,
                            'Общие плановые показатели' as GroupName,
                            'Зарегистрировано участников экзамена' as ParamName,
                            count(distinct cast(P.ParticipantID as varchar(100))) as ParamValue
                        from rbd_Participants P
                            inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                            left join rbd_locks l on pe.ParticipantID = l.objectId and l.ExamGlobalId = pe.ExamGlobalId
                        where P.DeleteType = 0
                            and PE.ExamGlobalID = :exam and P.Region = :region {0} union all

                        select
                            0 as NeedSplit,
                            1 as GroupId,
                            -19 as OrderField,
                            'Общие плановые показатели' as GroupName,
                            '- из них распределено по ППЭ' as ParamName,
                            count(distinct cast(P.ParticipantID as varchar(100))) as ParamValue
                        from rbd_Participants P
                            inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                            inner join rbd_ParticipantsExamsOnStation PES on PES.ParticipantsExamsID = PE.ParticipantsExamsID
                            inner join rbd_StationsExams SE on SE.StationsExamsID = PES.StationsExamsID
                            inner join rbd_Stations ST on ST.StationID = SE.StationID
                        where P.DeleteType = 0 and ST.DeleteType = 0
                            and PE.ExamGlobalID = :exam and P.Region = :region
                    
                        union all

                        select
                            0 as NeedSplit,
                            1 as GroupId,
                            -18 as OrderField,
                            'Общие плановые показатели' as GroupName,
                            '- из них рассажено в аудитории ППЭ' as ParamName,
                            count(distinct cast(P.ParticipantID as varchar(100))) as ParamValue
                        from rbd_Participants P
                            inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                            inner join rbd_ParticipantsExamsOnStation PES on PES.ParticipantsExamsID = PE.ParticipantsExamsID
                            inner join rbd_ParticipantsExamPStation PEPS on PEPS.ParticipantsExamsOnStationID = PES.ParticipantsExamsOnStationID
                            inner join rbd_StationsExams SE on SE.StationsExamsID = PES.StationsExamsID
                            inner join rbd_Stations ST on ST.StationID = SE.StationID
                        where P.DeleteType = 0 and ST.DeleteType = 0
                            and PE.ExamGlobalID = :exam and P.Region = :region

                        union all

                        select
                            0 as NeedSplit,
                            1 as GroupId,
                            -17 as OrderField,
                            'Общие плановые показатели' as GroupName,
                            'Количество ОО, в которых зарегистрированы участники' as ParamName,
                            count(distinct cast(S.SchoolID as varchar(100))) as ParamValue
                        from rbd_Participants P
                            inner join rbd_Schools S on S.SchoolID = P.SchoolRegistration
                            inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                            left join rbd_locks l on pe.ParticipantID = l.objectId and l.ExamGlobalId = pe.ExamGlobalId
                        where P.DeleteType = 0 and S.DeleteType = 0
                            and PE.ExamGlobalID = :exam and P.Region = :region {0} union all



                        select
                            0 as NeedSplit,
                            1 as GroupId,
                            -16 as OrderField,
                            'Общие плановые показатели' as GroupName,
                            'Количество ОО, участники из которых распределены по ППЭ' as ParamName,
                            count(*) as ParamValue
                        from 
                            (
                            select
                                S.SchoolID,
                                count(distinct cast(P.ParticipantID as varchar(100))) as PRegistered
                            from rbd_Participants P
                                inner join rbd_Schools S on S.SchoolID = P.SchoolRegistration
                                inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                            where P.DeleteType = 0 and S.DeleteType = 0
                                and PE.ExamGlobalID = :exam and P.Region = :region
                            group by S.SchoolID
                            ) A1 left join 
                            (
                            select
                                S.SchoolID,
                                count(distinct cast(P.ParticipantID as varchar(100))) as PDistributed
                            from 
                                rbd_Participants P
                                inner join rbd_Schools S on S.SchoolID = P.SchoolRegistration
                                inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                                inner join rbd_ParticipantsExamsOnStation PES on PES.ParticipantsExamsID = PE.ParticipantsExamsID
                                inner join rbd_StationsExams SE on SE.StationsExamsID = PES.StationsExamsID
                                inner join rbd_Stations ST on ST.StationID = SE.StationID
                            where P.DeleteType = 0 and S.DeleteType = 0 and ST.DeleteType = 0
                                and PE.ExamGlobalID = :exam and P.Region = :region
                            group by S.SchoolID
                            ) A2 on A1.SchoolID = A2.SchoolID
                        where A1.PRegistered = A2.PDistributed



                        union all



                        select
                            0 as NeedSplit,
                            1 as GroupId,
                            -15 as OrderField,
                            'Общие плановые показатели' as GroupName,
                            'Количество ППЭ, занятых для проведения экзамена' as ParamName,
                            count(distinct cast(SE.StationID as varchar(100))) as ParamValue
                        from 
                            rbd_StationsExams SE 
                        where 
                            SE.ExamGlobalID = :exam and SE.Region = :region
            
                        union all 
                       
                    select
                        0 as NeedSplit,
                        1 as GroupId,
                        -14 as OrderField,
                        'Общие плановые показатели' as GroupName,
                        'Количество аудиторий ППЭ, занятых для проведения экзамена' as ParamName,
                        count(distinct cast(AU.AuditoriumID as varchar(100))) as ParamValue
                    from 
                        rbd_StationsExams SE
                        inner join rbd_StationExamAuditory SEA on SEA.StationsExamsID = SE.StationsExamsID
                        inner join rbd_Auditoriums AU on AU.AuditoriumID = SEA.AuditoriumID
                    where AU.DeleteType = 0 
                        and SE.ExamGlobalID = :exam and SE.REGION = :region

                    ) A
                    order by A.GroupId, A.OrderField
                    ", ConfigService.BlockByDateEnabled ? " and COALESCE(l.LockStatusCode, 0) !=  :lockStatus " : "" ));
            // Must test the same setting that chose the format argument above; if the two reads
            // disagreed, the SQL would reference :lockStatus without a value, or the parameter
            // would be set for a query that lacks it.
            if(ConfigService.BlockByDateEnabled)
                query.SetParameter("lockStatus", LockStatusType.Locked);
            query.SetParameter("exam", exam.Value);
            // Key is resolved again here; the region value binds every :region occurrence in the
            // union.
            query.SetParameter("region", Key.RegionCode);
            // AliasToBean maps each column alias (NeedSplit, GroupId, OrderField, GroupName,
            // ParamName, ParamValue) onto the TotalItem property of the same name, so renaming an
            // alias in the SQL breaks the mapping.
            query.SetResultTransformer(Transformers.AliasToBean(typeof(TotalItem)));
            // ToList makes the result mutable so the remaining rows can be appended.
            var retVal = query.Execute().ToList();

            // The verbal branch adds six rows. Each query result is reduced to its first row,
            // since every helper query is an aggregate without GROUP BY and returns one row.
            if (isVoiceAcademiaExam)
            {
                // Fetched before the other rows because its value is reused below for the
                // work-place count; it is added to the list later so the row order stays
                // preparation before conduct.
                var voice = GetCapacityVoiceAuditoriumsOnExamTotal(exam).FirstOrDefault();
                retVal.Add(GetAllPreparationAuditoriumsOnExamTotal(exam).FirstOrDefault());
                retVal.Add(GetAllVoiceAuditoriumsOnExamTotal(exam).FirstOrDefault());
                // Overall capacity for a verbal exam is the smaller of the preparation and conduct
                // capacities. For example, 120 preparation seats and 80 conduct seats give 80.
                retVal.Add(new TotalItem(0, 1, -2, "Общие плановые показатели", "Общая вместимость аудиторий ППЭ, занятых для проведения экзамена", GetAllCapaticyOnVerbalExam(exam)));
                retVal.Add(GetCapacityPreparationAuditoriumsOnExamTotal(exam).FirstOrDefault());
                retVal.Add(voice);
                // Convert.ToInt32 turns a null SUM (no conduct auditoriums) into 0 before the
                // policy converts conduct capacity into a work-place count.
                var workPlaces = PreparationAuditoryVolumePolicy.GetWorkPlaceCount(Convert.ToInt32(voice.ParamValue));
                retVal.Add(new TotalItem(0, 1, -2, "Общие плановые показатели", "Общее количество рабочих мест в аудиториях проведения, занятых для проведения экзамена", workPlaces));
            }
            else retVal.Add(GetAllCapacityOnStandartExam(exam).FirstOrDefault());


            // Each SharedData aggregate is called with only the exam id and null for the other two
            // filters, and the per-row figures are summed into one regional total.
            var notDistributed = SharedData.NotDistributed.GetAll(exam.Value, null, null).Sum(x => x.NotDistributed);
            var directorWant = SharedData.DirectorWant.GetAll(exam.Value, null, null).Sum(x => x.DirectorWant);
            // Kept as a collection because two different sums are taken from it: all unseated
            // participants and those unseated for lack of admission.
            var notSeat = SharedData.NotSeat.GetAll(exam.Value, null, null);
            var notSeatInSum = notSeat.Sum(x=> x.NotSeat);
            var notSeatWithoutGiaAllowed = notSeat.Sum(x=>x.NotSeatWithoutGiaAllowed);
            // Per-position worker rows for the exam; it feeds the total worker row and the
            // per-position rows below.
            var orgWantDistributed = SharedData.WorkerOnStationExam.GetAll(exam.Value, null, null);
            var totalPositions = RbdcDictionary<RbdcSWorkerPositions>.FindAll();
            // The two branches differ only in IsVerbalExam; date and test type come from the exam
            // record, so the seating search evaluates the same exam context.
            var filter = isVoiceAcademiaExam ? new SWorkersSeatingAlgorithms.ExamMainControlFake(datExam.ExamDate, null,  null, (TestTypeCode)datExam.TestTypeCode){IsVerbalExam=true} : new SWorkersSeatingAlgorithms.ExamMainControlFake(datExam.ExamDate, null, null, (TestTypeCode)datExam.TestTypeCode){IsVerbalExam = false};
            // Searches stations for organizer shortages under the filter above. The result is used
            // for the standard-exam deficit (all) and for the per-role deficits in the verbal
            // branch.
            var orgsDefecitAtStations = SWorkersSeatingAlgorithms.FindStationsSync(new SWorkersSeatingAlgorithms.StationWorkerParams
            {
                examFilter = filter,
                workerPositionCode = WorkerPositionCode.Organizer
            }, owner);
            // Standard organizer shortage: NotEnough summed over worker-need entries. Entries are
            // skipped when the station is seated (locked) for the exam date, when no exam id
            // overlaps the filter's exams, or when the entry does not list this exam.
            // ExamDateNormalize.Value throws if the exam record has no normalized date.
            int all = orgsDefecitAtStations.Sum(x => x.WorkerNeeded
                .Where(y => !Locker.IsPPEInSeat(x.StationID, datExam.ExamDateNormalize.Value, null))
                .Where(y => filter.Exams.Intersect(y.ExamIds).Any())
                .Where(y => !exam.HasValue || y.ExamIds.Contains(exam.Value))
                .Sum(y => y.NotEnough));
            // The heading row for the per-position breakdown holds the sum of WorkersCount over
            // all positions.
            retVal.Add(new TotalItem(0, 1, 0, "Общие плановые показатели", "Количество работников ППЭ, занятых для проведения экзамена, всего, в т.ч. по должностям:",
                orgWantDistributed.Sum(x => x.WorkersCount)));

            // Positions are listed in ascending code order. Each row gets NeedSplit 1 and the
            // position code as OrderField, so the final projection prefixes the name with its
            // code.
            foreach (var pos in totalPositions.OrderBy(x => x.SWorkerPositionCode))
            {
                // A position with no matching worker rows still gets a row with value 0, because
                // Sum over an empty sequence returns 0.
                retVal.Add(new TotalItem(1, 1, pos.SWorkerPositionCode, "Общие плановые показатели", pos.SWorkerPositionName,
                    orgWantDistributed.Where(x => x.PositionCode == pos.SWorkerPositionCode).Sum(x => x.WorkersCount)));
               // For verbal exams the organizer position gets three indented sub-rows right after
               // it. They split workers by role (preparation organizer, conduct organizer, PC
               // operator) and use NeedSplit 0, so they carry no code prefix.
               if(pos.SWorkerPositionCode == (int)WorkerPositionCode.Organizer && isVoiceAcademiaExam)
               {
                    retVal.Add(new TotalItem(0, 1, 7, "Общие плановые показатели", "  Организатор в аудитории подготовки",
                        orgWantDistributed.Where(x => x.PositionRole == (int)WorkerRoleCode.Organizer).Sum(x => x.WorkersCount)));
                    retVal.Add(new TotalItem(0, 1, 8, "Общие плановые показатели", "  Организатор в аудитории проведения",
                        orgWantDistributed.Where(x => x.PositionRole == (int)WorkerRoleCode.OrganisatorVoice).Sum(x => x.WorkersCount)));
                    retVal.Add(new TotalItem(0, 1, 9, "Общие плановые показатели", "  Оператор ПК в аудитории проведения",
                        orgWantDistributed.Where(x => x.PositionRole == (int)WorkerRoleCode.OperatorVoice).Sum(x => x.WorkersCount)));
               }
            }

            // Seat shortage: the verbal layout shows a total and separate preparation and conduct
            // figures, while the standard layout shows only the total.
            if (isVoiceAcademiaExam)
            {
                // Used as a single value rather than summed, unlike the two sequences on the next
                // lines.
                var wantFull = SharedData.WantPlaces.GetAllVoice(exam.Value, null, null);
                var wantVoice = SharedData.WantPlaces.GetVoice(exam.Value, null, null).Sum(x => x.WantPlaces);
                var wantTraining = SharedData.WantPlaces.GetTraining(exam.Value, null, null).Sum(x => x.WantPlaces);

                retVal.Add(new TotalItem(0, 2, 1, "Контрольные показатели", "не хватает мест в аудиториях ППЭ", wantFull));
                retVal.Add(new TotalItem(0, 2, 2, "Контрольные показатели", "  не хватает мест в аудиториях подготовки", wantTraining));
                retVal.Add(new TotalItem(0, 2, 3, "Контрольные показатели", "  не хватает мест в аудиториях проведения", wantVoice));
            }
            else
            {
                var wantAll = SharedData.WantPlaces.GetAll(exam.Value, null, null).Sum(x => x.WantPlaces);
                retVal.Add(new TotalItem(0, 2, 1, "Контрольные показатели", "не хватает мест в аудиториях ППЭ", wantAll));
            }

            // The control rows use fixed OrderField values, which only label them. Their order in
            // the output comes from the order of these Add calls.
            retVal.Add(new TotalItem(0, 2, 4, "Контрольные показатели", "не распределено участников", notDistributed));

            // Director shortage for the exam, summed over the DirectorWant aggregate.
            retVal.Add(new TotalItem(0, 2, 5, "Контрольные показатели", "не хватает руководителей ППЭ*", directorWant));

            // The verbal organizer shortage ignores the NotEnough sum in all. It takes
            // WorkerCountVoiceNeed and the per-role deficits, but only from stations that are not
            // seated for the exam date.
            if (isVoiceAcademiaExam)
            {
                // Materialized once because five sums below iterate the same filtered stations,
                // and each IsPPEInSeat check resolves the locker again.
                var orgs = orgsDefecitAtStations.Where(x => !Locker.IsPPEInSeat(x.StationID, datExam.ExamDateNormalize.Value, null)).ToArray();
                // Summing nullable counts yields a nullable total, and .Value unwraps it into the
                // row value.
                var want = orgs.Sum(x => x.WorkerCountVoiceNeed).Value;
                // Deficits are looked up per role: OperatorVoice for PC operators, Organizer for
                // preparation rooms, OrganisatorVoice for conduct rooms. Note how each variable
                // maps to the row labels below.
                var divorsVoice = orgs.Sum(x => x.WorkerDeficit.GetWorkerDeficitByRole(WorkerRoleCode.OperatorVoice));
                var divorsTraining = orgs.Sum(x => x.WorkerDeficit.GetWorkerDeficitByRole(WorkerRoleCode.Organizer));
                var divorsStanadart = orgs.Sum(x => x.WorkerDeficit.GetWorkerDeficitByRole(WorkerRoleCode.OrganisatorVoice));
                retVal.Add(new TotalItem(0, 2, 6, "Контрольные показатели", "не хватает организаторов в аудиториях ППЭ", want));
                retVal.Add(new TotalItem(0, 2, 7, "Контрольные показатели", "  не хватает организаторов в аудиториях подготовки ППЭ", divorsTraining));
                // The three sub-rows share OrderField 7; they keep their order because the list is
                // not sorted after this point.
                retVal.Add(new TotalItem(0, 2, 7, "Контрольные показатели", "  не хватает организаторов в аудиториях проведения ППЭ", divorsStanadart));
                retVal.Add(new TotalItem(0, 2, 7, "Контрольные показатели", "  Не хвататет операторов ПК в аудиториях проведения ППЭ", divorsVoice));
            }
            else
                retVal.Add(new TotalItem(0, 2, 6, "Контрольные показатели", "не хватает организаторов в аудиториях ППЭ", all));

            // Both unseated figures come from the same NotSeat collection fetched earlier.
            retVal.Add(new TotalItem(0, 2, 8, "Контрольные показатели", "не рассажено участников", notSeatInSum));
            retVal.Add(new TotalItem(0, 2, 9, "Контрольные показатели", "- из них по причине отсутствия \"Допуска к ГИА\"", notSeatWithoutGiaAllowed));
            // Normalizes every row into a new TotalItem. A null ParamValue (for example a SUM over
            // no auditoriums) becomes 0, and rows with NeedSplit 1 get their name prefixed with
            // OrderField. For example, position code 3 becomes "3 - <name>". NeedSplit is not
            // copied, so every output row has its default value.
            return (from item in retVal
                    select
                        new TotalItem
                        {
                            GroupId = item.GroupId,
                            OrderField = item.OrderField,
                            GroupName = item.GroupName,
                            ParamName = item.NeedSplit == 1 ? item.OrderField + " - " + item.ParamName : item.ParamName,
                            ParamValue = Convert.ToInt32(item.ParamValue ?? 0)
                        }).ToArray();
        }

        /// <summary>
        /// Counts distinct auditoriums that are not deleted and are assigned to the exam's station
        /// bookings in the region. It returns the query result directly instead of a list.
        /// </summary>
        public static TotalItem[] GetAllPlaningAuditoriumsOnExamTotal(int? exam)
        {
            // string.Format is given no arguments here, so the SQL text passes through unchanged.
            var query = new SimpleQuery<TotalItem>(typeof(RbdStationWorkers), QueryLanguage.Sql, string.Format(@"
                    select
                        0 as NeedSplit,
                        1 as GroupId,
                        -6 as OrderField,
                        'Общие плановые показатели' as GroupName,
                        'Количество аудиторий ППЭ, занятых для проведения экзамена' as ParamName,
                        count(distinct cast(AU.AuditoriumID as varchar(100))) as ParamValue
                    from 
                        rbd_StationsExams SE
                        inner join rbd_StationExamAuditory SEA on SEA.StationsExamsID = SE.StationsExamsID
                        inner join rbd_Auditoriums AU on AU.AuditoriumID = SEA.AuditoriumID
                    where AU.DeleteType = 0 
                        and SE.ExamGlobalID = :exam and SE.REGION = :region"));
            query.SetParameter("region", Key.RegionCode);
            // exam is bound as a nullable int; a null id binds a null parameter, and the equality
            // filter then matches no rows.
            query.SetParameter("exam", exam);
            query.SetResultTransformer(Transformers.AliasToBean(typeof(TotalItem)));
            return query.Execute();
        }

        /// <summary>
        /// Counts distinct conduct auditoriums (IsPreparation = 0) that are not deleted and are
        /// booked for the exam in the region. The leading spaces in the name indent it under the
        /// total row.
        /// </summary>
        public static List<TotalItem> GetAllVoiceAuditoriumsOnExamTotal(int? exam)
        {
            // Shares OrderField -4 with the preparation count; in GetItems they appear in the
            // order they are added, not by this field.
            var query = new SimpleQuery<TotalItem>(typeof(RbdStationWorkers), QueryLanguage.Sql, string.Format(@"
                    select
                        0 as NeedSplit,
                        1 as GroupId,
                        -4 as OrderField,
                        'Общие плановые показатели' as GroupName,
                        '  Количество аудиторий проведения, занятых для проведения экзамена' as ParamName,
                        count(distinct cast(SEA.AuditoriumID as varchar(100))) as ParamValue
                    from 
                        rbd_StationsExams SE
                        inner join rbd_StationExamAuditory SEA on SEA.StationsExamsID = SE.StationsExamsID
                        inner join rbd_Auditoriums AU on AU.AuditoriumID = SEA.AuditoriumID
                    where AU.DeleteType = 0
                        and SE.ExamGlobalID = :exam and SE.REGION = :region
                        and SEA.IsPreparation = 0"));
            query.SetParameter("region", Key.RegionCode);
            query.SetParameter("exam", exam);
            query.SetResultTransformer(Transformers.AliasToBean(typeof(TotalItem)));
            return query.Execute().ToList();
        }

        /// <summary>
        /// Counts preparation auditoriums (IsPreparation = 1) the same way as the conduct count,
        /// with the same joins and filters.
        /// </summary>
        public static List<TotalItem> GetAllPreparationAuditoriumsOnExamTotal(int? exam)
        {
            var query = new SimpleQuery<TotalItem>(typeof(RbdStationWorkers), QueryLanguage.Sql, string.Format(@"
                    select
                        0 as NeedSplit,
                        1 as GroupId,
                        -4 as OrderField,
                        'Общие плановые показатели' as GroupName,
                        '  Количество аудиторий подготовки, занятых для проведения экзамена' as ParamName,
                        count(distinct cast(SEA.AuditoriumID as varchar(100))) as ParamValue
                    from 
                        rbd_StationsExams SE
                        inner join rbd_StationExamAuditory SEA on SEA.StationsExamsID = SE.StationsExamsID
                        inner join rbd_Auditoriums AU on AU.AuditoriumID = SEA.AuditoriumID
                    where AU.DeleteType = 0
                        and SE.ExamGlobalID = :exam and SE.REGION = :region
                        and SEA.IsPreparation = 1"));
            query.SetParameter("region", Key.RegionCode);
            query.SetParameter("exam", exam);
            query.SetResultTransformer(Transformers.AliasToBean(typeof(TotalItem)));
            return query.Execute().ToList();
        }

        /// <summary>
        /// Sums PlacesCount over preparation auditoriums booked for the exam. Unlike the count
        /// queries, it does not join rbd_Auditoriums, so deleted auditoriums are not excluded. SUM
        /// over no rows is NULL, which callers convert to 0.
        /// </summary>
        public static List<TotalItem> GetCapacityPreparationAuditoriumsOnExamTotal(int? exam)
        {
            var query = new SimpleQuery<TotalItem>(typeof(RbdStationWorkers), QueryLanguage.Sql, string.Format(@"
                     select
                        0 as NeedSplit,
                        1 as GroupId,
                        -2 as OrderField,
                        'Общие плановые показатели' as GroupName,
                        '  Общая вместимость аудиторий подготовки, занятых для проведения экзамена' as ParamName,
                        SUM(SEA.PlacesCount) as ParamValue
                    from 
                        rbd_StationsExams SE
                        inner join rbd_StationExamAuditory SEA on SEA.StationsExamsID = SE.StationsExamsID
                    where 
                        SE.ExamGlobalID = :exam and SE.REGION = :region
                        and SEA.IsPreparation = 1"));
            query.SetParameter("region", Key.RegionCode);
            query.SetParameter("exam", exam);
            query.SetResultTransformer(Transformers.AliasToBean(typeof(TotalItem)));
            return query.Execute().ToList();
        }

        /// <summary>
        /// Sums PlacesCount over conduct auditoriums (IsPreparation = 0) booked for the exam, with
        /// the same null-on-empty behaviour as the preparation sum.
        /// </summary>
        public static List<TotalItem> GetCapacityVoiceAuditoriumsOnExamTotal(int? exam)
        {
            var query = new SimpleQuery<TotalItem>(typeof(RbdStationWorkers), QueryLanguage.Sql, string.Format(@"
                    select
                        0 as NeedSplit,
                        1 as GroupId,
                        -2 as OrderField,
                        'Общие плановые показатели' as GroupName,
                        '  Общая вместимость аудиторий проведения, занятых для проведения экзамена' as ParamName,
                        SUM(SEA.PlacesCount) as ParamValue
                    from 
                        rbd_StationsExams SE
                        inner join rbd_StationExamAuditory SEA on SEA.StationsExamsID = SE.StationsExamsID
                    where 
                        SE.ExamGlobalID = :exam and SE.REGION = :region
                        and SEA.IsPreparation = 0"));
            query.SetParameter("region", Key.RegionCode);
            query.SetParameter("exam", exam);
            query.SetResultTransformer(Transformers.AliasToBean(typeof(TotalItem)));
            return query.Execute().ToList();
        }

        /// <summary>
        /// Sums PlacesCount over all auditorium bookings for the exam regardless of type. GetItems
        /// uses it for standard exams.
        /// </summary>
        public static List<TotalItem> GetAllCapacityOnStandartExam(int? exam)
        {
            var query = new SimpleQuery<TotalItem>(typeof(RbdStationWorkers), QueryLanguage.Sql, string.Format(@"
                    select
                        0 as NeedSplit,
                        1 as GroupId,
                        -4 as OrderField,
                        'Общие плановые показатели' as GroupName,
                        'Общая вместимость аудиторий ППЭ, занятых для проведения экзамена' as ParamName,
                        SUM(SEA.PlacesCount) as ParamValue
                    from 
                        rbd_StationsExams SE
                        inner join rbd_StationExamAuditory SEA on SEA.StationsExamsID = SE.StationsExamsID
                    where 
                        SE.ExamGlobalID = :exam and SE.REGION = :region"));
            query.SetParameter("region", Key.RegionCode);
            query.SetParameter("exam", exam);
            query.SetResultTransformer(Transformers.AliasToBean(typeof(TotalItem)));
            return query.Execute().ToList();
        }

        /// <summary>
        /// Runs both capacity queries and returns the smaller total as the exam's effective seat
        /// count. Convert.ToInt32 turns a missing or null sum into 0, so an exam with no
        /// preparation rooms gives 0.
        /// </summary>
        public static long GetAllCapaticyOnVerbalExam(int? exam)
        {
            var capacityPreparationAuditoriumsOnExamTotal = GetCapacityPreparationAuditoriumsOnExamTotal(exam).Select(x => x.ParamValue).FirstOrDefault();
            var capacityVoiceAuditoriumsOnExamTotal = GetCapacityVoiceAuditoriumsOnExamTotal(exam).Select(x => x.ParamValue).FirstOrDefault();

            // Math.Min picks the bottleneck. For example, preparation 50 and conduct 70 return 50.
            return Math.Min(Convert.ToInt32(capacityPreparationAuditoriumsOnExamTotal), Convert.ToInt32(capacityVoiceAuditoriumsOnExamTotal));
        }

        /// <summary>
        /// Resolved on each access; GetItems reads it once per station check, inside both the
        /// organizer-shortage sum and the verbal station filter.
        /// </summary>
        private static ILocker Locker { get { return WinsdorContainer.GetContainer.Resolve<ILocker>(); } }
        /// <summary>
        /// Read twice in GetItems, once for the SQL text and once for the parameter, and both reads
        /// must return the same BlockByDateEnabled value.
        /// </summary>
        protected static IConfigService ConfigService { get { return WinsdorContainer.GetContainer.Resolve<IConfigService>(); } }
    }
}
