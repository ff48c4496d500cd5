/*
 * Builds the preview for an export: one row per authority, with counts of schools, participants,
 * stations, workers, experts, exams and planning records. BuildExportPreview loads the authority
 * rows through GetHeader and then calls one Get method per count. Each Get method builds SQL by
 * appending UNION branches chosen by the ExportSettings flags and by the sender and receiver
 * levels, adds the :id and :examsIds filters, runs the text through Execute and keeps the result
 * in a private list. The lists and the Settings property are shared state: a Get method reuses its
 * list when the flags it depends on match the settings stored at the end of the previous preview.
 * The counts are then copied onto the header rows by matching authority Id.
 */
namespace RBD.Client.Forms.Dialogs.Export.ExportBuilders
{
    using System.Collections.Generic;
    using System.Linq;
    using RBD.Common.Enums;
    using RBD.Client.Services.Export;
    using RBD.Client.Common.Entity;

    /// <summary>
    /// Sender, Reciever, Settings, Execute, GetAdditionalWaveFilter and
    /// ExcludeBlockedParticipantsQuery are used here but not declared in this class. Every cache
    /// list lives as long as the instance. Repeated previews on the same builder therefore reuse
    /// earlier query results whenever the relevant settings have not changed.
    /// </summary>
    public class MoyoBuilder : ExportBuilderBase
    {
        /// <summary>
        /// Holds the authority rows returned by GetHeader. GetHeader checks only its Count, so once
        /// it is filled it is returned unchanged whatever settings later previews use.
        /// </summary>
        private List<ExportAbstractEntity> Header { set; get; }
        /// <summary>
        /// Holds per-authority school counts from GetSCH, each IdCountItem pairing an authority Id
        /// with ItemsCount. An empty list counts as "not computed": the cache tests require Count
        /// &gt; 0, so a query that returned no rows is run again on the next preview.
        /// </summary>
        private List<IdCountItem> SCH { set; get; }
        /// <summary>
        /// Holds distinct participant counts per authority, filled by GetPT and cleared when
        /// neither participant flag is set.
        /// </summary>
        private List<IdCountItem> PT { set; get; }
        /// <summary>
        /// Holds distinct worker counts per authority, filled by GetSW.
        /// </summary>
        private List<IdCountItem> SW { set; get; }
        /// <summary>
        /// Holds expert counts per authority, filled by GetEX only when the region is the sender or
        /// the receiver.
        /// </summary>
        private List<IdCountItem> EX { set; get; }
        /// <summary>
        /// Holds distinct station counts per authority, filled by GetST.
        /// </summary>
        private List<IdCountItem> ST { set; get; }
        /// <summary>
        /// Holds distinct exam counts per authority, filled by GetExams when ExportPlanning is set.
        /// </summary>
        private List<IdCountItem> Exams { set; get; }
        /// <summary>
        /// Holds counts of distinct rbd_StationsExams rows per authority, filled by GetSE.
        /// </summary>
        private List<IdCountItem> SE { set; get; }
        /// <summary>
        /// Holds counts of rbd_ParticipantsExamsOnStation rows per authority, filled by GetPEOS.
        /// </summary>
        private List<IdCountItem> PEOS { set; get; }
        /// <summary>
        /// Holds counts of rbd_StationWorkerOnExam rows per authority, filled by GetSWOE.
        /// </summary>
        private List<IdCountItem> SWOE { set; get; }
        /// <summary>
        /// Holds counts of rbd_StationExamAuditory rows per station authority, filled by GetSEA.
        /// </summary>
        private List<IdCountItem> SEA { set; get; }


        /// <summary>
        /// Passes the direction and settings to the base class and starts every cache empty. The
        /// empty lists matter: each Get method tests Count before it reads this.Settings, so on the
        /// first preview no comparison with stored settings happens.
        /// </summary>
        public MoyoBuilder(MainTreeType sender, MainTreeType reciever, ExportSettings settings) : base(sender, reciever, settings)
        {
            this.Header = new List<ExportAbstractEntity>();
            this.SCH = new List<IdCountItem>();
            this.PT = new List<IdCountItem>();
            this.SW = new List<IdCountItem>();
            this.EX = new List<IdCountItem>();
            this.ST = new List<IdCountItem>();
            this.Exams = new List<IdCountItem>();
            this.SE = new List<IdCountItem>();
            this.PEOS = new List<IdCountItem>();
            this.SWOE = new List<IdCountItem>();
            this.SEA = new List<IdCountItem>();
        }

        /// <summary>
        /// Returns the header rows with every count and the Choose flag filled in. The order of
        /// steps matters. All Get methods run before this.Settings is replaced, so their cache
        /// tests compare the incoming settings with those of the previous call. The returned list
        /// is the cached Header itself, so the values written here stay on those objects and are
        /// overwritten by the next call.
        /// </summary>
        public override List<ExportAbstractEntity> BuildExportPreview(ExportSettings settings)
        {
            // Because the header list is cached, a second preview updates the same
            // ExportAbstractEntity objects in place instead of creating new ones.
            var stationsList = this.GetHeader();

            // Every count query groups by one authority column, so each list has at most one row
            // per authority Id. A list that its Get method skips for this direction, or clears
            // because its flags are off, stays empty, and the matching count becomes 0 below.
            var schList = GetSCH(settings);
            var ptList = GetPT(settings);
            var stList = GetST(settings);
            var workerList = GetSW(settings);
            var examList = GetExams(settings);
            var seList = GetSE(settings);
            var peosList = GetPEOS(settings);
            var swoeList = GetSWOE(settings);
            var seaList = GetSEA(settings);

            var exList = GetEX(settings);

            // Matches counts to rows by authority Id. An authority with no row in a list gets 0,
            // since Sum over an empty sequence is 0. For example, if schList holds (Id 5, 12) and
            // (Id 7, 3), the row with Id 5 gets OyCount 12 and a row with Id 9 gets 0. Each lookup
            // scans the whole list, so the work grows with rows times list length.
            foreach (var item in stationsList)
            {
                // OyCount comes from the school list, PPECount from the station list,
                // PPEPlannedCount from the rbd_StationsExams count and ExamPlannedCount from the
                // distinct exam count.
                item.OyCount = schList.Where(c => c.Id == item.Id).Sum(c => c.ItemsCount);
                item.ParticipantCount = ptList.Where(c => c.Id == item.Id).Sum(c => c.ItemsCount);
                item.PPECount = stList.Where(c => c.Id == item.Id).Sum(c => c.ItemsCount);
                item.WorkerCount = workerList.Where(c => c.Id == item.Id).Sum(c => c.ItemsCount);
                item.ExamPlannedCount = examList.Where(c => c.Id == item.Id).Sum(c => c.ItemsCount);
                item.PPEPlannedCount = seList.Where(c => c.Id == item.Id).Sum(c => c.ItemsCount);
                item.ParticipantPlannedCount = peosList.Where(c => c.Id == item.Id).Sum(c => c.ItemsCount);
                item.WorkerPlannedCount = swoeList.Where(c => c.Id == item.Id).Sum(c => c.ItemsCount);
                item.AuditoriumPlannedCount = seaList.Where(c => c.Id == item.Id).Sum(c => c.ItemsCount);
                item.ExpertCount = exList.Where(c => c.Id == item.Id).Sum(c => c.ItemsCount);
            }

            // && binds tighter than ||. Rows are pre-selected for any export sent from a school,
            // and for an MSU exporting to the region. In other directions Choose keeps whatever value
            // the query produced.
            if (this.Sender == MainTreeType.School ||
                this.Sender == MainTreeType.Moyo && this.Reciever == MainTreeType.Region)
            {
                foreach (var item in stationsList)
                    item.Choose = true;
            }

            // This is stored after all queries so that the next call's cache tests see this call's
            // settings. If it were assigned before the Get calls, every test would compare the
            // settings with themselves and reuse stale lists after a flag change.
            this.Settings = settings;

            return stationsList;
        }

        /// <summary>
        /// Loads the authorities shown in the preview, each with the date of its latest export to
        /// the current receiver type. It does not depend on the export flags, and the other counts
        /// can appear only against the rows it returns.
        /// </summary>
        private List<ExportAbstractEntity> GetHeader()
        {
            // A non-empty header is returned without querying again. An empty result is queried
            // again on the next call.
            if (this.Header.Count > 0)
                return this.Header;

            // таблица/и для подсчета ОУ
            string schSource = this.Sender == MainTreeType.School ?
                    " JOIN rbd_Schools school ON g.GovernmentID = school.GovernmentID " :
                    "";

            // A school sender limits the header to its own authority. An MSU sender limits it to
            // authority :id. Other senders list every authority with DeleteType 0.
            string schFilter = this.Sender == MainTreeType.School ?
                    " and school.SchoolID = :id " :
                    (this.Sender == MainTreeType.Moyo ? " and g.GovernmentID = :id " : "");

            // The inner query takes the latest ExportDate per ReceiverId from journal rows whose
            // ReceiverType equals the numeric value of Reciever. The LEFT JOIN keeps authorities
            // with no such export and gives them a null LastExportDate. Grouping on every selected
            // column yields one row per authority even when the school join matches several rows.
            string query = string.Format(@"
                SELECT 
                    g.GovernmentID AS Id,
                    g.GovernmentCode AS Code,
                    g.GovernmentName AS Name,
                    t.LastExportDate AS LastExportDate
                FROM rbd_Governments g
                    {0}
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
                    t.LastExportDate
                ORDER BY GovernmentCode",
                schSource,
                schFilter,
                (int)this.Reciever);

            // An empty set is passed for exam ids because the header query has no :examsIds
            // placeholder.
            this.Header = this.Execute<ExportAbstractEntity>(query, new HashSet<int>());

            return this.Header;
        }

        /// <summary>
        /// Counts distinct schools per authority. The school table always contributes every school
        /// under its own authority. Each enabled flag then adds UNION branches that link more
        /// schools to an authority through stations, experts, participants, workers or planning
        /// records. The outer query counts distinct school ids per authority over the combined set.
        /// </summary>
        private IEnumerable<IdCountItem> GetSCH(ExportSettings settings)
        {
            // With a school as receiver this list is never filled, so every header row gets
            // OyCount 0.
            if (this.Reciever == MainTreeType.School)
                return this.SCH;

            // The cached counts are reused only when every flag that shapes this query and the
            // exam selection match the previous preview. ExportPlanning is not compared because no
            // branch here depends on it.
            if (this.SCH.Count > 0 &&
                this.Settings.ExportPpe == settings.ExportPpe &&
                this.Settings.ExportExperts == settings.ExportExperts &&
                this.Settings.ExportWorkers == settings.ExportWorkers &&
                this.Settings.ExportParticipants == settings.ExportParticipants &&
                this.Settings.ExportedExamsIds.IsCollectionsEquals(settings.ExportedExamsIds) &&
                this.Settings.ExportParticipantsPlanning == settings.ExportParticipantsPlanning &&
                this.Settings.ExportAuditoriumsPlanning == settings.ExportAuditoriumsPlanning &&
                this.Settings.ExportPpeWorkersPlanning == settings.ExportPpeWorkersPlanning)
                return this.SCH;

            // Every authority is joined to c1, the union of (authority, school) pairs, and the
            // distinct school ids are counted. UNION also removes duplicate pairs, so a school
            // reached through several branches for the same authority counts once. For example, a
            // school listed under authority 5 and also used as a station school of authority 5
            // gives one pair. If a worker also links it to authority 7, it adds 1 to authority 7
            // as well.
            string query = @"
                /* Кол-во школ */
                 SELECT g.GovernmentID as Id, COUNT(DISTINCT CAST(c1.SCH AS VARCHAR(38))) as ItemsCount
                 FROM                 
                 rbd_Governments g JOIN (";

            // needUnion records whether a branch has already been appended, so " UNION " goes only
            // between branches. The school table branch is always appended first, so the flag is
            // true in every later test of this method.
            bool needUnion = false;

            query += @"SELECT 
                            s.GovernmentID, 
                            s.SchoolID as SCH
                        FROM rbd_Schools s";

            needUnion = true;

            // Stations that belong to a school add that school under the station's authority.
            if (settings.ExportPpe)
            {
                if (needUnion) query += " UNION ";

                query += @"                        
                        SELECT 
                            st.GovernmentID, 
                            st.SchoolFK as SCH
                        FROM 
                            rbd_Stations st
                        WHERE st.SchoolFK IS NOT NULL";

                needUnion = true;
            }

            // Each expert with a school adds that school under the school's own authority.
            if (settings.ExportExperts)
            {
                if (needUnion) query += " UNION ";

                query += @"                        
                        SELECT 
                            s.GovernmentID, 
                            ex.SchoolID as SCH
                        FROM 
                            rbd_Experts ex
                            JOIN rbd_Schools s ON ex.SchoolID = s.SchoolID
                        WHERE ex.SchoolID IS NOT NULL";

                needUnion = true;
            }

            // Participants linked through rbd_SchoolParticipant add each linked school under the
            // authority of the participant's registration school. This can count a school from
            // another authority for that authority.
            if (settings.ExportParticipants)
            {
                if (needUnion) query += " UNION ";

                // For the region as receiver, only participants without ParticipantDouble are counted. The
                // blocked-participant filter is appended in every case.
                query += string.Format(@"
                        SELECT 
                            s.GovernmentID, 
                            sp.SchoolID as SCH
                        FROM rbd_Participants p
                            JOIN rbd_SchoolParticipant sp ON p.ParticipantID = sp.ParticipantID		
                            JOIN rbd_Schools s ON p.SchoolRegistration = s.SchoolID 
                        WHERE 1=1 {0} {1}",
                        (this.Reciever == MainTreeType.Region ? "and p.ParticipantDouble IS NULL" : ""),
                        ExcludeBlockedParticipantsQuery()
                        );

                needUnion = true;

                //для дублей участника, когда выгружаем между регионами
                if (this.Sender == MainTreeType.Region && this.Reciever == MainTreeType.Moyo)
                {
                    // Region to MSU adds two more branches. The first counts the participant's
                    // registration school under the authority of every school the participant is
                    // linked to. The second counts the registration school of the participant's
                    // double under the authority of the participant's own registration school.
                    query += @" 
                        UNION
                        SELECT 
                            s.GovernmentID,
                            p.SchoolRegistration as SCH
                        FROM rbd_SchoolParticipant sp
                            JOIN rbd_Participants p ON p.ParticipantID = sp.ParticipantID        
                            JOIN rbd_Schools s ON sp.SchoolID = s.SchoolID
                        UNION
		                    SELECT 
                            s.GovernmentID, 
                            pd.SchoolRegistration as SCH
                        FROM rbd_Participants p
			                    JOIN rbd_Participants pd ON p.ParticipantDouble = pd.ParticipantID    
			                    JOIN rbd_Schools s ON p.SchoolRegistration = s.SchoolID 
                        WHERE p.ParticipantDouble IS NOT NULL";
                }
            }

            // для работников
            if (settings.ExportWorkers)
            {
                if (needUnion) query += " UNION ";

                // This adds three worker branches. The first counts the worker's own school under
                // the worker's authority. The second counts the worker's school under the
                // authority of each station the worker is linked to. The third uses a self-join of
                // rbd_StationWorkerOnStation to pair any two links of one worker, adding each
                // linked station's school under the other station's authority. Without
                // worker-planning export, only WorkerType 0 links count, and the third branch
                // needs both links to be WorkerType 0.
                query += string.Format(@"                        
                        SELECT 
                            sw.GovernmentID, 
                            sw.SchoolID as SCH
                        FROM 
                            rbd_StationWorkers sw
                            JOIN rbd_Schools s ON sw.SchoolID = s.SchoolID
                        WHERE sw.GovernmentID IS NOT NULL AND sw.SchoolID IS NOT NULL
                        UNION
                        SELECT
							            s.GovernmentID,
                            w.SchoolID                           
                        FROM rbd_StationWorkerOnStation swos
							              JOIN rbd_Stations s ON swos.StationID = s.StationID
                            JOIN rbd_StationWorkers w ON swos.StationWorkerId = w.StationWorkerID 
                        WHERE w.SchoolID IS NOT NULL {0}
                        UNION
                        SELECT
                            s.GovernmentID,
                            s1.SchoolFK as SCH
                        FROM rbd_StationWorkerOnStation swos
	                        JOIN rbd_Stations s ON swos.StationID = s.StationID
                            JOIN rbd_StationWorkers w ON swos.StationWorkerId = w.StationWorkerID                         
	                        JOIN rbd_StationWorkerOnStation swos1 ON w.StationWorkerID = swos1.StationWorkerId						
	                        JOIN rbd_Stations s1 ON swos1.StationID = s1.StationID
                        WHERE s1.SchoolFK IS NOT NULL {1}",
                        (!settings.ExportPpeWorkersPlanning) ? "AND swos.WorkerType = 0" : "",
                        (!settings.ExportPpeWorkersPlanning) ? "AND swos.WorkerType = 0 AND swos1.WorkerType = 0" : ""
                        );

                needUnion = true;
            }

            // для спланированных участников
            if (settings.ExportParticipantsPlanning)
            {
                if (needUnion) query += " UNION ";

                // Planned participants add the school of the station in their planned sitting
                // under the authority of their registration school. Doubles are left out, and the
                // exam, wave and blocked-participant filters apply. With no exams selected, the
                // exam condition becomes 1=1, which keeps the WHERE clause valid.
                query += string.Format(@"                        
                        SELECT
                            sk.GovernmentID,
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
                        this.GetAdditionalWaveFilter(),
                        ExcludeBlockedParticipantsQuery());

                needUnion = true;

                //для дублей участника, когда выгружаем между регионами
                if (this.Sender == MainTreeType.Region && this.Reciever == MainTreeType.Moyo)
                {
                    // Region to MSU adds two planning branches. The first counts the registration
                    // school under the station's authority. The second counts the station's school
                    // under the authority of each school linked to the participant in
                    // rbd_SchoolParticipant. Only the exam filter applies to these two branches;
                    // the wave and blocked-participant filters are not appended.
                    query += string.Format(@"
                        UNION
                        SELECT
                            st.GovernmentID,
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
                            st.SchoolFK as SCH                            
                        FROM rbd_ParticipantsExamsOnStation peos
                            JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID
                            JOIN rbd_Stations st ON st.StationID = se.StationID
                            JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                            JOIN rbd_Participants p ON p.ParticipantID = pe.ParticipantID
                            JOIN rbd_SchoolParticipant sp ON sp.ParticipantID = p.ParticipantID
                            JOIN rbd_Schools s ON s.SchoolID = sp.SchoolID                           
                        WHERE p.ParticipantDouble IS NULL AND st.SchoolFK IS NOT NULL AND {0}",
                        settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1");
                }
            }

            // для спланированных работников
            if (settings.ExportPpeWorkersPlanning)
            {
                if (needUnion) query += " UNION ";

                // Each worker planned on an exam adds their own school under their own authority,
                // limited to the selected exams.
                query += string.Format(@"                        
                        SELECT
                            w.GovernmentID,
                            w.SchoolID as SCH
                        FROM rbd_StationWorkerOnExam swoe
                            JOIN rbd_StationsExams se ON se.StationsExamsID = swoe.StationsExamsID
	                        JOIN rbd_Stations s ON se.StationID = s.StationID
                            JOIN rbd_StationWorkers w ON swoe.StationWorkerId = w.StationWorkerID 
		                WHERE w.GovernmentID IS NOT NULL AND w.SchoolID IS NOT NULL AND {0}",
                        settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1");

                needUnion = true;

                //для дублей участника, когда выгружаем между регионами
                if (this.Sender == MainTreeType.Region && this.Reciever == MainTreeType.Moyo)
                {
                    // Region to MSU also counts the station's school under the station's authority
                    // for each planned worker row.
                    query += string.Format(@"
                        UNION
                        SELECT
                            s.GovernmentID,
                            s.SchoolFK as SCH
                        FROM rbd_StationWorkerOnExam swoe
                            JOIN rbd_StationsExams se ON se.StationsExamsID = swoe.StationsExamsID
			                        JOIN rbd_Stations s ON se.StationID = s.StationID
                            JOIN rbd_StationWorkers w ON swoe.StationWorkerId = w.StationWorkerID    
                        WHERE s.SchoolFK IS NOT NULL AND {0}",
                        settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1");
                }
            }

            // для спланированных аудиторий
            if (settings.ExportAuditoriumsPlanning)
            {
                if (needUnion) query += " UNION ";

                // Planned auditoriums add the station's school under the station's authority.
                // needUnion is not updated because this is the last branch.
                query += string.Format(@"
                    /* Спланированные аудитории - их ППЭ */
                    SELECT 
                        st.GovernmentID,
                        st.SchoolFK as SCH
                    FROM rbd_StationExamAuditory sea
	                    JOIN rbd_Stations st ON sea.StationID = st.StationID
                        JOIN rbd_StationsExams se ON sea.StationsExamsID = se.StationsExamsID
                    WHERE st.SchoolFK IS NOT NULL AND {0}",
                    settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1");
            }

            // {0} and {1} stay in the text for the final string.Format call. The join back to
            // rbd_Schools drops pairs whose school id has no school row and exposes s.DeleteType
            // to the MSU filter. An authority with no pairs gets no result row, which
            // BuildExportPreview turns into 0.
            query += @"
                ) as c1
                    ON g.GovernmentID = c1.GovernmentID                 
                {0}
                JOIN rbd_Schools s ON s.SchoolID = c1.SCH
                WHERE g.DeleteType = 0 {1}
                GROUP BY g.GovernmentID";
            // For a school sender, the extra join pairs each authority with its schools, so the
            // filter can keep only the authority of school :id.
            string schSource = this.Sender == MainTreeType.School ?
                    " JOIN rbd_Schools school ON g.GovernmentID = school.GovernmentID " :
                    "";

            // A school sender limits the result to the authority of school :id. An MSU sender
            // limits it to authority :id and drops schools with DeleteType 10. Any other sender
            // applies no extra filter.
            string schFilter = this.Sender == MainTreeType.School ?
                    " AND school.SchoolID = :id " :
                    (this.Sender == MainTreeType.Moyo ? " AND g.GovernmentID = :id AND s.DeleteType != 10 " : "");

            // This call fills only the tail placeholders, because every branch was formatted when
            // it was appended. All earlier text passes through this call too, so a { or } left in
            // any branch or helper filter would be read as a format item here.
            string schQuery = string.Format(query, schSource, schFilter);
            // The selected exam ids are always passed. The :examsIds placeholder appears in the
            // text only when at least one exam is selected.
            this.SCH = this.Execute<IdCountItem>(schQuery, settings.ExportedExamsIds);

            return this.SCH;
        }

        /// <summary>
        /// Counts distinct stations per authority with the same union-then-count pattern as GetSCH,
        /// using station ids instead of school ids.
        /// </summary>
        private IEnumerable<IdCountItem> GetST(ExportSettings settings)
        {
            // ExportPlanning is compared here because the manual-assignment branch depends on it.
            // ExportParticipants and ExportExperts are not compared because no branch reads them.
            if (this.ST.Count > 0 &&
                this.Settings.ExportPpe == settings.ExportPpe &&
                this.Settings.ExportWorkers == settings.ExportWorkers &&
                this.Settings.ExportedExamsIds.IsCollectionsEquals(settings.ExportedExamsIds) &&
                this.Settings.ExportPlanning == settings.ExportPlanning &&
                this.Settings.ExportParticipantsPlanning == settings.ExportParticipantsPlanning &&
                this.Settings.ExportAuditoriumsPlanning == settings.ExportAuditoriumsPlanning &&
                this.Settings.ExportPpeWorkersPlanning == settings.ExportPpeWorkersPlanning)
                return this.ST;

            // если не выгружать ППЭ, не выгружать работников и не спланированных - то нет смысла рассчитывать ППЭ
            if (!settings.ExportPpe && !settings.ExportPlanning &&
                !settings.ExportParticipantsPlanning && !settings.ExportAuditoriumsPlanning &&
                !settings.ExportPpeWorkersPlanning && !settings.ExportWorkers)
            {
                // Clearing the list, rather than returning the old one, makes PPECount 0 when
                // every source is off. The next run with a source enabled then finds Count 0 and
                // queries again.
                this.ST.Clear();
                return this.ST;
            }

            string query = @"
                /* Кол-во ППЭ */
                 SELECT g.GovernmentID as Id, COUNT(DISTINCT CAST(c1.ST AS VARCHAR(38))) as ItemsCount
                 FROM                 
                 rbd_Governments g JOIN (";

            // Unlike GetSCH, no branch here is unconditional, so the first enabled branch decides
            // where UNION starts. The guard above ensures at least one branch is appended, so the
            // derived table is never left empty.
            bool needUnion = false;

            // не спланированные ППЭ
            if (settings.ExportPpe)
            {
                needUnion = true;
                query += @"
                        SELECT 
                            s.GovernmentID, 
                            s.StationID as ST
                        FROM rbd_Stations s";
            }

            if (settings.ExportWorkers)
            {
                if (needUnion) query += " UNION ";
                needUnion = true;
                // The first branch counts each station a worker is linked to under the worker's
                // authority. The second counts every station linked to a worker under the
                // authority of each station that worker is linked to. Its filter starts with WHERE
                // because the branch has no WHERE of its own. With worker-planning export on, the
                // filter is empty and links of every WorkerType count.
                query += string.Format(@"                        
                        SELECT 
                            sw.GovernmentID, 
                            swos.StationId as ST
                        FROM rbd_StationWorkerOnStation swos 
                        JOIN rbd_StationWorkers sw ON swos.StationWorkerId = sw.StationWorkerId
                        WHERE sw.GovernmentID IS NOT NULL {0}
                        UNION
                        SELECT
                            s.GovernmentID,
                            swos1.StationId as ST
                        FROM rbd_StationWorkerOnStation swos
							              JOIN rbd_Stations s ON swos.StationID = s.StationID
                            JOIN rbd_StationWorkers w ON swos.StationWorkerId = w.StationWorkerID                         
							              JOIN rbd_StationWorkerOnStation swos1 ON w.StationWorkerID = swos1.StationWorkerId
                        {1}",
                        (!settings.ExportPpeWorkersPlanning) ? " AND swos.WorkerType = 0" : "",
                        (!settings.ExportPpeWorkersPlanning) ? "WHERE swos.WorkerType = 0 AND swos1.WorkerType = 0" : ""
                        );
            }

            // для спланированных участников
            if (settings.ExportParticipantsPlanning)
            {
                if (needUnion) query += " UNION ";
                needUnion = true;

                // Planned participants add the station of their sitting under the authority of
                // their registration school, with the exam, wave and blocked-participant filters.
                query += string.Format(@"
                        SELECT
                            sk.GovernmentID,
                            se.StationID as ST
                        FROM rbd_ParticipantsExamsOnStation peos
                            JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                            JOIN rbd_Participants p ON p.ParticipantID = pe.ParticipantID
                            JOIN rbd_Schools sk ON sk.SchoolID = p.SchoolRegistration
                            JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID                            
                            JOIN dat_Exams ex ON ex.ExamGlobalID = se.ExamGlobalID                            
                        WHERE p.ParticipantDouble IS NULL AND {0} {1} {2}",
                        settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1",
                        this.GetAdditionalWaveFilter(),
                        ExcludeBlockedParticipantsQuery());

                //для дублей участника, когда выгружаем между регионами
                if (this.Sender == MainTreeType.Region && this.Reciever == MainTreeType.Moyo)
                {
                    // Region to MSU adds two station branches. The first counts the station under
                    // its own authority. The second counts the station under the authority of
                    // every school linked to the participant in rbd_SchoolParticipant.
                    query += string.Format(@"
                        UNION
                        SELECT
                            st.GovernmentID,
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
                            se.StationID as ST
                        FROM rbd_ParticipantsExamsOnStation peos
                            JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID
                            JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                            JOIN rbd_Participants p ON p.ParticipantID = pe.ParticipantID
                            JOIN rbd_SchoolParticipant sp ON sp.ParticipantID = p.ParticipantID
                            JOIN rbd_Schools s ON s.SchoolID = sp.SchoolID
                        WHERE p.ParticipantDouble IS NULL AND {0}",
                        settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1");
                }
            }

            // для спланированных работников
            if (settings.ExportPpeWorkersPlanning)
            {
                if (needUnion) query += " UNION ";
                needUnion = true;

                // Each planned worker row adds its station under the worker's authority.
                query += string.Format(@"
                        SELECT
                            w.GovernmentID,
                            swoe.StationId as ST
                        FROM rbd_StationWorkerOnExam swoe
                            JOIN rbd_StationsExams se ON se.StationsExamsID = swoe.StationsExamsID
	                        JOIN rbd_Stations s ON se.StationID = s.StationID                            
                            JOIN rbd_StationWorkers w ON swoe.StationWorkerId = w.StationWorkerID 
		                WHERE w.GovernmentID IS NOT NULL AND {0}",
                        settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1");

                //для дублей участника, когда выгружаем между регионами
                if (this.Sender == MainTreeType.Region && this.Reciever == MainTreeType.Moyo)
                {
                    // Region to MSU also counts each planned worker station under the station's
                    // own authority. This includes workers without an authority, because this
                    // branch does not filter on w.GovernmentID.
                    query += string.Format(@"
                        UNION
                        SELECT
                            s.GovernmentID,
                            swoe.StationId as ST
                        FROM rbd_StationWorkerOnExam swoe            
                            JOIN rbd_StationsExams se ON se.StationsExamsID = swoe.StationsExamsID
	                        JOIN rbd_Stations s ON se.StationID = s.StationID                            
		                WHERE {0}",
                        settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1");
                }
            }

            // спланированные ППЭ
            if (settings.ExportPlanning)
            {
                if (needUnion) query += " UNION ";

                needUnion = true;

                // Only assignments with IsAutoAppoint equal to 0 count as planned stations; other
                // rows are skipped.
                query += string.Format(@"
                        SELECT
                            s.GovernmentID,
                            se.StationID AS ST
                        FROM rbd_StationsExams se
                            JOIN rbd_Stations s ON se.StationID = s.StationID
                        WHERE se.IsAutoAppoint = 0 AND {0}",
                        settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1");
            }

            if (settings.ExportAuditoriumsPlanning)
            {
                if (needUnion) query += " UNION ";

                // Each auditorium assignment adds its station under the station's authority. As
                // the last branch, it leaves needUnion unchanged.
                query += string.Format(@"
                        SELECT
                            s.GovernmentID,
                            se.StationID AS ST
                        FROM rbd_StationExamAuditory sea
                            JOIN rbd_StationsExams se ON se.StationsExamsID = sea.StationsExamsID
                            JOIN rbd_Stations s ON se.StationID = s.StationID                            
                        WHERE {0}",
                    settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1");
            }

            // Stations are joined back so that an MSU sender can exclude stations with
            // DeleteType 10. That exclusion happens in the filter passed as {1}.
            query += @"
                ) as c1
                    ON g.GovernmentID = c1.GovernmentID                 
                {0}
                JOIN rbd_Stations s ON s.StationID = c1.ST
                WHERE g.DeleteType = 0 {1}
                GROUP BY g.GovernmentID";
            // For a school sender, authorities are joined to their schools, so the filter can keep
            // only the authority that owns school :id.
            string schSource = this.Sender == MainTreeType.School ?
                        " JOIN rbd_Schools school ON g.GovernmentID = school.GovernmentID " :
                        "";

            string schFilter = this.Sender == MainTreeType.School ?
                    " and school.SchoolID = :id " :
                    (this.Sender == MainTreeType.Moyo ? " and g.GovernmentID = :id AND s.DeleteType != 10 " : "");

            // As in GetSCH, this second pass fills only {0} and {1} of the tail, because the
            // branches were already formatted.
            string schQuery = string.Format(query, schSource, schFilter);
            this.ST = this.Execute<IdCountItem>(schQuery, settings.ExportedExamsIds);

            return this.ST;
        }

        /// <summary>
        /// Counts distinct participants per authority, from registrations and, when planning is
        /// exported, from planned sittings. The tail joins rbd_Participants back on the id, so the
        /// MSU filter can test p.DeleteType.
        /// </summary>
        private IEnumerable<IdCountItem> GetPT(ExportSettings settings)
        {
            // Only the exam selection and the two participant flags shape this query, so only they
            // are compared.
            if (this.PT.Count > 0 &&
                this.Settings.ExportedExamsIds.IsCollectionsEquals(settings.ExportedExamsIds) &&
                this.Settings.ExportParticipants == settings.ExportParticipants &&
                this.Settings.ExportParticipantsPlanning == settings.ExportParticipantsPlanning)
                return this.PT;

            // если не выгружать участников и не выгружать спланированных - то нет смысла рассчитывать участников
            if (!settings.ExportParticipants && !settings.ExportParticipantsPlanning)
            {
                // With both participant flags off, ParticipantCount becomes 0 for every authority.
                this.PT.Clear();
                return this.PT;
            }

            string query = @"
                /* Кол-во участников */
                 SELECT g.GovernmentID as Id, COUNT(DISTINCT CAST(c1.PT AS VARCHAR(38))) as ItemsCount
                 FROM                 
                 rbd_Governments g JOIN (";

            // участники
            if (settings.ExportParticipants)
            {
                // For the region as receiver, doubles are excluded. For any other receiver, participants
                // with DeleteType 15 or 33 are excluded instead.
                query += string.Format(@"                        
                        SELECT 
                            s.GovernmentID, 
                            p.ParticipantID as PT
                        FROM rbd_Participants p 
                            JOIN rbd_Schools s ON p.SchoolRegistration = s.SchoolID 
                        WHERE 1=1 {0} {1} {2}",
                        (this.Reciever == MainTreeType.Region) ? "AND p.ParticipantDouble IS NULL" : "",
                        ExcludeBlockedParticipantsQuery(),
                        (this.Reciever != MainTreeType.Region) ? "AND p.DeleteType not in (15,33) " : "");

                //для дублей участника, когда выгружаем между регионами
                if (this.Sender == MainTreeType.Region && this.Reciever == MainTreeType.Moyo)
                {
                    // Region to MSU adds two participant branches. The first counts every
                    // participant in rbd_SchoolParticipant under the linked school's authority.
                    // The second counts each double under the authority of the original
                    // participant's registration school.
                    query += @"                        
                        UNION
                        SELECT 
                            s.GovernmentID, 
                            sp.ParticipantID as PT
                        FROM rbd_SchoolParticipant sp        
                        JOIN rbd_Schools s ON sp.SchoolID = s.SchoolID
                        UNION
		                    SELECT 
                            s.GovernmentID, 
                            pd.ParticipantID as PT
                        FROM rbd_Participants p
			                    JOIN rbd_Participants pd ON p.ParticipantDouble = pd.ParticipantID    
			                    JOIN rbd_Schools s ON p.SchoolRegistration = s.SchoolID 
                        WHERE p.ParticipantDouble IS NOT NULL";                    
                }

                // This is always appended with the registration branch. A participant whose exam
                // school in rbd_ParticipantsExamsOnSchool belongs to a different authority than
                // their registration school also counts for the exam school's authority. For
                // example, a participant registered under authority 5 with an exam school under
                // authority 7 counts for authority 7 here and for authority 5 through the first
                // branch.
                query += @"                        
                        UNION
                        SELECT 
                            s.GovernmentID, 
                            p.ParticipantID as PT
                        FROM rbd_ParticipantsExamsOnSchool peosc
                        JOIN rbd_Schools s ON s.SchoolID = peosc.SchoolID
                        JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peosc.ParticipantsExamsID
                        JOIN rbd_Participants p ON p.ParticipantID = pe.ParticipantID
                        JOIN rbd_Schools s_p ON s_p.SchoolID = p.SchoolRegistration
                        WHERE s.GovernmentID != s_p.GovernmentID";
            }

            // для спланированных участников
            if (settings.ExportParticipantsPlanning)
            {
                // The decision to add UNION depends on ExportParticipants alone, because that
                // block is the only one that can come before this branch.
                if (settings.ExportParticipants) query += " UNION ";

                // Planned participants count under the authority of their registration school,
                // without doubles, with the exam, wave and blocked-participant filters.
                query += string.Format(@"
                        SELECT 
                            s.GovernmentID, 
                            pe.ParticipantID as PT
                        FROM 
                            rbd_ParticipantsExamsOnStation peos
                            JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                            JOIN rbd_Participants p ON pe.ParticipantID = p.ParticipantID
                            JOIN rbd_Schools s ON p.SchoolRegistration = s.SchoolID                            
                            JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID
                            JOIN dat_Exams ex ON ex.ExamGlobalID = se.ExamGlobalID
                        WHERE p.ParticipantDouble IS NULL AND {0} {1} {2}",
                        settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1",
                        this.GetAdditionalWaveFilter(),
                        ExcludeBlockedParticipantsQuery());

                //для дублей участника, когда выгружаем между регионами
                if (this.Sender == MainTreeType.Region && this.Reciever == MainTreeType.Moyo)
                {
                    // These branches have no column aliases. UNION takes column names from the
                    // first branch, so c1.PT still resolves in the outer query.
                    query += string.Format(@"
                        UNION
                        SELECT
                            st.GovernmentID,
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
                            p.ParticipantID
                        FROM rbd_ParticipantsExamsOnStation peos
                            JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID
                            JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                            JOIN rbd_Participants p ON p.ParticipantID = pe.ParticipantID
                            JOIN rbd_SchoolParticipant sp ON sp.ParticipantID = p.ParticipantID
                            JOIN rbd_Schools s ON s.SchoolID = sp.SchoolID
                        WHERE p.ParticipantDouble IS NULL AND {0}",
                    settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1");
                }
            }    

            // The join back to rbd_Participants drops ids with no participant row and gives the
            // MSU filter access to p.DeleteType.
            query += @"
                ) as c1
                    ON g.GovernmentID = c1.GovernmentID                 
                {0}
                JOIN rbd_Participants p ON p.ParticipantID = c1.PT
                WHERE g.DeleteType = 0 {1}
                GROUP BY g.GovernmentID";

            // For a school sender, the school join limits the result to the authority of school
            // :id.
            string schSource = this.Sender == MainTreeType.School ?
                    " JOIN rbd_Schools school ON g.GovernmentID = school.GovernmentID " :
                    "";

            // For an MSU sender, participants with DeleteType 10 are excluded through the p join
            // in the tail.
            string schFilter = this.Sender == MainTreeType.School ?
                    " and school.SchoolID = :id " :
                    (this.Sender == MainTreeType.Moyo ? " and g.GovernmentID = :id AND p.DeleteType != 10 " : "");

            // This second pass fills only the tail placeholders, because every branch was
            // formatted when it was appended.
            string schQuery = string.Format(query, schSource, schFilter);
            this.PT = this.Execute<IdCountItem>(schQuery, settings.ExportedExamsIds);

            return this.PT;
        }

        /// <summary>
        /// Counts distinct workers per authority, from worker records and, when planning is
        /// exported, from workers planned on exams.
        /// </summary>
        private IEnumerable<IdCountItem> GetSW(ExportSettings settings)
        {
            // Only the exam selection and the two worker flags shape this query.
            if (this.SW.Count > 0 &&
                this.Settings.ExportedExamsIds.IsCollectionsEquals(settings.ExportedExamsIds) &&
                this.Settings.ExportWorkers == settings.ExportWorkers &&
                this.Settings.ExportPpeWorkersPlanning == settings.ExportPpeWorkersPlanning)
                return this.SW;

            // если не выгружать работников и не выгружать спланированных работников - то нет смысла рассчитывать работников
            if (!settings.ExportWorkers && !settings.ExportPpeWorkersPlanning)
            {
                this.SW.Clear();
                return this.SW;
            }

            string query = @"
                /* Кол-во работников */
                 SELECT g.GovernmentID as Id, COUNT(DISTINCT CAST(c1.SW AS VARCHAR(38))) as ItemsCount
                 FROM                 
                 rbd_Governments g JOIN (";

            bool needUnion = false;

            if (settings.ExportWorkers)
            {
                needUnion = true;

                // Every worker with an authority counts under that authority. Without
                // worker-planning export, the station-link part is limited to WorkerType 0 links.
                query += string.Format(@"                        
                        SELECT 
                            w.GovernmentID, 
                            w.StationWorkerId as SW
                        FROM rbd_StationWorkers w
                        WHERE w.GovernmentID IS NOT NULL
                        UNION
                        SELECT
							            w.GovernmentID,
                            w.StationWorkerId as SW                         
                        FROM rbd_StationWorkerOnStation swos
							              JOIN rbd_Stations s ON swos.StationID = s.StationID
                            JOIN rbd_StationWorkers w ON swos.StationWorkerId = w.StationWorkerID 
                        WHERE w.GovernmentID IS NOT NULL {0}",
                        (!settings.ExportPpeWorkersPlanning) ? "AND swos.WorkerType = 0" : ""
                        );
            }

            // для спланированных работников
            if (settings.ExportPpeWorkersPlanning)
            {
                if (needUnion) query += " UNION ";
                needUnion = true;

                // Workers planned on the selected exams count under their own authority.
                query += string.Format(@"
                        SELECT
                            w.GovernmentID,
                            swoe.StationWorkerId as SW
                        FROM rbd_StationWorkerOnExam swoe
                            JOIN rbd_StationsExams se ON se.StationsExamsID = swoe.StationsExamsID
	                        JOIN rbd_Stations s ON se.StationID = s.StationID                            
                            JOIN rbd_StationWorkers w ON swoe.StationWorkerId = w.StationWorkerID 
		                WHERE w.GovernmentID IS NOT NULL AND {0}",
                        settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1");

                //для дублей участника, когда выгружаем между регионами
                if (this.Sender == MainTreeType.Region && this.Reciever == MainTreeType.Moyo)
                {
                    // Inside this block ExportPpeWorkersPlanning is true, so the second format
                    // argument is always empty and station links of every WorkerType count. Both
                    // parts count the worker under the authority of a station they are linked to
                    // or planned at.
                    query += string.Format(@"
                        UNION                        
                        SELECT
							            s.GovernmentID,
                            w.StationWorkerId as SW                          
                        FROM rbd_StationWorkerOnStation swos
							              JOIN rbd_Stations s ON swos.StationID = s.StationID
                            JOIN rbd_StationWorkers w ON swos.StationWorkerId = w.StationWorkerID 
                        WHERE 1=1 {1}
                        UNION
                        SELECT
                            s.GovernmentID,
                            swoe.StationWorkerId as SW
                        FROM rbd_StationWorkerOnExam swoe
                            JOIN rbd_StationsExams se ON se.StationsExamsID = swoe.StationsExamsID
							              JOIN rbd_Stations s ON se.StationID = s.StationID
                            JOIN rbd_StationWorkers w ON swoe.StationWorkerId = w.StationWorkerID    
                        WHERE {0}",
                    settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1", (!settings.ExportPpeWorkersPlanning) ? "AND swos.WorkerType = 0" : "");
                }
            }

            // The join back to rbd_StationWorkers exposes sw.DeleteType to the MSU filter and
            // drops ids with no worker row.
            query += @"
                ) as c1
                    ON g.GovernmentID = c1.GovernmentID                 
                {0}
                JOIN rbd_StationWorkers sw ON sw.StationWorkerId = c1.SW
                WHERE g.DeleteType = 0 {1}
                GROUP BY g.GovernmentID";

            string workerSource = this.Sender == MainTreeType.School ?
                    " JOIN rbd_Schools school ON g.GovernmentID = school.GovernmentID " :
                    "";

            // For an MSU sender, workers with DeleteType 10 are excluded through the sw join in
            // the tail.
            string workerFilter = this.Sender == MainTreeType.School ?
                    " and school.SchoolID = :id " :
                    (this.Sender == MainTreeType.Moyo ? " and g.GovernmentID = :id AND sw.DeleteType != 10 " : "");

            // This second pass fills only the tail placeholders.
            string workerQuery = string.Format(query, workerSource, workerFilter);
            this.SW = this.Execute<IdCountItem>(workerQuery, settings.ExportedExamsIds);

            return this.SW;
        }

        /// <summary>
        /// Counts experts per authority, but only when the region is the sender or the receiver. In
        /// any other direction that reaches the end, the list is not reassigned and keeps its
        /// current contents.
        /// </summary>
        private IEnumerable<IdCountItem> GetEX(ExportSettings settings)
        {
            // экспертов не выгружается на экспорте в откуда - куда
            if (this.Sender == MainTreeType.School || this.Reciever == MainTreeType.School)
                return this.EX;

            // Only ExportExperts is compared, because the exam selection and the other flags do
            // not enter either expert query.
            if (this.EX.Count > 0 && this.Settings.ExportExperts == settings.ExportExperts)
                return this.EX;

            // если не выгружать экспертов - то нет смысла рассчитывать
            if (!settings.ExportExperts)
            {
                this.EX.Clear();
                return this.EX;
            }

            // From the region, an expert counts for the authority of their school and for the authority
            // set on the expert itself. UNION plus DISTINCT count an expert once when both point
            // to the same authority.
            if (this.Sender == MainTreeType.Region)
            {
                // The outer query counts distinct expert ids per authority over the union of both
                // attributions.
                string query = @"
                /* Кол-во экспертов */
                 SELECT g.GovernmentID as Id, COUNT(DISTINCT CAST(c1.EX AS VARCHAR(38))) as ItemsCount
                 FROM                 
                 rbd_Governments g JOIN (      
                    SELECT 
                        s.GovernmentID, 
                        ex.ExpertID as EX
                    FROM rbd_Experts ex
                        JOIN rbd_Schools s ON s.SchoolID = ex.SchoolID                        
                    WHERE ex.SchoolID IS NOT NULL            
                    UNION
                    SELECT 
                        ex.GovernmentID, 
                        ex.ExpertID as EX
                    FROM rbd_Experts ex
                    WHERE ex.GovernmentID IS NOT NULL            
                ) as c1
                    ON g.GovernmentID = c1.GovernmentID                 
                WHERE g.DeleteType = 0
                GROUP BY g.GovernmentID";

                // The exam ids are passed although neither expert query contains :examsIds.
                this.EX = this.Execute<IdCountItem>(query, settings.ExportedExamsIds);
            }
            else if (this.Reciever == MainTreeType.Region)
            {
                // This cross joins authority :id with every expert row, so that authority's
                // ExpertCount equals the number of rows in rbd_Experts and every other authority
                // gets 0. For example, 40 expert rows give ExpertCount 40 for authority :id. No
                // DISTINCT is needed because each expert row appears once.
                string query = @"
                /* Кол-во экспертов */
                 SELECT g.GovernmentID as Id, COUNT(CAST(e.ExpertID AS VARCHAR(38))) as ItemsCount
                 FROM rbd_Governments g, rbd_Experts e
                 WHERE g.DeleteType = 0 AND g.GovernmentID = :id
                 GROUP BY g.GovernmentID";

                this.EX = this.Execute<IdCountItem>(query, settings.ExportedExamsIds);
            }

            
            return this.EX;
        }

        /// <summary>
        /// Counts distinct exams per authority, from manual station assignments and, for each
        /// enabled flag, from planned participants, workers and auditoriums. Branches appended
        /// without string.Format keep a literal {0}, which the final format call fills with the
        /// exam filter, together with {1} and {2} for the sender filters.
        /// </summary>
        private IEnumerable<IdCountItem> GetExams(ExportSettings settings)
        {
            // при выгрузке вниз экзамены не выгружаются
            if (this.Sender == MainTreeType.School)
                return this.Exams;

            // ExportPlanning and the three planning flags all shape the query, so each is compared
            // along with the exam selection.
            if (this.Exams.Count > 0 &&
                this.Settings.ExportedExamsIds.IsCollectionsEquals(settings.ExportedExamsIds) &&
                this.Settings.ExportPlanning == settings.ExportPlanning &&
                this.Settings.ExportAuditoriumsPlanning == settings.ExportAuditoriumsPlanning &&
                this.Settings.ExportParticipantsPlanning == settings.ExportParticipantsPlanning &&
                this.Settings.ExportPpeWorkersPlanning == settings.ExportPpeWorkersPlanning)
                return this.Exams;

            // если не выгружать назначения - то нет смысла рассчитывать
            if (!settings.ExportPlanning)
            {
                // The participant, worker and auditorium planning flags add nothing here unless
                // ExportPlanning is also set.
                this.Exams.Clear();
                return this.Exams;
            }

            // This manual-assignment branch is always first, so every later branch can begin with
            // UNION directly and no needUnion flag is needed. Exam ids are counted without a cast.
            string query = @"
                /* Кол-во экзаменов */
                 SELECT g.GovernmentID as Id, COUNT(DISTINCT c1.Exam) as ItemsCount
                 FROM                 
                 rbd_Governments g JOIN (                         
                        SELECT
                            s.GovernmentID,
                            se.ExamGlobalID AS Exam
                        FROM rbd_StationsExams se
                            JOIN rbd_Stations s ON se.StationID = s.StationID
                        WHERE se.IsAutoAppoint = 0 AND {0}";

            // спланированные участники
            if (settings.ExportParticipantsPlanning)
            {
                // This branch is formatted immediately, so its wave and blocked-participant
                // filters are already in place. Its text still passes through the final format
                // call.
                query += string.Format(@"
                        UNION
                        SELECT
                            sk.GovernmentID,
                            se.ExamGlobalID
                        FROM rbd_ParticipantsExamsOnStation peos
                            JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                            JOIN rbd_Participants p ON p.ParticipantID = pe.ParticipantID
                            JOIN rbd_Schools sk ON sk.SchoolID = p.SchoolRegistration
                            JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID
                            JOIN dat_Exams ex ON ex.ExamGlobalID = se.ExamGlobalID
                        WHERE p.ParticipantDouble IS NULL AND {0} {1} {2}",
                        settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1",
                        this.GetAdditionalWaveFilter(),
                        ExcludeBlockedParticipantsQuery());

                //для дублей участника, когда выгружаем между регионами
                if (this.Sender == MainTreeType.Region && this.Reciever == MainTreeType.Moyo)
                {
                    // This is a raw literal: both {0} markers are filled later by the same exam
                    // filter.
                    query += @"
                        UNION
                        SELECT
                            st.GovernmentID,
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
                            se.ExamGlobalID
                        FROM rbd_ParticipantsExamsOnStation peos
                            JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID
                            JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                            JOIN rbd_Participants p ON p.ParticipantID = pe.ParticipantID
                            JOIN rbd_SchoolParticipant sp ON sp.ParticipantID = p.ParticipantID
                            JOIN rbd_Schools s ON s.SchoolID = sp.SchoolID
                        WHERE p.ParticipantDouble IS NULL AND {0}";
                }
            }

            // спланированные работники
            if (settings.ExportPpeWorkersPlanning)
            {
                // Planned workers add each exam under the worker's own authority. The {0} marker
                // is filled by the final format call.
                query += @"
                        UNION
                        SELECT
                            w.GovernmentID,
                            se.ExamGlobalID
                        FROM rbd_StationWorkerOnExam swoe
                            JOIN rbd_StationsExams se ON se.StationsExamsID = swoe.StationsExamsID
	                        JOIN rbd_Stations s ON se.StationID = s.StationID                            
                            JOIN rbd_StationWorkers w ON swoe.StationWorkerId = w.StationWorkerID 
		                WHERE w.GovernmentID IS NOT NULL AND {0}";

                //для дублей участника, когда выгружаем между регионами
                if (this.Sender == MainTreeType.Region && this.Reciever == MainTreeType.Moyo)
                {
                    // Region to MSU also counts each planned worker exam under the station's
                    // authority.
                    query += @"
                        UNION
                        SELECT
                            s.GovernmentID,
                            se.ExamGlobalID
                        FROM rbd_StationWorkerOnExam swoe
                            JOIN rbd_StationsExams se ON se.StationsExamsID = swoe.StationsExamsID
							              JOIN rbd_Stations s ON se.StationID = s.StationID
                            JOIN rbd_StationWorkers w ON swoe.StationWorkerId = w.StationWorkerID
                        WHERE {0}";
                }
         }

            // спланированные аудитории
            if (settings.ExportAuditoriumsPlanning)
            {
                // Each auditorium assignment adds its exam under the station's authority.
                query += @"
                        UNION
                        SELECT
                            s.GovernmentID,
                            se.ExamGlobalID
                        FROM rbd_StationExamAuditory sea
                            JOIN rbd_StationsExams se ON se.StationsExamsID = sea.StationsExamsID
                            JOIN rbd_Stations s ON se.StationID = s.StationID                            
                        WHERE {0}";
            }


            // The tail uses {1} and {2} because {0} is taken by the exam filter in the unformatted
            // branches. No entity table is joined back here, so an MSU sender is filtered only by
            // authority :id.
            query += @"
                ) as c1
                    ON g.GovernmentID = c1.GovernmentID                 
                {1}
                WHERE g.DeleteType = 0 {2}
                GROUP BY g.GovernmentID
            ";
            string examSource = this.Sender == MainTreeType.School ?
                    " JOIN rbd_Schools school ON g.GovernmentID = school.GovernmentID " :
                    "";

            string examFilter = this.Sender == MainTreeType.School ?
                    " and school.SchoolID = :id " :
                    (this.Sender == MainTreeType.Moyo ? " and g.GovernmentID = :id " : "");

            // For example, with exams 3 and 8 selected, every {0} becomes se.ExamGlobalID IN
            // (:examsIds) and Execute receives those two ids. With none selected, every {0}
            // becomes 1=1 and all exams count.
            string examQuery = string.Format(query, settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1", examSource, examFilter);
            this.Exams = this.Execute<IdCountItem>(examQuery, settings.ExportedExamsIds);

            return this.Exams;
        }

        /// <summary>
        /// Counts distinct rbd_StationsExams rows per authority. The query is built in the same
        /// shape as in GetExams but selects se.StationsExamsID instead of the exam id, and the
        /// result feeds PPEPlannedCount.
        /// </summary>
        private IEnumerable<IdCountItem> GetSE(ExportSettings settings)
        {
            // при выгрузке вниз экзамены для ППЭ не выгружаются
            if (this.Sender == MainTreeType.School)
                return this.SE;

            // The same flags and exam selection as in GetExams decide whether the cached list is
            // reused.
            if (this.SE.Count > 0 &&
                this.Settings.ExportedExamsIds.IsCollectionsEquals(settings.ExportedExamsIds) &&
                this.Settings.ExportPlanning == settings.ExportPlanning &&
                this.Settings.ExportAuditoriumsPlanning == settings.ExportAuditoriumsPlanning &&
                this.Settings.ExportParticipantsPlanning == settings.ExportParticipantsPlanning &&
                this.Settings.ExportPpeWorkersPlanning == settings.ExportPpeWorkersPlanning)
                return this.SE;

            // если не выгружать назначения - то нет смысла рассчитывать
            if (!settings.ExportPlanning)
            {
                this.SE.Clear();
                return this.SE;
            }

            // The manual-assignment branch always comes first, so later branches start with UNION.
            // Its {0} is filled by the final format call.
            string query = @"
                /* Кол-во назначений ППЭ на экзамены */
                 SELECT g.GovernmentID as Id, COUNT(DISTINCT CAST(c1.PPE AS VARCHAR(38))) as ItemsCount
                 FROM                 
                 rbd_Governments g JOIN (                         
                        SELECT
                            s.GovernmentID,
                            se.StationsExamsID AS PPE
                        FROM rbd_StationsExams se
                            JOIN rbd_Stations s ON se.StationID = s.StationID
                        WHERE se.IsAutoAppoint = 0 AND {0}";

            // спланированные участники
            if (settings.ExportParticipantsPlanning)
            {
                // Planned participants add the assignment of their sitting under the authority of
                // their registration school, with the wave and blocked-participant filters
                // inserted now.
                query += string.Format(@"
                        UNION
                        SELECT
                            sk.GovernmentID,
                            se.StationsExamsID
                        FROM rbd_ParticipantsExamsOnStation peos
                            JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                            JOIN rbd_Participants p ON p.ParticipantID = pe.ParticipantID
                            JOIN rbd_Schools sk ON sk.SchoolID = p.SchoolRegistration
                            JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID
                            JOIN dat_Exams ex ON ex.ExamGlobalID = se.ExamGlobalID
                        WHERE p.ParticipantDouble IS NULL AND {0} {1} {2}",
                        settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1",
                        this.GetAdditionalWaveFilter(),
                        ExcludeBlockedParticipantsQuery());

                //для дублей участника, когда выгружаем между регионами
                if (this.Sender == MainTreeType.Region && this.Reciever == MainTreeType.Moyo)
                {
                    // Region to MSU adds two branches. One counts the assignment under the
                    // station's authority, the other under the authority of each school linked to
                    // the participant.
                    query += string.Format(@"
                        UNION
                        SELECT
                            st.GovernmentID,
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
                            se.StationsExamsID
                        FROM rbd_ParticipantsExamsOnStation peos
                            JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID
                            JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                            JOIN rbd_Participants p ON p.ParticipantID = pe.ParticipantID
                            JOIN rbd_SchoolParticipant sp ON sp.ParticipantID = p.ParticipantID
                            JOIN rbd_Schools s ON s.SchoolID = sp.SchoolID
                        WHERE p.ParticipantDouble IS NULL AND {0}",
                        settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1");
                }
            }

            // спланированные работники
            if (settings.ExportPpeWorkersPlanning)            
            {
                // Planned workers add their assignment under the worker's own authority. The
                // literal {0} is filled at the end.
                query += @"
                        UNION
                        SELECT
                            w.GovernmentID,
                            se.StationsExamsID
                        FROM rbd_StationWorkerOnExam swoe
                            JOIN rbd_StationsExams se ON se.StationsExamsID = swoe.StationsExamsID
	                        JOIN rbd_Stations s ON se.StationID = s.StationID                            
                            JOIN rbd_StationWorkers w ON swoe.StationWorkerId = w.StationWorkerID 
		                WHERE w.GovernmentID IS NOT NULL AND {0}";

                //для дублей участника, когда выгружаем между регионами
                if (this.Sender == MainTreeType.Region && this.Reciever == MainTreeType.Moyo)
                {
                    // Region to MSU also counts the assignment under the station's authority for
                    // every planned worker row.
                    query += @"
                        UNION
                        SELECT
                            s.GovernmentID,
                            se.StationsExamsID
                        FROM rbd_StationWorkerOnExam swoe
                            JOIN rbd_StationsExams se ON se.StationsExamsID = swoe.StationsExamsID
							              JOIN rbd_Stations s ON se.StationID = s.StationID
                            JOIN rbd_StationWorkers w ON swoe.StationWorkerId = w.StationWorkerID        
                        WHERE {0}";
                }
            }

            // спланированные аудитории
            if (settings.ExportAuditoriumsPlanning)
            {
                // Each auditorium assignment adds its StationsExams row under the station's
                // authority.
                query += @"
                        UNION
                        SELECT
                            s.GovernmentID,
                            se.StationsExamsID
                        FROM rbd_StationExamAuditory sea
                            JOIN rbd_StationsExams se ON se.StationsExamsID = sea.StationsExamsID
                            JOIN rbd_Stations s ON se.StationID = s.StationID                            
                        WHERE {0}";
            }


            // {0} is kept for the exam filter in the unformatted branches, which is why the sender
            // filters are {1} and {2}.
            query += @"
                ) as c1
                    ON g.GovernmentID = c1.GovernmentID                 
                {1}
                WHERE g.DeleteType = 0 {2}
                GROUP BY g.GovernmentID
            ";
            string examSource = this.Sender == MainTreeType.School ?
                    " JOIN rbd_Schools school ON g.GovernmentID = school.GovernmentID " :
                    "";

            string examFilter = this.Sender == MainTreeType.School ?
                    " and school.SchoolID = :id " :
                    (this.Sender == MainTreeType.Moyo ? " and g.GovernmentID = :id " : "");

            // One format call fills the exam filter in every raw branch and both sender filters in
            // the tail.
            string examQuery = string.Format(query, settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1", examSource, examFilter);
            this.SE = this.Execute<IdCountItem>(examQuery, settings.ExportedExamsIds);

            return this.SE;
        }

        /// <summary>
        /// Counts planned participant sittings per authority, not distinct participants. For
        /// example, a participant planned on three exams adds 3 to the authority of their
        /// registration school.
        /// </summary>
        private IEnumerable<IdCountItem> GetPEOS(ExportSettings settings)
        {
            // при выгрузке вниз экзамены для ППЭ не выгружаются
            if (this.Sender == MainTreeType.School)
                return this.PEOS;

            // Only the exam selection and ExportParticipantsPlanning shape this query.
            if (this.PEOS.Count > 0 &&
                this.Settings.ExportedExamsIds.IsCollectionsEquals(settings.ExportedExamsIds) &&
                this.Settings.ExportParticipantsPlanning == settings.ExportParticipantsPlanning)
                return this.PEOS;

            // если не выгружать назначения - то нет смысла рассчитывать
            if (!settings.ExportParticipantsPlanning)
            {
                this.PEOS.Clear();
                return this.PEOS;
            }

            // спланированные участники
            string query = string.Format(@"
                 /* Кол-во спланированных участников */
                 SELECT g.GovernmentID as Id, COUNT(DISTINCT CAST(c1.PEOS AS VARCHAR(38))) as ItemsCount
                 FROM                 
                 rbd_Governments g JOIN (                         
                        SELECT 
                            s.GovernmentID, 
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
                            this.GetAdditionalWaveFilter(),
                            ExcludeBlockedParticipantsQuery());

            //для дублей участника, когда выгружаем между регионами
            if (this.Sender == MainTreeType.Region && this.Reciever == MainTreeType.Moyo)
            {
                // Region to MSU adds two branches. The first counts each sitting under the
                // station's authority. The second counts it under the authority of each school
                // linked to the participant in rbd_SchoolParticipant.
                query += string.Format(@"
                        UNION
                        SELECT
                            st.GovernmentID,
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

            // The tail has no {0}, because every branch was formatted when it was appended. The
            // exam filter passed as the first argument of the final call only keeps the numbering
            // of {1} and {2}.
            query += @"
                    ) as c1
                        ON g.GovernmentID = c1.GovernmentID                 
                    {1}
                    WHERE g.DeleteType = 0 {2}
                    GROUP BY g.GovernmentID";
            
            string examSource = this.Sender == MainTreeType.School ?
                    " JOIN rbd_Schools school ON g.GovernmentID = school.GovernmentID " :
                    "";

            string examFilter = this.Sender == MainTreeType.School ?
                    " and school.SchoolID = :id " :
                    (this.Sender == MainTreeType.Moyo ? " and g.GovernmentID = :id " : "");

            // This pass fills the school join and the sender filter. Any {0} that remained would
            // also receive the exam filter.
            string examQuery = string.Format(query, settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1", examSource, examFilter);
            this.PEOS = this.Execute<IdCountItem>(examQuery, settings.ExportedExamsIds);

            return this.PEOS;
        }

        /// <summary>
        /// Counts planned worker-exam rows per authority, each row under the worker's own
        /// authority.
        /// </summary>
        private IEnumerable<IdCountItem> GetSWOE(ExportSettings settings)
        {
            // при выгрузке вниз экзамены для ППЭ не выгружаются
            // для выгрузки вниз выгружаю работников по ППЭ, т.к. не выгружаю аудитории
            if (this.Sender == MainTreeType.School || this.Reciever == MainTreeType.School)
                return this.SWOE;

            // Only the exam selection and ExportPpeWorkersPlanning shape this query.
            if (this.SWOE.Count > 0 &&
                this.Settings.ExportedExamsIds.IsCollectionsEquals(settings.ExportedExamsIds) &&
                this.Settings.ExportPpeWorkersPlanning == settings.ExportPpeWorkersPlanning)
                return this.SWOE;

            // если не выгружать назначения - то нет смысла рассчитывать
            if (!settings.ExportPpeWorkersPlanning)
            {
                this.SWOE.Clear();
                return this.SWOE;
            }

            // спланированные работники
            string query = string.Format(@"
                 /* Кол-во спланированных работников */
                 SELECT g.GovernmentID as Id, COUNT(DISTINCT CAST(c1.SWOE AS VARCHAR(38))) as ItemsCount
                 FROM                 
                 rbd_Governments g JOIN (                         
                        SELECT
                            w.GovernmentID,
                            swoe.StationWorkerOnExamID as SWOE
                        FROM rbd_StationWorkerOnExam swoe
                            JOIN rbd_StationsExams se ON se.StationsExamsID = swoe.StationsExamsID
	                        JOIN rbd_Stations s ON se.StationID = s.StationID
                            JOIN rbd_StationWorkers w ON swoe.StationWorkerId = w.StationWorkerID 
		                WHERE w.GovernmentID IS NOT NULL AND {0}",
                        settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1");

            //для дублей участника, когда выгружаем между регионами
            if (this.Sender == MainTreeType.Region && this.Reciever == MainTreeType.Moyo)
            {
                // Region to MSU also counts each row under the authority of the station it is
                // planned at.
                query += string.Format(@"
                        UNION
                        SELECT
                            s.GovernmentID,
                            swoe.StationWorkerOnExamID as SWOE
                        FROM rbd_StationWorkerOnExam swoe
                            JOIN rbd_StationsExams se ON se.StationsExamsID = swoe.StationsExamsID
							              JOIN rbd_Stations s ON se.StationID = s.StationID
                            JOIN rbd_StationWorkers w ON swoe.StationWorkerId = w.StationWorkerID    
                        WHERE {0}",
                        settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1");
            }

            // There is no school join because a school sender returns at the top of this method.
            // Only the MSU filter on :id can apply.
            query += @"
                ) as c1
                    ON g.GovernmentID = c1.GovernmentID                 
                WHERE g.DeleteType = 0 {1}
                GROUP BY g.GovernmentID";

            // The first argument is unused because every branch is already formatted. {1}
            // restricts an MSU sender to authority :id.
            string examQuery = string.Format(query, settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1", (this.Sender == MainTreeType.Moyo) ? " AND g.GovernmentID = :id " : "");
            this.SWOE = this.Execute<IdCountItem>(examQuery, settings.ExportedExamsIds);

            return this.SWOE;
        }

        /// <summary>
        /// Counts planned auditorium rows per authority with a single query and no UNION branches.
        /// </summary>
        private IEnumerable<IdCountItem> GetSEA(ExportSettings settings)
        {
            // при выгрузке вниз экзамены для ППЭ не выгружаются
            // и эту таблицу не выгружаем вообще, т.к. экзамены не видны по факту экспорта
            if (this.Sender == MainTreeType.School || this.Reciever == MainTreeType.School)
                return this.SEA;

            // Only the exam selection and ExportAuditoriumsPlanning shape this query.
            if (this.SEA.Count > 0 &&
                this.Settings.ExportedExamsIds.IsCollectionsEquals(settings.ExportedExamsIds) &&
                this.Settings.ExportAuditoriumsPlanning == settings.ExportAuditoriumsPlanning)
                return this.SEA;

            // если не выгружать назначения - то нет смысла рассчитывать
            if (!settings.ExportAuditoriumsPlanning)
            {
                this.SEA.Clear();
                return this.SEA;
            }

            // Rows are grouped by the station's authority directly instead of joining
            // rbd_Governments, so no DeleteType condition applies. Result rows whose authority is
            // not in the header are never matched in BuildExportPreview. For an MSU sender, only
            // stations of authority :id count.
            string query = string.Format(@"                
                /* Кол-во спланированных аудиторий */
                SELECT 
                    st.GovernmentID as Id,
                    COUNT(DISTINCT CAST(sea.StationExamAuditoryID AS VARCHAR(38))) as ItemsCount
                FROM rbd_StationExamAuditory sea
	                JOIN rbd_Stations st ON sea.StationID = st.StationID
                    JOIN rbd_StationsExams se ON sea.StationsExamsID = se.StationsExamsID
                WHERE {0} {1}
                GROUP BY st.GovernmentID",
                settings.ExportedExamsIds.Count > 0 ? "se.ExamGlobalID IN (:examsIds)" : "1=1",
                (this.Sender == MainTreeType.Moyo ? " AND st.GovernmentID = :id " : ""));

            // The exam ids are passed, and :examsIds is bound only when at least one exam is
            // selected.
            this.SEA = this.Execute<IdCountItem>(query, settings.ExportedExamsIds);

            return this.SEA;
        }
    }
}
