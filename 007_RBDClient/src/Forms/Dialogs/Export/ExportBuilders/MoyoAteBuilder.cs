/*
 * Builds the preview rows for an export that lists governments broken down by area code, each row
 * carrying counts of schools, participants, stations, workers, experts, exams and planning
 * records. BuildExportPreview loads the header rows, then calls one query method per count. Each
 * query method assembles a SQL UNION from the enabled export options, groups it by government ID
 * and area code, and keeps the result in a private list. GetIdCountItemSum folds those lists onto
 * the header rows. The lists double as caches: a method reruns its query only when its list is
 * empty or a relevant option differs from the Settings saved by the previous BuildExportPreview
 * call.
 */
using System.Collections.Generic;
using System.Linq;
using NHibernate.SqlCommand;
using RBD.Common.Enums;
using RBD.Client.Common.Entity;
using RBD.Client.Services.Export;

namespace RBD.Client.Forms.Dialogs.Export.ExportBuilders
{
    /// <summary>
    /// Построитель для ЦО - АТЕ
    /// </summary>
    public class MoyoAteBuilder : ExportBuilderBase
    {
        /// <summary>
        /// Заглавие
        /// </summary>
        private List<ExportAbstractEntity> Header
        {
            get;
            set;
        }

        /// <summary>
        /// Кол-во школ
        /// </summary>
        private List<IdCountItem> SCH
        {
            get;
            set;
        }

        /// <summary>
        /// Кол-во участников
        /// </summary>
        private List<IdCountItem> PT
        {
            get;
            set;
        }
       
        /// <summary>
        /// Кол-во работников
        /// </summary>
        private List<IdCountItem> SW
        {
            get;
            set;
        }

        /// <summary>
        /// Кол-во экспертов
        /// </summary>
        private List<IdCountItem> EX
        {
            get;
            set;
        }

        /// <summary>
        /// Кол-во ППЭ
        /// </summary>
        private List<IdCountItem> ST
        {
            get;
            set;
        }

        /// <summary>
        /// Кол-во экзаменов
        /// </summary>
        private List<IdCountItem> Exams
        {
            get;
            set;
        }

        /// <summary>
        /// Кол-во назначений ППЭ на экзамены
        /// </summary>
        private List<IdCountItem> SE
        {
            get;
            set;
        }

        /// <summary>
        /// Кол-во спланированных участников
        /// </summary>
        private List<IdCountItem> PEOS
        {
            get;
            set;
        }

        /// <summary>
        /// Кол-во спланированных организаторов
        /// </summary>
        private List<IdCountItem> SWOE
        {
            get;
            set;
        }

        /// <summary>
        /// Кол-во спланированных аудиторий
        /// </summary>
        private List<IdCountItem> SEA
        {
            get;
            set;
        }

		/// <summary>
		/// Конструктор
		/// </summary>
		public MoyoAteBuilder(MainTreeType sender, MainTreeType reciever, ExportSettings settings)
            : base(sender, reciever, settings)
		{
            // GetHeader fills Header once and then reuses it. Its entities are the same objects
            // that BuildExportPreview updates in place and returns.
            Header = new List<ExportAbstractEntity>();
            // The cache checks read an empty count list as not yet loaded, so every list starts
            // empty here. When a query runs, its result replaces the list rather than being
            // appended to it.
            SCH = new List<IdCountItem>();
            PT = new List<IdCountItem>();
            SW = new List<IdCountItem>();
            EX = new List<IdCountItem>();
            ST = new List<IdCountItem>();
            Exams = new List<IdCountItem>();
            SE = new List<IdCountItem>();
            PEOS = new List<IdCountItem>();
            SWOE = new List<IdCountItem>();
            SEA = new List<IdCountItem>();
		}

        /// <summary>
        /// Построить данные для дерева предварительного просмотра
        /// </summary>
        /// <param name="settings">Настройки экспорта</param>
        public override List<ExportAbstractEntity> BuildExportPreview(ExportSettings settings)
        {
            // The header is loaded before the counts because the loop below writes the counts onto
            // these entities. After the first call GetHeader returns the cached Header list, so
            // the same objects are overwritten on every call.
            var header = GetHeader();
            // Each Get method that takes settings compares it with the Settings property. Settings
            // still holds the previous call's options because it is assigned only after all counts
            // are fetched. Moving that assignment above these calls would make every comparison
            // equal, and counts would stay stale after an option change.
            var schData = GetSCH(settings);
            var ptData = GetPT(settings);
            var stData = GetST(settings);
            var swData = GetSW(settings);
            var examsData = GetExams(settings);
            var seData = GetSE(settings);
            var peosData = GetPEOS(settings);
            var swoeData = GetSWOE(settings);
            var seaData = GetSEA(settings);

            // GetEX skips its query when either side is School, and EX is filled only past that
            // check.
            var exData = GetEX(settings);

            // Each header row is one government and area pair. The sums below therefore take
            // entries matching both the row's government ID and its area code, plus entries with
            // area code 0.
            foreach (var item in header)
            {
                // OyCount comes from the school list, and each other property maps to exactly one
                // list, for example PPECount from stData and AuditoriumPlannedCount from seaData.
                // A list returned empty gives 0 for that count on every row.
                item.OyCount = GetIdCountItemSum(schData, item);
                item.ParticipantCount = GetIdCountItemSum(ptData, item);
                item.PPECount = GetIdCountItemSum(stData, item);
                item.WorkerCount = GetIdCountItemSum(swData, item);
                item.ExamPlannedCount = GetIdCountItemSum(examsData, item);
                item.PPEPlannedCount = GetIdCountItemSum(seData, item);
                item.ParticipantPlannedCount = GetIdCountItemSum(peosData, item);
                item.WorkerPlannedCount = GetIdCountItemSum(swoeData, item);
                item.AuditoriumPlannedCount = GetIdCountItemSum(seaData, item);

                item.ExpertCount = GetIdCountItemSum(exData, item);
            }

            // && binds tighter than ||. Rows are preselected when the sender is OY, or when
            // an MSU sends to the region.
            if (Sender == MainTreeType.School || Sender == MainTreeType.Moyo && Reciever == MainTreeType.Region)
            {
                foreach (var item in header)
                {
                    // Within this class Choose is only ever set to true, never back to false. Rows
                    // marked here therefore stay marked on later calls that reuse the cached
                    // header.
                    item.Choose = true;
                }
            }
            // Storing settings only after the Get calls makes it the baseline that the next call's
            // cache checks compare against.
            Settings = settings;
            // The returned list is the Header instance itself, so a caller that changes it also
            // changes the cache.
            return header;
        }

        /// <summary>
        /// Подсчет кол-ва для id
        /// </summary>
        /// <param name="items">Список кол-в по id</param>
        /// <param name="exportItem">Элемент для которого подсчитать</param>
        /// <returns></returns>
        private int GetIdCountItemSum(IEnumerable<IdCountItem> items, ExportAbstractEntity exportItem)
        {
            // Sums ItemsCount over entries with the row's government Id whose AteCode equals the
            // row's Ate or is 0. Code 0 is what the ST, SW and region-sender EX queries produce
            // through COALESCE for records without an area. Example: entries (Id, 5, 3), (Id, 7,
            // 1), (Id, 0, 2) give the area 5 row 3 + 2 = 5 and the area 7 row 1 + 2 = 3. An
            // area-less record is thus added to every area row of its government, and no match
            // gives 0.
            return items.Where(c => c.Id == exportItem.Id).Where(c => c.AteCode == exportItem.Ate || c.AteCode == 0).Sum(c => c.ItemsCount);
        }

        /// <summary>
        /// Получить данные для заголовка
        /// </summary>
        /// <returns></returns>
        private List<ExportAbstractEntity> GetHeader()
        {
            // ухищрения для ускорения подсчетов 
            // кэширование хитрую конструкцию собирать только один раз за сессию
			if (Header.Count > 0)
				return Header;

			// Produces one row per government and area pair. Each government is joined to its
			// schools and their areas, and GROUP BY collapses the school rows, so several schools
			// in one area yield a single row. The LEFT JOINs keep governments without schools,
			// with a null area. LastExportDate is the latest journal ExportDate for that
			// government where ReceiverType equals the receiver's enum value, or null if none.
			// Only governments with DeleteType 0 are kept, ordered by government code.
			var sqltext = string.Format(@"
                SELECT 
                    g.GovernmentID AS Id,
                    g.GovernmentCode AS Code,
                    g.GovernmentName AS Name,
                    a.AreaID AS AreaId,
                    a.AreaCode AS Ate,
                    t.LastExportDate AS LastExportDate
                FROM rbd_Governments g
                    {0}
                    LEFT JOIN rbd_Schools s on s.GovernmentID = g.GovernmentID
                    LEFT JOIN rbd_Areas a ON a.AreaID = s.AreaFK
                    LEFT JOIN 
                    (
                        SELECT MAX(ExportDate) AS LastExportDate, ReceiverId
                        FROM rbd_ExportJournal
                        WHERE ReceiverType = {2}
                        GROUP BY ReceiverId
                    ) t ON t.ReceiverId = g.GovernmentID                   
                WHERE g.DeleteType = 0 {1}
                GROUP BY     
                    g.GovernmentID,
                    g.GovernmentCode,
                    g.GovernmentName,
                    a.AreaID,
                    a.AreaCode,
                    t.LastExportDate
                ORDER BY GovernmentCode",
				Sender == MainTreeType.School ? @" JOIN rbd_Schools school ON g.GovernmentID = school.GovernmentID " : "",
				Sender == MainTreeType.School ? @" and school.SchoolID = :id " : Sender == MainTreeType.Moyo ? @" and g.GovernmentID = :id " : "",
				(int)Reciever);

			// For a School sender, {0} and {1} join schools again and keep only the government
			// owning the school bound to :id. For a Moyo sender only the government bound to :id
			// is kept, and for any other sender every government is listed. The empty id set
			// matches a query with no :examsIds parameter.
			Header = Execute<ExportAbstractEntity>(sqltext, new HashSet<int>());
            return Header;
        }

        /// <summary>
        /// Получить данные для Кол-ва школ
        /// </summary>
        /// <returns></returns>
        private IEnumerable<IdCountItem> GetSCH(ExportSettings settings)
        {
            // ухищрения для ускорения подсчетов 
            // кэширование хитрую конструкцию собирать только один раз за сессию
            if (Reciever == MainTreeType.School)
                return SCH;

            // Reuses SCH only when it has rows and all eight options that shape the query below
            // match the previous Settings. ExportPlanning is not compared because nothing below
            // reads it. Settings is dereferenced only when SCH already holds rows from an earlier
            // call. A query that returned no rows leaves SCH empty, so it is rerun on the next
            // call.
            if (SCH.Count > 0
                && Settings.ExportPpe == settings.ExportPpe
                && Settings.ExportExperts == settings.ExportExperts
                && Settings.ExportWorkers == settings.ExportWorkers
                && Settings.ExportParticipants == settings.ExportParticipants
                && Settings.ExportedExamsIds.IsCollectionsEquals(settings.ExportedExamsIds)
                && Settings.ExportParticipantsPlanning == settings.ExportParticipantsPlanning
                && Settings.ExportAuditoriumsPlanning == settings.ExportAuditoriumsPlanning
                && Settings.ExportPpeWorkersPlanning == settings.ExportPpeWorkersPlanning)
                return SCH;

            // Counts distinct school IDs per government and area code. The subquery c1 is a UNION
            // of (government, area, school) triples. It starts with every school under its own
            // government and area and is extended by each enabled option. UNION drops duplicate
            // triples, and COUNT DISTINCT makes a school reached through several branches count
            // once per government and area.
            var sqlText = @"
                /* Кол-во школ */
                 SELECT g.GovernmentID as Id, 
                    a.AreaCode as AteCode,
                    COUNT(DISTINCT CAST(c1.SCH AS VARCHAR(38))) as ItemsCount
                 FROM                 
                 rbd_Governments g JOIN (";

            // first records that a SELECT is already in c1, so each later branch prefixes UNION.
            // The schools SELECT is always present, so every optional branch in this method is
            // joined with UNION.
            bool first = false;
            sqlText += @"SELECT 
                            s.GovernmentID, 
                            s.AreaFK as AreaID,
                            s.SchoolID as SCH
                        FROM rbd_Schools s";
            first = true;

            if (settings.ExportPpe)
            {
                if (first)
                    sqlText += @" UNION ";

                // Adds the school each station points to through SchoolFK. The government and area
                // come from the station row rather than the school row.
                sqlText += @"                        
                        SELECT 
                            st.GovernmentID, 
                            st.AreaID as AreaID,
                            st.SchoolFK as SCH
                        FROM 
                            rbd_Stations st
                        WHERE st.SchoolFK IS NOT NULL";
                first = true;
            }

            if (settings.ExportExperts)
            {
                if (first)
                    sqlText += @" UNION ";

                // Adds each expert's school under that school's government and area. Experts
                // without a school are left out.
                sqlText += @"                        
                        SELECT 
                            s.GovernmentID, 
                            s.AreaFK as AreaID,
                            ex.SchoolID as SCH
                        FROM 
                            rbd_Experts ex
                            JOIN rbd_Schools s ON ex.SchoolID = s.SchoolID
                        WHERE ex.SchoolID IS NOT NULL";
                first = true;
            }

            if (settings.ExportParticipants)
            {
                if (first)
                    sqlText += @" UNION ";

                // Adds schools linked to participants through rbd_SchoolParticipant, filed under
                // the government and area of each participant's registration school. A linked
                // school therefore counts toward the registering school's government.
                // ExcludeBlockedParticipantsQuery's text is placed after WHERE 1=1.
                sqlText += string.Format(@"
                        SELECT 
                            s.GovernmentID, 
                            s.AreaFK as AreaID,
                            sp.SchoolID as SCH
                        FROM rbd_Participants p
                            JOIN rbd_SchoolParticipant sp ON p.ParticipantID = sp.ParticipantID		
                            JOIN rbd_Schools s ON p.SchoolRegistration = s.SchoolID 
                        WHERE 1=1 {0}", ExcludeBlockedParticipantsQuery());                                                                                             
                first = true;

                // For a region to MSU export, schools are also counted from the other side of
                // each link: the registration school through participant-school links, and the
                // registration school of a participant's double.
                if(Sender == MainTreeType.Region && Reciever == MainTreeType.Moyo)
                {
                    sqlText += @" 
                        UNION
                        SELECT 
                            s.GovernmentID,
                            s.AreaFK as AreaID,
                            p.SchoolRegistration as SCH
                        FROM rbd_SchoolParticipant sp
                            JOIN rbd_Participants p ON p.ParticipantID = sp.ParticipantID        
                            JOIN rbd_Schools s ON sp.SchoolID = s.SchoolID
                        UNION
	                    SELECT 
                            s.GovernmentID, 
                            s.AreaFK as AreaID,
                            pd.SchoolRegistration as SCH
                        FROM rbd_Participants p
		                    JOIN rbd_Participants pd ON p.ParticipantDouble = pd.ParticipantID    
		                    JOIN rbd_Schools s ON p.SchoolRegistration = s.SchoolID 
                        WHERE p.ParticipantDouble IS NOT NULL";
                }
            }

            // When ExportPpeWorkersPlanning is off, the two station-link SELECTs below keep only
            // links with WorkerType 0, and in the third SELECT both links must have that type.
            // Links of other types therefore reach this count only when worker planning is
            // exported.
            if (settings.ExportWorkers)
            {
                if (first)
                    sqlText += " UNION ";

                // There are three worker sources. First, a worker's own school, under the worker's
                // government and the school's area. Second, a worker's school, under the
                // government and area of each station the worker is linked to. Third, the host
                // school of every station a worker is on, under the government of each station
                // that worker is on. Example: a worker linked to stations A and B adds B's host
                // school to A's government, A's host school to B's government, and each host
                // school to its own station's government.
                sqlText += string.Format(@"                        
                        SELECT 
                            sw.GovernmentID, 
                            s.AreaFK as AreaID,
                            sw.SchoolID as SCH
                        FROM 
                            rbd_StationWorkers sw
                            JOIN rbd_Schools s ON sw.SchoolID = s.SchoolID
                        WHERE sw.GovernmentID IS NOT NULL AND sw.SchoolID IS NOT NULL
                        UNION
                        SELECT
							s.GovernmentID,
                            s.AreaID as AreaID,
                            w.SchoolID                           
                        FROM rbd_StationWorkerOnStation swos
							JOIN rbd_Stations s ON swos.StationID = s.StationID
                            JOIN rbd_StationWorkers w ON swos.StationWorkerId = w.StationWorkerID 
                        WHERE w.SchoolID IS NOT NULL {0}
                        UNION
                        SELECT
                            s.GovernmentID,
                            s.AreaID as AreaID,
                            s1.SchoolFK as SCH
                        FROM rbd_StationWorkerOnStation swos
	                        JOIN rbd_Stations s ON swos.StationID = s.StationID
                            JOIN rbd_StationWorkers w ON swos.StationWorkerId = w.StationWorkerID                         
	                        JOIN rbd_StationWorkerOnStation swos1 ON w.StationWorkerID = swos1.StationWorkerId						
	                        JOIN rbd_Stations s1 ON swos1.StationID = s1.StationID
                        WHERE s1.SchoolFK IS NOT NULL {1}",
					!settings.ExportPpeWorkersPlanning ? "AND swos.WorkerType = 0" : "",
					!settings.ExportPpeWorkersPlanning ? "AND swos.WorkerType = 0 AND swos1.WorkerType = 0" : "");

                first = true;
            }

            if (settings.ExportParticipantsPlanning)
            {
                if (first)
                    sqlText += " UNION ";

                // Adds the host school of each station where a participant has a planned exam
                // seat, under the government and area of the participant's registration school.
                // Participants with a ParticipantDouble set are skipped. The exam filter is
                // se.ExamGlobalID IN (:examsIds) when ids were chosen, otherwise 1=1 so every exam
                // passes. The inner join to dat_Exams drops seats whose exam has no row there.
                sqlText += string.Format(@"                        
                        SELECT
                            sk.GovernmentID,
                            sk.AreaFK as AreaID,
                            st.SchoolFK as SCH
                        FROM rbd_ParticipantsExamsOnStation peos
                            JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                            JOIN rbd_Participants p ON p.ParticipantID = pe.ParticipantID
                            JOIN rbd_Schools sk ON sk.SchoolID = p.SchoolRegistration
                            JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID
                            JOIN dat_Exams ex ON ex.ExamGlobalID = se.ExamGlobalID
                            JOIN rbd_Stations st ON st.StationID = se.StationID    
                        WHERE p.ParticipantDouble IS NULL AND st.SchoolFK IS NOT NULL AND {0} {1} {2}",
                    settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1", 
                    GetAdditionalWaveFilter(),
                    ExcludeBlockedParticipantsQuery());

                first = true;

                // For region to MSU, planned participant seats are counted under both the
                // station's government and the government of linked schools.
                if (Sender == MainTreeType.Region && Reciever == MainTreeType.Moyo)
                {
                    sqlText += string.Format(@"
                        UNION
                        SELECT
                            st.GovernmentID,
                            st.AreaID as AreaID,
                            sk.SchoolID as SCH
                        FROM rbd_ParticipantsExamsOnStation peos
                            JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                            JOIN rbd_Participants p ON p.ParticipantID = pe.ParticipantID
                            JOIN rbd_Schools sk ON sk.SchoolID = p.SchoolRegistration
                            JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID
                            JOIN rbd_Stations st ON st.StationID = se.StationID  
                        WHERE p.ParticipantDouble IS NULL AND sk.SchoolID IS NOT NULL AND {0}
                        UNION
                        SELECT
                            s.GovernmentID,
                            s.AreaFK as AreaID,
                            st.SchoolFK as SCH                            
                        FROM rbd_ParticipantsExamsOnStation peos
                            JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID
                            JOIN rbd_Stations st ON st.StationID = se.StationID
                            JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                            JOIN rbd_Participants p ON p.ParticipantID = pe.ParticipantID
                            JOIN rbd_SchoolParticipant sp ON sp.ParticipantID = p.ParticipantID
                            JOIN rbd_Schools s ON s.SchoolID = sp.SchoolID                           
                        WHERE p.ParticipantDouble IS NULL AND st.SchoolFK IS NOT NULL AND {0}", settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1");
                }
            }

            if (settings.ExportPpeWorkersPlanning)
            {
                if (first)
                    sqlText += " UNION ";

                // Adds the school of each worker planned for a station exam, under the worker's
                // government and the school's area. The StationsExams and Stations joins carry the
                // exam filter, so only assignments for selected exams are kept.
                sqlText += string.Format(@"                        
                        SELECT
                            w.GovernmentID,
                            sc.AreaFK as AreaID,
                            w.SchoolID as SCH
                        FROM rbd_StationWorkerOnExam swoe
                            JOIN rbd_StationsExams se ON se.StationsExamsID = swoe.StationsExamsID
	                        JOIN rbd_Stations s ON se.StationID = s.StationID
                            JOIN rbd_StationWorkers w ON swoe.StationWorkerId = w.StationWorkerID 
                            JOIN rbd_Schools sc ON sc.SchoolID = w.SchoolID
		                WHERE w.GovernmentID IS NOT NULL AND w.SchoolID IS NOT NULL AND {0}", settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1");
                first = true;

                if (Sender == MainTreeType.Region && Reciever == MainTreeType.Moyo)
                {
                    // For region to MSU, the host school of a planned station is also counted
                    // under the station's own government.
                    sqlText += string.Format(@"
                        UNION
                        SELECT
                            s.GovernmentID,
                            s.AreaID as AreaID,
                            s.SchoolFK as SCH
                        FROM rbd_StationWorkerOnExam swoe
                            JOIN rbd_StationsExams se ON se.StationsExamsID = swoe.StationsExamsID
							JOIN rbd_Stations s ON se.StationID = s.StationID
                            JOIN rbd_StationWorkers w ON swoe.StationWorkerId = w.StationWorkerID    
                        WHERE s.SchoolFK IS NOT NULL AND {0}", settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1");
                }
            }

            if (settings.ExportAuditoriumsPlanning)
            {
                if (first)
                    sqlText += " UNION ";

                // Adds the host school of each station with a planned auditorium for an exam,
                // under the station's government and area. This is the last branch, so it does not
                // need to set first.
                sqlText += string.Format(@"
                    /* Спланированные аудитории - их ППЭ */
                    SELECT 
                        st.GovernmentID,
                        st.AreaID as AreaID,
                        st.SchoolFK as SCH
                    FROM rbd_StationExamAuditory sea
	                    JOIN rbd_Stations st ON sea.StationID = st.StationID
                        JOIN rbd_StationsExams se ON sea.StationsExamsID = se.StationsExamsID
                    WHERE st.SchoolFK IS NOT NULL AND {0}", settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1");
            }

            // Closes c1 and joins it back to governments. The inner JOIN to rbd_Schools drops
            // triples whose ID has no school row. The inner JOIN to rbd_Areas drops triples with a
            // null or unknown area. {0} and {1} are filled by the string.Format below over the
            // whole text, so the fragments appended above must contain no other braces.
            sqlText += @"
                ) as c1
                    ON g.GovernmentID = c1.GovernmentID                 
                {0}
                JOIN rbd_Schools s ON s.SchoolID = c1.SCH
                JOIN rbd_Areas a ON a.AreaID = c1.AreaID
                WHERE g.DeleteType = 0 {1}
                GROUP BY g.GovernmentID, a.AreaCode";
            // For a School sender the result is narrowed to the government of the school bound to
            // :id. For a Moyo sender it is narrowed to the government bound to :id and to schools
            // whose DeleteType is not 10. Any other sender adds no filter, so every government
            // appears.
            var sql = string.Format(sqlText,
                Sender == MainTreeType.School ? @" JOIN rbd_Schools school ON g.GovernmentID = school.GovernmentID " : "",
                Sender == MainTreeType.School ? @" AND school.SchoolID = :id " : Sender == MainTreeType.Moyo ? @" AND g.GovernmentID = :id AND s.DeleteType != 10 " : "");

            // The result replaces SCH and becomes the cache checked on the next call.
            SCH = Execute<IdCountItem>(sql, settings.ExportedExamsIds);
            return SCH;
        }

        /// <summary>
        /// Получить данные для Кол-ва ППЭ
        /// </summary>
        /// <returns></returns>
        private IEnumerable<IdCountItem> GetST(ExportSettings settings)
        {
            // ухищрения для ускорения подсчетов 
            // кэширование хитрую конструкцию собирать только один раз за сессию
            if (ST.Count > 0
                && Settings.ExportPpe == settings.ExportPpe
                && Settings.ExportWorkers == settings.ExportWorkers
                && Settings.ExportedExamsIds.IsCollectionsEquals(settings.ExportedExamsIds)
                && Settings.ExportPlanning == settings.ExportPlanning
                && Settings.ExportParticipantsPlanning == settings.ExportParticipantsPlanning
                && Settings.ExportAuditoriumsPlanning == settings.ExportAuditoriumsPlanning
                && Settings.ExportPpeWorkersPlanning == settings.ExportPpeWorkersPlanning)
                return ST;

            // With none of the six station-related options on, c1 would have no SELECT. The method
            // instead returns an emptied list, dropping counts left from an earlier call, and the
            // empty list forces a query once an option is switched back on.
            if (!settings.ExportPpe && !settings.ExportPlanning && !settings.ExportParticipantsPlanning
                && !settings.ExportAuditoriumsPlanning && !settings.ExportPpeWorkersPlanning && !settings.ExportWorkers)
            {
                ST.Clear();
                return ST;
            }

            // Counts distinct station IDs per government and area code. A missing area becomes
            // AteCode 0, so area-less rows kept by the LEFT JOIN below are added by
            // GetIdCountItemSum to every area row of their government.
            var sqlText = @"
                /* Кол-во ППЭ */
                 SELECT g.GovernmentID as Id,
                    COALESCE(a.AreaCode, 0) as AteCode,
                    COUNT(DISTINCT CAST(c1.ST AS VARCHAR(38))) as ItemsCount
                 FROM                 
                 rbd_Governments g JOIN (";

            // first starts false here because the all-stations SELECT is optional. It tells each
            // later branch whether UNION must precede its SELECT.
            bool first = false;

            if (settings.ExportPpe)
            {
                first = true;
                sqlText += @"
                        SELECT 
                            s.GovernmentID, 
                            s.AreaID,
                            s.StationID as ST
                        FROM rbd_Stations s";
            }

            if (settings.ExportWorkers)
            {
                if (first)
                    sqlText += " UNION ";

                first = true;
                // The first SELECT files each station a worker is linked to under the worker's
                // government, with a null area that becomes AteCode 0. The second SELECT files
                // every station of a worker under the government and area of each station that
                // worker is linked to. When ExportPpeWorkersPlanning is off, {0} and {1} limit the
                // links to WorkerType 0. When it is on, the second SELECT has no WHERE at all.
                sqlText += string.Format(@"                        
                        SELECT 
                            sw.GovernmentID, 
                            null as AreaID,
                            swos.StationId as ST
                        FROM rbd_StationWorkerOnStation swos 
                        JOIN rbd_StationWorkers sw ON swos.StationWorkerId = sw.StationWorkerId
                        WHERE sw.GovernmentID IS NOT NULL {0}
                        UNION
                        SELECT
                            s.GovernmentID,
                            s.AreaID,
                            swos1.StationId as ST
                        FROM rbd_StationWorkerOnStation swos
							JOIN rbd_Stations s ON swos.StationID = s.StationID
                            JOIN rbd_StationWorkers w ON swos.StationWorkerId = w.StationWorkerID                         
							JOIN rbd_StationWorkerOnStation swos1 ON w.StationWorkerID = swos1.StationWorkerId
                        {1}",
				!settings.ExportPpeWorkersPlanning ? " AND swos.WorkerType = 0" : "",
				!settings.ExportPpeWorkersPlanning ? "WHERE swos.WorkerType = 0 AND swos1.WorkerType = 0" : "");
            }

            if (settings.ExportParticipantsPlanning)
            {
                if (first)
                    sqlText += " UNION ";

                first = true;

                // Adds the station of each planned participant seat under the registration
                // school's government and area. Participants with a ParticipantDouble are skipped,
                // and the exam, wave and blocked-participant filters apply.
                sqlText += string.Format(@"
                        SELECT
                            sk.GovernmentID,
                            sk.AreaFK as AreaID,
                            se.StationID as ST
                        FROM rbd_ParticipantsExamsOnStation peos
                            JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                            JOIN rbd_Participants p ON p.ParticipantID = pe.ParticipantID
                            JOIN rbd_Schools sk ON sk.SchoolID = p.SchoolRegistration
                            JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID                            
                            JOIN dat_Exams ex ON ex.ExamGlobalID = se.ExamGlobalID                            
                        WHERE p.ParticipantDouble IS NULL AND {0} {1} {2}",
                   settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1", 
                   GetAdditionalWaveFilter(),
                   ExcludeBlockedParticipantsQuery());

                if (Sender == MainTreeType.Region && Reciever == MainTreeType.Moyo)
                {
                    sqlText += string.Format(@"
                        UNION
                        SELECT
                            st.GovernmentID,
                            st.AreaID,
                            st.StationID as ST
                        FROM rbd_ParticipantsExamsOnStation peos
                            JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                            JOIN rbd_Participants p ON p.ParticipantID = pe.ParticipantID
                            JOIN rbd_Schools sk ON sk.SchoolID = p.SchoolRegistration
                            JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID
                            JOIN rbd_Stations st ON st.StationID = se.StationID
                        WHERE p.ParticipantDouble IS NULL AND {0}
                        UNION
                        SELECT
                            s.GovernmentID,
                            s.AreaFK as AreaID,
                            se.StationID as ST
                        FROM rbd_ParticipantsExamsOnStation peos
                            JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID
                            JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                            JOIN rbd_Participants p ON p.ParticipantID = pe.ParticipantID
                            JOIN rbd_SchoolParticipant sp ON sp.ParticipantID = p.ParticipantID
                            JOIN rbd_Schools s ON s.SchoolID = sp.SchoolID
                        WHERE p.ParticipantDouble IS NULL AND {0}", settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1");
                }
            }

            if (settings.ExportPpeWorkersPlanning)
            {
                if (first)
                    sqlText += " UNION ";

                first = true;

                // Adds each station with planned workers under the worker's government, with a
                // null area that becomes AteCode 0.
                sqlText += string.Format(@"
                        SELECT
                            w.GovernmentID,
                            null as AreaID,
                            swoe.StationId as ST
                        FROM rbd_StationWorkerOnExam swoe
                            JOIN rbd_StationsExams se ON se.StationsExamsID = swoe.StationsExamsID
	                        JOIN rbd_Stations s ON se.StationID = s.StationID                            
                            JOIN rbd_StationWorkers w ON swoe.StationWorkerId = w.StationWorkerID 
		                WHERE w.GovernmentID IS NOT NULL AND {0}", settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1");

                if (Sender == MainTreeType.Region && Reciever == MainTreeType.Moyo)
                {
                    // For region to Moyo, the same stations are also filed under their own
                    // government and area, with only the exam filter applied.
                    sqlText += string.Format(@"
                        UNION
                        SELECT
                            s.GovernmentID,
                            s.AreaID,
                            swoe.StationId as ST
                        FROM rbd_StationWorkerOnExam swoe            
                            JOIN rbd_StationsExams se ON se.StationsExamsID = swoe.StationsExamsID
	                        JOIN rbd_Stations s ON se.StationID = s.StationID                            
		                WHERE {0}", settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1");
                }
            }

            if (settings.ExportPlanning)
            {
                if (first)
                    sqlText += " UNION ";

                first = true;

                // Adds stations appointed to exams with IsAutoAppoint = 0, under the station's
                // government and area.
                sqlText += string.Format(@"
                        SELECT
                            s.GovernmentID,
                            s.AreaID,
                            se.StationID AS ST
                        FROM rbd_StationsExams se
                            JOIN rbd_Stations s ON se.StationID = s.StationID
                        WHERE se.IsAutoAppoint = 0 AND {0}", settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1");
            }

            if(settings.ExportAuditoriumsPlanning)
            {
                if (first)
                    sqlText += " UNION ";

                // Adds stations that hold planned auditoriums for a selected exam. As the last
                // branch, it leaves first unchanged.
                sqlText += string.Format(@"
                        SELECT
                            s.GovernmentID,
                            s.AreaID,
                            se.StationID AS ST
                        FROM rbd_StationExamAuditory sea
                            JOIN rbd_StationsExams se ON se.StationsExamsID = sea.StationsExamsID
                            JOIN rbd_Stations s ON se.StationID = s.StationID                            
                        WHERE {0}", settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1");

            }

            // The inner JOIN to rbd_Stations drops IDs with no station row and provides s for the
            // Moyo filter below, which excludes stations with DeleteType 10. The LEFT JOIN to
            // rbd_Areas keeps area-less rows for the COALESCE above.
            sqlText += @"
                ) as c1
                    ON g.GovernmentID = c1.GovernmentID                 
                {0}
                JOIN rbd_Stations s ON s.StationID = c1.ST
                LEFT JOIN rbd_Areas a ON a.AreaID = c1.AreaID
                WHERE g.DeleteType = 0 {1}
                GROUP BY g.GovernmentID, a.AreaCode";
            // As in GetSCH, a School sender joins schools to reach the government of the school
            // bound to :id. Only a Moyo sender adds the DeleteType check on stations.
            var sql = string.Format(sqlText,
                Sender == MainTreeType.School ? @" JOIN rbd_Schools school ON g.GovernmentID = school.GovernmentID " : "",
                Sender == MainTreeType.School ? @" and school.SchoolID = :id " : Sender == MainTreeType.Moyo ? @" and g.GovernmentID = :id AND s.DeleteType != 10 " : "");

            ST = Execute<IdCountItem>(sql, settings.ExportedExamsIds);
            return ST;
        }

        /// <summary>
        /// Получить данные для Кол-ва участников
        /// </summary>
        /// <returns></returns>
        private IEnumerable<IdCountItem> GetPT(ExportSettings settings)
        {
            // ухищрения для ускорения подсчетов 
            // кэширование хитрую конструкцию собирать только один раз за сессию
            if (PT.Count > 0
                && Settings.ExportedExamsIds.IsCollectionsEquals(settings.ExportedExamsIds)
                && Settings.ExportParticipants == settings.ExportParticipants
                && Settings.ExportParticipantsPlanning == settings.ExportParticipantsPlanning)
                return PT;

            // With both participant options off there is nothing to count, so PT is emptied and
            // every row gets 0 participants.
            if (!settings.ExportParticipants && !settings.ExportParticipantsPlanning)
            {
                PT.Clear();
                return PT;
            }

            // Counts distinct participant IDs per government and area code. Participants come from
            // their registration school and, when enabled, from planned exam seats.
            var sqlText = @"
                /* Кол-во участников */
                 SELECT g.GovernmentID as Id, 
                    a.AreaCode as AteCode,
                    COUNT(DISTINCT CAST(c1.PT AS VARCHAR(38))) as ItemsCount
                 FROM                 
                 rbd_Governments g JOIN (";

            if (settings.ExportParticipants)
            {                
                // Doubles are dropped only when exporting to the region. For other receivers, rows with
                // DeleteType 15 or 33 are dropped instead.
                sqlText += string.Format(@"                        
                        SELECT 
                            s.GovernmentID, 
                            s.AreaFK as AreaID,
                            p.ParticipantID as PT
                        FROM rbd_Participants p 
                            JOIN rbd_Schools s ON p.SchoolRegistration = s.SchoolID 
                        WHERE 1=1 {0} {1} {2}",
					Reciever == MainTreeType.Region ? "AND p.ParticipantDouble IS NULL" : "",
					ExcludeBlockedParticipantsQuery(),
					Reciever != MainTreeType.Region ? "AND p.DeleteType not in (15,33)" : "");

                // For region to Moyo, participants linked to a school through
                // rbd_SchoolParticipant are counted under that school's government. A
                // participant's double is counted under the government of the participant's
                // registration school.
                if (Sender == MainTreeType.Region && Reciever == MainTreeType.Moyo)
                {
                    sqlText += @"                        
                        UNION
                        SELECT 
                            s.GovernmentID, 
                            s.AreaFK,
                            sp.ParticipantID as PT
                        FROM rbd_SchoolParticipant sp        
                        JOIN rbd_Schools s ON sp.SchoolID = s.SchoolID
                        UNION
	                    SELECT 
                            s.GovernmentID, 
                            s.AreaFK,
                            pd.ParticipantID as PT
                        FROM rbd_Participants p
		                    JOIN rbd_Participants pd ON p.ParticipantDouble = pd.ParticipantID    
		                    JOIN rbd_Schools s ON p.SchoolRegistration = s.SchoolID 
                        WHERE p.ParticipantDouble IS NOT NULL";
                }

                // Added whenever ExportParticipants is on. A participant with an exam at a school
                // of a different government than their registration school is also counted under
                // the exam school's government and area.
                sqlText += @"                        
                        UNION
                        SELECT 
                            s.GovernmentID, 
                            s.AreaFK, 
                            p.ParticipantID as PT
                        FROM rbd_ParticipantsExamsOnSchool peosc
                        JOIN rbd_Schools s ON s.SchoolID = peosc.SchoolID
                        JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peosc.ParticipantsExamsID
                        JOIN rbd_Participants p ON p.ParticipantID = pe.ParticipantID
                        JOIN rbd_Schools s_p ON s_p.SchoolID = p.SchoolRegistration
                        WHERE s.GovernmentID != s_p.GovernmentID";
            }

            if (settings.ExportParticipantsPlanning)
            {
                // UNION is needed only when the ExportParticipants SELECT is already in c1.
                if (settings.ExportParticipants)
                    sqlText += " UNION ";

                // Planned seats are filed under the registration school's government but the
                // station's area. A participant seated in another area therefore appears in the
                // row for the station's area under their own government.
                sqlText += string.Format(@"
                        SELECT 
                            s.GovernmentID, 
                            st.AreaID,
                            pe.ParticipantID as PT
                        FROM 
                            rbd_ParticipantsExamsOnStation peos
                            JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                            JOIN rbd_Participants p ON pe.ParticipantID = p.ParticipantID
                            JOIN rbd_Schools s ON p.SchoolRegistration = s.SchoolID                            
                            JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID
                            JOIN rbd_Stations st ON st.StationID = se.StationID
                            JOIN dat_Exams ex ON ex.ExamGlobalID = se.ExamGlobalID
                        WHERE p.ParticipantDouble IS NULL AND {0} {1} {2}",
                   settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1", 
                   GetAdditionalWaveFilter(),
                   ExcludeBlockedParticipantsQuery());
                 

                if (Sender == MainTreeType.Region && Reciever == MainTreeType.Moyo)
                {
                    // For region to Moyo, planned participants are also counted under the
                    // station's government and area, and under each linked school's government
                    // paired with the station's area.
                    sqlText += string.Format(@"
                        UNION
                        SELECT
                            st.GovernmentID,
                            st.AreaID,
                            pe.ParticipantID
                        FROM rbd_ParticipantsExamsOnStation peos
                            JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                            JOIN rbd_Participants p ON p.ParticipantID = pe.ParticipantID
                            JOIN rbd_Schools sk ON sk.SchoolID = p.SchoolRegistration
                            JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID
                            JOIN rbd_Stations st ON st.StationID = se.StationID    
                        WHERE p.ParticipantDouble IS NULL AND {0}
                        UNION
                        SELECT
                            s.GovernmentID,
                            st.AreaID,
                            p.ParticipantID
                        FROM rbd_ParticipantsExamsOnStation peos
                            JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID
                            JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                            JOIN rbd_Participants p ON p.ParticipantID = pe.ParticipantID
                            JOIN rbd_SchoolParticipant sp ON sp.ParticipantID = p.ParticipantID
                            JOIN rbd_Schools s ON s.SchoolID = sp.SchoolID
                            JOIN rbd_Stations st ON st.StationID = se.StationID
                        WHERE p.ParticipantDouble IS NULL AND {0}", settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1");
                }
            }

            // Joining rbd_Participants on c1.PT drops IDs with no participant row and provides p
            // for the Moyo filter, which excludes participants with DeleteType 10. The inner JOIN
            // to rbd_Areas drops rows without an area.
            sqlText += @"
                ) as c1
                    ON g.GovernmentID = c1.GovernmentID                 
                {0}
                JOIN rbd_Participants p ON p.ParticipantID = c1.PT
                JOIN rbd_Areas a ON a.AreaID = c1.AreaID
                WHERE g.DeleteType = 0 {1}
                GROUP BY g.GovernmentID, a.AreaCode";
            var sql = string.Format(sqlText,
                Sender == MainTreeType.School ? @" JOIN rbd_Schools school ON g.GovernmentID = school.GovernmentID " : "",
                Sender == MainTreeType.School ? @" and school.SchoolID = :id " : Sender == MainTreeType.Moyo ? @" and g.GovernmentID = :id AND p.DeleteType != 10 "  : "");

            PT = Execute<IdCountItem>(sql, settings.ExportedExamsIds);
            return PT;
        }

        /// <summary>
        /// Получить данные для Кол-ва работников
        /// </summary>
        /// <returns></returns>
        private IEnumerable<IdCountItem> GetSW(ExportSettings settings)
        {
            // ухищрения для ускорения подсчетов 
            // кэширование хитрую конструкцию собирать только один раз за сессию
            if (SW.Count > 0
                && Settings.ExportedExamsIds.IsCollectionsEquals(settings.ExportedExamsIds)
                && Settings.ExportWorkers == settings.ExportWorkers
                && Settings.ExportPpeWorkersPlanning == settings.ExportPpeWorkersPlanning)
                return SW;

            // With neither worker option on, SW is emptied, so WorkerCount is 0 on every row.
            if (!settings.ExportWorkers && !settings.ExportPpeWorkersPlanning)
            {
                SW.Clear();
                return SW;
            }

            // Counts distinct worker IDs per government and area code. COALESCE and the LEFT JOIN
            // below keep area-less workers as AteCode 0.
            var sqlText = @"
                /* Кол-во работников */
                 SELECT g.GovernmentID as Id,
                    COALESCE(a.AreaCode, 0) as AteCode,
                    COUNT(DISTINCT CAST(c1.SW AS VARCHAR(38))) as ItemsCount
                 FROM                 
                 rbd_Governments g JOIN (";
            // first stays false only when ExportWorkers is off. In that case the planning SELECT
            // opens c1 without a UNION.
            bool first = false;

            if (settings.ExportWorkers)
            {                
                // There are three sources under the worker's own government. First, workers with
                // no school, with a null area. Second, workers with a school, in that school's
                // area. Third, workers linked to stations, in each station's area, limited to
                // WorkerType 0 links when ExportPpeWorkersPlanning is off. A worker whose school
                // is in area 5 and whose station is in area 7 therefore counts in both area rows
                // of their government.
                sqlText += string.Format(@"                        
                        SELECT 
                            w.GovernmentID, 
                            NULL as AreaID,
                            w.StationWorkerId as SW
                        FROM rbd_StationWorkers w
                        WHERE w.GovernmentID IS NOT NULL
                            and w.SchoolID is null
                        UNION
                        SELECT 
                            w.GovernmentID, 
                            sc.AreaFK,
                            w.StationWorkerId as SW
                        FROM rbd_StationWorkers w
                        JOIN rbd_Schools sc ON sc.SchoolID = w.SchoolID
                        UNION
                        SELECT
							w.GovernmentID,
                            s.AreaID,
                            w.StationWorkerId as SW                         
                        FROM rbd_StationWorkerOnStation swos
							JOIN rbd_Stations s ON swos.StationID = s.StationID
                            JOIN rbd_StationWorkers w ON swos.StationWorkerId = w.StationWorkerID 
                        WHERE w.GovernmentID IS NOT NULL {0}",
				!settings.ExportPpeWorkersPlanning ? "AND swos.WorkerType = 0" : "");                
                first = true;
            }

            if (settings.ExportPpeWorkersPlanning)
            {
                if (first)
                    sqlText += " UNION ";

                // Adds workers planned for station exams under their own government and the
                // station's area, with the exam filter.
                sqlText += string.Format(@"
                        SELECT
                            w.GovernmentID,
                            s.AreaID,
                            swoe.StationWorkerId as SW
                        FROM rbd_StationWorkerOnExam swoe
                            JOIN rbd_StationsExams se ON se.StationsExamsID = swoe.StationsExamsID
	                        JOIN rbd_Stations s ON se.StationID = s.StationID
                            JOIN rbd_StationWorkers w ON swoe.StationWorkerId = w.StationWorkerID 
		                WHERE w.GovernmentID IS NOT NULL AND {0}", settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1");

                if (Sender == MainTreeType.Region && Reciever == MainTreeType.Moyo)
                {
                    // For region to Moyo, workers are also counted under the government and area
                    // of each station they are linked to or planned on. This code runs only with
                    // ExportPpeWorkersPlanning on, so {1} is empty and station links of any
                    // WorkerType are included.
                    sqlText += string.Format(@"
                        UNION                        
                        SELECT
							s.GovernmentID,
                            s.AreaID,
                            w.StationWorkerId as SW                          
                        FROM rbd_StationWorkerOnStation swos
							JOIN rbd_Stations s ON swos.StationID = s.StationID
                            JOIN rbd_StationWorkers w ON swos.StationWorkerId = w.StationWorkerID 
                        WHERE 1=1 {1}
                        UNION
                        SELECT
                            s.GovernmentID,
                            s.AreaID,
                            swoe.StationWorkerId as SW
                        FROM rbd_StationWorkerOnExam swoe
                            JOIN rbd_StationsExams se ON se.StationsExamsID = swoe.StationsExamsID
							JOIN rbd_Stations s ON se.StationID = s.StationID
                            JOIN rbd_StationWorkers w ON swoe.StationWorkerId = w.StationWorkerID    
                        WHERE {0}",
						settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1",
						!settings.ExportPpeWorkersPlanning ? "AND swos.WorkerType = 0" : "");
                }
            }

            // The inner JOIN to rbd_StationWorkers provides sw for the Moyo filter, which excludes
            // workers with DeleteType 10. The LEFT JOIN to rbd_Areas keeps area-less rows.
            sqlText += @"
                ) as c1
                    ON g.GovernmentID = c1.GovernmentID                 
                {0}
                JOIN rbd_StationWorkers sw ON sw.StationWorkerId = c1.SW
                LEFT JOIN rbd_Areas a ON a.AreaID = c1.AreaID
                WHERE g.DeleteType = 0 {1}
                GROUP BY g.GovernmentID, a.AreaCode";
            var sql = string.Format(sqlText,
                Sender == MainTreeType.School ? @" JOIN rbd_Schools school ON g.GovernmentID = school.GovernmentID " : "",
                Sender == MainTreeType.School ? @" and school.SchoolID = :id " : Sender == MainTreeType.Moyo ? @" and g.GovernmentID = :id AND sw.DeleteType != 10 " : "");

            SW = Execute<IdCountItem>(sql, settings.ExportedExamsIds);

            return SW;
        }

        /// <summary>
        /// Получить данные для Кол-ва экспертов
        /// </summary>
        /// <returns></returns>
        private IEnumerable<IdCountItem> GetEX(ExportSettings settings)
        {
            // With a School sender or receiver no expert query runs. EX, which is assigned only
            // further down, is returned as it stands.
            if (Sender == MainTreeType.School || Reciever == MainTreeType.School)
                return EX;

            // ухищрения для ускорения подсчетов 
            // кэширование хитрую конструкцию собирать только один раз за сессию
            if (EX.Count > 0
                && Settings.ExportExperts == settings.ExportExperts)
                return EX;

            // The cache check above compares only ExportExperts, because neither expert query
            // contains an exam filter. With ExportExperts off, EX is emptied instead.
            if (!settings.ExportExperts)
            {
                EX.Clear();
                return EX;
            }

            //если SENDER = ATE, то группируем по MOYO
            if(Sender == MainTreeType.Region)
            {
                // For a region sender, experts are grouped by their school's government and area.
                // Experts tied directly to a government get area code 0 and count for all its
                // areas.
                var sqlText = @"
                /* Кол-во экспертов */
                 SELECT g.GovernmentID as Id, 
                    COALESCE(a.AreaCode, 0) as AteCode,
                    COUNT(DISTINCT CAST(c1.EX AS VARCHAR(38))) as ItemsCount
                 FROM                 
                 rbd_Governments g JOIN (      
                    SELECT 
                        s.GovernmentID, 
                        s.AreaFK as AreaID,
                        ex.ExpertID as EX
                    FROM rbd_Experts ex
                        JOIN rbd_Schools s ON s.SchoolID = ex.SchoolID                        
                    WHERE ex.SchoolID IS NOT NULL            
                    UNION
                    SELECT 
                        ex.GovernmentID, 
                        NULL as AreaID,
                        ex.ExpertID as EX
                    FROM rbd_Experts ex
                    WHERE ex.GovernmentID IS NOT NULL            
                ) as c1
                    ON g.GovernmentID = c1.GovernmentID                 
                LEFT JOIN rbd_Areas a ON a.AreaID = c1.AreaID
                WHERE g.DeleteType = 0
                GROUP BY g.GovernmentID, a.AreaCode";

                // This query has none of the sender placeholders used elsewhere, so experts are
                // counted for every government with DeleteType 0.
                EX = Execute<IdCountItem>(sqlText, settings.ExportedExamsIds);
            }
            else if(Reciever == MainTreeType.Region)
            {
                // For a non-Region sender exporting to the region, only the government bound to
                // :id is counted, and the result has no area code column.
                var sqlText = @"
                /* Кол-во экспертов */
                 SELECT g.GovernmentID as Id, COUNT(CAST(e.ExpertID AS VARCHAR(38))) as ItemsCount
                 FROM rbd_Governments g, rbd_Experts e
                 WHERE g.DeleteType = 0 AND g.GovernmentID = :id
                 GROUP BY g.GovernmentID";

                EX = Execute<IdCountItem>(sqlText, settings.ExportedExamsIds);
            }

            // When neither branch runs, EX keeps its current contents.
            return EX;
        }

        /// <summary>
        /// Получить данные для Кол-ва экзаменов
        /// </summary>
        /// <returns></returns>
        private IEnumerable<IdCountItem> GetExams(ExportSettings settings)
        {
            // ухищрения для ускорения подсчетов 
            // кэширование хитрую конструкцию собирать только один раз за сессию
            if (Sender == MainTreeType.School)
                return Exams;

            // Reuses Exams when it has rows and the exam IDs and the four planning options match
            // the previous Settings.
            if (Exams.Count > 0
                && Settings.ExportedExamsIds.IsCollectionsEquals(settings.ExportedExamsIds)
                && Settings.ExportPlanning == settings.ExportPlanning
                && Settings.ExportAuditoriumsPlanning == settings.ExportAuditoriumsPlanning
                && Settings.ExportParticipantsPlanning == settings.ExportParticipantsPlanning
                && Settings.ExportPpeWorkersPlanning == settings.ExportPpeWorkersPlanning)
                return Exams;

            // Exams are counted only with ExportPlanning on. Otherwise the list is emptied, and
            // the other planning options alone do not trigger the query.
            if (!settings.ExportPlanning)
            {
                Exams.Clear();
                return Exams;
            }

            // Counts distinct ExamGlobalID values per government and area code, starting from
            // station appointments with IsAutoAppoint = 0. The {0} in this base text is left
            // unformatted and filled by the final string.Format with the exam filter. Each
            // appended branch formats its own {0} immediately.
            var sqlText = @"
                /* Кол-во экзаменов */
                 SELECT g.GovernmentID as Id, 
                    a.AreaCode as AteCode,
                    COUNT(DISTINCT c1.Exam) as ItemsCount
                 FROM                 
                 rbd_Governments g JOIN (                         
                        SELECT
                            s.GovernmentID,
                            s.AreaID,
                            se.ExamGlobalID AS Exam
                        FROM rbd_StationsExams se
                            JOIN rbd_Stations s ON se.StationID = s.StationID
                        WHERE se.IsAutoAppoint = 0 AND {0}";
                    


            // Exams with planned participant seats are filed under the registration school's
            // government and area. For region to Moyo they are also filed under the station's
            // government and area and under each linked school's government and area.
            if (settings.ExportParticipantsPlanning)
            {
                sqlText += string.Format(@"
                        UNION
                        SELECT
                            sk.GovernmentID,
                            sk.AreaFK as AreaID,
                            se.ExamGlobalID
                        FROM rbd_ParticipantsExamsOnStation peos
                            JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                            JOIN rbd_Participants p ON p.ParticipantID = pe.ParticipantID
                            JOIN rbd_Schools sk ON sk.SchoolID = p.SchoolRegistration
                            JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID
                            JOIN dat_Exams ex ON ex.ExamGlobalID = se.ExamGlobalID
                        WHERE p.ParticipantDouble IS NULL AND {0} {1} {2}",
                   settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1",
                   GetAdditionalWaveFilter(), 
                   ExcludeBlockedParticipantsQuery());

                if (Sender == MainTreeType.Region && Reciever == MainTreeType.Moyo)
                {
                    sqlText += string.Format(@"
                        UNION
                        SELECT
                            st.GovernmentID,
                            st.AreaID,
                            se.ExamGlobalID
                        FROM rbd_ParticipantsExamsOnStation peos
                            JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                            JOIN rbd_Participants p ON p.ParticipantID = pe.ParticipantID
                            JOIN rbd_Schools sk ON sk.SchoolID = p.SchoolRegistration
                            JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID
                            JOIN rbd_Stations st ON st.StationID = se.StationID 
                        WHERE p.ParticipantDouble IS NULL AND {0}
                        UNION
                        SELECT
                            s.GovernmentID,
                            s.AreaFK,
                            se.ExamGlobalID
                        FROM rbd_ParticipantsExamsOnStation peos
                            JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID
                            JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                            JOIN rbd_Participants p ON p.ParticipantID = pe.ParticipantID
                            JOIN rbd_SchoolParticipant sp ON sp.ParticipantID = p.ParticipantID
                            JOIN rbd_Schools s ON s.SchoolID = sp.SchoolID
                        WHERE p.ParticipantDouble IS NULL AND {0}", settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1");
                }
            }

            // Exams with planned workers are filed under the worker's government and the station's
            // area. For region to Moyo they are also filed under the station's own government.
            if (settings.ExportPpeWorkersPlanning)
            {
                sqlText += string.Format(@"
                        UNION
                        SELECT
                            w.GovernmentID,
                            s.AreaID,
                            se.ExamGlobalID
                        FROM rbd_StationWorkerOnExam swoe
                            JOIN rbd_StationsExams se ON se.StationsExamsID = swoe.StationsExamsID
	                        JOIN rbd_Stations s ON se.StationID = s.StationID                            
                            JOIN rbd_StationWorkers w ON swoe.StationWorkerId = w.StationWorkerID 
		                WHERE w.GovernmentID IS NOT NULL AND {0}", settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1");

                if (Sender == MainTreeType.Region && Reciever == MainTreeType.Moyo)
                {
                    sqlText += string.Format(@"
                        UNION
                        SELECT
                            s.GovernmentID,
                            s.AreaID,
                            se.ExamGlobalID
                        FROM rbd_StationWorkerOnExam swoe
                            JOIN rbd_StationsExams se ON se.StationsExamsID = swoe.StationsExamsID
							JOIN rbd_Stations s ON se.StationID = s.StationID
                            JOIN rbd_StationWorkers w ON swoe.StationWorkerId = w.StationWorkerID
                        WHERE {0}", settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1");
                }
            }

            // Exams with planned auditoriums are filed under the station's government and area.
            if (settings.ExportAuditoriumsPlanning)
            {
                sqlText += string.Format(@"
                        UNION
                        SELECT
                            s.GovernmentID,
                            s.AreaID,
                            se.ExamGlobalID
                        FROM rbd_StationExamAuditory sea
                            JOIN rbd_StationsExams se ON se.StationsExamsID = sea.StationsExamsID
                            JOIN rbd_Stations s ON se.StationID = s.StationID                            
                        WHERE {0}", settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1");
            }

            // Here {1} is the School sender join and {2} the sender filter. The inner JOIN to
            // rbd_Areas drops rows without an area. Branch text is already formatted, so it must
            // not contain braces that the final string.Format would read.
            sqlText += @"
                ) as c1
                    ON g.GovernmentID = c1.GovernmentID                 
                JOIN rbd_Areas a ON a.AreaID = c1.AreaID
                {1}
                WHERE g.DeleteType = 0 {2}
                GROUP BY g.GovernmentID, a.AreaCode
            ";
            // A School sender returns at the top and never reaches this call. {1} is therefore
            // always empty here, and {2} is either the Moyo filter or nothing.
            var sql = string.Format(sqlText,
                settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1",
                Sender == MainTreeType.School ? @" JOIN rbd_Schools school ON g.GovernmentID = school.GovernmentID " : "",
                Sender == MainTreeType.School ? @" and school.SchoolID = :id " : Sender == MainTreeType.Moyo ? @" and g.GovernmentID = :id " : "");


            Exams = Execute<IdCountItem>(sql, settings.ExportedExamsIds);

            return Exams;
        }

        /// <summary>
        /// Получить данные для Кол-ва назначений ППЭ на экзамены
        /// </summary>
        /// <returns></returns>
        private IEnumerable<IdCountItem> GetSE(ExportSettings settings)
        {
            // ухищрения для ускорения подсчетов 
            // кэширование хитрую конструкцию собирать только один раз за сессию
            if (Sender == MainTreeType.School)
                return SE;

            // Reuses SE under the same conditions as Exams: the list has rows, and the exam IDs
            // and four planning options are unchanged.
            if (SE.Count > 0
                && Settings.ExportedExamsIds.IsCollectionsEquals(settings.ExportedExamsIds)
                && Settings.ExportPlanning == settings.ExportPlanning
                && Settings.ExportAuditoriumsPlanning == settings.ExportAuditoriumsPlanning
                && Settings.ExportParticipantsPlanning == settings.ExportParticipantsPlanning
                && Settings.ExportPpeWorkersPlanning == settings.ExportPpeWorkersPlanning)
                return SE;

            // As with Exams, SE is loaded only with ExportPlanning on and is emptied otherwise.
            if (!settings.ExportPlanning)
            {
                SE.Clear();
                return SE;
            }

            // Counts distinct station-exam appointment IDs (StationsExamsID) per government and
            // area code. The base SELECT takes appointments with IsAutoAppoint = 0 and keeps its
            // {0} for the final string.Format.
            var sqlText = @"
                /* Кол-во назначений ППЭ на экзамены */
                 SELECT g.GovernmentID as Id, 
                    a.AreaCode as AteCode,
                    COUNT(DISTINCT CAST(c1.PPE AS VARCHAR(38))) as ItemsCount
                 FROM                 
                 rbd_Governments g JOIN (                         
                        SELECT
                            s.GovernmentID,
                            s.AreaID,
                            se.StationsExamsID AS PPE
                        FROM rbd_StationsExams se
                            JOIN rbd_Stations s ON se.StationID = s.StationID
                        WHERE se.IsAutoAppoint = 0 AND {0}";


            // Appointments holding planned participant seats are added under the registration
            // school's government and area, with the exam, wave and blocked-participant filters.
            // This branch has no IsAutoAppoint condition, so an auto-appointed station exam is
            // still counted through its seats.
            if (settings.ExportParticipantsPlanning)
            {
                sqlText += string.Format(@"
                        UNION
                        SELECT
                            sk.GovernmentID,
                            sk.AreaFK,
                            se.StationsExamsID
                        FROM rbd_ParticipantsExamsOnStation peos
                            JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                            JOIN rbd_Participants p ON p.ParticipantID = pe.ParticipantID
                            JOIN rbd_Schools sk ON sk.SchoolID = p.SchoolRegistration
                            JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID
                            JOIN dat_Exams ex ON ex.ExamGlobalID = se.ExamGlobalID
                        WHERE p.ParticipantDouble IS NULL AND {0} {1} {2}",
                   settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1",
                   GetAdditionalWaveFilter(),
                   ExcludeBlockedParticipantsQuery());

                if (Sender == MainTreeType.Region && Reciever == MainTreeType.Moyo)
                {
                    sqlText += string.Format(@"
                        UNION
                        SELECT
                            st.GovernmentID,
                            st.AreaID,
                            se.StationsExamsID
                        FROM rbd_ParticipantsExamsOnStation peos
                            JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                            JOIN rbd_Participants p ON p.ParticipantID = pe.ParticipantID
                            JOIN rbd_Schools sk ON sk.SchoolID = p.SchoolRegistration
                            JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID
                            JOIN rbd_Stations st ON st.StationID = se.StationID 
                        WHERE p.ParticipantDouble IS NULL AND {0}
                        UNION
                        SELECT
                            s.GovernmentID,
                            s.AreaFK,
                            se.StationsExamsID
                        FROM rbd_ParticipantsExamsOnStation peos
                            JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID
                            JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                            JOIN rbd_Participants p ON p.ParticipantID = pe.ParticipantID
                            JOIN rbd_SchoolParticipant sp ON sp.ParticipantID = p.ParticipantID
                            JOIN rbd_Schools s ON s.SchoolID = sp.SchoolID
                        WHERE p.ParticipantDouble IS NULL AND {0}", settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1");
                }
            }

            // Appointments with planned workers are added under the worker's government and the
            // station's area. For region to Moyo they are also added under the station's
            // government.
            if (settings.ExportPpeWorkersPlanning)
            {
                sqlText += string.Format(@"
                        UNION
                        SELECT
                            w.GovernmentID,
                            s.AreaID,
                            se.StationsExamsID
                        FROM rbd_StationWorkerOnExam swoe
                            JOIN rbd_StationsExams se ON se.StationsExamsID = swoe.StationsExamsID
	                        JOIN rbd_Stations s ON se.StationID = s.StationID
                            JOIN rbd_StationWorkers w ON swoe.StationWorkerId = w.StationWorkerID 
		                WHERE w.GovernmentID IS NOT NULL AND {0}", settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1");

                if (Sender == MainTreeType.Region && Reciever == MainTreeType.Moyo)
                {
                    sqlText += string.Format(@"
                        UNION
                        SELECT
                            s.GovernmentID,
                            s.AreaID,
                            se.StationsExamsID
                        FROM rbd_StationWorkerOnExam swoe
                            JOIN rbd_StationsExams se ON se.StationsExamsID = swoe.StationsExamsID
							JOIN rbd_Stations s ON se.StationID = s.StationID
                            JOIN rbd_StationWorkers w ON swoe.StationWorkerId = w.StationWorkerID        
                        WHERE {0}", settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1");
                }
            }

            // Appointments with planned auditoriums are added under the station's government and
            // area, again without an IsAutoAppoint condition.
            if (settings.ExportAuditoriumsPlanning)
            {
                sqlText += string.Format(@"
                        UNION
                        SELECT
                            s.GovernmentID,
                            s.AreaID,
                            se.StationsExamsID
                        FROM rbd_StationExamAuditory sea
                            JOIN rbd_StationsExams se ON se.StationsExamsID = sea.StationsExamsID
                            JOIN rbd_Stations s ON se.StationID = s.StationID                            
                        WHERE {0}", settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1");
            }

            sqlText += @"
                ) as c1
                    ON g.GovernmentID = c1.GovernmentID                 
                JOIN rbd_Areas a ON a.AreaID = c1.AreaID
                {1}
                WHERE g.DeleteType = 0 {2}
                GROUP BY g.GovernmentID, a.AreaCode
            ";
            // As in GetExams, {0} fills the base SELECT's exam filter. Because a School sender is
            // excluded above, {1} is always empty.
            var sql = string.Format(sqlText,
                settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1",
                Sender == MainTreeType.School ? @" JOIN rbd_Schools school ON g.GovernmentID = school.GovernmentID " : "",
                Sender == MainTreeType.School ? @" and school.SchoolID = :id " : Sender == MainTreeType.Moyo ? @" and g.GovernmentID = :id " : "");


            SE = Execute<IdCountItem>(sql, settings.ExportedExamsIds);

            return SE;
        }

        /// <summary>
        /// Получить данные для Кол-ва спланированных участников
        /// </summary>
        /// <returns></returns>
        private IEnumerable<IdCountItem> GetPEOS(ExportSettings settings)
        {
            // ухищрения для ускорения подсчетов 
            // кэширование хитрую конструкцию собирать только один раз за сессию
            if (Sender == MainTreeType.School)
                return PEOS;

            // Reuses PEOS when it has rows and the exam IDs and ExportParticipantsPlanning match
            // the previous Settings.
            if (PEOS.Count > 0
                && Settings.ExportedExamsIds.IsCollectionsEquals(settings.ExportedExamsIds)
                && Settings.ExportParticipantsPlanning == settings.ExportParticipantsPlanning)
                return PEOS;

            // Planned seats are counted only with ExportParticipantsPlanning on; otherwise PEOS is
            // emptied.
            if (!settings.ExportParticipantsPlanning)
            {
                PEOS.Clear();
                return PEOS;
            }

            // Counts distinct planned seat IDs (ParticipantsExamsOnStationID) under the government
            // and area of the participant's registration school, skipping participants with a
            // ParticipantDouble. This string.Format fills {0} to {2} immediately. The closing text
            // appended later brings new {1} and {2} for the second string.Format, and its {0}
            // argument is not used by that text.
            var sqlText = string.Format(@"
                 /* Кол-во спланированных участников */
                 SELECT g.GovernmentID as Id, 
                    a.AreaCode as AteCode,
                    COUNT(DISTINCT CAST(c1.PEOS AS VARCHAR(38))) as ItemsCount
                 FROM                 
                 rbd_Governments g JOIN (                         
                        SELECT 
                            s.GovernmentID, 
                            s.AreaFK as AreaID,
                            peos.ParticipantsExamsOnStationID as PEOS
                        FROM 
                            rbd_ParticipantsExamsOnStation peos
                            JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                            JOIN rbd_Participants p ON pe.ParticipantID = p.ParticipantID
                            JOIN rbd_Schools s ON p.SchoolRegistration = s.SchoolID
                            JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID                
                            JOIN dat_Exams ex ON ex.ExamGlobalID = se.ExamGlobalID                
                        WHERE p.ParticipantDouble IS NULL AND {0} {1} {2}", 
                   settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1",
                   GetAdditionalWaveFilter(),
                   ExcludeBlockedParticipantsQuery());

            // For region to MSU, each seat is counted under both the station's government and the
            // governments of the participant's linked schools.
            if (Sender == MainTreeType.Region && Reciever == MainTreeType.Moyo)
            {
                sqlText += string.Format(@"
                        UNION
                        SELECT
                            st.GovernmentID,
                            st.AreaID,
                            peos.ParticipantsExamsOnStationID
                        FROM rbd_ParticipantsExamsOnStation peos
                            JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                            JOIN rbd_Participants p ON p.ParticipantID = pe.ParticipantID
                            JOIN rbd_Schools sk ON sk.SchoolID = p.SchoolRegistration
                            JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID
                            JOIN rbd_Stations st ON st.StationID = se.StationID  
                        WHERE p.ParticipantDouble IS NULL AND {0}
                        UNION
                        SELECT
                            s.GovernmentID,
                            s.AreaFK,
                            peos.ParticipantsExamsOnStationID                    
                        FROM rbd_ParticipantsExamsOnStation peos
                            JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID
                            JOIN rbd_Stations st ON st.StationID = se.StationID
                            JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                            JOIN rbd_Participants p ON p.ParticipantID = pe.ParticipantID
                            JOIN rbd_SchoolParticipant sp ON sp.ParticipantID = p.ParticipantID
                            JOIN rbd_Schools s ON s.SchoolID = sp.SchoolID                           
                        WHERE p.ParticipantDouble IS NULL AND {0}",
						settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1");
            }

            // The inner JOIN to rbd_Areas drops seats without an area. {1} and {2} take the School
            // join and the sender filter. Since a School sender returns at the top, only the Moyo
            // filter can apply.
            sqlText += @"
                    ) as c1
                        ON g.GovernmentID = c1.GovernmentID                 
                    JOIN rbd_Areas a ON a.AreaID = c1.AreaID
                    {1}
                    WHERE g.DeleteType = 0 {2}
                    GROUP BY g.GovernmentID, a.AreaCode";
            var sql = string.Format(sqlText,
                settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1",
                Sender == MainTreeType.School ? @" JOIN rbd_Schools school ON g.GovernmentID = school.GovernmentID " : "",
                Sender == MainTreeType.School ? @" and school.SchoolID = :id " : Sender == MainTreeType.Moyo ? @" and g.GovernmentID = :id " : "");


            PEOS = Execute<IdCountItem>(sql, settings.ExportedExamsIds);

            return PEOS;
        }

        /// <summary>
        /// Получить данные для Кол-ва спланированных работников
        /// </summary>
        /// <returns></returns>
        private IEnumerable<IdCountItem> GetSWOE(ExportSettings settings)
        {
            // ухищрения для ускорения подсчетов 
            // кэширование хитрую конструкцию собирать только один раз за сессию
            if (Sender == MainTreeType.School || Reciever == MainTreeType.School)
                return SWOE;

            // Reuses SWOE when it has rows and the exam IDs and ExportPpeWorkersPlanning match the
            // previous Settings. A School sender or receiver gets SWOE back above without any
            // query.
            if (SWOE.Count > 0
                && Settings.ExportedExamsIds.IsCollectionsEquals(settings.ExportedExamsIds)
                && Settings.ExportPpeWorkersPlanning == settings.ExportPpeWorkersPlanning)
                return SWOE;

            // Planned workers are counted only with ExportPpeWorkersPlanning on; otherwise SWOE is
            // emptied.
            if (!settings.ExportPpeWorkersPlanning)
            {
                SWOE.Clear();
                return SWOE;
            }

            // Counts distinct worker-on-exam IDs under the worker's government and the station's
            // area. The base text keeps {0} for the final string.Format.
            var sqlText = @"
                 /* Кол-во спланированных работников */
                 SELECT g.GovernmentID as Id,
                    a.AreaCode as AteCode,
                    COUNT(DISTINCT CAST(c1.SWOE AS VARCHAR(38))) as ItemsCount
                 FROM                 
                 rbd_Governments g JOIN (                         
                        SELECT
                            w.GovernmentID,
                            s.AreaID,
                            swoe.StationWorkerOnExamID as SWOE
                        FROM rbd_StationWorkerOnExam swoe
                            JOIN rbd_StationsExams se ON se.StationsExamsID = swoe.StationsExamsID
	                        JOIN rbd_Stations s ON se.StationID = s.StationID
                            JOIN rbd_StationWorkers w ON swoe.StationWorkerId = w.StationWorkerID 
		                WHERE w.GovernmentID IS NOT NULL AND {0}";

            // For region to Moyo, each assignment is also counted under the station's own
            // government, so one assignment can appear in two governments' rows.
            if (Sender == MainTreeType.Region && Reciever == MainTreeType.Moyo)
            {
                sqlText += string.Format(@"
                        UNION
                        SELECT
                            s.GovernmentID,
                            s.AreaID,
                            swoe.StationWorkerOnExamID as SWOE
                        FROM rbd_StationWorkerOnExam swoe
                            JOIN rbd_StationsExams se ON se.StationsExamsID = swoe.StationsExamsID
							JOIN rbd_Stations s ON se.StationID = s.StationID
                            JOIN rbd_StationWorkers w ON swoe.StationWorkerId = w.StationWorkerID    
                        WHERE {0}", 
						settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1");
            }

            // {1} here carries only the Moyo government filter, because School senders returned
            // earlier. The inner JOIN to rbd_Areas drops rows without an area.
            sqlText += @") as c1
                    ON g.GovernmentID = c1.GovernmentID                 
                JOIN rbd_Areas a ON a.AreaID = c1.AreaID
                WHERE g.DeleteType = 0 {1}
                GROUP BY g.GovernmentID, a.AreaCode";
            var sql = string.Format(sqlText,
                settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1",
                Sender == MainTreeType.Moyo ? @" AND g.GovernmentID = :id " : "");


            SWOE = Execute<IdCountItem>(sql, settings.ExportedExamsIds);

            return SWOE;
        }

        /// <summary>
        /// Получить данные для Кол-ва спланированных аудиторий
        /// </summary>
        /// <returns></returns>
        private IEnumerable<IdCountItem> GetSEA(ExportSettings settings)
        {
            // ухищрения для ускорения подсчетов 
            // кэширование хитрую конструкцию собирать только один раз за сессию
            if (Sender == MainTreeType.School || Reciever == MainTreeType.School)
                return SEA;

            // Reuses SEA when it has rows and the exam IDs and ExportAuditoriumsPlanning match the
            // previous Settings.
            if (SEA.Count > 0
                && Settings.ExportedExamsIds.IsCollectionsEquals(settings.ExportedExamsIds)
                && Settings.ExportAuditoriumsPlanning == settings.ExportAuditoriumsPlanning)
                return SEA;

            // Planned auditoriums are counted only with ExportAuditoriumsPlanning on; otherwise
            // SEA is emptied.
            if (!settings.ExportAuditoriumsPlanning)
            {
                SEA.Clear();
                return SEA;
            }

            // Unlike the other counts, this query has no subquery and no join to rbd_Governments.
            // It groups planned auditorium IDs directly by the station's government and area code.
            // As a result, government DeleteType is not checked, and stations whose area has no
            // rbd_Areas row are left out. For a Moyo sender only the station government bound to
            // :id is kept.
            var sqlText = string.Format(@"                
                /* Кол-во спланированных аудиторий */
                SELECT 
                    st.GovernmentID as Id,
                    a.AreaCode as AteCode,
                    COUNT(DISTINCT CAST(sea.StationExamAuditoryID AS VARCHAR(38))) as ItemsCount
                FROM rbd_StationExamAuditory sea
	                JOIN rbd_Stations st ON sea.StationID = st.StationID
                    JOIN rbd_StationsExams se ON sea.StationsExamsID = se.StationsExamsID
                    JOIN rbd_Areas a ON a.AreaID = st.AreaID
                WHERE {0} {1}
                GROUP BY st.GovernmentID, a.AreaCode",
                settings.ExportedExamsIds.Count > 0 ? "se.ExamGlobalID IN (:examsIds)" : "1=1",
                Sender == MainTreeType.Moyo ? @" AND st.GovernmentID = :id " : "");


            // The exam id set is passed with the query. When it is empty, the filter above is 1=1
            // and auditoriums for every exam are counted.
            SEA = Execute<IdCountItem>(sqlText, settings.ExportedExamsIds);

            return SEA;
        }
    }
}
