/*
 * Runs one SQL query over auditoriums, stations and places to find auditoriums whose stored seat
 * layout disagrees with their places, and reports how many there are. Check sets its out flag when
 * any auditorium is found and returns a summary line with the count.
 */
using System;
using System.Linq;

using Castle.ActiveRecord.Queries;
using RBD.Client.Domain;

namespace RBD.Client.Reporting.IntegrityControl
{
    public class IncorrectAuditory
    {
        public static string Check(out bool haserror)
        {
            // Four checks joined by union all: a (col, row) position appearing more than once; a
            // non-deleted auditorium with nonzero size but no places; RowsCount or ColsCount
            // differing from the highest place row or column; and RowsCount times ColsCount
            // differing from the place count, so 3 rows by 4 columns with 11 places gives 12
            // against 11.
            SimpleQuery<Guid> q = new SimpleQuery<Guid>(typeof(RbdAuditoriums), QueryLanguage.Sql,
            string.Format(@"
                    select p.AUDITORIUMID
                    FROM rbd_Places p 
                    group by p.AUDITORIUMID, p.COL, p.""Row""
                    HAVING COUNT(p.ISBAD) > 1
                    union all
                    select a.AUDITORIUMID
                    from rbd_Auditoriums a
                    left outer join rbd_Places p ON a.AuditoriumID = p.AuditoriumID
                    WHERE COLSCOUNT != 0 AND ROWSCOUNT != 0 AND a.DeleteType = 0
                    group by a.AUDITORIUMID
                    having (count(p.IsBad) = 0)
                    union all
                    SELECT a.AuditoriumID
                    FROM rbd_Stations s 
	                    JOIN rbd_Auditoriums a ON s.StationID = a.StationID AND a.DeleteType = 0
	                    LEFT JOIN rbd_Places p ON a.AuditoriumID = p.AuditoriumID
                    WHERE s.DeleteType = 0
                    GROUP BY 	
	                    a.AUDITORIUMID,
	                    a.RowsCount,
	                    a.ColsCount
                    HAVING 	
	                    a.RowsCount <> MAX(p.""Row"") OR
	                    a.ColsCount <> MAX(p.Col)    
                    union all
                    select a.AuditoriumID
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
            "));

            // An auditorium can come from several branches, and from the last branch once per
            // place, so duplicates are removed before counting.
            Guid[] res = q.Execute().Distinct().ToArray();

            haserror = res.Length > 0;

            return string.Format("{0} - количество аудиторий, у которых количество мест не совпадает со структурой", res.Length);
        }
    }
}
