/*
 * Finds and fills gaps in five subject link tables: auditoriums, participants, participant
 * profiling subjects, station workers and experts. Subjects whose names share the same first 8
 * characters are treated as one group. An owner linked to one member of a group but not to another
 * counts as missing that other link. Each table has a SELECT template whose {0} receives either
 * SELECT count(*) for Check or an INSERT header for Correct, so both paths use the same matching
 * logic. Check only reports counts, while Correct writes the missing rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord.Queries;
using RBD.Client.Components;
using RBD.Client.Domain;

namespace RBD.Client.Reporting.IntegrityControl
{
    public class MissedSubjects
    {
        #region Fields (10) 

        /// <summary>
        /// Built once at type initialization by putting the INSERT ... SELECT header in place of
        /// {0}; it is static rather than const because it is composed with string.Format and
        /// SqlHelper.NewGuid(). Example: an auditorium linked to subject A, where subject B's name
        /// has the same first 8 characters and no link exists, yields one row (B, auditorium,
        /// REGION).
        /// </summary>
        private static string missed_AuditoriumsSubjectsInsertScript =
            string.Format(@"
            {0}                    
            from (SELECT distinct sbj2.SubjectCode, sws.AuditoriumID, sws.REGION
	            from rbd_AuditoriumsSubjects sws
	            join dat_Subjects sbj on sbj.SubjectCode = sws.SubjectCode
	            join dat_Subjects sbj2 on left(sbj2.SubjectName, 8) = left(sbj.SubjectName, 8) and sbj.SubjectCode != sbj2.SubjectCode
	            left join rbd_AuditoriumsSubjects sws2 on sws2.AuditoriumID = sws.AuditoriumID and sws2.SubjectCode = sbj2.SubjectCode
	            where sws2.ID is null) t",
@"INSERT INTO rbd_AuditoriumsSubjects (ID, SubjectCode, AuditoriumID, REGION)
              SELECT " + SqlHelper.NewGuid() + @", t.SubjectCode, t.AuditoriumID, t.REGION");

        /// <summary>
        /// Count template: {0} is replaced at run time by SELECT count(*), which counts the rows of
        /// derived table t. The sbj.SubjectCode != sbj2.SubjectCode condition stops a subject from
        /// matching itself, and the left join with sws2.ID is null keeps only pairs the owner
        /// lacks.
        /// </summary>
        private const string missed_AuditoriumsSubjectsScript =
 @"
            {0}                    
            from (SELECT distinct sbj2.SubjectCode, sws.AuditoriumID, sws.REGION
	            from rbd_AuditoriumsSubjects sws
	            join dat_Subjects sbj on sbj.SubjectCode = sws.SubjectCode
	            join dat_Subjects sbj2 on left(sbj2.SubjectName, 8) = left(sbj.SubjectName, 8) and sbj.SubjectCode != sbj2.SubjectCode
	            left join rbd_AuditoriumsSubjects sws2 on sws2.AuditoriumID = sws.AuditoriumID and sws2.SubjectCode = sbj2.SubjectCode
	            where sws2.ID is null) t";

        /// <summary>
        /// Expert rows carry CheckForm, ExpertCategoryID and ThirdVerifyAcc, so DISTINCT could not
        /// collapse them. Instead, row_number partitioned by target subject and expert keeps only
        /// the first source row in ID order, and its extra values are copied. Example: an expert
        /// linked to A and C, both sharing a prefix with unlinked B, gets one B row using the
        /// settings of whichever link sorts first by ID.
        /// </summary>
        private static string missed_ExpertsSubjectsInsertScript =
            string.Format(@"
            {0}
            from (SELECT r.SubjectCode, r.ExpertID, r.REGION, r.CheckForm, r.ExpertCategoryID, r.ThirdVerifyAcc
	            from (SELECT sbj2.SubjectCode, sws.ExpertID, sws.REGION, sws.CheckForm, sws.ExpertCategoryID, sws.ThirdVerifyAcc,
	                row_number() over (partition by sbj2.SubjectCode, sws.ExpertID order by sws.ID) rn
	            from rbd_ExpertsSubjects sws
	            join dat_Subjects sbj on sbj.SubjectCode = sws.SubjectCode
	            join dat_Subjects sbj2 on left(sbj2.SubjectName, 8) = left(sbj.SubjectName, 8) and sbj.SubjectCode != sbj2.SubjectCode
	            left join rbd_ExpertsSubjects sws2 on sws2.ExpertID = sws.ExpertID and sws2.SubjectCode = sbj2.SubjectCode
	            where sws2.ID is null) r
	            where r.rn = 1) t",
@"
            INSERT INTO rbd_ExpertsSubjects (ID, SubjectCode, ExpertID, REGION, CheckForm, ExpertCategoryID, ThirdVerifyAcc)
            SELECT " + SqlHelper.NewGuid() + @", t.SubjectCode, t.ExpertID, t.REGION, t.CheckForm, t.ExpertCategoryID, t.ThirdVerifyAcc");


        /// <summary>
        /// Count form of the expert template; the rn = 1 filter makes it count one row per missing
        /// subject and expert pair.
        /// </summary>
        private const string missed_ExpertsSubjectsScript =
            @"
            {0}
            from (SELECT r.SubjectCode, r.ExpertID, r.REGION, r.CheckForm, r.ExpertCategoryID, r.ThirdVerifyAcc
	            from (SELECT sbj2.SubjectCode, sws.ExpertID, sws.REGION, sws.CheckForm, sws.ExpertCategoryID, sws.ThirdVerifyAcc,
	                row_number() over (partition by sbj2.SubjectCode, sws.ExpertID order by sws.ID) rn
	            from rbd_ExpertsSubjects sws
	            join dat_Subjects sbj on sbj.SubjectCode = sws.SubjectCode
	            join dat_Subjects sbj2 on left(sbj2.SubjectName, 8) = left(sbj.SubjectName, 8) and sbj.SubjectCode != sbj2.SubjectCode
	            left join rbd_ExpertsSubjects sws2 on sws2.ExpertID = sws.ExpertID and sws2.SubjectCode = sbj2.SubjectCode
	            where sws2.ID is null) r
	            where r.rn = 1) t";

        /// <summary>
        /// Same gap search over participant profiling-subject links, keyed by ParticipantID.
        /// </summary>
        private static string missed_ParticipantsProfSubjectsInsertScript =
            string.Format(@"
            {0}
            from (SELECT distinct sbj2.SubjectCode, sws.ParticipantID, sws.REGION
	            from rbd_ParticipantsProfSubject sws
	            join dat_Subjects sbj on sbj.SubjectCode = sws.SubjectCode
	            join dat_Subjects sbj2 on left(sbj2.SubjectName, 8) = left(sbj.SubjectName, 8) and sbj.SubjectCode != sbj2.SubjectCode
	            left join rbd_ParticipantsProfSubject sws2 on sws2.ParticipantID = sws.ParticipantID and sws2.SubjectCode = sbj2.SubjectCode
	            where sws2.ID is null) t",
@"
                INSERT INTO rbd_ParticipantsProfSubject (ID, SubjectCode, ParticipantID, REGION)
                SELECT " + SqlHelper.NewGuid() + @", t.SubjectCode, t.ParticipantID, t.REGION");

        /// <summary>
        /// Count form of the profiling-subject template.
        /// </summary>
        private const string missed_ParticipantsProfSubjectsScript =
@"
            {0}
            from (SELECT distinct sbj2.SubjectCode, sws.ParticipantID, sws.REGION
	            from rbd_ParticipantsProfSubject sws
	            join dat_Subjects sbj on sbj.SubjectCode = sws.SubjectCode
	            join dat_Subjects sbj2 on left(sbj2.SubjectName, 8) = left(sbj.SubjectName, 8) and sbj.SubjectCode != sbj2.SubjectCode
	            left join rbd_ParticipantsProfSubject sws2 on sws2.ParticipantID = sws.ParticipantID and sws2.SubjectCode = sbj2.SubjectCode
	            where sws2.ID is null) t";

        /// <summary>
        /// Same gap search over participant subject links. DISTINCT runs over subject, participant
        /// and REGION, so a participant whose rows hold different REGION values can produce one row
        /// per value.
        /// </summary>
        private static string missed_ParticipantsSubjectInsertScript =
string.Format(@"
            {0}
            from (SELECT distinct sbj2.SubjectCode, sws.ParticipantID, sws.REGION
	            from rbd_ParticipantsSubject sws
	            join dat_Subjects sbj on sbj.SubjectCode = sws.SubjectCode
	            join dat_Subjects sbj2 on left(sbj2.SubjectName, 8) = left(sbj.SubjectName, 8) and sbj.SubjectCode != sbj2.SubjectCode
	            left join rbd_ParticipantsSubject sws2 on sws2.ParticipantID = sws.ParticipantID and sws2.SubjectCode = sbj2.SubjectCode
	            where sws2.ID is null) t",
@"
            INSERT INTO rbd_ParticipantsSubject (ID, SubjectCode, ParticipantID, REGION)
            SELECT " + SqlHelper.NewGuid() + @", t.SubjectCode, t.ParticipantID, t.REGION");


        private const string missed_ParticipantsSubjectScript =
 @"
            {0}
            from (SELECT distinct sbj2.SubjectCode, sws.ParticipantID, sws.REGION
	            from rbd_ParticipantsSubject sws
	            join dat_Subjects sbj on sbj.SubjectCode = sws.SubjectCode
	            join dat_Subjects sbj2 on left(sbj2.SubjectName, 8) = left(sbj.SubjectName, 8) and sbj.SubjectCode != sbj2.SubjectCode
	            left join rbd_ParticipantsSubject sws2 on sws2.ParticipantID = sws.ParticipantID and sws2.SubjectCode = sbj2.SubjectCode
	            where sws2.ID is null) t";

        /// <summary>
        /// Same gap search for station worker subject links; the insert copies REGION from the
        /// source link.
        /// </summary>
        private static string missed_StationWorkersSubjectsInsertScript =
string.Format(@"
            {0}  
            from (SELECT distinct sbj2.SubjectCode, sws.StationWorkerID, sws.REGION
	            from rbd_StationWorkersSubjects sws
	            join dat_Subjects sbj on sbj.SubjectCode = sws.SubjectCode
	            join dat_Subjects sbj2 on left(sbj2.SubjectName, 8) = left(sbj.SubjectName, 8) and sbj.SubjectCode != sbj2.SubjectCode
	            left join rbd_StationWorkersSubjects sws2 on sws2.StationWorkerID = sws.StationWorkerID and sws2.SubjectCode = sbj2.SubjectCode
	            where sws2.ID is null) t",

@"
            INSERT INTO rbd_StationWorkersSubjects (ID, SubjectCode, StationWorkerID, REGION)
            SELECT " + SqlHelper.NewGuid() + @", t.SubjectCode, t.StationWorkerID, t.REGION  ");


        private const string missed_StationWorkersSubjectsScript =
 @"
            {0}  
            from (SELECT distinct sbj2.SubjectCode, sws.StationWorkerID, sws.REGION
	            from rbd_StationWorkersSubjects sws
	            join dat_Subjects sbj on sbj.SubjectCode = sws.SubjectCode
	            join dat_Subjects sbj2 on left(sbj2.SubjectName, 8) = left(sbj.SubjectName, 8) and sbj.SubjectCode != sbj2.SubjectCode
	            left join rbd_StationWorkersSubjects sws2 on sws2.StationWorkerID = sws.StationWorkerID and sws2.SubjectCode = sbj2.SubjectCode
	            where sws2.ID is null) t";
        #endregion Fields 

        #region Methods (7) 

        // Private Methods (5) 

        private static string CheckAuditoriumsSubjects()
        {
            // QueryLanguage.Sql runs the formatted text as native SQL, and the type argument picks
            // the ActiveRecord session to run it against. Execute returns an array whose single
            // element is the count.
            var subjectCheckQuery = new SimpleQuery<int>(typeof(RbdAuditoriumsSubjects), QueryLanguage.Sql,
                string.Format(missed_AuditoriumsSubjectsScript, "SELECT count(*)"));
            int missedSubjects = subjectCheckQuery.Execute().First();

            // A zero count returns an empty string so Check can drop this line.
            return missedSubjects > 0 ? string.Format("{0} - пропущено предметных специализаций аудиторий", missedSubjects) : "";
            
        }

        private static string CheckParticipantsSubjects()
        {
            var subjectCheckQuery = new SimpleQuery<int>(typeof(RbdParticipantsSubject), QueryLanguage.Sql,
                string.Format(missed_ParticipantsSubjectScript, "SELECT count(*)"));
            int missedSubjects = subjectCheckQuery.Execute().First();
            return missedSubjects > 0 ? string.Format("{0} - пропущено предметных специализаций участников", missedSubjects) : "";
        }

        private static string CheckParticipantsProfSubjects()
        {
            var subjectCheckQuery = new SimpleQuery<int>(typeof(RbdParticipantsProfilingSubject), QueryLanguage.Sql,
                string.Format(missed_ParticipantsProfSubjectsScript, "SELECT count(*)"));

            int missedSubjects = subjectCheckQuery.Execute().First();
            return missedSubjects > 0 ? string.Format("{0} - пропущено профильных предметных специализаций участников", missedSubjects) : "";
        }

        private static string CheckStationWorkersSubjects()
        {
            var subjectCheckQuery = new SimpleQuery<int>(typeof(RbdStationWorkersSubjects), QueryLanguage.Sql,
                string.Format(missed_StationWorkersSubjectsScript, "SELECT count(*)"));

            int missedSubjects = subjectCheckQuery.Execute().First();
            return missedSubjects > 0 ? string.Format("{0} - пропущено предметных специализаций работников", missedSubjects) : "";
        }

        private static string CheckExpertsSubjects()
        {
            var subjectCheckQuery = new SimpleQuery<int>(typeof(RbdExpertsSubjects), QueryLanguage.Sql,
                string.Format(missed_ExpertsSubjectsScript, "SELECT count(*)"));

            int missedSubjects = subjectCheckQuery.Execute().First();
            return missedSubjects > 0 ? string.Format("{0} - пропущено предметных специализаций экспертов", missedSubjects) : "";
        }


        /// <summary>
        /// Runs all five counts in a fixed order (auditoriums, participants, profiling subjects,
        /// station workers, experts) and combines the non-empty messages.
        /// </summary>
        public static string Check(out bool haserror)
        {
            var checkList = new List<string>
            {
                CheckAuditoriumsSubjects(),
                CheckParticipantsSubjects(),
                CheckParticipantsProfSubjects(),
                CheckStationWorkersSubjects(),
                CheckExpertsSubjects()
            };

            // Example: 3 missing auditorium links and 2 missing expert links give two messages
            // joined by a newline and tab. The other three empty strings are filtered out, and
            // haserror is then true.
            var result = string.Join("\n\t", checkList.Where(c => !string.IsNullOrEmpty(c)).ToArray());
            haserror = !string.IsNullOrEmpty(result);
            // With no gaps, haserror is false and a fixed message is returned instead of an empty
            // string.
            return !string.IsNullOrEmpty(result) ? result : "Пропущенных предметных специализаций не найдено";
        }

        /// <summary>
        /// Inserts the missing links for all five tables. One GUID expression is used per inserted
        /// row. DISTINCT in the source (one row per subject and expert for experts) keeps the same
        /// subject and owner from being inserted twice in one run.
        /// </summary>
        public static void Correct()
        {
            // The inserts run in sequence inside one try. If one throws, the error is logged and
            // the remaining inserts are skipped; statements already executed are not undone here.
            try
            {
                // Because a shared name prefix groups subjects, one pass links each owner to every
                // other subject of any group it already has a link in. A following Check should
                // therefore report zero for the rows that existed at the start.
                var auditoriumsSubjectsQuery = new SimpleQuery<int>(typeof (RbdAuditoriumsSubjects), QueryLanguage.Sql,
                                                 missed_AuditoriumsSubjectsInsertScript);
                auditoriumsSubjectsQuery.Execute();


                var participantsSubjectQuery = new SimpleQuery<int>(typeof (RbdParticipantsSubject), QueryLanguage.Sql,
                                  missed_ParticipantsSubjectInsertScript);
                participantsSubjectQuery.Execute();

                var participantsProfSubjectsQuery =
                    new SimpleQuery<int>(typeof (RbdParticipantsProfilingSubject), QueryLanguage.Sql,
                                         missed_ParticipantsProfSubjectsInsertScript);
                participantsProfSubjectsQuery.Execute();

                var stationWorkersSubjectsQuery =
                    new SimpleQuery<int>(typeof (RbdStationWorkersSubjects), QueryLanguage.Sql,
                                         missed_StationWorkersSubjectsInsertScript);
                stationWorkersSubjectsQuery.Execute();

                // Experts run last; their insert copies CheckForm, ExpertCategoryID and
                // ThirdVerifyAcc from the chosen source link.
                var expertsSubjectsQuery = new SimpleQuery<int>(typeof (RbdExpertsSubjects), QueryLanguage.Sql,
                                               missed_ExpertsSubjectsInsertScript);
                expertsSubjectsQuery.Execute();
            }
            catch( Exception ex)
            {
                Components.Logger.GetLogger().Error("MissedSubjects.Correct", ex);
            }
        }

        #endregion Methods 
    }
}
