/*
 * Fills in missing seats for auditoriums and aligns each auditorium's declared row and column
 * counts with the seats it stores. Correct first runs an SQL query for non-deleted auditoriums
 * whose stored place count differs from RowsCount × ColsCount. The query returns one record per
 * existing place, or a single record with row and column 0 when there are none, and CorrectPlaces
 * creates a place for every missing grid position. A second query then finds auditoriums whose
 * largest stored row or column differs from the declared counts, and overwrites those counts with
 * the maxima. Both steps run in one SessionScope, with CorrectPlaces opening a nested one, and
 * progress goes to the resolved progress bar service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using RBD.Client.Domain;
using NHibernate.Transform;
using Castle.ActiveRecord.Queries;
using static RBD.WinsdorContainer;
using RBD.Client.Interfaces;
using System.Windows.Forms;
using RBD.Client.Forms.Controls;
using System.Runtime.CompilerServices;

namespace RBD.Client.Services.ValidateChecker
{
    /// <summary>
    /// Для возможности корректировки информации по аудиториям, необходимо проверить заполненность списка мест
    /// Заполнение необходимо делать только по аудиториям считавшихся станций и аудиториям РЦОИ
    /// </summary>
    class AuditoriumPlacesCorrector
    {
        /// <summary>
        /// Resolved from the container on each access instead of being stored.
        /// </summary>
        public static IProgressBarService ProgressBarService
        {
            get
            {
                return GetContainer.Resolve<IProgressBarService>();
            }
        }

        public static void Correct()
        {
            using (new SessionScope())
            {
                //Запрос получения информации по аудиториям с кол-вом введенных данных меньше чем указано в кол-ве столбцов в аудитории
                var auditoriesQuery = new SimpleQuery<AuditoryPlasesEntity>(typeof(RbdAuditoriums), QueryLanguage.Sql,
                @"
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
                // AliasToBean fills AuditoryPlasesEntity properties by matching the column
                // aliases, so an alias that is renamed in the SQL has to match a property name.
                auditoriesQuery.SetResultTransformer(Transformers.AliasToBean(typeof(AuditoryPlasesEntity)));
                var places = auditoriesQuery.Execute();
                // Raw per-place records are passed on; CorrectPlaces does its own grouping by
                // auditorium.
                CorrectPlaces(places);

                //Запрос получения информации по аудиториям с некорректно введенными данными
                auditoriesQuery = new SimpleQuery<AuditoryPlasesEntity>(typeof(RbdAuditoriums), QueryLanguage.Sql,
                                      @"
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
                auditoriesQuery.SetResultTransformer(Transformers.AliasToBean(typeof(AuditoryPlasesEntity)));
                places = auditoriesQuery.Execute();
                // For each mismatched auditorium, the declared dimensions are replaced by the
                // largest stored row and column and the auditorium is saved within the surrounding
                // session.
                foreach (var p in places)
                {
                    var auditorium = RbdAuditoriums.Find(p.Auditoriumid);
                    auditorium.RowsCount = p.Row;
                    auditorium.ColsCount = p.Col;
                    auditorium.Save();
                }
            }
        }

        /// <summary>
        /// Query row shape: Row and Col describe one existing place, or are 0 for an auditorium
        /// with no places. Rowscount and Colscount hold the declared size and are not selected by
        /// the second query.
        /// </summary>
        private class AuditoryPlasesEntity
        {
            public Guid Auditoriumid { get; set; }
            public int Rowscount { get; set; }
            public int Colscount { get; set; }
            public int Row { get; set; }
            public int Col { get; set; }
        }

        private static void CorrectPlaces(IEnumerable<AuditoryPlasesEntity> placesInDb)
        {
            // k counts every place created across all auditoriums; it drives both the progress
            // value and the flush interval.
            var k = 0;
            using (new SessionScope())
            {
                // Each auditorium is processed once even though the query returns one record per
                // place.
                foreach (var auditoriumId in placesInDb.Select(x => x.Auditoriumid).Distinct())
                {
                    var placesInAuditorium = placesInDb.Where(x => x.Auditoriumid == auditoriumId);
                    // The grid covers the larger of the stored maximum and the declared count. For
                    // example, a stored maximum row of 4 with 6 declared gives 6, stored 0 gives
                    // the declared count, and stored 7 with 5 declared keeps 7.
                    var row = placesInAuditorium.Max(c => c.Row);
                    if (row == 0 || placesInAuditorium.Max(c => c.Rowscount) > row)
                        row = placesInAuditorium.Max(c => c.Rowscount);
                    var col = placesInAuditorium.Max(c => c.Col);
                    if (col == 0 || placesInAuditorium.Max(c => c.Colscount) > col)
                        col = placesInAuditorium.Max(c => c.Colscount);
                    // count is this auditorium's grid size, used as the divisor for the progress
                    // percentage.
                    var count = row * col;
                    // Progress is reset for each auditorium, and DoEvents lets the form repaint
                    // during the long loop.
                    ProgressBarService.ProgressBarChange<IntegrityViewControl>(0);
                    Application.DoEvents();
                    for (var row1 = 1; row1 <= row; row1++)
                    {
                        for (var col1 = 1; col1 <= col; col1++)
                        {
                            // Searches the whole input for a place at this position; an
                            // auditorium's zero-position record never matches because both loops
                            // start at 1.
                            if (!placesInDb.Any(x => x.Auditoriumid == auditoriumId && x.Col == col1 && x.Row == row1))
                            {
                                k++;
                                ProgressBarService.ProgressBarChange<IntegrityViewControl>(k * 100 / count);
                                //Если мест нет считается что оно корректно с нулевым техническим состоянием и таким же точным кол-вом столбцов, сколько указано в аудитории
                                var rbdPlaces = new RbdcPlaces()
                                {
                                    Id = Guid.NewGuid(),
                                    Auditorium = RbdAuditoriums.Find(auditoriumId),
                                    Col = col1,
                                    Row = row1,
                                    IsBad = false
                                };
                                // Every hundredth created place is flushed, while the rest are
                                // only registered in the session.
                                if (k % 100 == 0)
                                {
                                    rbdPlaces.CreateAndFlush();
                                }
                                else
                                {
                                    rbdPlaces.Create();
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
