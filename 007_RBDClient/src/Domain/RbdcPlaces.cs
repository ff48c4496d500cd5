/*
 * Maps one seat of an auditorium to the rbd_Places table through Castle ActiveRecord and offers
 * static lookups over seats. A single seat is found by auditorium and grid position. Seat lists
 * are filtered by station, government or area through NHibernate criteria joined onto the
 * auditorium and its station. Native SQL queries report seating state: per-seat occupancy and the
 * given participant's own seat for an auditorium and a set of exams, whether one seat is used by
 * any assignment, and a DTO list of all used seats. The static methods keep no shared state and
 * can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using NHibernate;
using RBD.Client.Utils;
using RBD.Common.Enums;
using RBD.Client.Common.Entity;
using NHibernate.Criterion;
using RBD.Client.Domain.Base;
using System.Collections.Generic;
using NHibernate.Transform;
using TORNETOR.Client.Dto;

namespace RBD.Client.Domain
{
    /// <summary>
    /// Lazy = true lets NHibernate hand out proxy instances, which is why every mapped property
    /// here is declared virtual.
    /// </summary>
    [ActiveRecord("rbd_Places", Lazy = true)]
    public class RbdcPlaces : BaseGuidKey<RbdcPlaces>, ICloneable
    {
        private Guid id;
        private RbdAuditoriums auditorium;
        /// <summary>
        /// Row and col together with the auditorium place the seat on a 2D grid, and Find looks a
        /// seat up by exactly this triple.
        /// </summary>
        private int row;
        private int col;
        private bool isBad;
        private PlaceType placeType;

        /// <summary>
        /// Код на мястото
        /// </summary>
        [PrimaryKey(PrimaryKeyType.GuidComb, Column = "PlacesID", UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator = PrimaryKeyType.Assigned)]
        public override Guid Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Код на зала в която са раззположени местата
        /// </summary>
        [BelongsTo("AuditoriumID", NotNull = true)]
        public virtual RbdAuditoriums Auditorium
        {
            get { return auditorium; }
            set { auditorium = value; }
        }

        /// <summary>
        /// Ред / 2D Координата на това място
        /// </summary>
        [Property(Column = "`Row`", ColumnType = "int", NotNull = true)]
        public virtual int Row
        {
            get { return row; }
            set { row = value; }
        }

        /// <summary>
        /// Колона/ ред / 2D Координата на това място 
        /// </summary>
        [Property(Column = "Col", ColumnType = "int", NotNull = true)]
        public virtual int Col
        {
            get { return col; }
            set { col = value; }
        }

        /// <summary>
        /// Дали мястото е негодно
        /// </summary>
        [Property(Column = "IsBad", ColumnType = "Boolean", NotNull = false)]
        public virtual bool IsBad
        {
            get { return isBad; }
            set { isBad = value; }
        }


        /// <summary>
        /// Тип на местото.
        /// </summary>
        [Property("PlaceType", NotNull = true)]
        public virtual PlaceType PlaceType
        {
            get { return placeType; }
            set { placeType = value; }
        }


        /// <summary>
        /// MemberwiseClone gives a shallow copy, so the clone shares the same Auditorium object and
        /// keeps the same Id as the original.
        /// </summary>
        public virtual object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// Намира място по зала, колона и ред.
        /// </summary>
        /// <param name="auditoriumId"></param>
        /// <param name="col"></param>
        /// <param name="row"></param>
        /// <returns></returns>
        public static RbdcPlaces Find(Guid auditoriumId, int col, int row)
        {
            // The three restrictions are combined with AND, and "Auditorium.Id" filters on the
            // foreign key value without joining the auditorium table; if more than one row
            // matches, only the first is returned.
            return FindFirst(Restrictions.Eq("Auditorium.Id", auditoriumId), Restrictions.Eq("Col", col), Restrictions.Eq("Row", row));
        }

        public static RbdcPlaces[] FindAll(Guid? governmentId, Guid? areaId, Guid? stationId)
        {
            // CreateCriteria returns the auditorium sub-criteria, so the DeleteType restriction
            // applies to the auditorium: only seats in auditoriums with DeleteType.None are
            // returned, and with all three arguments null that is the whole result.
            var l_DetachedCriteria =
                DetachedCriteria
                    .For<RbdcPlaces>("P")
                    .CreateCriteria("Auditorium", "AU")
                    .Add(Restrictions.Eq("DeleteType", DeleteType.None));

            if (stationId.HasValue)
            {
                // GetCriteriaByAlias("AU") goes back to the auditorium criteria, so the station
                // filter compares the auditorium's station key without another join.
                l_DetachedCriteria = l_DetachedCriteria
                    .GetCriteriaByAlias("AU")
                    .Add(Restrictions.Eq("Station.Id", stationId.Value));
            }

            if (governmentId.HasValue || areaId.HasValue)
            {
                // Government and area are columns of the station, so a join to Station is created
                // here; the variable now holds the station sub-criteria and the following Add
                // calls filter station columns.
                l_DetachedCriteria = l_DetachedCriteria
                    .GetCriteriaByAlias("AU")
                    .CreateCriteria("Station");

                if (governmentId.HasValue)
                {
                    l_DetachedCriteria = l_DetachedCriteria
                        .Add(Restrictions.Eq("Government.Id", governmentId.Value));
                }
                if (areaId.HasValue)
                {
                    l_DetachedCriteria = l_DetachedCriteria
                        .Add(Restrictions.Eq("Area.Id", areaId.Value));
                }
            }

            // Example: stationId and areaId set, governmentId null gives seats in non-deleted
            // auditoriums that belong to that station and whose station has that area.
            return FindAll(l_DetachedCriteria);
        }

        /// <summary>
        /// Метод, зареждащ всички места на определена сесия
        /// </summary>
        /// <param name="auditory">Зала</param>
        /// <param name="exams">Изпит</param>
        /// <param name="participant">Участник</param>
        /// <returns>Масив с места</returns>
        public static SeatingPlaceEntity[] FindSeatingPlaceEntities(Guid auditory, Int32[] exams, Guid participant)
        {
            // Each seat of the auditorium is joined to the exam sessions listed in :exams and
            // grouped by seat, so a seat appears once even when the auditorium serves several of
            // those exams. Seated is 1 when any assignment row exists for the seat in one of those
            // sessions, and Me is 1 when such a row belongs to the given participant. Example:
            // free seat gives 0/0, seat taken by someone else gives 1/0, the participant's own
            // seat gives 1/1.
            SimpleQuery<SeatingPlaceEntity>
                l_HqlSimpleQuery = new SimpleQuery<SeatingPlaceEntity>(typeof(RbdAuditoriums),
                                                                       QueryLanguage.Sql,
                                                                       @"SELECT pl.PlacesID as PlacesID ,
					                                                        pl.AuditoriumID as AuditoriumID,
					                                                        pl.""Row"",
					                                                        pl.Col,
					                                                        pl.IsBad,
					                                                        (CASE WHEN MAX(CAST( pp.PExamPlacesOnStationID AS varchar(38))) IS NULL THEN  0 else 1 END) AS Seated,
					                                                        (CASE WHEN MAX(CAST(T.PlacesID AS varchar(38))) IS not null THEN 1 ELSE 0 end) AS Me
                                                        FROM rbd_StationExamAuditory sa
                                                        JOIN rbd_StationsExams se ON sa.StationsExamsID = se.StationsExamsID AND sa.StationID = se.StationID
                                                        JOIN dat_Exams ex ON se.ExamGlobalID = ex.ExamGlobalID
                                                        JOIN rbd_Auditoriums a ON a.AuditoriumID = sa.AuditoriumID
                                                        JOIN rbd_Places pl ON sa.AuditoriumID = pl.AuditoriumID
                                                        LEFT OUTER JOIN rbd_ParticipantsExamPStation pp ON pp.StationsExamsID = se.StationsExamsID 
					                                                        AND pp.StationExamAuditoryID = sa.StationExamAuditoryID
					                                                        AND pp.PlacesID = pl.PlacesID
                                                        LEFT JOIN 
                                                            (
	                                                            SELECT pp.StationExamAuditoryID, pp.PlacesID, pe.ParticipantID
	                                                            FROM rbd_ParticipantsExamPStation pp
	                                                            JOIN rbd_ParticipantsExamsOnStation pos ON pp.ParticipantsExamsOnStationID = pos.ParticipantsExamsOnStationID AND pp.StationsExamsID = pos.StationsExamsID
	                                                            JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = pos.ParticipantsExamsID
	                                                            WHERE pe.ParticipantID = :pid
                                                            ) T ON T.StationExamAuditoryID = sa.StationExamAuditoryID AND T.PlacesID = pl.PlacesID
                                                        WHERE 
	                                                        sa.AuditoriumID = :aid
	                                                         AND ex.ExamGlobalID in (:exams)
                                                        GROUP BY pl.PlacesID, pl.AuditoriumID,pl.""Row"",pl.Col,pl.IsBad");

            // The names must match the :aid, :pid and :exams placeholders in the SQL, and
            // SetParameterList expands the exams array into the IN list.
            l_HqlSimpleQuery.SetParameter("aid", auditory);
            l_HqlSimpleQuery.SetParameter("pid", participant);
            l_HqlSimpleQuery.SetParameterList("exams", exams);
            // AliasToBean fills SeatingPlaceEntity by column name, so the SQL aliases (PlacesID,
            // AuditoriumID, Row, Col, IsBad, Seated, Me) must match its property names.
            l_HqlSimpleQuery.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(SeatingPlaceEntity)));

            return l_HqlSimpleQuery.Execute();

        }

        /// <summary>
        /// Проверка дали дадено място е заето.
        /// </summary>
        /// <param name="placeId">ID на място.</param>
        /// <returns>true - ако място е заето.</returns>
        public static Boolean IsPlaceInSeating(Guid placeId)
        {
            // The SQL counts assignment rows that point at the seat in any session; count(Region)
            // counts only rows whose Region is not null.
            ScalarQuery<int> l_HqlQuery = new ScalarQuery<int>(typeof(RbdcPlaces),
                                                                 QueryLanguage.Sql,
                                                                 @"select count(Region) 
                from rbd_ParticipantsExamPStation
                where PlacesID = :placeId");
            l_HqlQuery.SetParameter("placeId", placeId);

            // One counted row is enough to report the seat as taken.
            return l_HqlQuery.Execute() > 0;
        }

        /// <summary>
        /// Връща всички заети места.
        /// </summary>
        /// <returns>Списък със заетите места.</returns>
        public static List<PlacesDto> PlacesInSeating()
        {
            // Assignment rows are joined to their seat and its auditorium with no DISTINCT, so a
            // seat used by several assignments appears once per assignment; IsBad is cast to an
            // integer and returned under the alias IsBadProperty.
            var l_sql = @"
                select 
		            p.PlacesID as DtoID,
                    p.REGION as Region,
                    a.AuditoriumCode as AuditoriumCode,
                    a.StationID AS Station,
                    p.""Row"" as ""Row"",
                    p.Col as Col,
                    CAST(p.IsBad AS INTEGER) as IsBadProperty          
                from rbd_ParticipantsExamPStation peps 					
			        JOIN rbd_Places p on p.PlacesID = peps.PlacesID
                    JOIN rbd_Auditoriums a ON a.AuditoriumID = p.AuditoriumID";
            return ActiveRecordExtensions.FindByQuery<PlacesDto, RbdcPlaces>(l_sql);
        }
    }
}
