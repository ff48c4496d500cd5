/*
 * Runs SQL integrity checks over participant, school, station and territory tables, each exposed
 * as a static Check method that returns a Russian message with a count and sets an out flag. Each
 * query is raw SQL run through Castle ActiveRecord, with RbdParticipants given as the type even
 * when the SQL reads other tables. A row is treated as live when its DeleteType is 0; areas use
 * IsDeleted instead. Most checks count live rows that sit under a parent whose deletion marker is
 * non-zero, and some format their message through the inherited FormatReturn rather than
 * String.Format.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using Castle.ActiveRecord.Queries;
using Castle.ActiveRecord;
using RBD.Client.Domain;
using Castle.ActiveRecord.Framework;
using Castle.ActiveRecord.Framework.Config;

namespace RBD.Client.Reporting.IntegrityControl
{
    public class ParticipantsInDeletedStations
    {
        public static string Check(out bool haserror)
        {
            // Counts live participants who reach a deleted station through their exams and
            // station-exam links. The join to ParticipantsExamsOnStation matches on both
            // ParticipantsExamsID and ExamGlobalID. The distinct count on the cast ID counts a
            // participant once, even when several of their exams land in deleted stations.
            ScalarQuery<Int32> query = new ScalarQuery<int>(typeof(RBD.Client.Domain.RbdParticipants), QueryLanguage.Sql,
                String.Format(@"

            select
	            count(distinct cast(P.ParticipantID as varchar(100)))
            from 
	            rbd_Participants P
                inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                inner join rbd_ParticipantsExamsOnStation PES on PES.ParticipantsExamsID = PE.ParticipantsExamsID AND pe.ExamGlobalID = PES.ExamGlobalID
                inner join rbd_StationsExams SE on SE.StationsExamsID = PES.StationsExamsID
                inner join rbd_Stations ST on ST.StationID = SE.StationID
            where
	            ST.DeleteType <> 0 and P.DeleteType = 0

            "));

            var count = query.Execute();
            
            // Any non-zero count, for example 3, sets the error flag; a count of 0 leaves it
            // false.
            haserror = count > 0;
            
            return String.Format("{0} - количество участников, распределённых в удалённые ППЭ", count);
        }
    }

    public class NotDeletedSchoolInGov
    {
        public static string Check(out bool haserror)
        {
            // Counts schools with DeleteType 0 whose linked government row has a non-zero
            // DeleteType.
            ScalarQuery<Int32> query = new ScalarQuery<int>(typeof(RBD.Client.Domain.RbdParticipants), QueryLanguage.Sql, 
                String.Format(@"

            select
                count(*)
            from
                rbd_Schools S 
                inner join rbd_Governments G on G.GovernmentID = S.GovernmentID
            where
                S.DeleteType = 0 and G.DeleteType <> 0

            "));

            var count = query.Execute();
            
            haserror = count > 0;
            
            return String.Format("{0} - количество не удаленных школ в удаленных МСУ", count);
        }
    }

    public class NotDeletedSchoolInArea
    {
        public static string Check(out bool haserror)
        {
            // Schools are linked to areas through AreaFK, and the area's deletion is read from
            // IsDeleted rather than DeleteType.
            ScalarQuery<Int32> query = new ScalarQuery<int>(typeof(RBD.Client.Domain.RbdParticipants), QueryLanguage.Sql, 
                String.Format(@"

            select
                count(*)
            from
                rbd_Schools S 
                inner join rbd_Areas A on A.AreaID = S.AreaFK
            where
                S.DeleteType = 0 and A.IsDeleted <> 0

            "));

            var count = query.Execute();
            
            haserror = count > 0;
            
            return String.Format("{0} - количество не удаленных школ в удаленных АТЕ", count);
        }
    }

    public class NotDeletedParticipantInSchool : IntegrityBase
    {
        public static string Check(out bool haserror)
        {
            // Counts live participants whose SchoolRegistration points at a deleted school. The
            // count is cast to integer in SQL, which matches the Int32 type argument of the scalar
            // query.
            ScalarQuery<Int32> query = new ScalarQuery<int>(typeof(RBD.Client.Domain.RbdParticipants), QueryLanguage.Sql, String.Format(@"
            select
                cast(count(*) as integer)
            from
                rbd_Participants P
                inner join rbd_Schools S on S.SchoolID = P.SchoolRegistration
            where
                P.DeleteType = 0 and S.DeleteType <> 0
            "));

            var count = query.Execute();

            haserror = count > 0;

            return FormatReturn("{0} - количество не удаленных участников зарегистрированных на {1} в удаленных школах", count);
        }
    }

    public class ParticipantInMultiplySchools : IntegrityBase
    {
        public static string Check(out bool haserror)
        {
            haserror = false;

            // The inner query keeps distinct participant and school pairs for live participants.
            // Grouping those pairs by participant with count > 1 keeps only participants linked to
            // two or more different schools. Example: rows for school A twice and school B once
            // give the pairs A and B, so the participant is counted; two rows for school A alone
            // give one pair, so the participant is not counted.
            SimpleQuery<Int32> query = new SimpleQuery<int>(typeof(RBD.Client.Domain.RbdParticipants), QueryLanguage.Sql, String.Format(@"
            select
	            count(*)
            from
                (
                select
                    A.ParticipantID	
                from
                    (
                    select
                        distinct
                        P.ParticipantID,
                        SP.SchoolID
                    from
                        rbd_Participants P
                        inner join rbd_SchoolParticipant SP on SP.ParticipantID = P.ParticipantID
                    where
                        P.DeleteType = 0
                    ) A
                group by
                    A.ParticipantID
                having
                    count(*) > 1	
                ) B
            "), new object[] { });

            // The SimpleQuery returns an array of rows, so each value is turned into text and the
            // values are joined with spaces before being placed in the message.
            return FormatReturn("{0} - количество участников, которые несколько раз зарегистрированы в разных школах для сдачи {1}", string.Join(" ", query.Execute().Select(x => x.ToString()).ToArray()));
        }

    }

    public class MultiplyExams
    {
        public static string Check(out bool haserror)
        {
            haserror = false;

            // Groups main exams (ExamType 0) of live participants by date and participant, and
            // keeps the days on which a participant has more than one registration. The distinct
            // on ParticipantID makes a participant with clashes on two different days count once.
            ScalarQuery<Int32> query = new ScalarQuery<int>(typeof(RBD.Client.Domain.RbdParticipants), QueryLanguage.Sql,
                String.Format(@"
				select
					count(*)
				from
					(
					select
						distinct PE.ParticipantID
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
					) A
            "));
            
            return String.Format("{0} - количество участников с регистрациями на несколько экзаменов в один день", query.Execute());
        }
    }

    public class MultiplySchoolParticipants : IntegrityBase
    {
        public static string Check(out bool haserror)
        {
            // Counts participant and school pairs that have more than one SchoolParticipant row.
            // The count is of pairs, not participants: a participant duplicated in two schools
            // adds 2.
            ScalarQuery<Int32> query = new ScalarQuery<int>(typeof(RBD.Client.Domain.RbdParticipants), QueryLanguage.Sql, String.Format(@"
            select
	            count(*)
            from
	            (
                select
                    P.ParticipantID,
                    SP.SchoolID
                from
                    rbd_Participants P
                    inner join rbd_SchoolParticipant SP on SP.ParticipantID = P.ParticipantID
                where
                    P.DeleteType = 0
                group by
                    P.ParticipantID,
                    SP.SchoolID
                having
                    count(*) > 1
                ) A
            "));

            var count = query.Execute();

            haserror = false;

            return FormatReturn("{0} - количество участников, которые несколько раз зарегистрированы в одной школе для сдачи {1}", count);
        }
    }
}
