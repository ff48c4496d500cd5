/*
 * Maps one seating record in orl_ParticipantsExamPStation, tying a participant's exam-on-station
 * entry to an exam auditorium and a seat, and adds static queries over these records. Every finder
 * fills the WHERE slot of the shared SQL_FindDtoAll template with its own predicate and hands its
 * id collection to ActiveRecordExtensions.FindHugeData as the :ids parameter, adding named
 * parameters for exam filters where needed. An empty id collection returns a new empty list
 * without touching the database. AuditoriumID and StationsExams are computed from the seat and
 * auditorium links, and DeleteAllByStationAndExams removes rows with one raw SQL statement.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using TORNETOR.Client.Dto;
using NHibernate;
using NHibernate.Linq;
using RBD.Client.Common.Attributes;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.QueryObject;

namespace RBD.Client.Domain
{
    /// <summary>
    /// Класс для работы с таблицой Посадочных мест в аудитории.
    /// </summary>
    [ActiveRecord("orl_ParticipantsExamPStation", Lazy = true)]
    public class RbdParticipantsVerbalExamPlacesOnStation :
        BaseGuidKey<RbdParticipantsVerbalExamPlacesOnStation>
    {

        /// <summary>
        /// The {0} slot takes the predicate from each finder. All joins but the last are inner, so
        /// a seat is returned only when every joined row exists, including the participant's
        /// school. The LEFT JOIN keeps seats with no seating properties, leaving RegistrationCode,
        /// CreateDate and UpdateDate null. A seat with several rbd_SeatingProperty rows appears
        /// once per row. IsManual is cast to INTEGER under the alias IsManualProperty, and Row is
        /// quoted in the SQL.
        /// </summary>
        private static string SQL_FindDtoAll = @"SELECT 
                pepos.PExamPlacesOnStationID AS DtoID,  
                pepos.QueueNumber as Queue,
                se.StationID as Station, 
                pe.ParticipantID as Participant,
                a.AuditoriumCode as AuditoriumCode,
                pl.""Row"",
                pl.Col,
                se.ExamGlobalID as Exam,
                CAST(pepos.IsManual AS INTEGER) as IsManualProperty,
                pepos.Region,
                sp.RegistrationCode,
                sp.CreateDate,
                sp.UpdateDate                
            FROM 
                orl_ParticipantsExamPStation pepos 
                JOIN rbd_ParticipantsExamsOnStation peos ON pepos.ParticipantsExamsOnStationID = peos.ParticipantsExamsOnStationID
                JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID                
                JOIN dat_Exams e ON e.ExamGlobalID = se.ExamGlobalID                
                JOIN rbd_Stations s ON se.StationID = s.StationID
                JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                JOIN rbd_Participants p ON p.ParticipantID = pe.ParticipantID
                JOIN rbd_Schools sch ON sch.SchoolID = p.SchoolRegistration    
                JOIN rbd_StationExamAuditory sea ON pepos.StationExamAuditoryID = sea.StationExamAuditoryID
                JOIN rbd_Places pl ON pl.PlacesID = pepos.PlacesID  
                JOIN rbd_Auditoriums a ON a.AuditoriumID = pl.AuditoriumID
                LEFT JOIN rbd_SeatingProperty sp ON sp.PExamPlacesOnStationID = pepos.PExamPlacesOnStationID
            WHERE {0}";


	    #region Fields

	    /// <summary>
	    /// Backing field for Id. The key type is Assigned, so NHibernate does not generate it and
	    /// the caller must set it before saving.
	    /// </summary>
	    private Guid _id;

	    /// <summary>
		/// Уникальный код записи.
		/// </summary>
		[PrimaryKey(PrimaryKeyType.Assigned, "PExamPlacesOnStationID", UnsavedValue = "00000000-0000-0000-0000-000000000000")]
		public override Guid Id
		{
		    get { return _id; }
		    set { _id = value; }
		}


		/// <summary>
		/// Аудитория на пункте по экзамену
		/// </summary>
        [BelongsTo("StationExamAuditoryID", NotNull = true)]
		public virtual RbdStationExamAuditory StationExamAuditory { get; set; }

		
		/// <summary>
		/// Посадочное место в аудитории.
		/// </summary>
		[BelongsTo("PlacesID", NotNull = true)]
		public virtual RbdcPlaces PlacesID { get; set; }


		/// <summary>
		/// Участник экзамена на пункте в аудитории
		/// </summary>
		[BelongsTo("ParticipantsExamsOnStationID", NotNull = true)] 
        public virtual RbdParticipantsExamsOnStation ParticipantsExamsOnStation { get; set; }


        /// <summary>
        /// Параметры произвольной рассадки
        /// </summary>
        [HasMany(Table = "rbd_SeatingProperty",ColumnKey="PExamPlacesOnStationID",Inverse = true, Cascade=ManyRelationCascadeEnum.Delete,Lazy=true)]
        public virtual IList<RbdSeatingProperty> Properties { get; set; }

        /// <summary>
		/// Оболочка ID аудитории
		/// </summary>
        [BelongsTo("AuditoriumID", NotNull = true)]
        public virtual RbdAuditoriums AuditoriumID
		{
			// Reads the auditorium through the linked seat and yields null while PlacesID is
			// unset.
			get
			{
			    return PlacesID == null ? null : PlacesID.Auditorium;
			}
			// The setter drops its value, including one NHibernate passes on load, so the property
			// always follows PlacesID rather than the stored AuditoriumID column.
			protected set
			{
			    
			}
		}

        /// <summary>
		/// Экзамен на Пункте
		/// </summary>
        [BelongsTo("StationsExamsID", NotNull = true)]
        public virtual RbdStationsExams StationsExams
		{
			// Reads the station exam through StationExamAuditory and yields null while that link
			// is unset.
			get
			{
			    return StationExamAuditory == null ? null : StationExamAuditory.StationExam;
			}
			// The setter ignores its value, so changing the station exam means changing
			// StationExamAuditory.
			protected set
			{
			    
			}
		}

        /// <summary>
        /// SQL_FindDtoAll reads this column as an integer under the alias IsManualProperty, not as
        /// this property.
        /// </summary>
        [Property]
        public virtual bool IsManual { get; set; }

        /// <summary>
        /// Номер очереди
        /// </summary>
        [SizeValidator(1,4)]
        [Description("Очередь")]
        [Property(Column = "QueueNumber", NotNull = true)]
        public virtual int Queue { get; set; }

        #endregion

        /// <summary>
        /// возвращает все экземпляры по участникам и экзаменам
        /// </summary>
        /// <param name="participantsIds"></param>
        /// <param name="examsIds"></param>
        /// <returns></returns>
        public static List<ParticipantsVerbalExamPlacesOnStationDto> FindDtoAllByParticipantsAndExams(
            IEnumerable<Guid> participantsIds,
            IEnumerable<int> examsIds)
        {
            // participantsIds is enumerated here and again inside FindHugeData, so a lazy sequence
            // is evaluated twice.
            if (!participantsIds.Any()) return new List<ParticipantsVerbalExamPlacesOnStationDto>();

            // For participants [A, B] and exams [5, 7], the predicate becomes pe.ParticipantID IN
            // (:ids) AND se.ExamGlobalID IN (:examsIds). FindHugeData binds :ids, and the extra
            // pair binds :examsIds to the materialised exam array.
            return ActiveRecordExtensions.FindHugeData<ParticipantsVerbalExamPlacesOnStationDto, 
                RbdParticipantsVerbalExamPlacesOnStation, Guid>(participantsIds, 
                string.Format(SQL_FindDtoAll, "pe.ParticipantID IN (:ids) AND se.ExamGlobalID IN (:examsIds)"),
                new KeyValuePair<string, object>("examsIds", examsIds.ToArray()));
        }

        /// <summary>
        /// Поиск по участникам
        /// </summary>
        /// <param name="participantsIds"></param>
        /// <returns></returns>
        public static List<ParticipantsVerbalExamPlacesOnStationDto> FindDtoAllByParticipants(IEnumerable<Guid> participantsIds)
        {
            if (!participantsIds.Any())
            {
                return new List<ParticipantsVerbalExamPlacesOnStationDto>();
            }
            
            // Filters on participants only, so it returns the seats for every exam of those
            // participants.
            return ActiveRecordExtensions.FindHugeData<ParticipantsVerbalExamPlacesOnStationDto,
                RbdParticipantsVerbalExamPlacesOnStation, Guid>(participantsIds,
                    string.Format(SQL_FindDtoAll, "pe.ParticipantID IN (:ids)"));
        }

        /// <summary>
        /// Returns the seats in the given auditoriums for a single exam.
        /// </summary>
        public static List<ParticipantsVerbalExamPlacesOnStationDto> FindDtoAllByAuditoryAndExam(Guid[] auditoryIds,int examId)
        {
            if (!auditoryIds.Any())
            {
                return new List<ParticipantsVerbalExamPlacesOnStationDto>();
            }

            // The exam is matched with = against one int, while the auditorium ids go to :ids
            // through FindHugeData.
            return ActiveRecordExtensions.FindHugeData<ParticipantsVerbalExamPlacesOnStationDto,
                RbdParticipantsVerbalExamPlacesOnStation, Guid>(auditoryIds,
                    string.Format(SQL_FindDtoAll, "a.AuditoriumID IN (:ids) and e.ExamGlobalID = :examId"),
                    new KeyValuePair<string,object>("examId",examId));
        }

        /// <summary>
        /// Ищет извлекаемую информацию по аудиториям и экзаменам
        /// </summary>
        /// <param name="exams"></param>
        /// <returns></returns>
        public static List<ParticipantsVerbalExamPlacesOnStationDto> FindDtoAllByAuditoryAndExamDate(Guid[] auditoryIds, int[] exams)
        {
            // Only an empty auditoryIds array returns early; the exams array is passed on as
            // given.
            if (!auditoryIds.Any())
            {
                return new List<ParticipantsVerbalExamPlacesOnStationDto>();
            }

            // Filters by auditorium and by a list of exam ids. The exams array is bound to :exams
            // directly, without copying.
            return ActiveRecordExtensions.FindHugeData<ParticipantsVerbalExamPlacesOnStationDto,
                    RbdParticipantsVerbalExamPlacesOnStation, Guid>(auditoryIds,
                        string.Format(SQL_FindDtoAll, "a.AuditoriumID IN (:ids) and e.ExamGlobalID in (:exams) "), new KeyValuePair<string, object>("exams", exams));
        }

        public static List<ParticipantsVerbalExamPlacesOnStationDto> FindDtoAllByStations(
            IEnumerable<Guid> stationsIds)
        {
            if (!stationsIds.Any())
            {
                return new List<ParticipantsVerbalExamPlacesOnStationDto>();
            }

            // Filters on se.StationID, which the template reaches through
            // rbd_ParticipantsExamsOnStation and rbd_StationsExams.
            return ActiveRecordExtensions.FindHugeData<ParticipantsVerbalExamPlacesOnStationDto,
                RbdParticipantsVerbalExamPlacesOnStation, Guid>(stationsIds,
                    string.Format(SQL_FindDtoAll, "se.StationID IN (:ids)"));
        }

        /// <summary>
		/// Удаляет записи по пункту и списку экзаменов
		/// </summary>
		public static void DeleteAllByStationAndExams(Guid stationId, List<int> examsIds)
        {
            // Returns before building a query, so an empty IN list never reaches the database.
            if (examsIds.Count == 0) return;

            // Runs as native SQL through SimpleQuery. The subquery joins the table's own
            // StationsExamsID column to rbd_StationsExams, unlike the finder template, which goes
            // through rbd_ParticipantsExamsOnStation. The cascade configured on Properties is not
            // applied by this statement.
            var query =
                new SimpleQuery<object>(typeof(RbdParticipantsExamPlacesOnStation), QueryLanguage.Sql,
                    @"
				DELETE FROM orl_ParticipantsExamPStation
					WHERE PExamPlacesOnStationID IN (
						SELECT ps.PExamPlacesOnStationID  
                        FROM orl_ParticipantsExamPStation ps
						    JOIN rbd_StationsExams se ON ps.StationsExamsID = se.StationsExamsID 
						    JOIN dat_Exams ex ON se.ExamGlobalID = ex.ExamGlobalID 
						WHERE se.StationID = :stationId and ex.ExamGlobalID IN (:examsIds))");
            query.SetParameter("stationId", stationId);
            // SetParameterList expands the list into the IN clause, one value per exam id.
            query.SetParameterList("examsIds", examsIds);
            // Execute runs the DELETE at once. Entities already loaded in the session are not
            // updated by it.
            query.Execute();
        }
    }
}
