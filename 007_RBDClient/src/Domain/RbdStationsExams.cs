/*
 * Stores which exams are held at which station as ActiveRecord entities in rbd_StationsExams, each
 * with lazily loaded child sets of participants, auditoriums, worker assignments and typed
 * property rows. Boolean settings are kept as property rows rather than columns: a setter creates
 * or updates a row with value "1" when true and deletes the row when false, so a missing row reads
 * as false. Static methods find mappings by station, exam, date, government, area or school
 * through criteria or raw SQL, and many of them send id lists in batches of 200 so each IN list
 * holds at most 200 values. Deletion helpers remove dependent auditorium rows before the mappings
 * themselves, and SmartDelete also removes the paired voice-exam mapping on the same station and
 * date.
 */
using System;
using System.Collections.Generic;
using Iesi.Collections.Generic;
using System.Linq;

using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using TORNETOR.Client.Components;
using NHibernate.Criterion;
using NHibernate.SqlCommand;

using RBD.Common.Enums;
using RBD.Client.Components;
using RBD.Client.Domain.Base;
using RBD.Client.Common.Entity;
using TORNETOR.Client.Dto;

namespace RBD.Client.Domain
{
	/// <summary>
    /// Сопоставление экзаменов с пунктом расположения
	/// </summary>
	[Serializable]
	[ActiveRecord( "rbd_StationsExams", Lazy = true )]
    public class RbdStationsExams : BaseGuidCreateDate<RbdStationsExams> 
    {
        #region Fields
        /// <summary>
        /// Backing field for Id; the key is assigned by the caller, not generated by the database.
        /// </summary>
        private Guid _stationsexamsid;
        private DatExams _exam;
        private RbdStations _station;
        private Boolean _isautoappoint;
        /// <summary>
        /// The child sets below are filled by NHibernate on load; helpers such as GetProperty and
        /// AddAuditorium dereference them without a null check.
        /// </summary>
        private Iesi.Collections.Generic.ISet<RbdParticipantsExamsOnStation> _participantsexamsonstation;
        private Iesi.Collections.Generic.ISet<RbdStationExamAuditory> _stationexamauditory;
        private Iesi.Collections.Generic.ISet<RbdStationWorkerOnExam> _stationworkeronexam;
        /// <summary>
        /// A null PlacesCount means no seat count has been set; RollbackAppoint only targets
        /// mappings where this is still null.
        /// </summary>
        private Int32? _placescount;
        /// <summary>
        /// Besides the entity setter, SetLock and BreakLock change this column in bulk through SQL,
        /// so already loaded instances keep their old value until reloaded.
        /// </summary>
        private bool _islockonstation;
        private Iesi.Collections.Generic.ISet<RbdStationsExamsProperties> _properties;
        #endregion

        #region Properties

        /// <summary>
        /// Уникальный идентификатор экзамена для пункта
        /// </summary>
        [PrimaryKey
            (PrimaryKeyType.Assigned,
            Column = "StationsExamsID",
            UnsavedValue = "00000000-0000-0000-0000-000000000000",
            Generator = PrimaryKeyType.Assigned
            )]
        public override Guid Id
        {
            get { return _stationsexamsid; }
            set { _stationsexamsid = value; }
        }

        /// <summary>
        /// Экзамен
        /// </summary>
        [BelongsTo( "ExamGlobalID", NotNull = true )]
        public virtual DatExams Exam
        {
            // Non-null foreign key ExamGlobalID; SmartDelete and TryDeleteVoicePart read Exam
            // after deleting, relying on the in-memory reference.
            get { return _exam; }
            set { _exam = value; }
        }
		/// <summary>
		/// Пункт проведения
		/// </summary>
		[BelongsTo( "StationID", NotNull = true )]
		public virtual RbdStations Station
		{
            get { return _station; }
            set { _station = value; }
		}

		/// <summary>
		/// Признак необходимости автоматического распределения участников,
		/// замещающих станционных работников
		/// </summary>
		[Property]
		public virtual Boolean IsAutoAppoint
		{
            // Only mappings with this flag set are candidates for RollbackAppoint and
            // FindAllEmptyRelations.
            get { return _isautoappoint; }
            set { _isautoappoint = value; }
		}

		/// <summary>
		/// Участники, которым назначен данный пункт
		/// </summary>
		[HasMany( Table = "rbd_ParticipantsExamsOnStation", ColumnKey = "StationsExamsID", Inverse = true, Lazy = true, Cascade = ManyRelationCascadeEnum.AllDeleteOrphan )]
		public virtual Iesi.Collections.Generic.ISet<RbdParticipantsExamsOnStation> ParticipantsExamsOnStation
		{
            // Inverse = true means the child row owns the StationsExamsID link, so a child must
            // point at this mapping itself; AllDeleteOrphan deletes children removed from the set
            // when the session flushes.
            get { return _participantsexamsonstation; }
            set { _participantsexamsonstation = value; }
		}

		/// <summary>
		/// Аудитории
		/// </summary>
		[HasMany( Table = "rbd_StationExamAuditory", ColumnKey = "StationsExamsID", Cascade = ManyRelationCascadeEnum.AllDeleteOrphan , Inverse = true, Lazy = true )]
		public virtual Iesi.Collections.Generic.ISet<RbdStationExamAuditory> StationExamAuditories
		{
            // Same inverse and orphan-delete rules as the participant set; SmartDelete clears this
            // set so its rows are deleted as orphans.
            get { return _stationexamauditory; }
            set { _stationexamauditory = value; }
		}

        /// <summary>
        /// Назначения станционным работникам
        /// </summary>
        [HasMany(Table = "rbd_StationWorkerOnExam", ColumnKey = "StationsExamsID", Inverse = true, Lazy = true)]
        public virtual Iesi.Collections.Generic.ISet<RbdStationWorkerOnExam> RbdStationWorkersOnExam
        {
            // Unlike the other sets there is no cascade here, so worker assignments are never
            // deleted with the mapping; DeleteAll(governmentId), RollbackAppoint and
            // DeleteByStationExams leave mappings that still have assignments.
            get { return _stationworkeronexam; }
            set { _stationworkeronexam = value; }
        }

	    /// <summary>
        /// Количество мест в пункте
        /// </summary>
        [Property]
        public virtual Int32? PlacesCount
        {
            // Nullable seat count, projected into DTOs as PlacesCount by the SQL templates below.
            get { return _placescount; }
            set { _placescount = value; }
        }

        /// <summary>
        /// Признак закрытия назначения
        /// </summary>
        [Property]
        public virtual Boolean LockOnStation
        {
            // Mapped to the LockOnStation column; DTO queries read it through CAST(... AS INTEGER)
            // as LockOnStationProperty.
            get { return _islockonstation; }
            set { _islockonstation = value; }
        }

		/// <summary>
		/// Список свойств
		/// </summary>
		[HasMany(Table = "rbd_StationsExamsProperties", ColumnKey = "StationsExamsID", Cascade = ManyRelationCascadeEnum.AllDeleteOrphan, Lazy = true, Inverse = true)]
		public virtual Iesi.Collections.Generic.ISet<RbdStationsExamsProperties> Properties
		{
			// Key/value rows identified by StationExamPropertyType; every helper below uses
			// FirstOrDefault, so if two rows share a type only the first is read, updated or
			// removed.
			get { return this._properties; }
			set { this._properties = value; }
		}
        #endregion

        #region Cashed Properties
	    /// <summary>
	    /// Linear scan of the property set; the first access loads the lazy collection, and null is
	    /// returned when no row of that type exists.
	    /// </summary>
	    private RbdStationsExamsProperties GetProperty(StationExamPropertyType propopertyType)
	    {
		    return Properties.FirstOrDefault(x => x.PropertyType == propopertyType);
        }

        private string GetPropertyValue(StationExamPropertyType propopertyType)
        {
            // Returns the stored text, or an empty string when the property row is absent.
            var property = Properties.FirstOrDefault(x => x.PropertyType == propopertyType);
            return property != null ? property.PropertyValue : string.Empty; 
        }

        /// <summary>
        /// Removes the row from the in-memory set and deletes it from the database at once; does
        /// nothing when no row of that type exists.
        /// </summary>
        private void RemoveProperty(StationExamPropertyType propopertyType)
        {
            RbdStationsExamsProperties property = GetProperty(propopertyType);
            if (property != null)
            {
                Properties.Remove(property);
                property.Delete();
            }
        }

        private void SetPropertyValue(StationExamPropertyType propopertyType, bool value)
        {
            // True is stored as the string "1" through the object overload, which updates an
            // existing row or creates one; false deletes the row, so a later read returns false
            // because GetProperty finds nothing.
            if (value)
            {
                SetPropertyValue(propopertyType, (object)"1");
            }
            else
            {
                RbdStationsExamsProperties property = GetProperty(propopertyType);
                if(property != null)
                {
                    RemoveProperty(propopertyType);
                }
            }
        }

        /// <summary>
        /// Date properties are written to PropertyDate, not PropertyValue; an existing row is
        /// updated in place, otherwise a new row is created.
        /// </summary>
        private void SetPropertyValue(StationExamPropertyType propopertyType, DateTime value)
        {
            RbdStationsExamsProperties property = GetProperty(propopertyType);
            if (property != null)
                property.PropertyDate = value;
            else
                CreateProperty(propopertyType, value);
        }

        /// <summary>
        /// Value is converted with ToString, so it must not be null; an existing row of the type is
        /// overwritten rather than duplicated.
        /// </summary>
        private void SetPropertyValue(StationExamPropertyType propopertyType, object value)
        {
            RbdStationsExamsProperties property = GetProperty(propopertyType);
            if (property != null)
                property.PropertyValue = value.ToString();
            else
                CreateProperty(propopertyType, value);
        }


		/// <summary>
		/// Create inserts the row immediately, and adding it to Properties keeps the in-memory set
		/// in step so later GetProperty calls in the same session see it.
		/// </summary>
		private void CreateProperty(StationExamPropertyType propertyType, object value)
		{
           var property = new RbdStationsExamsProperties
                               {
                                   StationExam = this, 
                                   PropertyType = propertyType, 
                                   PropertyValue = value.ToString()
                               };
            property.Create();
			this.Properties.Add(property);
		}

        /// <summary>
        /// Date counterpart of the text variant: same immediate insert and set update, but only
        /// PropertyDate is filled.
        /// </summary>
        private void CreateProperty(StationExamPropertyType propertyType, DateTime value)
        {
            var property = new RbdStationsExamsProperties
            {
                StationExam = this,
                PropertyType = propertyType,
                PropertyDate = value
            };
            property.Create();
            this.Properties.Add(property);
        }

        /// <summary>
        /// «Управление рассадкой» - лист отчетности по генерации рассадки
        /// </summary>
	    public virtual void AddPropertyGenerateReportGve(DateTime date)
	    {
            // Repeated calls overwrite the PropertyDate of the single GveReportGenerateDate row
            // instead of adding more rows.
            SetPropertyValue(StationExamPropertyType.GveReportGenerateDate, date);
        }
        /// <summary>
        /// «Управление рассадкой» - указывает использование технологии распечатки,
        /// бланка и заполнения
        /// </summary>
        public virtual Boolean PrintEvvetiaTechnology
        {
            get
            {
                // True only when the row exists and holds exactly "1"; any other stored text reads
                // as false.
                var property = GetProperty(StationExamPropertyType.PrintEvvetia);
                return property != null && property.PropertyValue == "1";
            }
            set
            {
                // Assigning false deletes the PrintEvvetia row rather than storing a false value.
                SetPropertyValue(StationExamPropertyType.PrintEvvetia, value);
            }
        }

        /// <summary>
        /// «Управление рассадкой» - указывает использование технологии сканирование в ППЭ
        /// </summary>
        public virtual Boolean ScanInPpeTechnology
        {
            get
            {
                // Same "1"-or-absent encoding as the other flags, keyed by ScanInPpe.
                var property = GetProperty(StationExamPropertyType.ScanInPpe);
                return property != null && property.PropertyValue == "1";
            }
            set
            {
                SetPropertyValue(StationExamPropertyType.ScanInPpe, value);
            }
        }

		/// <summary>
		/// Значение свойства "Стандартная технология"
		/// </summary>
		public virtual Boolean StandardTechnology
		{
			get
			{
				// Same "1"-or-absent encoding, keyed by StandardIsActive.
				var property = this.GetProperty(StationExamPropertyType.StandardIsActive);
				return property != null && property.PropertyValue == "1";
			}
			set
			{
				this.SetPropertyValue(StationExamPropertyType.StandardIsActive, value);
			}
		}

		/// <summary>
		/// Значение свойства "Двуязычный экзамен"
		/// </summary>
		public virtual Boolean IsMixedLingvo
		{
			get
			{
				// Same "1"-or-absent encoding, keyed by IsMixedLingvo; the setter below removes
				// the row on false.
				var property = GetProperty(StationExamPropertyType.IsMixedLingvo);
				return property != null && property.PropertyValue == "1";
			}
			set
			{
				this.SetPropertyValue(StationExamPropertyType.IsMixedLingvo, value);
			}
		}
        #endregion

        #region Methods
        /// <summary>
        /// Поиск сопоставления по пункту и экзамену
        /// </summary>
        public static RbdStationsExams Find(Guid stationId, Int32 examId)
        {
            // Filters on the station key and, through the Exam association, on ExamGlobalID;
            // FindFirst returns null when no mapping matches.
            return FindFirst(Restrictions.Eq("Station.Id", stationId)
                , Restrictions.Eq( "Exam.ExamGlobalID", examId ));
        }

        /// <summary>
        /// Сопоставления по списку экзаменов
        /// </summary>
        public static RbdStationsExams[] FindAll(Guid stationId, Int32[] examId)
        {
            // Returns every mapping of one station whose exam id is in the given array.
            return FindAll
                (
                    Restrictions.Eq("Station.Id", stationId), Restrictions.In("Exam.ExamGlobalID", examId)
                );
        }

        public static RbdStationsExams[] FindAllByStationAndDate(Guid station, String date)
        {
            // Wraps the single station id in a one-element array and reuses the multi-station
            // query.
            return FindAllByStationIdsAndDate(new[] {station}, date);
        }

        /// <summary>
        /// Сопоставления по списку пунктов и дате экзамена
        /// </summary>
        public static RbdStationsExams[] FindAllByStationIdsAndDate(Guid[] stationIds, String date)
        {
            // CreateCriteria("Exam") moves the criteria onto the joined exam, so ExamDate is
            // matched on DatExams as a string equal to the argument.
            DetachedCriteria criteria = DetachedCriteria.For<RbdStationsExams>( "this" )
                .Add( Restrictions.In( "Station.Id", stationIds ) )
                .CreateCriteria("Exam")
                .Add( Restrictions.Eq( "ExamDate", date ) );
            return FindAll( criteria );
		}
        /// <summary>
        /// Удаление сопоставлений, для которых не выполнено автоматическое назначение
        /// </summary>
        public static Guid[] RollbackAppoint(Guid[] keys)
        {
            // Selects auto-appointed mappings with no seat count; each left outer join followed by
            // an IsNull id check keeps only rows with no related worker assignment and no
            // participant, and GetCriteriaByAlias("main") returns to the root before the second
            // join.
            DetachedCriteria criteria = DetachedCriteria.For<RbdStationsExams>("main")
                .Add(Restrictions.IsNull("PlacesCount"))
                .Add(Restrictions.Eq("IsAutoAppoint", true))
                .CreateCriteria("RbdStationWorkersOnExam", JoinType.LeftOuterJoin)
                .Add(Restrictions.IsNull(Projections.Id()))
                .GetCriteriaByAlias("main")
                .CreateCriteria("ParticipantsExamsOnStation", JoinType.LeftOuterJoin)
                .Add(Restrictions.IsNull(Projections.Id()));

            // With null or empty keys no id filter is added, so every qualifying mapping in the
            // database is rolled back.
            if (keys != null && keys.Length > 0)
            {
                criteria.GetCriteriaByAlias("main")
                    .Add(Restrictions.In(Projections.Id(), keys));
            }

            // Projects only the ids, so no entities are loaded for the mappings being removed.
            ProjectionQuery<RbdStationsExams, Guid> query = new ProjectionQuery<RbdStationsExams, Guid>(criteria, Projections.ProjectionList().Add(Projections.Id()));
            IList<Guid> list = query.Execute();
            // Auditorium rows of each mapping are deleted first, one lookup and delete per id,
            // because they reference the mapping through StationExam.
            foreach (Guid id in list)
            {
                RbdStationExamAuditory[] items = RbdStationExamAuditory.FindAll(Restrictions.Eq("StationExam.Id", id));
                RbdStationExamAuditory.DeleteAll(items.Select(c => c.Id).ToArray());
            }
            // The mappings are then deleted by id, and the same ids are returned to the caller.
            DeleteAll(list);

            Guid[] result = list.ToArray();
            return result;
        }

        public static RbdStationsExams[] FindAllByMOYO(Guid? governmentId)
        {
            // An empty area list means only the government filter applies.
            return FindAllByMOYO(governmentId, new Guid[0]);
        }

        /// <summary>
        /// Список пунктов проведения экзамена по региону, району
        /// </summary>
        public static RbdStationsExams[] FindAllByMOYO(Guid? governmentId, IEnumerable<Guid> areaIds)
        {
            // With neither a government nor areas, every mapping is returned unfiltered.
            if (!governmentId.HasValue && !areaIds.Any())
                return FindAll();

            // Restrictions added after CreateCriteria("Station") apply to the joined station; when
            // both a government and areas are given they are combined with AND.
            DetachedCriteria criteria = DetachedCriteria.For<RbdStationsExams>("this")
                .CreateCriteria("Station");
            if (governmentId.HasValue)
            {
                criteria.Add(Restrictions.Eq("Government.Id", governmentId));
            }
            if (areaIds.Any())
            {
                criteria.Add(Restrictions.In("Area.Id", areaIds.ToArray()));
            }

            return FindAll(criteria);
        }

        /// <summary>
        /// Список пунктов проведения экзамена по образовательному учреждению
        /// </summary>
        public static RbdStationsExams[] FindAllByOY(Guid? schoolId)
        {
            // A missing school id returns every mapping; otherwise only mappings on stations of
            // that school.
            if (!schoolId.HasValue)
                return FindAll();

            DetachedCriteria criteria = DetachedCriteria.For<RbdStationsExams>("this")
                .CreateCriteria("Station")
                .Add(Restrictions.Eq("School.Id", schoolId));

            return FindAll(criteria);
        }
        /// <summary>
        /// Поиск экзаменов, назначенных на пункты проведения ведомства
        /// </summary>
        public static Int32[] FindExamsByMOYO( Guid governmentId )
        {
            // Plain SQL despite the variable name: distinct exam ids that have at least one
            // mapping on a station of the given government.
            const string hql
                = @"
            SELECT DISTINCT	se.ExamGlobalID
            FROM 
                rbd_StationsExams se
                JOIN rbd_Stations st ON st.StationID = se.StationID WHERE st.GovernmentID = :governmentId";

            SimpleQuery<Int32> query = new SimpleQuery<int>(typeof(RbdStationsExams), QueryLanguage.Sql, hql);
            query.SetParameter("governmentId", governmentId);

            return query.Execute();
        }

        /// <summary>
        /// Collects every mapping of the government, subtracts those referenced by
        /// rbd_StationWorkerOnExam and deletes the rest; e.g. mappings A, B, C with a worker
        /// assigned on B leaves B and deletes A and C. Participant links are not checked here.
        /// </summary>
        public static void DeleteAll( Guid governmentId )
        {
            //Удалить сопоставления в региональном ведомстве, на которые не назначены работники
			RbdStationsExams[] exams = FindAllByMOYO(governmentId);
			HashSet<Guid> items = new HashSet<Guid>();
			items.UnionWith( exams.Select( c => c.Id ).Distinct() );

			const string hql
                = @"SELECT StationsExamsID FROM rbd_StationWorkerOnExam
					WHERE StationsExamsID IN
					(
						SELECT StationsExamsID FROM rbd_StationsExams st
						JOIN rbd_Stations s ON st.StationID = s.StationID
						WHERE s.GovernmentID = :governmentId
					)";
			SimpleQuery<Guid> query = new SimpleQuery<Guid>(typeof(RbdStationsExams), QueryLanguage.Sql, hql);
            query.SetParameter("governmentId", governmentId);
			items.ExceptWith(query.Execute());

			DeleteAll(items);
        }

        /// <summary>
        /// Поиск сопоставлений по списку идентификаторов
        /// </summary>
        public static RbdStationsExams[] FindAllByIds(IEnumerable<Guid> ids)
        {
            // Ids are sent in batches of 200; e.g. 450 ids run three queries, after items 200, 400
            // and 450, the last triggered by index == count. The sequence is enumerated by both
            // Count calls and the loop, so a lazy sequence is evaluated more than once.
            if (ids.Count() == 0)
                return new RbdStationsExams[0];

            List<RbdStationsExams> list = new List<RbdStationsExams>();
            List<Guid> piece = new List<Guid>();
            Int32 count = ids.Count();
            Int32 index = 0;
            foreach (Guid key in ids)
            {
                index++;
                piece.Add(key);
                if (index % 200 == 0 || index == count)
                {
                    DetachedCriteria criteria = DetachedCriteria.For<RbdStationsExams>("this")
                        .Add(Restrictions.In("Id", piece.ToArray()));
                    list.AddRange(FindAll(criteria));
                    piece.Clear();
                }
            }
            return list.ToArray();
        }

        public static RbdStationsExams[] FindAllByStations(IEnumerable<Guid> stations) 
        {
            if (stations.Count() == 0)
                return new RbdStationsExams[0];

            List<RbdStationsExams> list = new List<RbdStationsExams>();
            List<Guid> piece = new List<Guid>();
            Int32 count = stations.Count();
            Int32 index = 0;
            foreach (Guid key in stations)
            {
                index++;
                piece.Add(key);
                if (index % 200 == 0 || index == count)
                {
                    // Same batching as FindAllByIds, but the batch filters on station ids and also
                    // drops stations whose DeleteType is not None.
                    DetachedCriteria criteria = DetachedCriteria.For<RbdStationsExams>("this")
                        .CreateCriteria("Station")
                        .Add(Restrictions.In("Id", piece.ToArray()))
                        .Add(Restrictions.Eq("DeleteType", DeleteType.None));
                    list.AddRange(FindAll(criteria));
                    piece.Clear();
                }
            }
            return list.ToArray();
        }

        public static RbdStationsExams[] FindAllInMoyoByExams(Guid governmentId
            , Int32[] examsIds)
        {
            // Loads all exams into memory and keeps only the dates of the requested ones; the
            // query then matches by date, so it returns mappings of every exam held on those
            // dates, not only the requested exams.
            HashSet<DatExams> exams = DatExams.FindAll();
            String[] dates = exams
                .Where(c => examsIds.Contains(c.ExamGlobalID))
                .Select(c => c.ExamDate)
                .ToArray();

			// GetCriteriaByAlias("this") returns to the root after the exam join; the station join
			// is aliased so both the DeleteType and government filters apply to the station.
			DetachedCriteria criteria = DetachedCriteria.For<RbdStationsExams>("this")
				.CreateCriteria("Exam")
					.Add(Restrictions.In("ExamDate", dates))
				.GetCriteriaByAlias("this")
				.CreateCriteria("Station", "station")
					.Add(Restrictions.Eq("DeleteType", DeleteType.None))
				.GetCriteriaByAlias("station")
					.Add(Restrictions.Eq("Government.Id", governmentId))
				;
			return FindAll(criteria);
	    }
		/// <summary>
		/// Возвращает идентификаторы сопоставлений без рассадки
		/// на тех же пунктах и датах, что и заданные сопоставления
		/// </summary>
		public static IEnumerable<Guid> FindAllStationExamsOnDates(Guid[] stationexams)
		{
			// First phase: each given mapping is resolved in batches of 200 to its station and
			// exam date, mapped into ExamSubjectEntity through AliasToBean, and duplicates are
			// merged in a hash set.
			HashSet<ExamSubjectEntity> stationExamsDates = new HashSet<ExamSubjectEntity>();
			Int32 count = stationexams.Length;
			HashSet<Guid> piece = new HashSet<Guid>();
			Int32 index = 0;
			foreach (Guid key in stationexams)
			{
				index++;
				piece.Add(key);
				if (index % 200 == 0 || index == count)
				{
                    const string hql = @"
                        select 
                            se.StationID as StationID,
                            e.ExamDate as ExamDate
                        from rbd_StationsExams as se
                             inner join dat_Exams e on e.ExamGlobalID = se.ExamGlobalID
                        where se.StationsExamsID IN (:stationexams)";

                    SimpleQuery<ExamSubjectEntity> query = new SimpleQuery<ExamSubjectEntity>(typeof(RbdStationsExams), QueryLanguage.Sql, hql);
                    query.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(ExamSubjectEntity)));
					query.SetParameterList("stationexams", piece.ToArray());
					stationExamsDates.UnionWith(query.Execute());
					piece.Clear();
				}
			}

            stationExamsDates = new HashSet<ExamSubjectEntity>(stationExamsDates.Distinct());
            
			HashSet<Guid> result = new HashSet<Guid>();
            // Second phase: for each station/date pair, one query returns the mappings on that
            // station and date that have no row in rbd_ParticipantsExamPStation; the given
            // mappings themselves can appear in the result.
            foreach (ExamSubjectEntity item in stationExamsDates)
			{
                const string hql = @"
                        SELECT se.StationsExamsID
                        FROM 
                            rbd_StationsExams se
                            join dat_Exams e on e.ExamGlobalID = se.ExamGlobalID
                            left join rbd_ParticipantsExamPStation peps on peps.StationsExamsID = se.StationsExamsID
                        WHERE 
                            e.ExamDate = :date and se.StationID = :station
                            and peps.StationsExamsID is null";

                SimpleQuery<Guid> query = new SimpleQuery<Guid>(typeof(RbdStationsExams), QueryLanguage.Sql, hql);
                query.SetParameter("station", item.Station);
                query.SetParameter("date", item.ExamDate);
                result.UnionWith(query.Execute());
            }

		    return result.Distinct();
		}

        /// <summary>
        /// Список точек без связки с участниками и работниками
        /// </summary>
	    public static Guid[] FindAllEmptyRelations(Int32? examGlobalId)
	    {
            // Both joins are left outer and the IS NULL checks keep only auto-appointed mappings
            // with no worker assignment and no participant; the exam filter text is inserted into
            // the SQL only when an exam id is given.
            String hql
                = String.Format(@"select	
                                                    se.StationsExamsID as StationsExamsID
                                                from
                                                    rbd_StationsExams se
                                                LEFT OUTER join rbd_StationWorkerOnExam swe1 on se.StationsExamsID = swe1.StationsExamsID                    
                                                LEFT OUTER join rbd_ParticipantsExamsOnStation peos3 on peos3.StationsExamsID = se.StationsExamsID		
                                                WHERE swe1.StationWorkerOnExamID IS NULL AND
		                                                peos3.ParticipantsExamsOnStationID IS NULL AND
	                                                    se.IsAutoAppoint = 1 {0}"
                                            , examGlobalId.HasValue ? " and se.ExamGlobalID = :examGlobalId " : string.Empty);
            SimpleQuery<Guid> query = new SimpleQuery<Guid>(typeof(RbdStationExamAuditory), QueryLanguage.Sql, hql);
            // The parameter is bound only when its placeholder was added to the SQL, keeping the
            // two in step.
            if (examGlobalId.HasValue)
            {
                query.SetParameter("examGlobalId", examGlobalId);
            }
	        
            return query.Execute();
	    }

        public static void DeleteAllEmptyRelations()
	    {
            DeleteAllEmptyRelations(null);
	    }

	    public static void DeleteAllEmptyRelations(Int32? examGlobalId)
	    {
            // The lookup and both deletes share one transaction, so the auditorium and mapping
            // deletes commit or roll back together.
            using (new TransactionScope())
            {
                // Auditoriums are deleted before the mappings because their rows reference the
                // mapping through StationsExamsID.
                Guid[] stationsExamsIds = FindAllEmptyRelations(examGlobalId);
                // Удаление аудиторий для пунктов
                RbdStationExamAuditory.DeleteByStationExams(stationsExamsIds);
                // Удаление пунктов
                DeleteAll(stationsExamsIds);
            }
	    }

        /// <summary>
        /// Поиск сопоставления пункт-экзамен
        /// </summary>
        public static RbdStationsExams FindByStationAndExam(Guid stationId, Int32 examGlobalId)
        {
            // Same match as Find, built as a DetachedCriteria; returns null when the station has
            // no mapping for that exam.
            DetachedCriteria criteria = DetachedCriteria.For<RbdStationsExams>("this")
                    .Add(Restrictions.Eq("Station.Id", stationId))
                    .Add(Restrictions.Eq("Exam.ExamGlobalID", examGlobalId));
            return FindFirst(criteria);
        }

        /// <summary>
        /// Удаление неиспользуемых сопоставления пункт-экзамен
        /// </summary>
        public static void DeleteByStationExams(Guid[] exams)
        {
            // An empty array returns without touching the database.
            if (exams.Length == 0)
                return;

            // Multi-table DELETE ... FROM syntax of SQL Server; a mapping is removed only when it
            // has no auditorium, no worker assignment and no participant, and other ids in the
            // list are left in place without error.
            const string hql = @"
                    DELETE FROM rbd_StationsExams                    
                    FROM 
                    rbd_StationsExams se
	                    left join rbd_StationExamAuditory sea on sea.StationsExamsID = se.StationsExamsID
	                    left join rbd_StationWorkerOnExam swoe on swoe.StationsExamsID = se.StationsExamsID	
	                    left join rbd_ParticipantsExamsOnStation peos on peos.StationsExamsID = se.StationsExamsID
                    WHERE se.StationsExamsID IN (:sexamId)
                       AND sea.StationsExamsID IS NULL
                       AND swoe.StationsExamsID IS NULL
                       AND peos.StationsExamsID IS NULL";

            // Batches of 200 ids; the batch is a hash set, so a duplicate id within one batch is
            // sent once.
            Int32 count = exams.Length;
            HashSet<Guid> piece = new HashSet<Guid>();
            Int32 index = 0;
            foreach (Guid key in exams)
            {
                index++;
                piece.Add(key);
                if (index % 200 == 0 || index == count)
                {
                    // Execute runs the delete statement; its result is not used.
                    SimpleQuery<Int32> query = new SimpleQuery<Int32>(typeof(RbdStationsExams), QueryLanguage.Sql, hql);
                    query.SetParameterList("sexamId", piece.ToArray() );
                    query.Execute();
                    piece.Clear();
                }
            }
        }

        /// <summary>
        /// Returns mappings where a worker of the given government is assigned on a station of
        /// another government; one mapping with several such workers yields several rows, which
        /// Distinct collapses only as far as StationsExamsDto equality allows.
        /// </summary>
        public static List<StationsExamsDto> FindAllCrossedStationExamsForStationWorkers(Guid governmentId)
        {
            return ActiveRecordExtensions.FindByQuery<StationsExamsDto, RbdStationsExams>(string.Format(FindDtoAllQuery_MM_Workers, "sw.GovernmentID = :governmentId AND s.GovernmentID != :governmentId"),
                           true,
                           new KeyValuePair<string, object>("governmentId", governmentId))
                .Distinct()
                .ToList();
        }

        /// <summary>
        /// Same as the worker variant, but the government is taken from the registration school of
        /// each participant seated on a station of another government.
        /// </summary>
        public static List<StationsExamsDto> FindAllCrossedStationExamsForParticipants(Guid governmentId)
        {
            return ActiveRecordExtensions.FindByQuery<StationsExamsDto, RbdStationsExams>(string.Format(FindDtoAllQuery_MM_Participants, "sch.GovernmentID = :governmentId AND s.GovernmentID != :governmentId"),
                           true,
                           new KeyValuePair<string, object>("governmentId", governmentId))
                .Distinct()
                .ToList();
        }

	    /// <summary>
	    /// Sets LockOnStation = 1 on mappings of the station; with dates, only exams on those dates
	    /// and with TestTypeCode 4 are locked, and with an empty array every mapping of the station
	    /// is locked regardless of test type.
	    /// </summary>
	    public static void SetLock(Guid ppeid, string[] examDates)
	    {
            var sql = string.Format(@"
                    update rbd_StationsExams
                    set
                        LOCKONSTATION = 1
                    where
                        StationsExamsID in
                        (
                            select se.StationsExamsID
                            from rbd_StationsExams se
                                inner join dat_Exams e on e.ExamGlobalID = se.ExamGlobalID
                            where 
                                se.StationID = :ppeid {0}                           
                        )"
                , examDates.Length > 0 ? "and e.ExamDate in (:examDates) and e.TestTypeCode = :ttcode" : string.Empty);
            SimpleQuery<object> query = new SimpleQuery<object>(typeof(RbdStationsExams), QueryLanguage.Sql, sql);
            if(examDates.Length > 0)
            {
                query.SetParameter("ttcode", 4);
                query.SetParameterList("examDates", examDates);
            }
            query.SetParameter("ppeid", ppeid);

            query.Execute();
	    }

        /// <summary>
        /// Clears the lock; unlike SetLock the date filter has no test type condition, so every
        /// exam on the given dates at the station is unlocked.
        /// </summary>
        public static void BreakLock(Guid ppeid, string[] examDates)
        {
            var sql = string.Format(@"
                    update rbd_StationsExams
                    set
                        LOCKONSTATION = 0
                    where
                        StationsExamsID in
                        (
                            select se.StationsExamsID
                            from rbd_StationsExams se
                                inner join dat_Exams e on e.ExamGlobalID = se.ExamGlobalID
                            where 
                                se.StationID = :ppeid {0}                           
                        )"
                , examDates.Length > 0 ? "and e.ExamDate in (:examDates)" : string.Empty);
            SimpleQuery<object> query = new SimpleQuery<object>(typeof(RbdStationsExams), QueryLanguage.Sql, sql);
            if (examDates.Length > 0)
            {
                query.SetParameterList("examDates", examDates.ToArray());
            }
            query.SetParameter("ppeid", ppeid);

            query.Execute();
        }

        /// <summary>
        /// Resolves the session factory from the container on every access; AddFile uses it to
        /// flush the current session.
        /// </summary>
        protected static NHSessionFactory SessionFactory
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<NHSessionFactory>();
            }
        }

        /// <summary>
        /// Batches of 200 ids; Union merges each batch's distinct dates into the running list
        /// without duplicates, and an empty input returns an empty array without querying.
        /// </summary>
        public static String[] SelectDatesByStationExams(Guid[] stationexams)
        {
            if (stationexams.Length == 0)
                return new String[0];
            List<string> result = new List<string>();
            Int32 count = stationexams.Length;
            HashSet<Guid> piece = new HashSet<Guid>();
            Int32 index = 0;
            foreach (Guid key in stationexams)
            {
                index++;
                piece.Add(key);
                if (index % 200 == 0 || index == count)
                {
                    const string hql = @"
                        select distinct e.ExamDate
                        from rbd_StationsExams se
	                        inner join dat_Exams e on se.ExamGlobalID = e.ExamGlobalID
                        where se.StationsExamsID in (:stationexams)";

                    SimpleQuery<string> query = new SimpleQuery<String>(typeof(RbdStationsExams), QueryLanguage.Sql, hql);
                    query.SetParameterList("stationexams", piece.ToArray());
                    result = result.Union(query.Execute()).ToList();
                    piece.Clear();
                }
            }
            
            return result.Distinct().ToArray();
        }

        /// <summary>
        /// Умное удаление пункта проведения.
        /// При этом следим, что бы у устных экзаменов было удалено и НЕ экзаменуемый пункт 
        /// когда он пустой.
        /// </summary>
        public virtual void SmartDelete()
        {
            // Clearing the auditorium and property sets makes their rows orphans that the cascade
            // deletes; participants cascade through AllDeleteOrphan, while worker assignments have
            // no cascade.
            if (null != StationExamAuditories)
            {
                StationExamAuditories.Clear();
            }

            if (null != Properties)
            {
                Properties.Clear();
            }

            Delete();

            // Exam is still readable after Delete because the in-memory object keeps its
            // reference.
            var escamIds = OrlExamsExtensions.GetWrittenAndVoiceOneDayExamIds();

            // Only exams listed as same-day written-and-voice pairs trigger removal of the paired
            // voice mapping.
            if (escamIds.Contains(Exam.ExamGlobalID))
            {
                TryDeleteVoicePart();
            }
        }

        /// <summary>
        /// Попытаться удалить сопоставление пункта с устной частью экзамена.
        /// </summary>
	    private void TryDeleteVoicePart()
	    {
	        // Picks an exam on the same date with the same test type whose subject code is 20
	        // above this one's, e.g. subject 5 leads to subject 25.
	        var voiceExam =
	            DatExams.FindAll(x => x.ExamDate == Exam.ExamDate)
	                .Where(x => x.SubjectCode.SubjectCode == Exam.SubjectCode.SubjectCode + 20)
	                .FirstOrDefault(x => x.TestTypeCode == Exam.TestTypeCode);

            if (voiceExam != null)
            {
                // The paired mapping is removed through SmartDelete, so if its own exam is also
                // listed the search repeats with a code 20 higher again, stopping once no exam or
                // mapping is found.
                var same = FindByStationAndExam(Station.Id, voiceExam.ExamGlobalID);

                if (same != null)
                {
                    same.SmartDelete();
                }
            }
	    }

        /// <summary>
        /// Counts mappings whose station lies in the given area.
        /// </summary>
        public static int CountByArea(Guid id)
        {
            var criteria = DetachedCriteria.For<RbdStationsExams>("RbdStationsExams")
                .CreateCriteria("Station")
                .Add(Restrictions.Eq("Area.Id", id));

            return RbdStationsExams.Count(criteria);
        }

        public static bool ExistsPlanningOnChemical()
        {
            // по дисцилпине Химия
            var examIds =
                DatExams.FindAll().Where(x => x.SubjectCode.SubjectCode == 4).Where(x => x.TestTypeCode == 4).Select(
                    x => x.ExamGlobalID);

            var criteria = DetachedCriteria.For<RbdStationsExams>().Add(Restrictions.In("Exam.ExamGlobalID", examIds.ToArray()));

            return RbdStationsExams.Exists(criteria);
        }

        public virtual void AddFile(string fileName, byte[] fileData)
        {
            // The file record is created first so the link row can reference it; Create inserts
            // the link and the flush writes pending changes to the database immediately.
            var newFile = RbdRegionFiles.CreateFile(fileName, fileData);
            var newStationExamFile = new RbdStationsExamsFiles {StationExam = this, File = newFile};
            newStationExamFile.Create();
            SessionFactory.Session.Flush();
        }
        #endregion

        #region Find

        /// <summary>
        /// An empty id list returns an empty result without a query; otherwise the ids and the SQL
        /// with its :ids placeholder are handed to FindHugeData.
        /// </summary>
        public static List<StationsExamsDto> FindDtoAllByGovernments(IEnumerable<Guid> governmentsIds)
        {
            if (!governmentsIds.Any())
            {
                return new List<StationsExamsDto>();
            }

            return ActiveRecordExtensions.FindHugeData<StationsExamsDto, RbdStationsExams, Guid>(governmentsIds, string.Format(FindDtoAllQuery, "st.GovernmentID IN (:ids)"));
        }

        public static List<StationsExamsDto> FindDtoAllBySchools(IEnumerable<Guid> schoolsIds)
        {
            if (!schoolsIds.Any())
            {
                return new List<StationsExamsDto>();
            }

            // Same template as the government variant, filtered on the school foreign key of the
            // station.
            return ActiveRecordExtensions.FindHugeData<StationsExamsDto, RbdStationsExams, Guid>(schoolsIds, string.Format(FindDtoAllQuery, "st.SchoolFK IN (:ids)"));
        }

        public static List<StationsExamsDto> FindDtoAllByStations(IEnumerable<Guid> stationsIds)
        {
            if (!stationsIds.Any())
            {
                return new List<StationsExamsDto>();
            }

            // Same template, filtered on the station id itself.
            return ActiveRecordExtensions.FindHugeData<StationsExamsDto, RbdStationsExams, Guid>(stationsIds, string.Format(FindDtoAllQuery, "st.StationID IN (:ids)"));
        }

        public static List<StationsExamsDto> FindDtoAllByExams(IEnumerable<Int32> examsIds)
        {
            if (!examsIds.Any())
            {
                return new List<StationsExamsDto>();
            }

            // Exam ids are joined into the SQL text as a comma-separated list, e.g. 3 and 7 become
            // "se.ExamGlobalID IN (3, 7)", instead of being bound as a parameter.
            return ActiveRecordExtensions.FindByQuery<StationsExamsDto, RbdStationsExams>(string.Format(FindDtoAllQuery, string.Format("se.ExamGlobalID IN ({0})", string.Join(", ", examsIds.Select(c => c.ToString()).ToArray()))));
        }

        /// <summary>
        /// Without a date the subquery has no WHERE and covers every date; with a date it is
        /// converted by ToExamDateString and bound as :examDate.
        /// </summary>
        public static List<StationsExamsDto> FindDtoAllLockedBySeatingOnDate(string examdate = null)
        {
            if (string.IsNullOrEmpty(examdate))
            {
                return ActiveRecordExtensions.FindByQuery<StationsExamsDto, RbdStationsExams>(string.Format(FindDtoAllLockedBySeatingOnDateQuery, string.Empty));
            }
            return ActiveRecordExtensions.FindByQuery<StationsExamsDto, RbdStationsExams>(string.Format(FindDtoAllLockedBySeatingOnDateQuery, "WHERE ex.ExamDate = :examDate"),
                                       true,
                                       new KeyValuePair<string, object>("examDate", examdate.ToExamDateString()));
        }

        public static List<StationsExamsDto> FindDtoAllLockedByExportPPE()
        {
            // The template's {0} is left empty, so every locked mapping is returned.
            return ActiveRecordExtensions.FindByQuery<StationsExamsDto, RbdStationsExams>(string.Format(FindDtoAllLockedByExportPPEQuery, string.Empty));
        }

        public static bool IsExportedToPPE(Guid stationId, int examId)
        {
            // True when the mapping of that station and exam has LockOnStation = 1.
            return ActiveRecordExtensions.FindByQuery<StationsExamsDto, RbdStationsExams>(string.Format(FindDtoAllLockedByExportPPEQuery, " AND se.StationID = :stationId AND se.ExamGlobalID = :examId"),
                                       true,
                                       new KeyValuePair<string, object>("stationId", stationId),
                                       new KeyValuePair<string, object>("examId", examId)).Any();
        }

        /// <summary>
        /// A date adds an AND condition after the CASE filter; without one, mappings on every date
        /// with results or sheets are returned.
        /// </summary>
        public static List<StationsExamsDto> FindDtoAllLockedByBlanksOnDate(string examdate = null)
        {
            if (string.IsNullOrEmpty(examdate))
            {
                return ActiveRecordExtensions.FindByQuery<StationsExamsDto, RbdStationsExams>(string.Format(FindDtoAllLockedByBlanksOnDateQuery, string.Empty));
            }
            return ActiveRecordExtensions.FindByQuery<StationsExamsDto, RbdStationsExams>(string.Format(FindDtoAllLockedByBlanksOnDateQuery, "AND e.ExamDate = :examDate"),
                                       true,
                                       new KeyValuePair<string, object>("examDate", examdate.ToExamDateString()));
        }

        private const string ExamsCountQuery
           = @"
            SELECT DISTINCT	se.ExamGlobalID
            FROM 
                rbd_StationsExams se
                JOIN rbd_Stations st ON st.StationID = se.StationID";

        /// <summary>
        /// {0} receives the WHERE condition, which may reference the worker alias sw and station
        /// alias s; there is one row per worker assignment, so a mapping can repeat.
        /// </summary>
        private const string FindDtoAllQuery_MM_Workers
           = @"
            SELECT 
                    se.StationsExamsID as DtoID,                    
                    se.REGION as Region,
                    se.StationID as Station,
                    se.ExamGlobalID as Exam,
                    se.PlacesCount,
                    CAST(se.LockOnStation AS INTEGER) as LockOnStationProperty,    
                    se.CreateDate,
                    se.UpdateDate
            FROM 
                rbd_StationWorkerOnExam swoe
                JOIN rbd_StationsExams se ON se.StationsExamsID = swoe.StationsExamsID 
                JOIN rbd_Stations s ON s.StationID = se.StationID
                JOIN rbdc_SWorkerPositions pos ON pos.SWorkerPositionID = swoe.SWorkerPositionID
                JOIN rbd_StationWorkers sw ON sw.StationWorkerID = swoe.StationWorkerId
            WHERE {0}";

        /// <summary>
        /// One row per participant link, so a mapping repeats per participant; the condition may
        /// use the school alias sch and station alias s.
        /// </summary>
        private const string FindDtoAllQuery_MM_Participants
           = @"
            SELECT 
                    se.StationsExamsID as DtoID,                    
                    se.REGION as Region,
                    se.StationID as Station,
                    se.ExamGlobalID as Exam,
                    se.PlacesCount,
                    CAST(se.LockOnStation AS INTEGER) as LockOnStationProperty,    
                    se.CreateDate,
                    se.UpdateDate
            FROM 
                rbd_ParticipantsExamsOnStation peos 
                JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID
                JOIN rbd_Stations s ON se.StationID = s.StationID
                JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                JOIN rbd_Participants p ON p.ParticipantID = pe.ParticipantID
                JOIN rbd_Schools sch ON sch.SchoolID = p.SchoolRegistration
            WHERE {0}";


        /// <summary>
        /// Shared projection for the DTO finders; the {0} condition refers to the station through
        /// alias st.
        /// </summary>
        private const string FindDtoAllQuery
           = @"
               SELECT 
                    se.StationsExamsID as DtoID,                    
                    se.REGION as Region,
                    se.StationID as Station,
                    se.ExamGlobalID as Exam,
                    se.PlacesCount,
                    CAST(se.LockOnStation AS INTEGER) as LockOnStationProperty,    
                    se.CreateDate,
                    se.UpdateDate
				FROM rbd_StationsExams se
                    JOIN rbd_Stations st ON se.StationID = st.StationID
                WHERE {0}";

        /// <summary>
        /// The subquery lists station/date pairs with at least one row in
        /// rbd_ParticipantsExamPStation; joining on both returns every mapping of that station on
        /// that date, not only the mapping that has seating.
        /// </summary>
        private const string FindDtoAllLockedBySeatingOnDateQuery
            = @"
                SELECT 
                    se.StationsExamsID as DtoID,                    
                    se.REGION as Region,
                    se.StationID as Station,
                    se.ExamGlobalID as Exam,
                    se.PlacesCount,
                    CAST(se.LockOnStation AS INTEGER) as LockOnStationProperty,    
                    se.CreateDate,
                    se.UpdateDate
                FROM 
                    rbd_StationsExams se 
                    JOIN dat_Exams e ON se.ExamGlobalID = e.ExamGlobalID
                    JOIN 
                    (
		                SELECT ex.ExamDate, sex.StationID
		                FROM
			                rbd_ParticipantsExamPStation peps 
			                JOIN rbd_StationsExams sex ON peps.StationsExamsID = sex.StationsExamsID
			                JOIN dat_Exams ex ON sex.ExamGlobalID = ex.ExamGlobalID
		                {0}
		                GROUP BY ex.ExamDate, sex.StationID    
                    ) AS ex ON ex.StationID = se.StationID AND ex.ExamDate = e.ExamDate";

        /// <summary>
        /// Returns locked mappings; the {0} text must start with AND because it follows an existing
        /// condition.
        /// </summary>
        private const string FindDtoAllLockedByExportPPEQuery
            = @"
                SELECT 
                    se.StationsExamsID as DtoID,                    
                    se.REGION as Region,
                    se.StationID as Station,
                    se.ExamGlobalID as Exam,
                    se.PlacesCount,
                    CAST(se.LockOnStation AS INTEGER) as LockOnStationProperty,    
                    se.CreateDate,
                    se.UpdateDate
                FROM 
	                rbd_StationsExams se 
	            WHERE se.LockOnStation = 1 {0}";

        /// <summary>
        /// A mapping qualifies when res_HumanTests or sht_Sheets_R has a row for its station code
        /// and exam date; the CASE yields 1 in either case and 0 otherwise.
        /// </summary>
        private const string FindDtoAllLockedByBlanksOnDateQuery
            = @"SELECT se.StationsExamsID as DtoID,
                se.REGION as Region,
                se.StationID as Station,
                se.ExamGlobalID as Exam,
                se.PlacesCount,
                CAST(se.LockOnStation AS INTEGER) as LockOnStationProperty,    
                se.CreateDate,
                se.UpdateDate
            FROM rbd_StationsExams se 
            JOIN rbd_Stations s ON s.StationID = se.StationID
            JOIN dat_Exams e ON se.ExamGlobalID = e.ExamGlobalID
            WHERE CASE 
	            WHEN EXISTS(SELECT * FROM res_HumanTests ht WHERE ht.StationCode = s.StationCode AND ht.ExamDate = e.ExamDate) THEN 1 
	            WHEN EXISTS(SELECT * FROM sht_Sheets_R sr WHERE sr.StationCode = s.StationCode AND sr.ExamDate = e.ExamDate) THEN 1 
	            ELSE 0 END = 1
    {0}";
		#endregion

        #region Auditoriums

        /// <summary>
        /// Добавление аудитории
        /// </summary>
        public virtual RbdStationExamAuditory AddAuditorium(RbdAuditoriums auditorium, int placeCount)
        {
            // Regular auditorium: not a preparation room and with no exam format.
            return AddAuditorium(auditorium, placeCount, false, ExamFormatCode.None);
        }

        /// <summary>
        /// Добавление аудитории подготовки
        /// </summary>
        public virtual RbdStationExamAuditory AddTrainingAuditorium(RbdAuditoriums auditorium, int placeCount)
        {
            // Preparation auditorium: the same as AddAuditorium except IsPreparation is true.
            return AddAuditorium(auditorium, placeCount, true, ExamFormatCode.None);
        }

        /// <summary>
        /// Добавление аудитории с указанием признака подготовки и формата экзамена
        /// </summary>
        public virtual RbdStationExamAuditory AddAuditorium(RbdAuditoriums auditorium, int placeCount, bool isPreparation, ExamFormatCode code = ExamFormatCode.None)
        {
            // The key is assigned here because auditorium ids are not generated; LimitPotencial
            // starts as None.
            var auditory = new RbdStationExamAuditory
                               {
                                   Id = Guid.NewGuid(),
                                   Auditorium = auditorium,
                                   StationExam = this,
                                   PlacesCount = placeCount,
                                   IsPreparation = isPreparation,
                                   ExamFormatCode = code,
                                   LimitPotencial = LimitPotencial.None
                               };
            // Create inserts the row at once, and adding it to the inverse set keeps
            // StationExamAuditories in step within the session.
            auditory.Create();
            StationExamAuditories.Add(auditory);
            return auditory;
        }
        #endregion
    }
}
