using System;
using TORNETOR.Client.Dto.Interfaces;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using RBD.Common.EventArgs;
using RBD.Common.Interfaces;
using TORNETOR.Client.Components;
using NHibernate;
using RBD.Client.Components;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls;
using RBD.Client.Interfaces;
using RBD.Common.Enums;

namespace RBD.Client.Services
{
    public class ValidatorChecker : IValidatorChecker
    {
        private static IFolderService FolderService
        {
            get { 
                return WinsdorContainer.GetContainer.Resolve<IFolderService>(); }
        }
        
        public static IProgressBarService ProgressBarService
        { 
            get
            { 
                return WinsdorContainer.GetContainer.Resolve<IProgressBarService>(); 
            }
        }

        private static IConfigService ConfigService
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IConfigService>();
            }
        }

        private static IKeyCode Key
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        public void Start()
        {
            if (ConfigService.ConnectionType == ConnectionType.Mssql)
            {
                // Detection runs only for a server connection, and it runs on a thread-pool
                // thread, so HasError handlers invoked from ValidatorCheckerStart are called off
                // the UI thread. Handlers that touch controls must marshal back to the UI
                // themselves.
                ThreadPool.QueueUserWorkItem(ValidatorCheckerStart);
            }
        }

        public event EventHandler<CustomHandler<bool>> HasError;

        /// <summary>
        /// Проверка целостности: на сервере — программой проверки (Start), в локальном режиме — запросом (StartLocal).
        /// </summary>
        public void CheckData()
        {
            if (ConfigService.ConnectionType == ConnectionType.Mssql)
                Start();
            else
                StartLocal();
        }

        private void ValidatorCheckerStart(object state)
        {
            // If the validator executable is not next to the application, the method returns at
            // once. No process is started and HasError is never raised for this run.
            if (!File.Exists(Path.Combine(Application.StartupPath, "RBD.Validator.exe"))) return;

            var p = new Process();
            p.StartInfo.FileName = Path.Combine(Application.StartupPath, "RBD.Validator.exe");
            // The whole current connection string is passed as the command-line argument, quoted as one (it holds
            // spaces: "Data Source", "User ID"), so the validator works against the same database as this client.
            p.StartInfo.Arguments = Updater.QuoteArgument(Configurator.CurrentConnectionString);
            p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            p.StartInfo.Domain = "proc.validator.StartInfo";
            p.Start();
            // This blocks the pool thread until the validator exits. The marker-file check below
            // depends on it, because the file must reflect the validator's finished run, not a run
            // still in progress.
            p.WaitForExit();

            if (HasError != null)
            {
                // The event argument is true exactly when the marker file Validator.txt exists in
                // the validator folder after the run, and the sender is always null. Subscribers
                // learn only "errors present or not", never which errors or how many.
                HasError(null, new CustomHandler<bool>(File.Exists(FolderService.ValidatorFolder.FullName + "/Validator.txt")));
            }
        }

        /// <summary>
        /// Сессия БД в конфигурационном файле
        /// </summary>
        protected static TORNETOR.Client.Components.NHSessionFactory SessionFactory
        {
            get { return WinsdorContainer.GetContainer.Resolve<TORNETOR.Client.Components.NHSessionFactory>(); }
        }

        /// <summary>
        /// Исправление данных в БД
        /// </summary>
        public void DoCorrectDB()
        {
            // The shared session is cleared before raw SQL changes rows underneath it. Otherwise
            // entities cached from before the repair could be flushed later and write stale values
            // back over the repaired data.
            SessionFactory.Session.Clear();
            // Statements are separated by '^'. Trailing separators and whitespace-only pieces are
            // expected: empty strings are skipped below, but pieces holding only whitespace or SQL
            // comments are still sent to the database.
            var queries = QueryRepair.Split(new[] {'^'});
            foreach (var item in queries)
            {
                // Each statement gets its own transaction. A failing statement is logged and
                // skipped while the earlier ones stay committed, so the batch is not
                // all-or-nothing. Later statements still run even when they depend on a failed
                // one.
                using (var scope = new TransactionScope())
                {
                    ISession session = ActiveRecordMediator.GetSessionFactoryHolder().CreateSession(typeof(object));
                    try
                    {
                        if(!string.IsNullOrEmpty(item))
                        {
                            // A semicolon is appended because the pieces are stored without one
                            // after splitting on '^'.
                            session.CreateSQLQuery(item + ";").ExecuteUpdate();
                            scope.Flush();
                            scope.VoteCommit();
                        }
                    }
                    catch (Exception e)
                    {
                        // Errors are only written to the console and the log; the caller of
                        // DoCorrectDB gets no exception and no status.
                        Console.WriteLine(e.Message);
                        Components.Logger.GetLogger().Error("Ошибка SQL: " + e.Message);
                    }
                }
            }

            // Seats are restored only after the SQL batch has run, so the grid is rebuilt from
            // places left after IsDeleted rows and rows of removed auditoriums have been purged.
            CorrectPlaces();

            // In local mode, detection runs again right after repair, so the marker file and the
            // HasError event reflect the repaired state. In server mode, refreshing the marker is
            // left to Start.
            if (ConfigService.ConnectionType == ConnectionType.Local)
            {
                ExecuteNativeSql();
            }
        }

        /// <summary>
        /// Запуск запроса в локальном режиме
        /// </summary>
        public void StartLocal()
        {
            // This runs only the detection query and the marker-file update. No repair statements
            // are executed.
            ExecuteNativeSql();
        }

        #region Запрос ошибок в БД

        /// <summary>
        /// Each UNION ALL branch yields one row per detected problem. Only the total row count is
        /// used by ExecuteNativeSql, so the selected constants (-2, -1, 1 … 13) are never read and
        /// repeated numbers carry no meaning. Because the text goes through String.Format, the {0}
        /// placeholder is the only brace pair it may contain, and any literal brace added here
        /// would make the format call throw. {0} sits in the branch that finds auditoriums with no
        /// places at all, where s is the rbd_Stations alias, so the government filter narrows only
        /// that branch.
        /// </summary>
        private const string deletedPPE = @"
			select -2
			FROM rbd_Stations s 
				JOIN rbd_Auditoriums a ON s.StationID = a.StationID
				left JOIN rbd_Places p ON a.AuditoriumID = p.AuditoriumID
			where a.DeleteType = 0 
			group by s.STATIONCODE,a.AUDITORIUMID, a.ROWSCOUNT, a.COLSCOUNT
			having(a.ROWSCOUNT * a.COLSCOUNT)> count(CAST(p.PLACESID AS VARCHAR(38)))
			union all

			select -1
			FROM rbd_Places p 
			group by p.AUDITORIUMID, p.COL, p.ROW
			HAVING COUNT(p.ISBAD) > 1
			union all
			select 1
			from rbd_Auditoriums a
			JOIN rbd_Stations s ON a.StationID = s.StationID
			left outer join rbd_Places p ON a.AuditoriumID = p.AuditoriumID
			WHERE COLSCOUNT != 0 AND ROWSCOUNT != 0 and a.DeleteType = 0  {0} 
			group by a.AUDITORIUMID
			having (count(p.IsBad) = 0)
			union all
			SELECT 1 
            FROM rbd_Stations s 
                JOIN rbd_Auditoriums a ON s.StationID = a.StationID AND a.DeleteType = 0
                LEFT JOIN rbd_Places p ON a.AuditoriumID = p.AuditoriumID
            WHERE s.DeleteType = 0
            GROUP BY 	
                a.AUDITORIUMID,
                a.RowsCount,
                a.ColsCount
            HAVING 	
                a.RowsCount <> MAX(p.Row) OR
                a.ColsCount <> MAX(p.Col) 
			union all
			SELECT 1 
			FROM rbd_Schools s
			JOIN rbd_Participants p ON s.SchoolID = p.SchoolRegistration
			WHERE s.DeleteType != 0 AND p.DeleteType = 0
			union  all
			SELECT 2  
			FROM rbd_Schools s
			JOIN rbd_Areas a ON s.AreaFK = a.AreaID
			WHERE a.IsDeleted = 1 AND s.DeleteType =0
			union  all
			SELECT 3 
			FROM rbd_Schools s
			JOIN rbd_Governments g ON s.GovernmentID = g.GovernmentID
			WHERE g.DeleteType != 0 AND s.DeleteType = 0
			union  all			
			SELECT 1
			FROM rbd_StationsExams se
			JOIN rbd_Stations s ON se.StationID = s.StationID
			WHERE s.DeleteType != 0
			union all
			SELECT 2
			FROM rbd_Schools s
			JOIN rbd_Participants p ON p.SCHOOLOUTCOMING = s.SchoolID
			WHERE s.isVirtualSchool = 1
			union all
			select 3
			from rbd_stationworkeronexam swoe
			left outer join rbd_stationworkeronstation swon
			on swoe.stationworkeronstationid = swon.stationworkeronstationid
			where swon.stationworkeronstationid is null
			union all
			select 4 
			FROM rbd_Participants p 
			JOIN rbd_ParticipantsExams pe ON p.ParticipantID = pe.ParticipantID
			JOIN rbd_ParticipantsExamsOnStation pes ON pe.ParticipantsExamsID = pes.ParticipantsExamsID AND pe.ExamGlobalID = pes.ExamGlobalID
			WHERE p.DeleteType != 0
			union all
			SELECT 5
			FROM rbd_StationWorkers sw
			JOIN rbd_StationWorkerOnStation ss ON sw.StationWorkerID = ss.StationWorkerId
			WHERE sw.DeleteType != 0
			union all
			SELECT 6 
			FROM rbd_Auditoriums a
			JOIN rbd_StationExamAuditory sa ON a.AuditoriumID = sa.AuditoriumID
			WHERE a.DeleteType != 0
			union all
			select 7
            from 
	            rbd_Participants P
                inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                inner join rbd_ParticipantsExamsOnStation PES on PES.ParticipantsExamsID = PE.ParticipantsExamsID AND pe.ExamGlobalID = pes.ExamGlobalID
                inner join rbd_StationsExams SE on SE.StationsExamsID = PES.StationsExamsID
                inner join rbd_Stations ST on ST.StationID = SE.StationID
            where
	            ST.DeleteType = 0 and P.DeleteType <> 0
			union all 
			SELECT 8
			FROM (
				SELECT 
					e.ExamDate,
					sw.StationWorkerID,
					se.StationId
				FROM rbd_StationWorkers sw 
				JOIN rbd_StationWorkerOnStation sws ON sw.StationWorkerID = sws.StationWorkerId
				JOIN rbd_StationWorkerOnExam swe ON sws.StationId = swe.StationId 
													AND sws.StationWorkerId = swe.StationWorkerId 
													AND sws.StationWorkerOnStationID = swe.StationWorkerOnStationID
				JOIN rbd_StationsExams se ON swe.StationsExamsID = se.StationsExamsID
				JOIN dat_Exams e ON se.ExamGlobalID = e.ExamGlobalID
				GROUP BY e.ExamDate, sw.StationWorkerID, se.StationId
				) AS t
			GROUP BY t.ExamDate, t.StationWorkerID
			HAVING (COUNT(CAST(t.StationId AS VARCHAR(38))) > 1)
			
			union all
				select 9
                FROM (
                    SELECT 
                      e.ExamDate, sw.StationWorkerID, se.StationId
                    FROM rbd_StationWorkers sw 
                    JOIN rbd_StationWorkerOnStation sws ON sw.StationWorkerID = sws.StationWorkerId
                    JOIN rbd_StationWorkerOnExam swe ON sws.StationId = swe.StationId 
                                                        AND sws.StationWorkerId = swe.StationWorkerId 
                                                        AND sws.StationWorkerOnStationID = swe.StationWorkerOnStationID
                    JOIN rbd_StationsExams se ON swe.StationsExamsID = se.StationsExamsID
                    JOIN dat_Exams e ON se.ExamGlobalID = e.ExamGlobalID
                    GROUP BY e.ExamDate, sw.StationWorkerID, se.StationId
                    ) AS t
                GROUP BY t.ExamDate, t.StationWorkerID
                HAVING (COUNT(CAST(t.StationId AS VARCHAR(38))) > 1)
			union all
			
			SELECT 10	
			FROM (				
				SELECT 
					e.ExamDate,
					sw.StationWorkerID,
					se.StationId,
					swe.SWorkerPositionID
				FROM rbd_StationWorkers sw
				JOIN rbd_StationWorkerOnStation sws ON sw.StationWorkerID = sws.StationWorkerId
				JOIN rbd_StationWorkerOnExam swe ON sws.StationId = swe.StationId 
													AND sws.StationWorkerId = swe.StationWorkerId 
													AND sws.StationWorkerOnStationID = swe.StationWorkerOnStationID
				JOIN rbd_StationsExams se ON swe.StationsExamsID = se.StationsExamsID
				JOIN dat_Exams e ON se.ExamGlobalID = e.ExamGlobalID
				WHERE sw.WorkerPositionID = 2
				GROUP BY e.ExamDate, sw.StationWorkerID, se.StationId, swe.SWorkerPositionID
			) t
			GROUP BY t.ExamDate, t.StationWorkerID,t.StationId
			HAVING (COUNT(t.ExamDate) > 1)

            union all
			select
				11
			from
				rbd_Participants P
				inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
				inner join dat_Exams E on E.ExamGlobalID = PE.ExamGlobalID
			where
				P.DeleteType = 0 and 
                E.ExamType = 0
			group by
				E.ExamDate,
				PE.ParticipantID
			having 
				count(*) > 1

            union all
            SELECT DISTINCT 12
            from
                rbd_Participants P
                inner join rbd_Schools S on S.SchoolID = P.SchoolRegistration
				inner join rbd_Schools SO on SO.SchoolID = P.SchoolOutcoming
            where
	            S.isVirtualSchool = 1 
					and SO.isVirtualSchool = 1 
					and p.DeleteType = 0

            union all
            SELECT DISTINCT 13
            FROM rbd_Stations
            WHERE DeleteType = 0
            GROUP BY StationCode
            HAVING COUNT(*) > 1";

        /// <summary>
        /// This uses the same '^'-separated format as the repair text, and it clears the IsDeleted
        /// flag on the same tables that the repair purges where IsDeleted = 1.
        /// </summary>
        public const string BreakMarkers_Query =
            @"
                    UPDATE rbd_ExamPassport SET IsDeleted = 0 WHERE IsDeleted = 1^
                    UPDATE rbd_StationWorkerOnExam SET IsDeleted = 0 WHERE IsDeleted = 1^
                    UPDATE rbd_SeatingProperty SET IsDeleted = 0 WHERE IsDeleted = 1^
                    UPDATE rbd_ParticipantsExamPStation SET IsDeleted = 0 WHERE IsDeleted = 1^
                    UPDATE rbd_ParticipantsExamsOnStation SET IsDeleted = 0 WHERE IsDeleted = 1^
                    UPDATE rbd_StationExamAuditory SET IsDeleted = 0 WHERE IsDeleted = 1^
                    UPDATE rbd_ExpertsExams SET IsDeleted = 0 WHERE IsDeleted = 1^
                    UPDATE rbd_StationsExams SET IsDeleted = 0 WHERE IsDeleted = 1^
                    UPDATE rbd_StationWorkerOnStation SET IsDeleted = 0 WHERE IsDeleted = 1^
                    UPDATE rbd_ExpertsSubjects SET IsDeleted = 0 WHERE IsDeleted = 1^
                    UPDATE rbd_StationWorkersSubjects SET IsDeleted = 0 WHERE IsDeleted = 1^
                    UPDATE rbd_Places SET IsDeleted = 0 WHERE IsDeleted = 1^
                    UPDATE rbd_AuditoriumsSubjects SET IsDeleted = 0 WHERE IsDeleted = 1^
                    UPDATE rbd_SchoolParticipant SET IsDeleted = 0 WHERE IsDeleted = 1^
                    UPDATE rbd_ParticipantsProfSubject SET IsDeleted = 0 WHERE IsDeleted = 1^
                    UPDATE rbd_ParticipantsSubject SET IsDeleted = 0 WHERE IsDeleted = 1^
                    UPDATE rbd_ParticipantProperties SET IsDeleted = 0 WHERE IsDeleted = 1^
                    UPDATE rbd_ParticipantsExams SET IsDeleted = 0 WHERE IsDeleted = 1^
                    UPDATE rbd_OrganizationRoles SET IsDeleted = 0 WHERE IsDeleted = 1^";

        public const string CommonQueryRepair = @"
                    /*****************************************************************************
                     * Удаления рассадки при синхронизации данных
                     *****************************************************************************/
                    DELETE FROM rbd_ParticipantsExamPStation                    
                    WHERE AuditoriumID IN
                    (
                        SELECT AuditoriumID FROM rbd_Auditoriums WHERE DeleteType = 11
                    )^ 
                    DELETE FROM rbd_ParticipantsExamPStation                    
                    WHERE ParticipantsExamsOnStationID IN
                    (
                        SELECT peos.ParticipantsExamsOnStationID 
                        FROM rbd_ParticipantsExamsOnStation peos
                            JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                            JOIN rbd_Participants p ON p.ParticipantID = pe.ParticipantID
                        WHERE p.DeleteType = 11
                    )^ 

                    /*****************************************************************************
                     * Удаления
                     *****************************************************************************/
                    DELETE FROM rbd_ExamPassport WHERE IsDeleted = 1^
                    DELETE FROM rbd_StationWorkerOnExam WHERE IsDeleted = 1^
                    DELETE FROM rbd_SeatingProperty WHERE IsDeleted = 1^
                    DELETE FROM rbd_ParticipantsExamPStation WHERE IsDeleted = 1^
                    DELETE FROM rbd_ParticipantsExamsOnStation WHERE IsDeleted = 1^
                    DELETE FROM rbd_StationExamAuditory WHERE IsDeleted = 1^
                    DELETE FROM rbd_ExpertsExams WHERE IsDeleted = 1^
                    DELETE FROM rbd_StationsExams WHERE IsDeleted = 1^
                    DELETE FROM rbd_StationWorkerOnStation WHERE IsDeleted = 1^
                    DELETE FROM rbd_ExpertsSubjects WHERE IsDeleted = 1^
                    DELETE FROM rbd_StationWorkersSubjects WHERE IsDeleted = 1^
                    DELETE FROM rbd_Places WHERE IsDeleted = 1^
                    DELETE FROM rbd_AuditoriumsSubjects WHERE IsDeleted = 1^
                    DELETE FROM rbd_SchoolParticipant WHERE IsDeleted = 1^
                    DELETE FROM rbd_ParticipantsProfSubject WHERE IsDeleted = 1^
                    DELETE FROM rbd_ParticipantsSubject WHERE IsDeleted = 1^
                    DELETE FROM rbd_ParticipantProperties WHERE IsDeleted = 1^
                    DELETE FROM rbd_ParticipantsExams WHERE IsDeleted = 1^
                    DELETE FROM rbd_OrganizationRoles WHERE IsDeleted = 1^

                    /*****************************************************************************
                     * Удаление необязательных ссылок по физически удаляемым объектам из БД
                     *****************************************************************************/    
                    UPDATE rbd_Participants
                    SET SchoolOutcoming = NULL
                    WHERE SchoolOutcoming IN
                    (
                        SELECT SchoolID FROM rbd_Schools WHERE DeleteType = 11
                    )^
                    UPDATE rbd_StationWorkers
                    SET SchoolID = NULL
                    WHERE SchoolID IN
                    (
                        SELECT SchoolID FROM rbd_Schools WHERE DeleteType = 11
                    )^
                    UPDATE rbd_Stations
                    SET SchoolFK = NULL
                    WHERE SchoolFK IN
                    (
                        SELECT SchoolID FROM rbd_Schools WHERE DeleteType = 11
                    )^                    
                    UPDATE rbd_Experts
                    SET SchoolID = NULL
                    WHERE SchoolID IN
                    (
                        SELECT SchoolID FROM rbd_Schools WHERE DeleteType = 11
                    )^ 
                    UPDATE rbd_Participants
                    SET ParticipantDouble = NULL
                    WHERE ParticipantDouble IN
                    (
                        SELECT ParticipantID FROM rbd_Participants WHERE DeleteType = 11
                    )^ 

                    UPDATE rbd_Participants SET DeleteType = 10 WHERE ParticipantDouble IS NOT NULL^

                    /*****************************************************************************
                     * Физическое удаление данных из БД
                     *****************************************************************************/    
                    DELETE FROM res_HumanTests                    
                    WHERE ParticipantFK IN
                    (
                        SELECT ParticipantID FROM rbd_Participants WHERE DeleteType = 11
                    )^ 

                    DELETE FROM rbd_Participants WHERE DeleteType = 11^
                    DELETE FROM rbd_StationWorkers WHERE DeleteType = 11^
                    DELETE FROM rbd_Auditoriums WHERE DeleteType = 11^
                    DELETE FROM rbd_Stations WHERE DeleteType = 11^
                    DELETE FROM rbd_Schools WHERE DeleteType = 11^
                    
                    /*****************************************************************************
                     * ОУ
                     *****************************************************************************/
                    /* Удаление ОУ по АТЕ */
                    UPDATE rbd_Schools
                    SET DeleteType = 9
                    WHERE DeleteType = 0 AND SchoolID IN
                    (
	                    SELECT s.SchoolID
	                    FROM rbd_Schools s
	                        JOIN rbd_Areas a ON s.AreaFK = a.AreaID
	                    WHERE a.IsDeleted = 1 AND s.DeleteType = 0
                    )^

                    /* Удаление ОУ по МОУО */
                    UPDATE rbd_Schools
                    SET DeleteType = 1
                    WHERE DeleteType = 0 AND SchoolID IN
                    (
	                    SELECT s.SchoolID
	                    FROM rbd_Schools s
	                        JOIN rbd_Governments g ON s.GovernmentID = g.GovernmentID
	                    WHERE g.DeleteType = 1 AND s.DeleteType = 0
                    )^

                    /* Восстановление удаленных ОУ по МОУО, если МОУО не удалено */
                    UPDATE  rbd_Schools
                    SET DeleteType = 0
                    WHERE DeleteType = 1 AND SchoolID IN
                    (
	                    SELECT s.SchoolID
	                    FROM rbd_Schools s 
		                    JOIN  rbd_Governments g ON s.GovernmentID = g.GovernmentID
	                    WHERE g.DeleteType = 0 AND s.DeleteType = 1
                    )^

                    /* Восстановление удаленных ОУ по АТЕ, если АТЕ не удалено */
                    UPDATE  rbd_Schools
                    SET DeleteType = 0
                    WHERE DeleteType = 9 AND SchoolID IN
                    (
	                    SELECT s.SchoolID
	                    FROM rbd_Schools s 
		                    JOIN  rbd_Areas a ON s.AreaFK = a.AreaID
	                    WHERE a.IsDeleted = 0 AND s.DeleteType = 9
                    )^

                    /*****************************************************************************
                     * УЧАСТНИКИ
                     *****************************************************************************/
                    /* Удаление участников по ОУ */
                    UPDATE rbd_Participants
                    SET DeleteType = 2
                    WHERE DeleteType = 0 AND ParticipantID IN
                    (
	                    SELECT p.ParticipantID
	                    FROM  rbd_Participants p
		                    JOIN  rbd_Schools s ON p.SchoolRegistration = s.SchoolID
							LEFT JOIN sht_Sheets_R sr ON p.ParticipantID = sr.ParticipantID
							LEFT JOIN res_HumanTests ht ON p.ParticipantID = ht.ParticipantFK		                    
	                    WHERE s.DeleteType = 2 AND p.DeleteType = 0
							AND	sr.ParticipantID IS NULL AND ht.participantfk IS NULL
                    )^

                    /* Удаление участников по МОУО */
                    UPDATE rbd_Participants
                    SET DeleteType = 1
                    WHERE DeleteType = 0 AND ParticipantID IN
                    (
	                    SELECT p.ParticipantID
	                    FROM  rbd_Participants p
		                    JOIN  rbd_Schools s ON p.SchoolRegistration = s.SchoolID
		                    JOIN  rbd_Governments g ON s.GovernmentID = g.GovernmentID
							LEFT JOIN sht_Sheets_R sr ON p.ParticipantID = sr.ParticipantID
							LEFT JOIN res_HumanTests ht ON p.ParticipantID = ht.ParticipantFK		                    
	                    WHERE g.DeleteType = 1 AND p.DeleteType = 0
							AND	sr.ParticipantID IS NULL AND ht.participantfk IS NULL	                    
                    )^

                    /* Удаление участников по АТЕ */
                    UPDATE rbd_Participants
                    SET DeleteType = 9
                    WHERE DeleteType = 0 AND ParticipantID IN
                    (
	                    SELECT p.ParticipantID
	                    FROM  rbd_Participants p
		                    JOIN  rbd_Schools s ON p.SchoolRegistration = s.SchoolID
		                    JOIN  rbd_Areas a ON s.AreaFK = a.AreaID
							LEFT JOIN sht_Sheets_R sr ON p.ParticipantID = sr.ParticipantID
							LEFT JOIN res_HumanTests ht ON p.ParticipantID = ht.ParticipantFK			                    
	                    WHERE a.IsDeleted = 1 AND p.DeleteType = 0
							AND	sr.ParticipantID IS NULL AND ht.participantfk IS NULL	                  
                    )^

                    /* Восстановление удаленных участников по МОУО, если МОУО не удалено */
                    UPDATE rbd_Participants
                    SET DeleteType = 0
                    WHERE DeleteType = 1 AND ParticipantID IN
                    (
	                    SELECT p.ParticipantID
	                    FROM  rbd_Schools s 
		                    JOIN  rbd_Governments g ON s.GovernmentID = g.GovernmentID
	                        JOIN rbd_Participants p ON p.SchoolRegistration = s.SchoolID 
							LEFT JOIN sht_Sheets_R sr ON p.ParticipantID = sr.ParticipantID
							LEFT JOIN res_HumanTests ht ON p.ParticipantID = ht.ParticipantFK		                        
	                    WHERE g.DeleteType = 0 AND p.DeleteType = 1
							AND	sr.ParticipantID IS NULL AND ht.participantfk IS NULL		                    
                    )^

                    /* Восстановление удаленных участников по ОУ, если ОУ не удалено */
                    UPDATE rbd_Participants
                    SET DeleteType = 0
                    WHERE DeleteType = 2 AND ParticipantID IN
                    (
	                    SELECT p.ParticipantID
	                    FROM  rbd_Schools s 
	                        JOIN rbd_Participants p ON p.SchoolRegistration = s.SchoolID 
							LEFT JOIN sht_Sheets_R sr ON p.ParticipantID = sr.ParticipantID
							LEFT JOIN res_HumanTests ht ON p.ParticipantID = ht.ParticipantFK	                        
	                    WHERE s.DeleteType = 0 AND p.DeleteType = 2
							AND	sr.ParticipantID IS NULL AND ht.participantfk IS NULL		                    
                    )^

                    /* Восстановление удаленных участников по АТЕ, если АТЕ не удалено */
                    UPDATE rbd_Participants
                    SET DeleteType = 0
                    WHERE DeleteType = 9 AND ParticipantID IN
                    (
	                    SELECT p.ParticipantID
	                    FROM  rbd_Schools s 
		                    JOIN  rbd_Areas a ON s.AreaFK = a.AreaID
	                        JOIN rbd_Participants p ON p.SchoolRegistration = s.SchoolID 
							LEFT JOIN sht_Sheets_R sr ON p.ParticipantID = sr.ParticipantID
							LEFT JOIN res_HumanTests ht ON p.ParticipantID = ht.ParticipantFK	                        
	                    WHERE a.IsDeleted = 0 AND p.DeleteType = 9
							AND	sr.ParticipantID IS NULL AND ht.participantfk IS NULL
                    )^

                    /*****************************************************************************
                     * ППЭ
                     *****************************************************************************/
                    /* Удаление ППЭ по АТЕ */
                    UPDATE rbd_Stations
                    SET DeleteType = 9
                    WHERE DeleteType = 0 AND StationID IN
                    (
	                    SELECT s.StationID
	                    FROM  rbd_Stations s 
		                    JOIN  rbd_Areas a ON s.AreaID = a.AreaID
	                    WHERE a.IsDeleted = 1 AND s.DeleteType = 0
                    )^

                    /* Удаление ППЭ по МОУО */
                    UPDATE rbd_Stations
                    SET DeleteType = 1
                    WHERE DeleteType = 0 AND GovernmentID IN
                    (
                        SELECT s.GovernmentID
                        FROM rbd_Stations s 
                            JOIN rbd_Governments g ON s.GovernmentID = g.GovernmentID
                        WHERE g.DeleteType = 1 AND s.DeleteType = 0	
                    )^

                     /* Удаление связок со ОУ, если ОУ удалено */
                    UPDATE rbd_Stations
                    SET SchoolFK = NULL
                    WHERE DeleteType = 0 AND SchoolFK IS NOT NULL AND SchoolFK IN
                    (
	                    SELECT s.SchoolID
	                    FROM rbd_Schools s	
		                    JOIN  rbd_Stations t ON t.SchoolFK = s.SchoolID
	                    WHERE s.DeleteType != 0 AND t.DeleteType = 0 
		                    AND t.SchoolFK IS NOT NULL
                    )^ 

                     /* Удаление связок со ППОИ, если ППОИ удалено */
                    UPDATE rbd_Stations
                    SET PCenterID = NULL
                    WHERE DeleteType = 0 AND PCenterID IS NOT NULL AND PCenterID IN
                    (
	                    SELECT p.PCenterID
	                    FROM rbd_PCenters p
		                    JOIN  rbd_Stations s ON p.PCenterID = s.PCenterID
	                    WHERE p.IsDeleted = 1 AND s.DeleteType = 0 
		                    AND s.PCenterID IS NOT NULL
                    )^

                     /* Восстановление удаленных ППЭ по МОУО, если МОУО не удалено */
                    UPDATE  rbd_Stations
                    SET DeleteType = 0
                    WHERE DeleteType = 1 AND StationID IN
                    (
	                    SELECT s.StationID
	                    FROM  rbd_Stations s 
		                    JOIN  rbd_Governments g ON s.GovernmentID = g.GovernmentID
	                    WHERE g.DeleteType = 0 AND s.DeleteType = 1
                    )^

                    /* Восстановление удаленных ППЭ по АТЕ, если АТЕ не удалено */
                    UPDATE  rbd_Stations
                    SET DeleteType = 0
                    WHERE DeleteType = 9 AND StationID IN
                    (
	                    SELECT s.StationID
	                    FROM  rbd_Stations s 
		                    JOIN  rbd_Areas a ON s.AreaID = a.AreaID
	                    WHERE a.IsDeleted = 0 AND s.DeleteType = 9
                    )^

                    /*****************************************************************************
                     * АУДИТОРИИ
                     *****************************************************************************/
                    /* Удаление аудиторий по ППЭ */
                    UPDATE rbd_Auditoriums
                    SET DeleteType = 5
                    WHERE DeleteType = 0 AND AuditoriumID IN
                    (
	                    SELECT a.AuditoriumID
	                    FROM  rbd_Auditoriums a 
		                    JOIN  rbd_Stations s ON a.StationID = s.StationID
	                    WHERE s.DeleteType = 5 AND a.DeleteType = 0
                    )^

                    /* Удаление аудиторий по МОУО */
                    UPDATE rbd_Auditoriums
                    SET DeleteType = 1
                    WHERE DeleteType = 0 AND AuditoriumID IN
                    (
	                    SELECT a.AuditoriumID
	                    FROM  rbd_Auditoriums a 
		                    JOIN  rbd_Stations s ON a.StationID = s.StationID
		                    JOIN  rbd_Governments g ON s.GovernmentID = g.GovernmentID
	                    WHERE g.DeleteType = 1 AND a.DeleteType = 0
                    )^

                    /* Удаление аудиторий по АТЕ */
                    UPDATE rbd_Auditoriums
                    SET DeleteType = 9
                    WHERE DeleteType = 0 AND AuditoriumID IN
                    (
	                    SELECT a.AuditoriumID
	                    FROM  rbd_Auditoriums a 
		                    JOIN  rbd_Stations s ON a.StationID = s.StationID
		                    JOIN  rbd_Areas ar ON s.AreaID = ar.AreaID
	                    WHERE ar.IsDeleted = 1 AND a.DeleteType = 0
                    )^

                    /* Восстановление аудиторий по ППЭ */
                    UPDATE rbd_Auditoriums
                    SET	DeleteType = 0
                    WHERE DeleteType = 5 AND AuditoriumID IN
                    (
	                    SELECT a.AuditoriumID
	                    FROM  rbd_Auditoriums a
		                    JOIN  rbd_Stations s ON a.StationID = s.StationID
	                    WHERE s.DeleteType = 0 AND a.DeleteType = 5
                    )^

                    /* Восстановление аудиторий по МОУО */
                    UPDATE  rbd_Auditoriums
                    SET	DeleteType = 0
                    WHERE DeleteType = 1 AND AuditoriumID IN
                    (
	                    SELECT a.AuditoriumID
	                    FROM  rbd_Auditoriums a
		                    JOIN  rbd_Stations s ON a.StationID = s.StationID
		                    JOIN  rbd_Governments g ON s.GovernmentID = g.GovernmentID
	                    WHERE g.DeleteType = 0 AND a.DeleteType = 1
                    )^

                    /* Восстановление аудиторий по АТЕ */
                    UPDATE  rbd_Auditoriums
                    SET	DeleteType = 0
                    WHERE DeleteType = 9 AND AuditoriumID IN
                    (
	                    SELECT a.AuditoriumID
	                    FROM  rbd_Auditoriums a
		                    JOIN  rbd_Stations s ON a.StationID = s.StationID
		                    JOIN  rbd_Areas ar ON s.AreaID = ar.AreaID
	                    WHERE ar.IsDeleted = 0 AND a.DeleteType = 9
                    )^

                    /*****************************************************************************
                     * РАБОТНИКИ ППЭ
                     *****************************************************************************/
                     /* Удаление связок со ОУ, если ОУ удалено */
                    UPDATE rbd_StationWorkers
                    SET SchoolID = NULL
                    WHERE DeleteType = 0 AND SchoolID IS NOT NULL AND SchoolID IN
                    (
	                    SELECT w.SchoolID
	                    FROM rbd_StationWorkers w 
		                    JOIN rbd_Schools s ON w.SchoolID = s.SchoolID
	                    WHERE s.DeleteType != 0 AND w.SchoolID IS NOT NULL
		                    AND w.DeleteType = 0
                    )^
                    				
                     /* Удаление связок со МОУО, если МОУО удалено */
                    UPDATE rbd_StationWorkers
                    SET GovernmentID = NULL
                    WHERE DeleteType = 0 AND GovernmentID IS NOT NULL AND GovernmentID IN
                    (
	                    SELECT w.GovernmentID
	                    FROM rbd_StationWorkers w 
		                    JOIN rbd_Governments g ON w.GovernmentID = g.GovernmentID
	                    WHERE g.DeleteType != 0 AND w.GovernmentID IS NOT NULL
		                    AND w.DeleteType = 0
                    )^ 

                    /* Удаление назначений работников с типом экз, если нет связки с назн на экзамен */
                    DELETE FROM rbd_StationWorkerOnStation
                    WHERE stationworkeronstationid IN
                    (
                        SELECT swos.stationworkeronstationid
                        FROM rbd_StationWorkerOnStation swos
                            LEFT JOIN rbd_stationworkeronexam swoe ON
                                swos.stationworkeronstationid = swoe.stationworkeronstationid
                        WHERE swos.workertype = 1 AND swoe.stationworkeronexamid IS NULL
                    )^

                    /*****************************************************************************
                     * ЭКСПЕРТЫ
                     *****************************************************************************/
                     /* Удаление связок со ОУ, если ОУ удалено */ 
                    UPDATE rbd_Experts
                    SET SchoolID = NULL
                    WHERE IsDeleted = 0 AND SchoolID IS NOT NULL AND SchoolID IN
                    (
                        SELECT e.SchoolID
                        FROM rbd_Experts e
                            JOIN rbd_Schools s ON e.SchoolID = s.SchoolID
                        WHERE s.DeleteType != 0 AND e.SchoolID IS NOT NULL
		                    AND e.IsDeleted = 0
                    )^ 

                    /*****************************************************************************
                     * ПЛАНИРОВАНИЕ
                     *****************************************************************************/

                    /*-----------------> PEPS <-------------------*/
                    DELETE FROM rbd_ParticipantsExamPStation
                    WHERE PExamPlacesOnStationID IN
                    (
	                    SELECT pep.PExamPlacesOnStationID
	                    FROM rbd_Participants p 
	                    JOIN rbd_ParticipantsExams pe ON p.ParticipantID = pe.ParticipantID
	                    JOIN rbd_ParticipantsExamsOnStation pes ON 
                                pe.ParticipantsExamsID = pes.ParticipantsExamsID AND pe.ExamGlobalID = pes.ExamGlobalID
	                    JOIN rbd_ParticipantsExamPStation pep ON 
			                    pes.ParticipantsExamsOnStationID = pep.ParticipantsExamsOnStationID AND 
			                    pes.StationsExamsID = pep.StationsExamsID
	                    JOIN rbd_Auditoriums a ON pep.AuditoriumID = a.AuditoriumID
	                    WHERE a.DeleteType != 0
                    )^

                    DELETE FROM rbd_ParticipantsExamPStation
                    WHERE PExamPlacesOnStationID IN
                    (
	                    SELECT pep.PExamPlacesOnStationID
	                    FROM rbd_Participants p 
	                    JOIN rbd_ParticipantsExams pe ON p.ParticipantID = pe.ParticipantID
	                    JOIN rbd_ParticipantsExamsOnStation pes ON pe.ParticipantsExamsID = pes.ParticipantsExamsID AND pe.ExamGlobalID = pes.ExamGlobalID
	                    JOIN rbd_ParticipantsExamPStation pep ON 
			                    pes.ParticipantsExamsOnStationID = pep.ParticipantsExamsOnStationID AND 
			                    pes.StationsExamsID = pep.StationsExamsID
	                    WHERE p.DeleteType != 0
                    )^

                    /*-----------------> PEOS <-------------------*/
                    DELETE FROM rbd_ParticipantsExamsOnStation
                    WHERE ParticipantsExamsOnStationID IN
                    (
	                    SELECT pes.ParticipantsExamsOnStationID
	                    FROM rbd_Participants p 
	                    JOIN rbd_ParticipantsExams pe ON p.ParticipantID = pe.ParticipantID
	                    JOIN rbd_ParticipantsExamsOnStation pes ON 
                            pe.ParticipantsExamsID = pes.ParticipantsExamsID AND pe.ExamGlobalID = pes.ExamGlobalID
	                    WHERE p.DeleteType != 0
                    )^

                    DELETE FROM rbd_ParticipantsExamsOnStation
                    WHERE ParticipantsExamsID IN
                    (
	                    SELECT PE.ParticipantsExamsID
	                    FROM 
		                    rbd_Participants P
		                    inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
		                    inner join rbd_ParticipantsExamsOnStation PES on 
                                PES.ParticipantsExamsID = PE.ParticipantsExamsID AND pe.ExamGlobalID = pes.ExamGlobalID
		                    inner join rbd_StationsExams SE on SE.StationsExamsID = PES.StationsExamsID
		                    inner join rbd_Stations ST on ST.StationID = SE.StationID
	                    where
		                    ST.DeleteType = 0 and P.DeleteType <> 0
                    )^

                    DELETE FROM rbd_ParticipantsExamsOnStation
                    WHERE StationsExamsID IN
                    (
	                    SELECT se.StationsExamsID
	                    FROM rbd_StationsExams se
	                    JOIN rbd_Stations s ON se.StationID = s.StationID
	                    WHERE s.DeleteType != 0
                    )^

                    /*-----------------> SWOE <-------------------*/
                    DELETE FROM rbd_StationWorkerOnExam
                    WHERE StationWorkerId IN
                    (
	                    SELECT sw.StationWorkerID
	                    FROM rbd_StationWorkers sw
	                    JOIN rbd_StationWorkerOnStation ss ON sw.StationWorkerID = ss.StationWorkerId
	                    WHERE sw.DeleteType != 0
                    )^

                    DELETE FROM rbd_StationWorkerOnExam
                    WHERE StationsExamsID IN
                    (
	                    SELECT se.StationsExamsID
	                    FROM rbd_StationsExams se
	                    JOIN rbd_Stations s ON se.StationID = s.StationID
	                    WHERE s.DeleteType != 0
                    )^

                    DELETE FROM rbd_stationworkeronexam
                    where stationworkeronexamid in (
	                    SELECT swoe.stationworkeronexamid
	                    FROM rbd_stationworkeronexam swoe
	                    left outer join rbd_stationworkeronstation swon
	                    on swoe.stationworkeronstationid = swon.stationworkeronstationid
	                    where swon.stationworkeronstationid is null)^

                    /*-----------------> SEA <-------------------*/
                    DELETE FROM rbd_StationExamAuditory
                    WHERE AuditoriumID IN
                    (
	                    SELECT a.AuditoriumID FROM rbd_Auditoriums a
	                    JOIN rbd_StationExamAuditory sa ON a.AuditoriumID = sa.AuditoriumID
	                    WHERE a.DeleteType != 0
                    )^

                    DELETE FROM rbd_StationExamAuditory
                    WHERE StationsExamsID IN
                    (
	                    SELECT se.StationsExamsID
	                    FROM rbd_StationsExams se
	                    JOIN rbd_Stations s ON se.StationID = s.StationID
	                    WHERE s.DeleteType != 0
                    )^

                    /*-----------------> SE <-------------------*/
                    DELETE FROM rbd_StationsExams
                    WHERE StationsExamsID IN
                    (
	                    SELECT se.StationsExamsID
	                    FROM rbd_StationsExams se
	                    JOIN rbd_Stations s ON se.StationID = s.StationID
	                    WHERE s.DeleteType != 0
                    )^

                    /*-----------------> SWOS <-------------------*/
                    DELETE FROM rbd_StationWorkerOnStation
                    WHERE StationId IN
                    (
	                    SELECT s.StationID
	                    FROM rbd_Stations s
	                    WHERE s.DeleteType != 0
                    )^

                    DELETE FROM rbd_StationWorkerOnStation
                    WHERE StationWorkerId IN
                    (
	                    SELECT sw.StationWorkerID
	                    FROM rbd_StationWorkers sw
	                    JOIN rbd_StationWorkerOnStation ss ON sw.StationWorkerID = ss.StationWorkerId
	                    WHERE sw.DeleteType != 0
                    )^

                    DELETE FROM
                    rbd_stationexamauditory
                    WHERE stationexamauditoryid IN (
                    SELECT sea.stationexamauditoryid  FROM
                    rbd_stationexamauditory sea
                    left join rbd_stationsexams se on se.stationsexamsid = sea.stationsexamsid
                    where se.stationsexamsid is null)";

        /// <summary>
        /// This must run after the common repair, because it counts only what remains active.
        /// AuditoriumsCount is the number of active auditoriums that have at least one place with
        /// IsBad = 0, and sVolume is the number of such places. COALESCE turns a station with none
        /// of them into 0. For example, a station with two active auditoriums holding 30 and 20
        /// good places, plus one auditorium whose places are all bad, gets AuditoriumsCount 2 and
        /// sVolume 50. Only stations with DeleteType 0 are updated.
        /// </summary>
        private const string _stationCorrect_Query = @"/*****************************************************************************
                     * Фактические значения вместимости ППЭ
                     *****************************************************************************/
                    UPDATE rbd_Stations
                    SET
                        AuditoriumsCount =
                            coalesce((SELECT 
	                            COUNT(DISTINCT CAST(a.AuditoriumID AS VARCHAR(38)))        
                             FROM
                                rbd_Stations s 
                                JOIN rbd_Auditoriums a ON a.StationID = s.StationID AND a.DeleteType = 0
                                JOIN rbd_Places p ON p.AuditoriumID = a.AuditoriumID AND p.IsBad = 0
                             WHERE s.DeleteType = 0 AND s.StationID = rbd_Stations.StationID), 0)
                    WHERE DeleteType = 0^
                    UPDATE rbd_Stations
                    SET
                        sVolume =
                            coalesce((SELECT 
	                            COUNT(DISTINCT CAST(p.PlacesID AS VARCHAR(38)))        
                             FROM
                                rbd_Stations s 
                                JOIN rbd_Auditoriums a ON a.StationID = s.StationID AND a.DeleteType = 0
                                JOIN rbd_Places p ON p.AuditoriumID = a.AuditoriumID AND p.IsBad = 0
                             WHERE s.DeleteType = 0 AND s.StationID = rbd_Stations.StationID), 0)
                    WHERE DeleteType = 0^";

        /// <summary>
        /// Statements of the repair (QueryRepair, separated by '^'), as the import's correction runs them.
        /// </summary>
        public static List<string> GetRepairQueries(bool mssqlConnection)
        {
            return QueryRepair.Split('^').ToList();
        }

        public static string QueryRepair
        {
            // The explicit '^' between the two blocks is required because CommonQueryRepair does
            // not end with a separator. Without it, its last DELETE and the first UPDATE would
            // merge into one statement.
            get { return string.Join("^", new[] { CommonQueryRepair, _stationCorrect_Query }); }
        }
        
        #endregion

        public void ExecuteNativeSql()
        {
            using (TransactionScope scope = new TransactionScope())
            {
                ISession session = ActiveRecordMediator.GetSessionFactoryHolder().CreateSession(typeof(object));
                try
                {
                    // For a user whose Key.IsValnoren is false, the GovernmentID filter is inserted
                    // into the query text. The parameter is bound only in that same case, so the
                    // placeholder and the SetParameter call must stay paired.
                    string g = String.Format(deletedPPE, !Key.IsValnoren ? " AND s.GovernmentID = :GovernmentID " : "");
                    ISQLQuery q = session.CreateSQLQuery(g);
                    if (!Key.IsValnoren)
                    {
                        q.SetParameter("GovernmentID", Key.MOYOId);
                    }
                    // Only the number of rows matters here; the selected values are never used.
                    IList list = q.List();
                    if (list.Count > 0)
                    {
                        // The marker is written only when it is absent, so while it exists the
                        // stored count is not updated on later runs. The file holds the problem
                        // count as ASCII digits, for example "3".
                        if (!File.Exists(FolderService.ValidatorFolder.FullName + "/Validator.txt"))
                        {
                            File.WriteAllBytes(FolderService.ValidatorFolder.FullName + "/Validator.txt",
                                               Encoding.ASCII.GetBytes(list.Count.ToString()));
                        }
                    }
                    else
                    {
                        // A clean result removes the marker. Its presence is the sole error flag
                        // read by both places that raise HasError.
                        if (File.Exists(FolderService.ValidatorFolder.FullName + "/Validator.txt"))
                        {
                            File.Delete(FolderService.ValidatorFolder.FullName + "/Validator.txt");
                        }
                    }

                    // The detection query only reads data, so committing here just closes the
                    // scope normally.
                    scope.Flush();
                    scope.VoteCommit();

                    if (HasError != null)
                    {
                        // The sender is null here as well, and the argument is again taken from
                        // the file's existence rather than from list.Count. Because the file is
                        // only written when absent, the two always agree after this block.
                        HasError(null, new CustomHandler<bool>(File.Exists(FolderService.ValidatorFolder.FullName + "/Validator.txt")));
                    }
                }
                catch (Exception e)
                {
                    // Any failure, whether in SQL or file I/O, is logged and swallowed. In that
                    // case HasError is not raised and the marker file is left as it was.
                    Console.WriteLine(e.Message);
                    Logger.GetLogger().Error("Ошибка SQL: " + e.Message);
                }
            }
        }

        #region Корректировке вместимости аудиторий

        /// <summary>
        /// This is the target of the AliasToBean transformer, so its property names must match the
        /// SQL column aliases (Auditoriumid, Row, Col, Rowscount, Colscount) for the values to be
        /// filled.
        /// </summary>
        private class AuditoryPlasesEntity
        {
            Guid auditoriumid;
            public Guid Auditoriumid
            {
                get { return auditoriumid; }
                set { auditoriumid = value; }
            }

            int rowscount;
            public int Rowscount
            {
                get { return rowscount; }
                set { rowscount = value; }
            }

            int colscount;
            public int Colscount
            {
                get { return colscount; }
                set { colscount = value; }
            }

            int row;
            public int Row
            {
                get { return row; }
                set { row = value; }
            }

            int col;
            public int Col
            {
                get { return col; }
                set { col = value; }
            }
        }

        private static void CorrectPlaces()
        {
            using (new SessionScope())
            {
                // This selects active auditoriums whose ROWSCOUNT * COLSCOUNT differs from their
                // number of places, returning one row per existing place. An auditorium with no
                // places yields a single row with Row = 0 and Col = 0 because of the LEFT JOIN and
                // COALESCE, and CorrectPlacesThread relies on that zero.
                SimpleQuery<AuditoryPlasesEntity> p_sq = new SimpleQuery<AuditoryPlasesEntity>(typeof(RbdAuditoriums),
                                                                                                QueryLanguage.Sql, @"
                    SELECT a.AUDITORIUMID as Auditoriumid,
	                       COALESCE(ROW, 0) as Row, 
	                       COALESCE(COL, 0) as Col,
	                       a.ROWSCOUNT as Rowscount, 
	                       a.COLSCOUNT as Colscount
                    FROM rbd_Auditoriums a  
                        LEFT JOIN rbd_Places p on a.AuditoriumID = p.AuditoriumID
                        JOIN (
                            SELECT a.AUDITORIUMID
                            FROM rbd_Stations s 
	                            JOIN rbd_Auditoriums a ON s.StationID = a.StationID 
	                            LEFT JOIN rbd_Places p ON a.AuditoriumID = p.AuditoriumID
                            GROUP BY a.AUDITORIUMID, a.ROWSCOUNT, a.COLSCOUNT
                            HAVING (a.ROWSCOUNT * a.COLSCOUNT) <> COUNT(CAST(p.PLACESID AS VARCHAR(38)))
                        ) t on t.AUDITORIUMID = a.AUDITORIUMID
                    WHERE a.DeleteType = 0
                    ");
                p_sq.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(AuditoryPlasesEntity)));
                var placesInDb = p_sq.Execute();

                // Missing seats are created before the size correction below, so the second query
                // sees the newly created places when it computes MAX(Row) and MAX(Col).
                CorrectPlacesThread(placesInDb);

                // This finds active auditoriums in active stations whose stored size differs from
                // the highest row or column actually present. An auditorium with no places gives
                // NULL maxima, the comparison is not true, and it is not selected.
                p_sq = new SimpleQuery<AuditoryPlasesEntity>(typeof(RbdAuditoriums),
                                                             QueryLanguage.Sql, @"
                    SELECT 
	                    a.AUDITORIUMID as Auditoriumid,
	                    MAX(p.Row) AS ROW,
	                    MAX(p.Col) AS COL
                    FROM rbd_Stations s 
	                    JOIN rbd_Auditoriums a ON s.StationID = a.StationID AND a.DeleteType = 0
	                    LEFT JOIN rbd_Places p ON a.AuditoriumID = p.AuditoriumID                    
                    WHERE s.DeleteType = 0
                    GROUP BY 	
	                    a.AUDITORIUMID,
	                    a.RowsCount,
	                    a.ColsCount
                    HAVING 	
	                    a.RowsCount <> MAX(p.Row) OR
	                    a.ColsCount <> MAX(p.Col)
                ");

                p_sq.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(AuditoryPlasesEntity)));
                var placesBrokenInDb = p_sq.Execute();
                foreach (var item in placesBrokenInDb)
                {
                    var aud = ActiveRecordBase<RbdAuditoriums>.Find(item.Auditoriumid);
                    // The stored size is set to the highest occupied row and column. For example,
                    // places that reach row 6 and column 4 in an auditorium stored as 5 x 4 change
                    // it to 6 x 4.
                    aud.RowsCount = item.Row;
                    aud.ColsCount = item.Col;
                    aud.Save();
                }
            }
        }

        /// <summary>
        /// This fills each selected auditorium's grid so that every cell from 1..maxRow by
        /// 1..maxCol has a place. Existing places are never changed or removed, and only the
        /// missing cells are created with IsBad = false.
        /// </summary>
        private static void CorrectPlacesThread(IEnumerable<AuditoryPlasesEntity> placesInDb)
        {
            int index = 0;
            using (new SessionScope())
            {
                // placesInDb is a list already executed by the caller, so enumerating it several
                // times does not query the database again.
                foreach (var audId in placesInDb.Select(x => x.Auditoriumid).Distinct())
                {
                    var y = placesInDb.Where(x => x.Auditoriumid == audId);
                    int maxRow = y.Max(c => c.Row);
                    // The grid height is the larger of the stored RowsCount and the highest
                    // existing row, so a grid is never shrunk. With RowsCount 5 and existing rows
                    // up to 6, the height is 6. With no places at all (max 0), the stored count is
                    // used; for example, 5 x 4 with no places gives 20 new places.
                    if (maxRow == 0 || y.Max(c => c.Rowscount) > maxRow) maxRow = y.Max(c => c.Rowscount);
                    int maxCol = y.Max(c => c.Col);
                    if (maxCol == 0 || y.Max(c => c.Colscount) > maxCol) maxCol = y.Max(c => c.Colscount);
                    // If both stored counts are 0 and there are no places, total is 0 and the
                    // loops create nothing, so the division below is never reached.
                    int total = maxRow * maxCol;

                    // The progress bar is reset for each auditorium. DoEvents lets the form
                    // repaint while this long loop holds the UI thread.
                    ProgressBarService.ProgressBarChange<IntegrityViewControl>((string)null, 0);
                    Application.DoEvents(); 

                    for (int row = 1; row <= maxRow; row++)
                    {
                        for (int col = 1; col <= maxCol; col++)
                        {
                            // A cell counts as present if any existing place has the same
                            // auditorium, row and column, so duplicate places in one cell do not
                            // cause another place to be created.
                            if (!placesInDb.Any(x => x.Auditoriumid == audId && x.Col == col && x.Row == row))
                            {
                                // index counts created places across all auditoriums, not per
                                // auditorium, and it drives both the progress value and the flush
                                // interval.
                                index++;

                                ProgressBarService.ProgressBarChange<IntegrityViewControl>((string)null, index * 100 / total);

                                var pl = new RbdcPlaces
                                {
                                    Id = Guid.NewGuid(),
                                    Auditorium = ActiveRecordBase<RbdAuditoriums>.Find(audId),
                                    Col = col,
                                    Row = row,
                                    IsBad = false
                                };

                                // Every 100th new place is flushed, so pending inserts are written
                                // in batches instead of all at once when the scope ends. The rest
                                // are written when the scope closes.
                                if (index % 100 == 0)
                                {
                                    pl.CreateAndFlush();
                                }
                                else
                                {
                                    pl.Create();
                                }
                            }
                        }
                    }

                }
            }
        }

        #endregion

    }
  
}
