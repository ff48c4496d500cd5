/*
 * Builds the per-school preview table for an export: one row per school the sender can see, with
 * counts of the records the chosen export options would include. BuildExportPreview loads the
 * header rows and then calls six counting methods. Each counting method builds raw SQL from UNION
 * branches that depend on the options, runs it through Execute and stores the per-school result in
 * its own list. Those lists double as caches: a method queries again only when its list is empty
 * or when an option it depends on differs from the Settings saved by the previous preview. The
 * sender type adds a government or school filter with an :id parameter. The receiver type changes
 * duplicate handling and adds extra school-link branches.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Common.Entity;
using RBD.Client.Services.Export;
using Castle.ActiveRecord;
using RBD.Client.Domain;
using RBD.Client.Extensions;
using RBD.Client.Utils;
using RBD.Common.Enums;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Forms.Dialogs.Export.ExportBuilders
{
    /// <summary>
    /// Класс создания экрана отправки информации с ОУ
    /// </summary>
    public class OyBuilder : ExportBuilderBase
    {
        /// <summary>
        /// Rows from GetHeader, loaded on the first preview and reused afterwards, so Choose flags
        /// and counts written on them carry over from one preview to the next.
        /// </summary>
        private List<ExportAbstractEntity> Header { get; set; }

        /// <summary>
        /// Per-school result of GetPT, read back as a cache when the relevant options are unchanged
        /// and replaced after each new query.
        /// </summary>
        private List<IdCountItem> PT { get; set; }

        /// <summary>
        /// Per-school result of GetSW, cached under the same rule as the other count lists.
        /// </summary>
        private List<IdCountItem> SW { get; set; }

        /// <summary>
        /// Per-school result of GetST, cached under the same rule as the other count lists.
        /// </summary>
        private List<IdCountItem> ST { get; set; }

        /// <summary>
        /// Per-school result of GetExams; stays empty when the sender is a school, because GetExams
        /// returns it without querying.
        /// </summary>
        private List<IdCountItem> Exams { get; set; }

        /// <summary>
        /// Per-school result of GetSE; stays empty when the sender is a school, because GetSE
        /// returns it without querying.
        /// </summary>
        private List<IdCountItem> SE { get; set; }

        /// <summary>
        /// Per-school result of GetPEOS; stays empty when the sender is a school, because GetPEOS
        /// returns it without querying.
        /// </summary>
        private List<IdCountItem> PEOS { get; set; }

        public OyBuilder(MainTreeType sender, MainTreeType reciever, ExportSettings settings)
            : base(sender, reciever, settings)
        {
            // All lists start empty. The Count > 0 test in each cache check therefore
            // short-circuits on the first call, so that call always queries and never reads
            // Settings.
            Header = new List<ExportAbstractEntity>();
            PT = new List<IdCountItem>();
            SW = new List<IdCountItem>();
            ST = new List<IdCountItem>();
            Exams = new List<IdCountItem>();
            SE = new List<IdCountItem>();
            PEOS = new List<IdCountItem>();
        }

        /// <summary>
        /// Each counting method receives the new settings while Settings still holds the previous
        /// ones, which is how the methods notice a changed option. The assignment near the end must
        /// therefore stay after all the calls. The returned rows are the cached Header instances,
        /// so callers get the same objects on every call.
        /// </summary>
        public override List<ExportAbstractEntity> BuildExportPreview(ExportSettings settings)
        {
            // The header has no option dependency, so it is filled once and later option changes
            // never refresh it.
            var header = GetHeader();
            var pt = GetPT(settings);
            var st = GetST(settings);
            var sw = GetSW(settings);
            var exams = GetExams(settings);
            var se = GetSE(settings);
            var peos = GetPEOS(settings);			
			
            // Every count query groups by s.SchoolID, so each list holds at most one entry per
            // school and Sum returns that entry's value or 0. Example: a row with Id 7 and pt
            // containing {Id 7, ItemsCount 12} gives ParticipantCount 12, while a school missing
            // from st gets PPECount 0. Counts are rewritten on every call, so switching an option
            // off resets its column to 0.
            foreach (var item in header)
            {
                item.ParticipantCount = pt.Where(c => c.Id == item.Id).Sum(c => c.ItemsCount);
                item.PPECount = st.Where(c => c.Id == item.Id).Sum(c => c.ItemsCount);
                item.WorkerCount = sw.Where(c => c.Id == item.Id).Sum(c => c.ItemsCount);
                item.ExamPlannedCount = exams.Where(c => c.Id == item.Id).Sum(c => c.ItemsCount);
                item.PPEPlannedCount = se.Where(c => c.Id == item.Id).Sum(c => c.ItemsCount);
                item.ParticipantPlannedCount = peos.Where(c => c.Id == item.Id).Sum(c => c.ItemsCount);
            }

            // When the sender is a single school, or an MSU sending to the region, every row
            // starts selected. In all other cases the Choose values already on the cached header
            // rows are left unchanged.
            if (Sender == MainTreeType.School || (Sender == MainTreeType.Moyo && Reciever == MainTreeType.Region))
            {
                foreach (var item in header)
                {
                    item.Choose = true;
                }
            }

            // Saved only here, so the next preview's cache checks compare against the options
            // these counts were built with.
            Settings = settings;
            return header;

        }

        /// <summary>
        /// Шапка таблицы раздела "Отправка с ОО"
        /// </summary>
        /// <returns>Список данных</returns>
        private List<ExportAbstractEntity> GetHeader()
        {
            // A non-empty Header is returned as is. An empty database result is not treated as
            // cached, so the query runs again on the next call.
            if (Header.Count > 0) return Header;
            
            // {0} is the sender filter and {1} the numeric receiver type. The LEFT JOIN keeps
            // schools that have no journal entry for this receiver type, with LastExportDate null,
            // and MAX picks the newest export per school. Only schools and governments with
            // DeleteType 0 appear. The text goes through string.Format, so any literal brace added
            // to it must be doubled.
            const string headerQuery = @"
                SELECT 
                    s.SchoolID AS Id,
                    g.GovernmentCode AS MoyoCode,
                    s.SchoolCode AS Code,
                    s.SchoolName AS Name,
                    a.AreaCode AS Ate,    
                    t.LastExportDate AS LastExportDate
                FROM rbd_Governments g
                    JOIN rbd_Schools s ON g.GovernmentID = s.GovernmentID 
                    JOIN rbd_Areas a ON s.AreaFK = a.AreaID                    	
                    LEFT JOIN 
                    (
                        SELECT MAX(ExportDate) AS LastExportDate, ReceiverId
                        FROM rbd_ExportJournal
                        WHERE ReceiverType = {1}
                        GROUP BY ReceiverId
                    ) t ON t.ReceiverId = s.SchoolID		
                WHERE g.DeleteType = 0 AND s.DeleteType = 0 {0}
                GROUP BY 
                    s.SchoolID,
                    g.GovernmentCode,
                    s.SchoolCode,
                    s.SchoolName,
                    a.AreaCode, 
                    t.LastExportDate";

             // A Moyo sender narrows the rows to one government and a School sender to one school,
             // both through :id; any other sender gets no extra filter. The receiver enum value
             // becomes the journal's ReceiverType.
             var myQuery = string.Format(headerQuery
                 , Sender == MainTreeType.Moyo ? " and g.GovernmentID = :id" : Sender == MainTreeType.School ? " and s.SchoolID = :id" : ""
                 , (int)Reciever);
            // An empty id set is passed because this query has no :examsIds parameter.
            Header = Execute<ExportAbstractEntity>(myQuery, new HashSet<int>());

            return Header;
        }

        /// <summary>
        /// Кол-во станций
        /// </summary>
        /// <returns>Перечень идентификаторов с количеством</returns>
        private IEnumerable<IdCountItem> GetST(ExportSettings settings)
        {
            // Reuses the cached station counts only when all five options that shape the query
            // below are unchanged. The exam id sets are compared with IsCollectionsEquals.
            if (ST.Count > 0 
                && Settings.ExportPpe == settings.ExportPpe 
                && Settings.ExportWorkers == settings.ExportWorkers 
                && Settings.ExportedExamsIds.IsCollectionsEquals(settings.ExportedExamsIds) 
                && Settings.ExportPlanning == settings.ExportPlanning
                && Settings.ExportParticipantsPlanning == settings.ExportParticipantsPlanning)
            {
                return ST;
            }
            // With none of the four options in effect there is no subquery to put inside JOIN ( ), so
            // the method returns early. Without this check the SQL would be invalid.
            if (!settings.ExportPpe && !settings.ExportPlanning && !(settings.ExportParticipantsPlanning && Sender != MainTreeType.School) && !settings.ExportWorkers)
            {
                // The list is emptied so that no counts from an earlier selection are reported
                // while these options are off.
                ST.Clear();
                return ST;
            }

            // Outer part of the query. Each option branch below is appended inside JOIN ( and must
            // produce School and ST columns, so that the UNION lines up and the outer
            // COUNT(DISTINCT) counts stations per school.
            var workerStationsQuery = @"
                /* Кол-во ППЭ */
                 SELECT s.SchoolID as Id, COUNT(DISTINCT CAST(c1.ST AS VARCHAR(38))) as ItemsCount
                 FROM                                               
                 rbd_Governments g
                 JOIN rbd_Schools s ON g.GovernmentID = s.GovernmentID 
                 JOIN (";

            // Tracks whether a branch has already been written, so UNION goes only between
            // branches and never before the first one.
            var union = false;
            if (settings.ExportPpe)
            {
                union = true;
                workerStationsQuery += @"
                        SELECT 
                            s.SchoolFK as School, 
                            s.StationID as ST
                        FROM rbd_Stations s
                        WHERE s.SchoolFK IS NOT NULL";
            }
            // Credits a school with the stations of its own workers. Through the second SELECT it
            // also credits the school with every station used by any WorkerType 0 worker who works
            // at a station of that school. Example: worker W is on station A (SchoolFK 5) and on
            // station B, so school 5 gets both A and B.
            if (settings.ExportWorkers)
            {
                if (union) workerStationsQuery += " UNION ";
                union = true;
                workerStationsQuery += string.Format(@"                        
                        SELECT 
                            sw.SchoolID as School, 
                            swos.StationId as ST
                        FROM rbd_StationWorkerOnStation swos 
                        JOIN rbd_StationWorkers sw ON swos.StationWorkerId = sw.StationWorkerId
                        WHERE sw.SchoolID IS NOT NULL AND swos.WorkerType = 0
                        UNION
                        SELECT
                            s.SchoolFK,
                            swos1.StationId as ST
                        FROM rbd_StationWorkerOnStation swos
						JOIN rbd_Stations s ON swos.StationID = s.StationID
                            JOIN rbd_StationWorkers w ON swos.StationWorkerId = w.StationWorkerID                         
						JOIN rbd_StationWorkerOnStation swos1 ON w.StationWorkerID = swos1.StationWorkerId
                        WHERE s.SchoolFK IS NOT NULL AND swos.WorkerType = 0 AND swos1.WorkerType = 0");
            }
            // Adds the stations where participants registered at a school sit for the selected
            // exams. Rows with ParticipantDouble set, and those removed by
            // ExcludeBlockedParticipantsQuery, are skipped. With no exams selected the exam filter
            // becomes 1=1.
            if (settings.ExportParticipantsPlanning && Sender != MainTreeType.School)
            {
                if (union) workerStationsQuery += " UNION ";
                union = true;
                workerStationsQuery += string.Format(@"
                        SELECT
                            sk.SchoolID as School,
                            se.StationID as ST
                        FROM rbd_ParticipantsExamsOnStation peos
                            JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                            JOIN rbd_Participants p ON p.ParticipantID = pe.ParticipantID
                            JOIN rbd_Schools sk ON sk.SchoolID = p.SchoolRegistration
                            JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID                            
                        WHERE p.ParticipantDouble IS NULL AND {0} {1}"
                                                     , settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1"
                                                     , ExcludeBlockedParticipantsQuery()
                                                     );
                // For every receiver except the region, stations are also credited to schools linked
                // through rbd_SchoolParticipant, in addition to the school where the participant
                // is registered.
                if (Reciever != MainTreeType.Region)
                {
                    workerStationsQuery += string.Format(@"
                        UNION
                        SELECT
                            s.SchoolID,
                            se.StationID as ST
                        FROM rbd_ParticipantsExamsOnStation peos
                            JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID
                            JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                            JOIN rbd_Participants p ON p.ParticipantID = pe.ParticipantID
                            JOIN rbd_SchoolParticipant sp ON sp.ParticipantID = p.ParticipantID
                            JOIN rbd_Schools s ON s.SchoolID = sp.SchoolID
                        WHERE p.ParticipantDouble IS NULL AND {0}"
                    , settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1");
                }

            }

            // Counts a school's stations that have manual exam appointments (IsAutoAppoint = 0).
            // This branch is appended last and does not set union, so any branch added after it
            // would need the flag set here.
            if (settings.ExportPlanning)
            {
                if (union) workerStationsQuery += " UNION ";
                workerStationsQuery += string.Format(@"
                        SELECT
                            s.SchoolFK as School,
                            se.StationID AS ST
                        FROM rbd_StationsExams se
                            JOIN rbd_Stations s ON se.StationID = s.StationID
                        WHERE s.SchoolFK IS NOT NULL AND se.IsAutoAppoint = 0 AND {0}"
                                                     , settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1");
            }

            // Closes the derived table and groups per school. {0} here is the sender filter, so
            // every fragment appended before this point must already have had its own placeholders
            // filled.
            workerStationsQuery += @"
                ) as c1
                    ON s.SchoolID = c1.School                 
                WHERE g.DeleteType = 0 AND s.DeleteType = 0 {0}
                GROUP BY s.SchoolID
            ";

            // The only remaining format pass fills the sender filter. Because the JOIN is inner, a
            // school with no matching station is left out of the result instead of getting a zero
            // row.
            var myQuery = string.Format(workerStationsQuery
                , Sender == MainTreeType.Moyo ? " and g.GovernmentID = :id" : Sender == MainTreeType.School ? " and s.SchoolID = :id" : "");

            // The result replaces the cached list, also when it comes back empty.
            ST = Execute<IdCountItem>(myQuery, settings.ExportedExamsIds);

            return ST;
        }

        /// <summary>
        /// Кол-во участников
        /// </summary>
        /// <returns>Перечень идентификаторов с количеством</returns>
        private IEnumerable<IdCountItem> GetPT(ExportSettings settings)
        {
            // Cached participant counts depend only on the exam selection and the two participant
            // options.
            if (PT.Count > 0 
                && Settings.ExportedExamsIds.IsCollectionsEquals(settings.ExportedExamsIds) 
                && Settings.ExportParticipants == settings.ExportParticipants 
                && Settings.ExportParticipantsPlanning == settings.ExportParticipantsPlanning)
            {
                return PT;
            }
            // With neither participant option on, nothing would go inside JOIN ( ), so an empty
            // list is returned without building the query.
            if (!settings.ExportParticipants && !settings.ExportParticipantsPlanning)
            {
                PT.Clear();
                return PT;
            }

            // Outer query that counts distinct participant ids per school from the branches
            // appended below.
            var pQuery = @"
                /* Кол-во участников */
                 SELECT s.SchoolID as Id, COUNT(DISTINCT CAST(c1.PT AS VARCHAR(38))) as ItemsCount
                 FROM                                               
                 rbd_Governments g
                 JOIN rbd_Schools s ON g.GovernmentID = s.GovernmentID 
                 JOIN (";

            // The base branch credits each participant to the school in its SchoolRegistration
            // column.
            if (settings.ExportParticipants)
            {
                // The first placeholder filters duplicates only for the region as receiver. The third
                // excludes DeleteType 15 and 33 only for receivers other than the region.
                pQuery += string.Format(@"                        
                        SELECT 
                            s.SchoolID as School, 
                            p.ParticipantID as PT
                        FROM rbd_Participants p 
                            JOIN rbd_Schools s ON p.SchoolRegistration = s.SchoolID 
                        WHERE 1=1 {0} {1} {2}"
                                    , Reciever == MainTreeType.Region ? "AND p.ParticipantDouble IS NULL" : ""
                                    , ExcludeBlockedParticipantsQuery()
                                    , Reciever != MainTreeType.Region ? "AND p.DeleteType not in (15,33)" : "");
                // Only for a school receiver, participants are also credited to every school
                // linked through rbd_SchoolParticipant, with no further filters. In addition, the
                // record a duplicate points to is counted for the school where the duplicate is
                // registered.
                if (Reciever == MainTreeType.School) // если базой назначения является ОО
                {
                    pQuery += @"                        
                        UNION
                        SELECT 
                            sp.SchoolID as School, 
                            sp.ParticipantID as PT
                        FROM rbd_SchoolParticipant sp
                        UNION
	                    SELECT 
                            s.SchoolID as School, 
                            pd.ParticipantID as PT
                        FROM rbd_Participants p
		                    JOIN rbd_Participants pd ON p.ParticipantDouble = pd.ParticipantID    
		                    JOIN rbd_Schools s ON p.SchoolRegistration = s.SchoolID
                        WHERE p.ParticipantDouble IS NOT NULL";
                }
            }
            // Planned participants are those seated on stations for the selected exams, credited
            // to their registration school.
            if (settings.ExportParticipantsPlanning)
            {
                // ExportParticipants is the only branch that can come earlier, so it alone decides
                // whether UNION is needed.
                if (settings.ExportParticipants) pQuery += " UNION ";
                pQuery += string.Format(@"
                        SELECT 
                            s.SchoolID as School, 
                            pe.ParticipantID as PT
                        FROM 
                            rbd_ParticipantsExamsOnStation peos
                            JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                            JOIN rbd_Participants p ON pe.ParticipantID = p.ParticipantID
                            JOIN rbd_Schools s ON p.SchoolRegistration = s.SchoolID                            
                            JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID
                        WHERE p.ParticipantDouble IS NULL AND {0} {1}"
                                        , settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1"
                                        , ExcludeBlockedParticipantsQuery());
                // For receivers other than the region, schools linked through
                // rbd_SchoolParticipant are credited too. This branch applies only the
                // ParticipantDouble and exam filters.
                if (Reciever != MainTreeType.Region)
                {
                    pQuery += string.Format(@"
                        UNION
                        SELECT
                            s.SchoolID,
                            p.ParticipantID
                        FROM rbd_ParticipantsExamsOnStation peos
                            JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID
                            JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                            JOIN rbd_Participants p ON p.ParticipantID = pe.ParticipantID
                            JOIN rbd_SchoolParticipant sp ON sp.ParticipantID = p.ParticipantID
                            JOIN rbd_Schools s ON s.SchoolID = sp.SchoolID
                        WHERE p.ParticipantDouble IS NULL AND {0}"
                    , settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1");
                }

            }
            // Closing tail whose {0} is the sender filter, filled on the next line; every earlier
            // fragment was formatted when it was appended.
            pQuery += @"
                ) as c1
                    ON s.SchoolID = c1.School                 
                WHERE g.DeleteType = 0 AND s.DeleteType = 0 {0}
                GROUP BY s.SchoolID
            ";
            var query = string.Format(pQuery, Sender == MainTreeType.Moyo ? " and g.GovernmentID = :id" : Sender == MainTreeType.School ? " and s.SchoolID = :id" : "");
            // Replaces PT with the new result, which BuildExportPreview maps to ParticipantCount.
            PT = Execute<IdCountItem>(query, settings.ExportedExamsIds);

            return PT;
        }

        /// <summary>
        /// Кол-во работников
        /// </summary>
        /// <returns>Перечень идентификаторов с количеством</returns>
        private IEnumerable<IdCountItem> GetSW(ExportSettings settings)
        {
            // The cache depends on ExportWorkers and the exam selection. A changed exam selection
            // forces a new query even though the workers query has no exam filter.
            if (SW.Count > 0 && Settings.ExportedExamsIds.IsCollectionsEquals(settings.ExportedExamsIds) && Settings.ExportWorkers == settings.ExportWorkers)
            {
                return SW;
            }
            if (!settings.ExportWorkers)
            {
                SW.Clear();
                return SW;
            }
            // Outer query that counts distinct worker ids per school.
            var workerQuery = @"
                /* Кол-во работников */
                 SELECT s.SchoolID as Id, COUNT(DISTINCT CAST(c1.SW AS VARCHAR(38))) as ItemsCount
                 FROM                                               
                 rbd_Governments g
                 JOIN rbd_Schools s ON g.GovernmentID = s.GovernmentID 
                 JOIN (";
            // The three branches credit a worker to its own school, to that school again for its
            // WorkerType 0 station assignments, and to the school that owns the station of any
            // WorkerType 0 assignment.
            if (settings.ExportWorkers)
            {
                workerQuery += string.Format(@"                        
                        SELECT 
                            w.SchoolID as School,  
                            w.StationWorkerId as SW
                        FROM rbd_StationWorkers w
                        WHERE w.SchoolID IS NOT NULL
                        UNION
                        SELECT
							w.SchoolID as School, 
                            w.StationWorkerId as SW                         
                        FROM rbd_StationWorkerOnStation swos
							JOIN rbd_Stations s ON swos.StationID = s.StationID
                            JOIN rbd_StationWorkers w ON swos.StationWorkerId = w.StationWorkerID 
                        WHERE w.SchoolID IS NOT NULL AND swos.WorkerType = 0
                        UNION                        
                        SELECT
							s.SchoolFK as School, 
                            w.StationWorkerId as SW                          
                        FROM rbd_StationWorkerOnStation swos
							JOIN rbd_Stations s ON swos.StationID = s.StationID
                            JOIN rbd_StationWorkers w ON swos.StationWorkerId = w.StationWorkerID 
                        WHERE s.SchoolFK IS NOT NULL AND swos.WorkerType = 0");
                // The extra branch is added only when Key.IsSchool holds, Key.IsGiaDistrib() does
                // not, and the loaded school record has IsTOM set.
                if (Key.IsSchool && !Key.IsGiaDistrib())
                {
                    // Loads the school record by Key.OY.DtoID with a database read that is
                    // separate from the count query and runs on every uncached call.
                    var schoolDto = ActiveRecordBase<RbdSchools>.Find(Key.OY.DtoID);
                    if (schoolDto.IsTOM)
                    {
                        // Credits the school bound to :id with every worker whose GovernmentID is
                        // that school's government. It reuses the :id parameter of the sender
                        // filter.
                        workerQuery += string.Format(@"                        
                        UNION
                        SELECT 
                            s.SchoolID as School,  
                            w.StationWorkerId as SW
                        FROM rbd_StationWorkers w
                            JOIN rbd_Governments g ON g.GovernmentID = w.GovernmentID
                            JOIN rbd_Schools s ON g.GovernmentID = s.GovernmentID
                        WHERE s.SchoolID = :id");
                    }
                }
            }
            workerQuery += @"
                ) as c1
                    ON s.SchoolID = c1.School                 
                WHERE g.DeleteType = 0 AND s.DeleteType = 0 {0}
                GROUP BY s.SchoolID
            ";
            // Fills the sender filter, then replaces SW with the query result.
            var query = string.Format(workerQuery, Sender == MainTreeType.Moyo ? " and g.GovernmentID = :id" : Sender == MainTreeType.School ? " and s.SchoolID = :id" : "");
            SW = Execute<IdCountItem>(query, settings.ExportedExamsIds);

            return SW;
        }

        /// <summary>
        /// Кол-во запланированных экзаменов
        /// </summary>
        /// <returns>Перечень идентификаторов с количеством</returns>
        private IEnumerable<IdCountItem> GetExams(ExportSettings settings)
        {
            //Если начальным планом является план ОО, то возвращаем пустую коллекцию,
            //так как, по сути, их начальный план аналогичен конечному
            if (Sender == MainTreeType.School) return Exams;

            // The cache depends on the exam selection and on both planning options.
            if (Exams.Count > 0 && Settings.ExportedExamsIds.IsCollectionsEquals(settings.ExportedExamsIds) 
                                && Settings.ExportPlanning == settings.ExportPlanning 
                                && Settings.ExportParticipantsPlanning == settings.ExportParticipantsPlanning)
            {
                return Exams;
            }
            // Without ExportPlanning no exam count is produced even when participant planning is
            // on, because the base branch below is the planning one.
            if (!settings.ExportPlanning)
            {
                Exams.Clear();
                return Exams;
            }

            // The {0} in this fragment stays unfilled until the final string.Format, where it
            // becomes the exam filter, and the tail uses {1} for the sender filter. Counts
            // distinct ExamGlobalID values per school from manual station appointments.
            var examsQuery = @"
                /* Кол-во экзаменов */
                 SELECT s.SchoolID as Id, COUNT(DISTINCT c1.Exam) as ItemsCount
                 FROM                                               
                 rbd_Governments g
                 JOIN rbd_Schools s ON g.GovernmentID = s.GovernmentID
                 JOIN (                         
                        SELECT
                            s.SchoolFK as School,
                            se.ExamGlobalID AS Exam
                        FROM rbd_StationsExams se
                            JOIN rbd_Stations s ON se.StationID = s.StationID
                        WHERE s.SchoolFK IS NOT NULL AND se.IsAutoAppoint = 0 AND {0}";
            // Adds the exams that participants of the school sit for. This fragment is formatted
            // when appended, so it must not leave a {0} behind for the final pass.
            if (settings.ExportParticipantsPlanning)
            {
                examsQuery += string.Format(@"
                        UNION
                        SELECT
                            sk.SchoolID,
                            se.ExamGlobalID
                        FROM rbd_ParticipantsExamsOnStation peos
                            JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                            JOIN rbd_Participants p ON p.ParticipantID = pe.ParticipantID
                            JOIN rbd_Schools sk ON sk.SchoolID = p.SchoolRegistration
                            JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID
                        WHERE p.ParticipantDouble IS NULL AND {0} {1}"
                                        , settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1"
                                        , ExcludeBlockedParticipantsQuery());
                if (Reciever != MainTreeType.Region)
                {
                    examsQuery += string.Format(@"
                        UNION
                        SELECT
                            s.SchoolID,
                            se.ExamGlobalID
                        FROM rbd_ParticipantsExamsOnStation peos
                            JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID
                            JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                            JOIN rbd_Participants p ON p.ParticipantID = pe.ParticipantID
                            JOIN rbd_SchoolParticipant sp ON sp.ParticipantID = p.ParticipantID
                            JOIN rbd_Schools s ON s.SchoolID = sp.SchoolID
                        WHERE p.ParticipantDouble IS NULL AND {0}"
                    , settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1");
                }
            }
            
            // Uses {1} rather than {0}, because the {0} of the base fragment is still waiting to
            // be filled.
            examsQuery += @"
                ) as c1
                    ON s.SchoolID = c1.School                 
                WHERE g.DeleteType = 0 AND s.DeleteType = 0 {1}
                GROUP BY s.SchoolID
            ";
            // Example: with exam ids selected and a Moyo sender, the base fragment gets
            // se.ExamGlobalID IN (:examsIds) and the tail gets and g.GovernmentID = :id.
            var query = string.Format(examsQuery
                , settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1"
                , Sender == MainTreeType.Moyo ? " and g.GovernmentID = :id" : Sender == MainTreeType.School ? " and s.SchoolID = :id" : "");
            Exams = Execute<IdCountItem>(query, settings.ExportedExamsIds);

            return Exams;
        }

        /// <summary>
        /// Кол-во назначений на ППЭ
        /// </summary>
        /// <returns>Перечень идентификаторов с количеством</returns>
        private IEnumerable<IdCountItem> GetSE(ExportSettings settings)
        {
            //Если начальным планом является план ОО, то возвращаем пустую коллекцию,
            //так как, по сути, их начальный план аналогичен конечному
            if (Sender == MainTreeType.School) return SE;
            // The cache depends on the exam selection and on both planning options.
            if (SE.Count > 0 && Settings.ExportedExamsIds.IsCollectionsEquals(settings.ExportedExamsIds) 
                && Settings.ExportPlanning == settings.ExportPlanning 
                && Settings.ExportParticipantsPlanning == settings.ExportParticipantsPlanning)
            {
                return SE;
            }
            // As in GetExams, participant planning alone yields no count here.
            if (!settings.ExportPlanning)
            {
                SE.Clear();
                return SE;
            }

            // Counts distinct StationsExamsID values per school, starting from manual station
            // appointments. It uses the same two-stage placeholder scheme as GetExams: {0} is
            // filled last with the exam filter.
            var seQuery = @"
                /* Кол-во назначений ППЭ на экзамены */
                 SELECT s.SchoolID as Id, COUNT(DISTINCT CAST(c1.PPE AS VARCHAR(38))) as ItemsCount
                 FROM                                               
                 rbd_Governments g
                 JOIN rbd_Schools s ON g.GovernmentID = s.GovernmentID
                 JOIN (                         
                        SELECT
                            s.SchoolFK as School,
                            se.StationsExamsID AS PPE
                        FROM rbd_StationsExams se
                            JOIN rbd_Stations s ON se.StationID = s.StationID
                        WHERE s.SchoolFK IS NOT NULL AND se.IsAutoAppoint = 0 AND {0}";
            // Adds the appointments that participants of the school are seated in, both through
            // the registration school and, for receivers other than the region, through
            // rbd_SchoolParticipant links.
            if (settings.ExportParticipantsPlanning)
            {
                seQuery += string.Format(@"
                        UNION
                        SELECT
                            sk.SchoolID,
                            se.StationsExamsID
                        FROM rbd_ParticipantsExamsOnStation peos
                            JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                            JOIN rbd_Participants p ON p.ParticipantID = pe.ParticipantID
                            JOIN rbd_Schools sk ON sk.SchoolID = p.SchoolRegistration
                            JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID
                        WHERE p.ParticipantDouble IS NULL AND {0} {1}"
                                        , settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1"
                                        , ExcludeBlockedParticipantsQuery());
                if (Reciever != MainTreeType.Region)
                {
                    seQuery += string.Format(@"
                        UNION
                        SELECT
                            s.SchoolID,
                            se.StationsExamsID
                        FROM rbd_ParticipantsExamsOnStation peos
                            JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID
                            JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                            JOIN rbd_Participants p ON p.ParticipantID = pe.ParticipantID
                            JOIN rbd_SchoolParticipant sp ON sp.ParticipantID = p.ParticipantID
                            JOIN rbd_Schools s ON s.SchoolID = sp.SchoolID
                        WHERE p.ParticipantDouble IS NULL AND {0}"
                    , settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1");
                }
            }

            seQuery += @"
                ) as c1
                    ON s.SchoolID = c1.School                 
                WHERE g.DeleteType = 0 AND s.DeleteType = 0 {1}
                GROUP BY s.SchoolID
            ";
            // Fills the pending exam filter and the sender filter in one pass, then replaces SE
            // with the result.
            var query = string.Format(seQuery
                , settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1"
                , Sender == MainTreeType.Moyo ? " and g.GovernmentID = :id" : Sender == MainTreeType.School ? " and s.SchoolID = :id" : "");
            SE = Execute<IdCountItem>(query, settings.ExportedExamsIds);

            return SE;
        }

        /// <summary>
        /// Кол-во назначений участников на экзамены
        /// </summary>
        /// <returns>Перечень идентификаторов с количеством</returns>
        private IEnumerable<IdCountItem> GetPEOS(ExportSettings settings)
        {
            //Если начальным планом является план ОО, то возвращаем пустую коллекцию,
            //так как, по сути, их начальный план аналогичен конечному
            if (Sender == MainTreeType.School) return PEOS;
            // The cache depends on the exam selection and on ExportParticipantsPlanning only.
            if (PEOS.Count > 0 && Settings.ExportedExamsIds.IsCollectionsEquals(settings.ExportedExamsIds) && Settings.ExportParticipantsPlanning == settings.ExportParticipantsPlanning)
            {
                return PEOS;
            }
            // Unlike the exam and appointment counts, this count needs only the participant
            // planning option.
            if (!settings.ExportParticipantsPlanning)
            {
                PEOS.Clear();
                return PEOS;
            }
            // Counts distinct ParticipantsExamsOnStationID rows per registration school, applying
            // the duplicate and blocked-participant filters. This first format fills its
            // placeholders immediately.
            var query = string.Format(@"
                 /* Кол-во спланированных участников */
                 SELECT s.SchoolID as Id, COUNT(DISTINCT CAST(c1.PEOS AS VARCHAR(38))) as ItemsCount
                 FROM                                               
                 rbd_Governments g
                 JOIN rbd_Schools s ON g.GovernmentID = s.GovernmentID
                 JOIN (                       
                        SELECT 
                            s.SchoolID as School, 
                            peos.ParticipantsExamsOnStationID as PEOS
                        FROM 
                            rbd_ParticipantsExamsOnStation peos
                            JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                            JOIN rbd_Participants p ON pe.ParticipantID = p.ParticipantID
                            JOIN rbd_Schools s ON p.SchoolRegistration = s.SchoolID
                            JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID                
                        WHERE p.ParticipantDouble IS NULL AND {0} {1}" 
                            , settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1"
                            , ExcludeBlockedParticipantsQuery());
            // The linked-school branch is appended without formatting, so its {0} is filled by the
            // final format below with the same exam filter.
            if (Reciever != MainTreeType.Region)
            {
                query += @"
                        UNION
                        SELECT
                            s.SchoolID,
                            peos.ParticipantsExamsOnStationID                    
                        FROM rbd_ParticipantsExamsOnStation peos
                            JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID
                            JOIN rbd_Stations st ON st.StationID = se.StationID
                            JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                            JOIN rbd_Participants p ON p.ParticipantID = pe.ParticipantID
                            JOIN rbd_SchoolParticipant sp ON sp.ParticipantID = p.ParticipantID
                            JOIN rbd_Schools s ON s.SchoolID = sp.SchoolID                           
                        WHERE p.ParticipantDouble IS NULL AND {0}";
            }
            // Closes the derived table. Its {1} is the sender filter, because {0} is still taken
            // by the pending exam filter.
            query += @") as c1 ON s.SchoolID = c1.School                 
                    WHERE g.DeleteType = 0 AND s.DeleteType = 0 {1}
                    GROUP BY s.SchoolID";
            // The Moyo filter compares s.GovernmentID, which the outer join already equates with
            // g.GovernmentID, so it selects the same government's schools.
            var myQuery = string.Format(query
                , settings.ExportedExamsIds.Count > 0 ? " se.ExamGlobalID IN (:examsIds)" : "1=1"
                , Sender == MainTreeType.Moyo ? " and s.GovernmentID = :id" : Sender == MainTreeType.School ? " and s.SchoolID = :id" : "");
            PEOS = Execute<IdCountItem>(myQuery, settings.ExportedExamsIds);

            return PEOS;
        }
    }
}
