using RBD.Common.Enums;

namespace RBD.Client.Domain.Queryes
{
    /// <summary>
    /// Класс, который хранит в себе запросы для сущностей (Participants).
    /// The {n} markers are filled by the callers with string.Format (a whole condition starting
    /// with AND/OR, a join clause, or nothing); values always go in as parameters. Counts are cast
    /// to INTEGER, since Firebird counts in BIGINT and the result beans hold int.
    /// </summary>
    public static class QueryRbdParticipants
    {
        /// <summary>
        /// Schools' rows of the appointment matrix: one row per school, class and station (no
        /// station when not distributed) of the live participants registered on :examGlobalID.
        /// ParticipantCount counts the school's class on the exam, ParticipantsCountOnExams the
        /// part on that station, ParticipantLock the part on a station exam locked for changes.
        /// {0} school's government, {1} school's area (s.AreaID), {2} p.LimitPotencial.
        /// </summary>
        public static readonly string MatrixQueryColunm = @"
            SELECT
                s.SchoolID AS SchoolID,
                s.SchoolCode AS SchoolCode,
                s.ShortName AS SchoolName,
                COALESCE(p.pClass, '') AS Class,
                CAST(SUM(COUNT(pe.ParticipantsExamsID)) OVER (PARTITION BY s.SchoolID, p.pClass) AS INTEGER) AS ParticipantCount,
                CAST(COUNT(pes.ParticipantsExamsOnStationID) AS INTEGER) AS ParticipantsCountOnExams,
                CAST(SUM(CASE WHEN se.LockOnStation = 1 THEN 1 ELSE 0 END) AS INTEGER) AS ParticipantLock,
                se.StationID AS StationId
            FROM rbd_Participants p
            JOIN rbd_ParticipantsExams pe ON pe.ParticipantID = p.ParticipantID AND pe.ExamGlobalID = :examGlobalID
            JOIN (SELECT SchoolID, SchoolCode, ShortName, GovernmentID, AreaFK AS AreaID, DeleteType FROM rbd_Schools) s
                ON s.SchoolID = p.SchoolRegistration
            LEFT JOIN rbd_ParticipantsExamsOnStation pes ON pes.ParticipantsExamsID = pe.ParticipantsExamsID
            LEFT JOIN rbd_StationsExams se ON se.StationsExamsID = pes.StationsExamsID
            WHERE p.DeleteType = 0 AND s.DeleteType = 0 {0} {1} {2}
            GROUP BY s.SchoolID, s.SchoolCode, s.ShortName, p.pClass, se.StationID
            ORDER BY s.SchoolCode, p.pClass";

        /// <summary>
        /// Stations' columns of the appointment matrix: the live stations appointed on
        /// :examGlobalID ({0} adds those not appointed on it), their places on the exam (the
        /// auditoriums' places, {2} a.LimitPotencial) and the participants distributed there.
        /// {1} station's government.
        /// </summary>
        public static readonly string MatrixQueryRows = @"
            SELECT
                s.StationID AS StationID,
                s.StationCode AS StationCode,
                s.StationName AS StationName,
                CAST(COALESCE((SELECT SUM(a.PlacesCount) FROM rbd_StationExamAuditory a
                               WHERE a.StationsExamsID = se.StationsExamsID {2}), 0) AS INTEGER) AS Volume,
                CAST((SELECT COUNT(*) FROM rbd_ParticipantsExamsOnStation pes
                      WHERE pes.StationsExamsID = se.StationsExamsID) AS INTEGER) AS Appointed
            FROM rbd_Stations s
            LEFT JOIN rbd_StationsExams se ON se.StationID = s.StationID AND se.ExamGlobalID = :examGlobalID
            WHERE s.DeleteType = 0 AND (se.ExamGlobalID = :examGlobalID {0}) {1}
            ORDER BY s.StationCode";

        /// <summary>
        /// One school's distributed participants on the exams (:examGlobalID, a list) with their
        /// stations. {0} p.pClass, {1} p.LimitPotencial.
        /// </summary>
        public static readonly string DistributionMatrixQuery = @"
            SELECT
                s.SchoolID AS SchoolID,
                s.SchoolCode AS SchoolCode,
                s.ShortName AS ShortName,
                p.pClass AS Class,
                p.ParticipantID AS ParticipantID,
                p.ParticipantCode AS ParticipantCode,
                p.Surname AS Surname,
                p.Name AS Name,
                p.SecondName AS SecondName,
                st.StationID AS StationID,
                st.StationCode AS StationCode,
                st.StationName AS StationName,
                pe.ExamGlobalID AS ExamGlobalID
            FROM rbd_Participants p
            JOIN rbd_Schools s ON s.SchoolID = p.SchoolRegistration
            JOIN rbd_ParticipantsExams pe ON pe.ParticipantID = p.ParticipantID
            JOIN rbd_ParticipantsExamsOnStation pes ON pes.ParticipantsExamsID = pe.ParticipantsExamsID
            JOIN rbd_StationsExams se ON se.StationsExamsID = pes.StationsExamsID
            JOIN rbd_Stations st ON st.StationID = se.StationID
            WHERE p.DeleteType = 0 AND s.SchoolID = :school AND pe.ExamGlobalID IN (:examGlobalID) {0} {1}
            ORDER BY p.pClass, p.Surname, p.Name, p.SecondName";

        /// <summary>
        /// Distributed participants on the exams (:examGlobalID, a list) counted by school, class,
        /// station and exam. {0} school's government, {1} school's area, {2} p.LimitPotencial.
        /// </summary>
        public static readonly string DistributionClassMatrixQuery = @"
            SELECT
                s.SchoolID AS SchoolID,
                s.SchoolCode AS SchoolCode,
                s.ShortName AS ShortName,
                p.pClass AS Class,
                CAST(COUNT(*) AS INTEGER) AS pCount,
                st.StationID AS StationID,
                st.StationCode AS StationCode,
                st.StationName AS StationName,
                pe.ExamGlobalID AS ExamGlobalID
            FROM rbd_Participants p
            JOIN rbd_Schools s ON s.SchoolID = p.SchoolRegistration
            JOIN rbd_ParticipantsExams pe ON pe.ParticipantID = p.ParticipantID
            JOIN rbd_ParticipantsExamsOnStation pes ON pes.ParticipantsExamsID = pe.ParticipantsExamsID
            JOIN rbd_StationsExams se ON se.StationsExamsID = pes.StationsExamsID
            JOIN rbd_Stations st ON st.StationID = se.StationID
            WHERE p.DeleteType = 0 AND s.DeleteType = 0 AND pe.ExamGlobalID IN (:examGlobalID) {0} {1} {2}
            GROUP BY s.SchoolID, s.SchoolCode, s.ShortName, p.pClass, st.StationID, st.StationCode, st.StationName, pe.ExamGlobalID
            ORDER BY s.SchoolCode, p.pClass, st.StationCode";

        /// <summary>
        /// Exam registration list: the live participants registered on another exam of the
        /// subject (:subjectCode) than :examGlobalID, with that attempt's result, and whether they
        /// are registered on :examGlobalID (IsRegistry). {0} school's government, {1} school's
        /// area, {2} the chosen result conditions joined by OR (or 1=1), {3} the condition on t,
        /// {4} the join that gives t (ParticipantExamRegistrator_RussianMathMinimalMark),
        /// {5} participant categories.
        /// </summary>
        public static readonly string ParticipantExamRegistrator;

        /// <summary>A result below the minimum (Mark5 = 2).</summary>
        public static readonly string ParticipantExamRegistrator_MinimalMark = " (m.Mark5 = 2) ";

        /// <summary>An annulled result: a process condition of 100 and above, which no marks view counts.</summary>
        public static readonly string ParticipantExamRegistrator_AnnulResult = " (ht.ProcessCondition >= 100) ";

        /// <summary>Registered on the subject's exam and no result of it.</summary>
        public static readonly string ParticipantExamRegistrator_RegistryNotSuccess = " (ht.HumanTestID IS NULL) ";

        /// <summary>
        /// t.mCount: of Russian (1) and mathematics (2, 22), how many the participant failed
        /// (a counted result with Mark5 = 2); the caller keeps those that failed not both.
        /// </summary>
        public static readonly string ParticipantExamRegistrator_RussianMathMinimalMark = @"
            LEFT JOIN (SELECT ht2.ParticipantFK AS ParticipantID,
                              COUNT(DISTINCT CASE WHEN ht2.SubjectCode = 1 THEN 1 ELSE 2 END) AS mCount
                       FROM res_HumanTests ht2
                       JOIN res_Marks m2 ON m2.HumanTestID = ht2.HumanTestID
                       WHERE ht2.ProcessCondition < 100 AND m2.Mark5 = 2 AND ht2.SubjectCode IN (1, 2, 22)
                       GROUP BY ht2.ParticipantFK) t ON t.ParticipantID = p.ParticipantID ";

        /// <summary>
        /// Seats (rbd_ParticipantsExamPStation) of the
        /// participants' exams (:participantsExamsId) on stations; {0} limits them to the stations
        /// of one government (s).
        /// </summary>
        public static readonly string DeleteByParticipantExams = @"
            DELETE FROM rbd_ParticipantsExamPStation
            WHERE ParticipantsExamsOnStationID IN (
                SELECT pes.ParticipantsExamsOnStationID
                FROM rbd_ParticipantsExamsOnStation pes
                JOIN rbd_StationsExams se ON se.StationsExamsID = pes.StationsExamsID
                JOIN rbd_Stations s ON s.StationID = se.StationID
                WHERE pes.ParticipantsExamsID IN (:participantsExamsId) {0})";

        static QueryRbdParticipants()
        {
            // MarkType takes the Marks member, as the registration grid compares it with Marks.Below.
            ParticipantExamRegistrator = @"
            SELECT
                p.ParticipantID AS Participant,
                s.SchoolCode AS SchoolCode,
                p.pClass AS pClass,
                p.Surname AS Surname,
                p.Name AS Name,
                p.SecondName AS SecondName,
                p.DocumentSeries AS DocumentSeries,
                p.DocumentNumber AS DocumentNumber,
                MAX(CASE WHEN ht.ProcessCondition < 100 AND m.Mark5 > 2 THEN 1 ELSE 0 END) AS IsExamSuccessfully,
                MAX(COALESCE(ht.ProcessCondition, 0)) AS ProcessCondition,
                MAX(COALESCE(m.Mark5, 0)) AS Mark,
                MAX(CASE WHEN m.Mark5 = 2 THEN " + (int)Marks.Below + @" ELSE 0 END) AS MarkType,
                MAX(CASE WHEN reg.ParticipantsExamsID IS NULL THEN 0 ELSE 1 END) AS IsRegistry
            FROM rbd_Participants p
            JOIN rbd_Schools s ON s.SchoolID = p.SchoolRegistration
            JOIN rbd_ParticipantsExams pe ON pe.ParticipantID = p.ParticipantID AND pe.ExamGlobalID <> :examGlobalID
            JOIN dat_Exams e ON e.ExamGlobalID = pe.ExamGlobalID AND e.SubjectCode = :subjectCode
            LEFT JOIN res_HumanTests ht ON ht.ParticipantFK = p.ParticipantID AND ht.ExamDate = e.ExamDate AND ht.SubjectCode = e.SubjectCode
            LEFT JOIN res_Marks m ON m.HumanTestID = ht.HumanTestID
            LEFT JOIN rbd_ParticipantsExams reg ON reg.ParticipantID = p.ParticipantID AND reg.ExamGlobalID = :examGlobalID
            {4}
            WHERE p.DeleteType = 0 {0} {1} AND ({2}) {3} {5}
            GROUP BY p.ParticipantID, s.SchoolCode, p.pClass, p.Surname, p.Name, p.SecondName, p.DocumentSeries, p.DocumentNumber";
        }
    }
}
