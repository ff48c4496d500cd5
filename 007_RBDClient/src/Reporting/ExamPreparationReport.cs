/*
 * Builds the SB-05 indicator table from one native SQL statement: eight independent aggregate
 * selects joined with union all, each tagged with GroupId and OrderField, sorted by the outer
 * select. GetItems binds the stage code and the region code from the client key, maps each row by
 * column alias onto ExamPreparationItem and returns them as an array. Every branch aggregates
 * without GROUP BY, so each yields exactly one row. A stage with no data therefore still gives
 * eight rows, with every value 0.
 */
using System.Linq;
using Castle.ActiveRecord.Queries;
using NHibernate.Transform;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Reporting
{
    /// <summary>
    /// Отчет СБ-05 о подготовке к проведению экзаменов этапа: показатели региона по участникам,
    /// ППЭ с их аудиториями и работникам ППЭ на экзаменах этапа, по группам (GroupId) в порядке
    /// OrderField.
    /// </summary>
    public class ExamPreparationReport
    {
        /// <summary>
        /// Resolved from the container on every read, so RegionCode comes from whatever IKeyCode is
        /// registered when the query runs.
        /// </summary>
        private static IKeyCode Key
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        /// <summary>
        /// Показатели региона :region на экзаменах этапа :wave, строки ExamPreparationItem
        /// </summary>
        public const string Query = @"
                select * from
                (
                    select 0 as NeedSplit, 1 as GroupId, 1 as OrderField,
                        cast('Участники экзаменов' as varchar(100)) as GroupName,
                        cast('Зарегистрировано участников на экзамены этапа' as varchar(200)) as ParamName,
                        count(distinct P.ParticipantID) as ParamValue
                    from rbd_Participants P
                        inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                        inner join dat_Exams EX on EX.ExamGlobalID = PE.ExamGlobalID
                    where P.DeleteType = 0 and P.REGION = :region and EX.WaveCode = :wave

                    union all

                    select 0, 1, 2, cast('Участники экзаменов' as varchar(100)),
                        cast('Заявлено экзаменов участниками' as varchar(200)),
                        count(*)
                    from rbd_Participants P
                        inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                        inner join dat_Exams EX on EX.ExamGlobalID = PE.ExamGlobalID
                    where P.DeleteType = 0 and P.REGION = :region and EX.WaveCode = :wave

                    union all

                    select 0, 1, 3, cast('Участники экзаменов' as varchar(100)),
                        cast('- из них распределено по ППЭ' as varchar(200)),
                        count(distinct PE.ParticipantsExamsID)
                    from rbd_Participants P
                        inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                        inner join dat_Exams EX on EX.ExamGlobalID = PE.ExamGlobalID
                        inner join rbd_ParticipantsExamsOnStation PES on PES.ParticipantsExamsID = PE.ParticipantsExamsID
                        inner join rbd_StationsExams SE on SE.StationsExamsID = PES.StationsExamsID
                        inner join rbd_Stations ST on ST.StationID = SE.StationID
                    where P.DeleteType = 0 and ST.DeleteType = 0 and P.REGION = :region and EX.WaveCode = :wave

                    union all

                    select 0, 1, 4, cast('Участники экзаменов' as varchar(100)),
                        cast('- из них рассажено в аудитории ППЭ' as varchar(200)),
                        count(distinct PE.ParticipantsExamsID)
                    from rbd_Participants P
                        inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                        inner join dat_Exams EX on EX.ExamGlobalID = PE.ExamGlobalID
                        inner join rbd_ParticipantsExamsOnStation PES on PES.ParticipantsExamsID = PE.ParticipantsExamsID
                        inner join rbd_ParticipantsExamPStation PEPS on PEPS.ParticipantsExamsOnStationID = PES.ParticipantsExamsOnStationID
                        inner join rbd_StationsExams SE on SE.StationsExamsID = PES.StationsExamsID
                        inner join rbd_Stations ST on ST.StationID = SE.StationID
                    where P.DeleteType = 0 and ST.DeleteType = 0 and P.REGION = :region and EX.WaveCode = :wave

                    union all

                    select 0, 2, 1, cast('ППЭ' as varchar(100)),
                        cast('ППЭ, назначенных на экзамены этапа' as varchar(200)),
                        count(distinct SE.StationID)
                    from rbd_StationsExams SE
                        inner join dat_Exams EX on EX.ExamGlobalID = SE.ExamGlobalID
                        inner join rbd_Stations ST on ST.StationID = SE.StationID
                    where ST.DeleteType = 0 and SE.REGION = :region and EX.WaveCode = :wave

                    union all

                    select 0, 2, 2, cast('ППЭ' as varchar(100)),
                        cast('Аудиторий ППЭ, назначенных на экзамены этапа' as varchar(200)),
                        count(distinct SEA.AuditoriumID)
                    from rbd_StationsExams SE
                        inner join dat_Exams EX on EX.ExamGlobalID = SE.ExamGlobalID
                        inner join rbd_StationExamAuditory SEA on SEA.StationsExamsID = SE.StationsExamsID
                        inner join rbd_Auditoriums AU on AU.AuditoriumID = SEA.AuditoriumID
                    where AU.DeleteType = 0 and SE.REGION = :region and EX.WaveCode = :wave

                    union all

                    select 0, 2, 3, cast('ППЭ' as varchar(100)),
                        cast('Мест в аудиториях ППЭ на экзаменах этапа' as varchar(200)),
                        coalesce(sum(SEA.PlacesCount), 0)
                    from rbd_StationsExams SE
                        inner join dat_Exams EX on EX.ExamGlobalID = SE.ExamGlobalID
                        inner join rbd_StationExamAuditory SEA on SEA.StationsExamsID = SE.StationsExamsID
                        inner join rbd_Auditoriums AU on AU.AuditoriumID = SEA.AuditoriumID
                    where AU.DeleteType = 0 and SE.REGION = :region and EX.WaveCode = :wave

                    union all

                    select 0, 3, 1, cast('Работники ППЭ' as varchar(100)),
                        cast('Работников ППЭ, назначенных на экзамены этапа' as varchar(200)),
                        count(distinct SWE.StationWorkerID)
                    from rbd_StationWorkerOnExam SWE
                        inner join rbd_StationsExams SE on SE.StationsExamsID = SWE.StationsExamsID
                        inner join dat_Exams EX on EX.ExamGlobalID = SE.ExamGlobalID
                        inner join rbd_StationWorkers SW on SW.StationWorkerID = SWE.StationWorkerID
                    where SW.DeleteType = 0 and SE.REGION = :region and EX.WaveCode = :wave
                ) A
                order by A.GroupId, A.OrderField";

        /// <summary>
        /// Показатели этапа wave (код этапа экзаменов, обязателен)
        /// </summary>
        public static ExamPreparationItem[] GetItems(int? wave)
        {
            // The SQL runs as a native query; RbdStations is the ActiveRecord type used to pick
            // the session. Rows 1–4 cover participants of :region. Row 1 counts distinct
            // participants and row 2 counts participant-exam rows, so a participant with three
            // exams of the stage adds 1 to row 1 and 3 to row 2. Row 3 keeps the exam rows placed
            // on a non-deleted station, and row 4 those also seated in an auditorium.
            // count(distinct) stops the extra joins from counting one exam row twice.
            var query = new SimpleQuery<ExamPreparationItem>(typeof(RbdStations), QueryLanguage.Sql, Query);
            // wave must have a value: Nullable.Value throws InvalidOperationException on null
            // before any SQL is sent.
            query.SetParameter("wave", wave.Value);
            // Participant rows filter on P.REGION and station and worker rows on SE.REGION; both
            // bind this same code.
            query.SetParameter("region", Key.RegionCode);
            // AliasToBean sets properties by column alias, so NeedSplit, GroupId, OrderField,
            // GroupName, ParamName and ParamValue must match ExamPreparationItem's property names
            // and types. The varchar casts keep one column type across all union branches, and
            // coalesce turns the null sum of places over no rows into 0.
            query.SetResultTransformer(Transformers.AliasToBean(typeof(ExamPreparationItem)));
            // Rows arrive ordered by GroupId, then OrderField: group 1 (participants, 4 rows),
            // then group 2 (stations, auditoriums, places), then group 3 (workers).
            return query.Execute().ToArray();
        }
    }
}
