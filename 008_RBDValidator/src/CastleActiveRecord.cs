/*
 * Checks a SQL Server database for data consistency violations and reports the outcome through a
 * marker file. Initialize configures NHibernate through Castle ActiveRecord from a connection
 * string and registers every concrete ActiveRecord type found in this assembly. It must succeed
 * before ExecuteNativeSql is called, because that method asks ActiveRecordMediator for the session
 * factory holder. ExecuteNativeSql runs one combined query inside a transaction scope, then
 * creates or removes Validator.txt under TempFolder depending on whether any row came back. All
 * members are static and share only the ActiveRecord state that Initialize sets up.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Framework;
using NHibernate;
using System.IO;
using Castle.ActiveRecord.Framework.Internal;
using System.Reflection;
using Castle.ActiveRecord.Framework.Scopes;
using Castle.ActiveRecord.Framework.Config;

namespace RBD.Validator
{
    public class CastleActiveRecord
    {
        /// <summary>
        /// Each branch of the UNION ALL looks for one kind of inconsistency and emits a constant
        /// numeric code for each offending row or group, so an empty result means every check
        /// passed. Branches use the soft-delete flags (DeleteType, IsDeleted) to find live rows
        /// tied to deleted ones. GROUP BY with HAVING finds duplicates or counts that do not match,
        /// and LEFT OUTER JOIN with an IS NULL test finds orphans. For example, an undeleted
        /// auditorium with ROWSCOUNT 3, COLSCOUNT 4 and only 10 place rows gives 12 &gt; 10 in the
        /// first branch and yields -2.
        /// </summary>
        private const string deletedPPE = @"
			select -2
			FROM rbd_Stations s WITH(NOLOCK)
				JOIN rbd_Auditoriums a ON s.StationID = a.StationID
				left outer JOIN rbd_Places p ON a.AuditoriumID = p.AuditoriumID
			where a.DeleteType = 0 
			group by s.STATIONCODE,a.AUDITORIUMID,a.ROWSCOUNT,a.COLSCOUNT
			having(a.ROWSCOUNT * a.COLSCOUNT)> count(p.IsBad)
			union all
			select -1
			FROM rbd_Places p WITH(NOLOCK)
			group by p.AUDITORIUMID, p.COL, p.ROW
			HAVING COUNT(p.ISBAD) > 1
			union all
			select 1
			from rbd_Auditoriums a WITH(NOLOCK)
			left outer join rbd_Places p ON a.AuditoriumID = p.AuditoriumID
			WHERE COLSCOUNT != 0 AND ROWSCOUNT != 0 and a.DeleteType = 0 
			group by a.AUDITORIUMID
			having (count(p.IsBad) = 0)
			union all
			SELECT 1 
			FROM rbd_Stations s WITH(NOLOCK)
				JOIN rbd_Auditoriums a ON s.StationID = a.StationID AND a.DeleteType = 0
				JOIN rbd_Places p ON a.AuditoriumID = p.AuditoriumID AND p.IsBad = 0	
			WHERE  
				a.COLSCOUNT < p.COL or a.ROWSCOUNT < p.ROW
			union all
			SELECT 1 
			FROM rbd_Schools s WITH(NOLOCK)
			JOIN rbd_SchoolParticipant sp ON s.SchoolID = sp.SchoolID
			JOIN rbd_Participants p ON sp.ParticipantID = p.ParticipantID
			WHERE s.DeleteType != 0 AND p.DeleteType = 0
			union  all
			SELECT 2  
			FROM rbd_Schools s WITH(NOLOCK)
			JOIN rbd_Areas a ON s.AreaFK = a.AreaID
			WHERE a.IsDeleted = 1 AND s.DeleteType =0
			union  all
			SELECT 3 
			FROM rbd_Schools s WITH(NOLOCK)
			JOIN rbd_Governments g ON s.GovernmentID = g.GovernmentID
			WHERE g.DeleteType != 0 AND s.DeleteType = 0
			union  all
			SELECT 1
			FROM rbd_StationsExams se WITH(NOLOCK)
			JOIN rbd_Stations s ON se.StationID = s.StationID
			WHERE s.DeleteType != 0
			union all
			select 3
			from rbd_stationworkeronexam swoe WITH(NOLOCK)
			left outer join rbd_stationworkeronstation swon
			on swoe.stationworkeronstationid = swon.stationworkeronstationid
			where swon.stationworkeronstationid is null
			union all
			select 4 
			FROM rbd_Participants p  WITH(NOLOCK)
			JOIN rbd_ParticipantsExams pe ON p.ParticipantID = pe.ParticipantID
			JOIN rbd_ParticipantsExamsOnStation pes ON pe.ParticipantsExamsID = pes.ParticipantsExamsID
			WHERE p.DeleteType != 0
			union all
			SELECT 5
			FROM rbd_StationWorkers sw WITH(NOLOCK)
			JOIN rbd_StationWorkerOnStation ss ON sw.StationWorkerID = ss.StationWorkerId
			WHERE sw.DeleteType != 0
			union all
			SELECT 6 
			FROM rbd_Auditoriums a WITH(NOLOCK)
			JOIN rbd_StationExamAuditory sa ON a.AuditoriumID = sa.AuditoriumID
			WHERE a.DeleteType != 0
			union all
			select
	            7
            from 
	            rbd_Participants P WITH(NOLOCK)
                inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                inner join rbd_ParticipantsExamsOnStation PES on PES.ParticipantsExamsID = PE.ParticipantsExamsID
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
				FROM rbd_StationWorkers sw WITH(NOLOCK)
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
				FROM rbd_StationWorkers sw WITH(NOLOCK)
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
			select distinct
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
        /// Returns false instead of throwing: a null or empty connection string configures nothing,
        /// and any exception from ActiveRecordStarter.Initialize is swallowed.
        /// </summary>
        public static bool Initialize(string connectionString)
        {
            IConfigurationSource source = null;

            IDictionary<string, string> properties = new Dictionary<string, string>();


            if (string.IsNullOrEmpty(connectionString))
            {
                return false;
            }


            // These settings select NHibernate's SQL Server client driver. command_timeout 180
            // lets each query run for up to 180 seconds, and on_close keeps the connection open
            // until the session is closed.
            properties.Add("connection.driver_class", "NHibernate.Driver.SqlClientDriver");
            properties.Add("dialect", "NHibernate.Dialect.MsSql2000Dialect");
            properties.Add("connection.provider", "NHibernate.Connection.DriverConnectionProvider");
            properties.Add("connection.connection_string", connectionString);
            properties.Add("connection.release_mode", "on_close");
            properties.Add("proxyfactory.factory_class", "NHibernate.ByteCode.Castle.ProxyFactoryFactory, NHibernate.ByteCode.Castle");
            properties.Add("show_sql", "false");
            properties.Add("command_timeout", "180");

            source = new InPlaceConfigurationSource();

            ((InPlaceConfigurationSource)source).Add(typeof(ActiveRecordBase), properties);

            // The handler is subscribed before Initialize so that it runs when the session factory
            // holder is created during that call.
            ActiveRecordStarter.SessionFactoryHolderCreated += new SessionFactoryHolderDelegate(ActiveRecordStarter_SessionFactoryHolderCreated);

            try { ActiveRecordStarter.Initialize(source, SearchActiveRecordTypes()); }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gives the holder thread-based scope info, so scopes such as the TransactionScope in
        /// ExecuteNativeSql are tracked per thread.
        /// </summary>
        private static void ActiveRecordStarter_SessionFactoryHolderCreated(ISessionFactoryHolder holder)
        {
            holder.ThreadScopeInfo = new Castle.ActiveRecord.Framework.Scopes.ThreadScopeInfo();
        }

        /// <summary>
        /// Scans only the executing assembly; a type qualifies when it is concrete and derives,
        /// directly or indirectly, from ActiveRecordBase. If no type qualifies, an empty array is
        /// passed to Initialize.
        /// </summary>
        private static Type[] SearchActiveRecordTypes()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            List<Type> arTypes = new List<Type>();

            try
            {
                Type[] types = assembly.GetTypes();

                foreach (Type t in types)
                {
                    if (!t.IsAbstract && t.IsSubclassOf(typeof(ActiveRecordBase))) arTypes.Add(t);
                }
            }
            catch (Exception)
            {
                throw;
            }

            return arTypes.ToArray();
        }

        /// <summary>
        /// Requires a successful Initialize. A non-empty result creates Validator.txt in TempFolder
        /// holding a returned code as ASCII text, unless the file already exists, in which case it
        /// is left unchanged. An empty result deletes any existing file, so the presence of the
        /// file signals that some check failed. Query or file errors inside the try are printed to
        /// the console and logged to the trace logger rather than thrown.
        /// </summary>
        public static void ExecuteNativeSql()
        {

            using (TransactionScope scope = new TransactionScope())
            {
                ISession s = ActiveRecordMediator.GetSessionFactoryHolder().CreateSession(typeof(object));
                try
                {
                    // List materializes every returned code, and UNION ALL keeps duplicates, so
                    // the count grows with the number of violating rows and groups.
                    IList results = s.CreateSQLQuery(deletedPPE).List();
                    if (results.Count > 0)
                    {
                        if (!File.Exists(TempFolder.FullName + "/Validator.txt"))
                        {
                            foreach (object item in results)
                            {
                                // The returned codes are numbers, so their ToString text encodes
                                // as plain ASCII digits and minus signs.
                                File.WriteAllBytes(TempFolder.FullName + "/Validator.txt", Encoding.ASCII.GetBytes(item.ToString()));
                            }

                        }
                    }
                    else if(File.Exists(TempFolder.FullName + "/Validator.txt"))
                        File.Delete(TempFolder.FullName + "/Validator.txt");

                    // Flush and VoteCommit mark the work of the scope for commit when the scope is
                    // disposed at the end of the using block; the query only reads, so nothing is
                    // written to the database.
                    scope.Flush();

                    scope.VoteCommit();

                }
                catch (Exception ex)
                {
                    System.Console.WriteLine(ex.Message);
                    Logger.GetLogger().Error(@"Ошибка SQL: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Resolves to the application data folder plus TORNETOR/Validator, creating it on first
        /// access; every read checks the disk again.
        /// </summary>
        public static DirectoryInfo TempFolder
        {
            get
            {
                DirectoryInfo info = new DirectoryInfo(string.Format("{0}/TORNETOR/Validator/", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)));
                if (!info.Exists) info.Create();
                return info;
            }
        }

    }
}
