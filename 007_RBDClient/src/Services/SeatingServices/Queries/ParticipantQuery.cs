/*
 * Counts, for each group of station, exam, school, class, LimitPotencial, participant category and
 * exam format, how many exam entries distributed to stations still have no seat and how many
 * already have one. The constructor copies the stations, exams and exclusion switch from the
 * seating parameters. BeforeGetQuery fills the {0} and {1} slots of the SQL text, and the
 * [Parameter] properties supply the values bound to the colon-named parameters. The braces are not
 * valid SQL, so both slots must be filled before the text reaches the database.
 */
using System;
using RBD.Client.Domain;
using RBD.Client.Domain.QueryObject;
using RBD.Client.Services.SeatingServices.Entity;
using RBD.Common.Enums;

namespace RBD.Client.Services.SeatingServices.Queries
{
    /// <summary>
    /// Участники, распределённые в пункты на экзамены рассадки, по группам
    /// пункт/экзамен/школа/класс/ограничения/категория/формат: сколько ещё не посажено и сколько
    /// уже посажено на места
    /// </summary>
    public class ParticipantQuery : ReportBaseQuery<ParticipantEntitySeating>
    {
        public ParticipantQuery(ParametersSeating parameters)
        {
            // StationIds and ExamGlobalIds feed the two IN lists. The switch only chooses the
            // extra filter text and is never bound as a parameter.
            StationIds = parameters.Stations;
            ExamGlobalIds = parameters.ExamGlobalIds;
            ExcludeWithoutGiaAllowed = parameters.ExcludeWithoutGiaAllowed;
        }

        protected override string Query
        {
            get
            {
                // COUNT(*) counts every entry in the group, while
                // COUNT(seat.ParticipantsExamsOnStationID) counts only the rows where the LEFT
                // JOIN found a seat. For example, 10 entries with 3 seated give ParticipantCount 7
                // and AlreadySeat 3. The DISTINCT subquery makes an entry with several rows in
                // rbd_ParticipantsExamPStation add only one joined row, so the counts are not
                // multiplied. COALESCE turns a missing category or format into 0.
                return @"SELECT se.StationID AS StationId,
                            se.ExamGlobalID AS ExamGlobalId,
                            p.SchoolRegistration AS SchoolId,
                            p.pClass AS ClassName,
                            p.LimitPotencial AS LimitPotencial,
                            COALESCE(pc.CategoryCode, 0) AS ParticipantCategory,
                            COALESCE(pe.ExamFormatCode, 0) AS ExamFormatCode,
                            CAST(COUNT(*) - COUNT(seat.ParticipantsExamsOnStationID) AS INTEGER) AS ParticipantCount,
                            CAST(COUNT(seat.ParticipantsExamsOnStationID) AS INTEGER) AS AlreadySeat
                        FROM rbd_ParticipantsExamsOnStation peos
                        JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                        JOIN rbd_Participants p ON p.ParticipantID = pe.ParticipantID
                        JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID
                        JOIN rbd_Stations s ON s.StationID = se.StationID
                        LEFT JOIN rbdc_ParticipantCategories pc ON pc.CategoryID = p.ParticipantCategoryFK
                        LEFT JOIN (
                            SELECT DISTINCT pps.ParticipantsExamsOnStationID
                            FROM rbd_ParticipantsExamPStation pps
                        ) seat ON seat.ParticipantsExamsOnStationID = peos.ParticipantsExamsOnStationID
                        {0}
                        WHERE p.DeleteType = 0
                            AND s.DeleteType = 0
                            AND se.ExamGlobalID IN (:ExamGlobalIds)
                            AND se.StationID IN (:StationIds)
                            {1}
                        GROUP BY se.StationID, se.ExamGlobalID, p.SchoolRegistration, p.pClass,
                            p.LimitPotencial, pc.CategoryCode, pe.ExamFormatCode";
            }
        }

        /// <summary>
        /// Без допуска к ГИА (участник текущего года без отметки о допуске) и с отрицательным
        /// решением по экзамену участник не рассаживается, если так задано
        /// </summary>
        protected override void BeforeGetQuery()
        {
            // Both joins are LEFT joins, so participants with no GiaAllowed property row or no
            // exam decision stay in the result and the {1} filter alone decides. The Property test
            // sits in the ON clause, so only the GiaAllowed row can match.
            SetStrParam(0, ExcludeWithoutGiaAllowed, @" LEFT JOIN rbd_ParticipantProperties ppr ON p.ParticipantID = ppr.ParticipantId AND ppr.Property = :GiaAllowedProperty
                                  LEFT JOIN rbd_ParticipantExamDecisions rped ON pe.ParticipantID = rped.ParticipantID AND pe.ExamGlobalID = rped.ExamGlobalID ");
            // Slot {1} refers to the ppr and rped aliases from slot {0}, so the two slots must be
            // switched on together. Example: a current-year participant with no property row has a
            // null PValue and fails the test. A participant of another category, or with no
            // category, passes. A decision of 0 excludes the entry, and a missing decision counts
            // as 1, which keeps it.
            SetStrParam(1, ExcludeWithoutGiaAllowed, @" AND (ppr.PValue = '1' OR pc.CategoryCode IS NULL OR pc.CategoryCode <> :CurrentYearCategory)
                                  AND COALESCE(rped.DecisionValue, 1) <> 0 ");
        }

        /// <summary>
        /// Bound to :StationIds as the list for the IN clause.
        /// </summary>
        [Parameter]
        public Guid[] StationIds { get; private set; }

        /// <summary>
        /// Bound to :ExamGlobalIds as the list for the IN clause.
        /// </summary>
        [Parameter]
        public int[] ExamGlobalIds { get; private set; }

        [Parameter]
        public int GiaAllowedProperty
        {
            // The enum member is passed as its integer value for :GiaAllowedProperty.
            get { return (int)ParticipantPropopertyType.GiaAllowed; }
        }

        [Parameter]
        public int CurrentYearCategory
        {
            // Bound to :CurrentYearCategory, the category whose participants need the GiaAllowed
            // mark.
            get { return RbdcParticipantCategories.ParticipantBaseOoCurrentYear; }
        }

        /// <summary>
        /// Has no [Parameter] attribute: it is read only by BeforeGetQuery.
        /// </summary>
        private bool ExcludeWithoutGiaAllowed { get; set; }
    }
}
