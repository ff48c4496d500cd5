/*
 * Maps rows of the dat_Exams table to exam entities and provides static lookups over them. Most
 * lookups take the whole set of exams from a cache dictionary through FindAll() and filter, group
 * and sort it in memory. A few lookups run HQL or SQL directly and map the rows onto result
 * objects by column alias. Exam dates are stored as strings, so most date filters compare text and
 * convert DateTime arguments first. Equality and hashing use ExamGlobalID alone, which lets hash
 * sets drop repeated exams and lets cached and query-loaded instances match.
 */
namespace RBD.Client.Domain
{
	using System;
	using System.Collections.Generic;
	using System.Collections;
	using System.ServiceModel;
	using Castle.ActiveRecord;
	using Castle.ActiveRecord.Queries;
	using NHibernate.Criterion;
	using RBD.Common.Extensions;
	using RBD.Client.Domain.Extensions;
	using System.Linq;

	/// <summary>
	///  ласс сущности DatExams
	/// </summary>
	[ActiveRecord("dat_Exams", Lazy = true, Cache = CacheEnum.ReadWrite)]
	[RBD.Client.Dto.Attributes.DtoClass(typeof(TORNETOR.Client.Dto.ExamsDto))]
	[Serializable]
	public class DatExams : ActiveRecordBase<DatExams>, ICloneable, IEquatable<DatExams>
	{
		/// <summary>
		/// AliasToBean fills this class from the rows of the SQL in GetPlanningExamDate, so each
		/// property name must match a column alias of that query.
		/// </summary>
		private class PlanningExamDateHelper
		{
			public string ExamDate { get; set; }

			public string SubjectName { get; set; }

			public int ExamGlobalID { get; set; }
			public int WaveCode { get; set; }
		}

		/// <summary>
		/// «начени€ внутреннего первичного ключа
		/// </summary>
		[PrimaryKey(PrimaryKeyType.Assigned)]
		public virtual int ExamGlobalID { get; set; }

		/// <summary>
		/// Class property mapping
		/// </summary>
		[Property]
		public virtual decimal SchemeVersionID { get; set; }
		/// <summary>
		/// Class property mapping
		/// </summary>
		[Property]
		public virtual int TestTypeCode { get; set; }
		/// <summary>
		/// Class property mapping
		/// </summary>
		[Property]
		public virtual int WaveCode { get; set; }
		/// <summary>
		/// Class property mapping
		/// </summary>
		[RBD.Client.Dto.Attributes.DtoProperty]
		[Property]
		public virtual string ExamDate { get; set; }

		/// <summary>
		/// Parses the stored text date with the current culture and keeps only the day part. A
		/// missing or unparsable ExamDate gives null instead of throwing.
		/// </summary>
		public virtual DateTime? ExamDateNormalize
		{
			get
			{
				DateTime result;
				return DateTime.TryParse(ExamDate, out result)? result.Date : (DateTime?)null;
			}
		}

		/// <summary>
		/// Parses the same way as ExamDateNormalize and formats the result with the ToShortDate
		/// extension. Unparsable or missing dates give an empty string.
		/// </summary>
		public virtual string ExamDateParsed
		{
			get
			{
				DateTime result;
				return DateTime.TryParse(ExamDate, out result) ? result.ToShortDate() : string.Empty;
			}
		}

		/// <summary>
		/// Looks up the name from TestTypeCode through DatTestTypesHelper on every read; nothing is
		/// stored.
		/// </summary>
		public virtual string TestTypeName
		{
			get
			{ 
				return Domain.DatTestTypesHelper.GetTestTypeName(TestTypeCode);
			}
		}
		/// <summary>
		/// Class property mapping
		/// </summary>
		[Property]
		public virtual RBD.Common.Enums.ExamType ExamType { get; set; }

		/// <summary>
		/// True only when all three conditions hold: TestTypeCode is 4, ExamType is Main and
		/// WaveCode is not 3. For example, an exam with code 4, type Main and wave 2 qualifies,
		/// while the same exam in wave 3 does not.
		/// </summary>
		public virtual bool CanLocked
		{
			get { return this.TestTypeCode == 4 && this.ExamType == RBD.Common.Enums.ExamType.Main && this.WaveCode != 3; }
		}

		/// <summary>
		/// Backing fields for the two BelongsTo associations. _WaveCode holds the wave object, not
		/// the integer WaveCode property.
		/// </summary>
		private DatSubjects _SubjectCode;
		private DatWaves _WaveCode;

		/// <summary>
		/// Класс связи (belongsTo)
		/// </summary>
		[BelongsTo("SubjectCode", NotNull = true),RBD.Client.Dto.Attributes.DtoProperty("SubjectCode", typeof(DatSubjects), "SubjectCode")]
		public virtual DatSubjects SubjectCode
		{
			get { return _SubjectCode; }
			set { _SubjectCode  = value; }
		}
		/// <summary>
		/// Класс связи (belongsTo)
		/// </summary>
		[BelongsTo("WaveCode",Insert=false,Update=false, NotNull = true)]
		public virtual DatWaves WaveObjectCode
		{
			// The integer WaveCode property also maps the WaveCode column, so this association is
			// marked Insert=false and Update=false. To change the wave on save, set the integer,
			// not this object.
			get { return _WaveCode; }
			set { _WaveCode  = value; }
		}
		#region static methods
		/// <summary>
		/// Resolved from the container on every access, so every static lookup uses whatever
		/// CacheDictionary instance the container returns.
		/// </summary>
		public static RBD.Client.BL.CacheDictionary Cache
		{
			get { return WinsdorContainer.GetContainer.Resolve<RBD.Client.BL.CacheDictionary>(); }
		}
		/// <summary>
		/// Filters the cached set by id. Ids with no exam are skipped, and the result follows the
		/// cache's enumeration order, not the order of examIds.
		/// </summary>
		public static DatExams[] FindAll(params int[] examIds)
		{
			return FindAll().Where(x => examIds.Contains(x.ExamGlobalID)).ToArray();
		}

		/// <summary>
		/// Выбрать сущность по ExamGlobalID code
		/// </summary>
		public static DatExams Find(int id)
		{
			// Scans the cached set in order and returns null when no exam has the id.
			return FindAll().FirstOrDefault(x => x.ExamGlobalID == id);
		}

		/// <summary>
		/// Выбрать сущности по типу ГИА
		/// </summary>
		public static DatExams[] FindAllByGia(RBD.Common.Enums.Gia gia)
		{
			// Gia.None means no filter. Otherwise an exam is kept when its TestTypeCode is among
			// the codes that ToTestTypeCodes gives for gia.
			if (gia == RBD.Common.Enums.Gia.None)
				return FindAll().ToArray();
			else 
				return FindAll().Where(c => gia.ToTestTypeCodes().Contains(c.TestTypeCode)).ToArray();
		}
	    public static DatExams[] Find(DateTime dateExam)
	    {
            // ExamDate is text, so the argument is formatted as yyyy.MM.dd and compared exactly. A
            // date stored in any other format will not match.
            return FindAll().Where(x => x.ExamDate == dateExam.ToString("yyyy.MM.dd")).ToArray();
	    }
	    public static DatExams FindExam(int subject, int waveCode, string examDate)
	    {
	        // Matches on wave, exact date text and the subject's code, and returns the first match
	        // or null.
	        return FindAll().FirstOrDefault(x => x.WaveCode == waveCode && x.ExamDate == examDate && x.SubjectCode.SubjectCode == subject);
	    }
        public static DatExams FindExamBySubjectDate(int subject, string examDate)
        {
            // Like FindExam but ignores the wave, so when a subject has the same date in several
            // waves, whichever exam the cache yields first is returned.
            return FindAll().FirstOrDefault(x => x.ExamDate == examDate && x.SubjectCode.SubjectCode == subject);
        }

	    public static RBD.Client.Common.Entity.WaveDateEntity[] FindWaveDateAll()
	    {
	        // HQL inner join over the WaveObjectCode association, giving one row per exam with no
	        // DISTINCT. The aliases Id, WaveName and ExamDate must match WaveDateEntity property
	        // names for AliasToBean.
	        SimpleQuery<RBD.Client.Common.Entity.WaveDateEntity> query = new SimpleQuery<RBD.Client.Common.Entity.WaveDateEntity>(typeof(DatExams), QueryLanguage.Hql, @"
                select 
                    W.Code as Id,
                    W.WaveName as WaveName,
                    E.ExamDate as ExamDate
                from 
                    DatExams E
                    inner join E.WaveObjectCode W
            ");
	        query.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(RBD.Client.Common.Entity.WaveDateEntity)));
	        return query.Execute();
	    }

        public static TORNETOR.Client.Dto.ExamsDto[] GetExamsTable()
        {
            // Plain SQL over dat_Exams that does not use the entity cache. The column names also
            // serve as aliases and must match ExamsDto properties for the AliasToBean transformer
            // below.
            string sql =
@"SELECT ExamGlobalID
                  ,SchemeVersionID
                  ,TestTypeCode
                  ,SubjectCode
                  ,ExamDate
                  ,WaveCode
                  ,ExamType
                FROM dat_Exams";

            SimpleQuery<TORNETOR.Client.Dto.ExamsDto> query = new SimpleQuery<TORNETOR.Client.Dto.ExamsDto>(typeof(DatExams), QueryLanguage.Sql, sql);
            query.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(TORNETOR.Client.Dto.ExamsDto)));
            return query.Execute();
        }

        public static List<Common.Entity.INameEntity<ExamDateType>> FindDates(int[] waves,int[] subjects)
        {
            // The predicate accepts every exam, so only the wave and subject filters apply.
            return FindDates(waves, subjects, (c) => true);
        }

        public static List<Common.Entity.INameEntity<ExamDateType>> FindDates(int[] waves, int[] subjects, Func<DatExams, bool> predicate)
        {
            // Starts from the cached exams that pass predicate. A null or empty waves or subjects
            // array means no filtering on that field.
            IEnumerable<DatExams> message = FindAll(predicate).AsEnumerable();
            if (waves != null && waves.Length > 0)
                message = message.Where(c => waves.Contains(c.WaveCode));

            if (subjects != null && subjects.Length > 0)
                message = message.Where(c => subjects.Contains(c.SubjectCode.SubjectCode));

            // Groups by the pair of date text and exam type, so a date with both a Main and a
            // Reserve exam yields two entries. For example, three exams on one date, two Main and
            // one Reserve, give two entries whose Data hold two ids and one id. Groups are ordered
            // by the raw date string.
            var result = message.GroupBy(c => new { c.ExamDate, ExamType = c.ExamType }).OrderBy(g => g.Key.ExamDate)
                .Select(g => new Common.Entity.NameEntity<ExamDateType> 
                {
                    ID = new ExamDateType(g.Key.ExamDate, g.Key.ExamType),
                    Data = g.Select(c => c.ExamGlobalID).ToArray(),
                    Name = string.Format("{0} ({1})", g.Key.ExamDate.ToDateString(), g.Key.ExamType.GetDescription())
                });
           return result.Cast<Common.Entity.INameEntity<ExamDateType>>().ToList();
        }

        public virtual bool IsVoice
        {
            get 
            {
                // Takes the IsVoice flag of the linked subject.
                return SubjectCode.IsVoice;
            }
        }

        public static DatExams[] FindAllByExamDateTypes(ExamDateType[] examDateTypes)
        {
            // The HashSet relies on the ExamGlobalID-based Equals and GetHashCode, so an exam
            // matched by more than one date/type pair appears once. The output order does not
            // follow the input order.
            HashSet<DatExams> resultList = new HashSet<DatExams>();
            foreach (ExamDateType examDateType in examDateTypes)
            {
                resultList.UnionWith(FindAllByExamDateType(examDateType.ExamDate, examDateType.ExamType));
            }
            return resultList.ToArray();
        }

        public static List<DatExams> FindAllByExamDateType(string examDate, RBD.Common.Enums.ExamType examType)
        {
            // Matches the date string exactly plus the exam type, and each call scans the whole
            // cache.
            return FindAll().Where(w => w.ExamDate == examDate && w.ExamType == examType).ToList();
        }

        #region GetVerbalExam

        /// <summary>
        /// ¬ыбирает экзамены по коду и дате экзамена при условии что код предмета имеет признак голосовой аудитории
        /// </summary>
        public static int[] GetVoiceExamIdsByDate(DateTime examDate)
        {
            // Converts the date with ToExamDateString so it compares with the stored text. Then it
            // keeps only exams whose subject is flagged as voice and returns their ids.
            return FindAll()
                .Where(x => x.ExamDate == examDate.ToExamDateString())
                .Where(x => x.SubjectCode.IsVoice)
                .Select(x => x.ExamGlobalID).ToArray();
        }

        #endregion

        public static List<Common.Entity.INameEntity<string>> FindExamses(int subject)
		  {
            // Maps wave code to wave name. The indexer below throws KeyNotFoundException for an
            // exam whose WaveCode is not in DatWaves.
            Dictionary<int, string> waves = DatWaves.FindAll().ToDictionary(x => x.Code, y => y.WaveName);

			// Turns each exam of the subject into an entry whose ID is the formatted date and
			// whose Name is the wave name, a dash, then the date. Data holds the wave name and
			// Data2 the exam id.
			var query = (from item in FindAll().Where(item => item.SubjectCode.SubjectCode == subject)
														select new { item.WaveCode, ExamDate = item.ExamDateParsed, ExamId = item.ExamGlobalID } into s
														select new Common.Entity.NameEntity<string>
														       	{
														       		ID = s.ExamDate, 
                                                                    Name = string.Format("{0}-{1}", waves[s.WaveCode], s.ExamDate),
														       		Data = waves[s.WaveCode],
														       		Data2 = s.ExamId,
														       	}).OrderBy(x => DateTime.Parse(x.ID)).Cast<Common.Entity.INameEntity<string>>();
			// The query is deferred. Enumerating it here runs the projection and sorts by parsing
			// each ID back to a DateTime, which gives chronological rather than textual order.
			return query.ToList();
		}

		/// <summary>
		/// ¬ыбрать сущность по ExamGlobalID code
		/// </summary>
		public static List<Common.Entity.INameEntity<int>> FindNameEntityAll()
		{
			// With both filters null, the query returns every exam and adds no scheme-version
			// subquery.
			return FindNameEntityAll(null, null);
		}

		/// <summary>
		/// ¬ыбрать сущность по ExamGlobalID code
		/// </summary>
		public static List<Common.Entity.INameEntity<int>> FindNameEntityAll(int? wave, int? subject)
		{
			#region подзапрос к главной версии схемы (сделано для того чтобы можно было выбирать экзамены при наличии только старых схем)
			// Correlated subquery that takes the largest SchemeVersionID among subjects whose
			// SchemeVersionID equals that of the joined alias Subject. That alias exists only
			// after the subject join is created, so the subquery is attached only in the subject
			// branch.
			DetachedCriteria subQuery = DetachedCriteria.For<DatSubjects>()
				.SetProjection(Projections.Max("SchemeVersionID"))
				.Add(Restrictions.EqProperty("SchemeVersionID", "Subject.SchemeVersionID"));
			#endregion

			// The root alias main lets the Exists restriction attach to the exam criteria instead
			// of the subject sub-criteria.
			DetachedCriteria dc = DetachedCriteria.For<DatExams>("main");
			if (wave.HasValue)
			{
				dc.Add(Restrictions.Eq("WaveCode", wave.Value));
			}
			if (subject.HasValue)
			{
				// CreateCriteria joins the subject association under alias Subject and returns a
				// sub-criteria, so the equality restriction applies to the subject's own
				// SubjectCode.
				dc.CreateCriteria("SubjectCode", "Subject").Add(Restrictions.Eq("SubjectCode", subject.Value));
				dc.GetCriteriaByAlias("main").Add(Subqueries.Exists(subQuery));
			}
			// Projects only id and date into NameEntity<int> as ID and Name. This query runs
			// against the database, not the cache.
			ProjectionQuery<DatExams, RBD.Client.Common.Entity.NameEntity<int>> query = new ProjectionQuery<DatExams, RBD.Client.Common.Entity.NameEntity<int>>(dc,
				Projections.ProjectionList()
				.Add(Projections.Property("ExamGlobalID"), "ID")
				.Add(Projections.Property("ExamDate"), "Name"));
			// Sorts in memory by the date text.
			var request = query.Execute().OrderBy(x => x.Name).Cast<Common.Entity.INameEntity<int>>();
			return request.ToList();
		}

	    /// <summary>
	    /// Groups the filtered cached exams by date text, and each entry's Name lists the distinct
	    /// subject names for that date. For example, exams in Math, Math and Physics on one date
	    /// give one entry named with the formatted date followed by (Math, Physics), with Data
	    /// holding all three ids.
	    /// </summary>
	    public static List<Common.Entity.INameEntity<string>> FindDates(Func<DatExams, bool> filter)
		{
			var exams = from item in FindAll().Where(filter)
						group item by item.ExamDate into s
						select new Common.Entity.NameEntity<string>
							   {
								   ID = s.Key,
								   Name = string.Format("{0} ({1})", s.Key.ToDateString(), string.Join(", ", s.Aggregate(new List<string>(), (total, next) =>
									   {
										   // The aggregate collects every subject name, repeats
										   // included. Distinct then removes the repeats and keeps
										   // first-seen order.
										   total.Add(next.SubjectCode.SubjectName);
										   return total;
									   }).Distinct().ToArray())),
								   Data = s.Select(x => x.ExamGlobalID).ToArray()
							   };
			// Sorts by the raw date key, so the order is textual.
			return exams.Cast<Common.Entity.INameEntity<string>>().OrderBy(c => c.ID).ToList();
		}

        public static List<Common.Entity.INameEntity<string>> FindDates()
		{
            // Accepts every exam, giving one entry per distinct date across the whole cache.
            return FindDates(c => true);
		}

        public static bool IsVoiceExam(int examGlobalId)
        {
          // First throws InvalidOperationException when no exam has the id, unlike Find, which
          // returns null.
          return  FindAll().First(x => x.ExamGlobalID == examGlobalId).SubjectCode.IsVoice;
        }

        public static List<Common.Entity.INameEntity<string>> FindDates(Func<DatExams, bool> filter,int? wave,RBD.Common.Enums.Gia gia,int? subject)
        {
            // Applies the caller's predicate, then the wave, subject and gia filters in turn. Each
            // filter is skipped when its argument is unset or Gia.None.
            var exams = from item in FindAll().Where(filter)                        
                        select item;
       
            if (wave.HasValue)
            {
                exams = exams.Where(c => c.WaveCode == wave.Value);
            }

            if (subject.HasValue)
            {
                exams = exams.Where(c => c.SubjectCode.SubjectCode == subject.Value);
            }
            if (gia != RBD.Common.Enums.Gia.None)
            {
                exams = exams.Where(c => gia.ToTestTypeCodes().Contains(c.TestTypeCode));
            }

            // Keeps only distinct date strings, with ID and Name both set to the raw text. The
            // result is not sorted.
            var dates = from c in exams.Select(c=>c.ExamDate).Distinct()
                        select new Common.Entity.NameEntity<string> 
                                { 
                                    ID = c, 
                                    Name = c 
                                };

            return dates.Cast<Common.Entity.INameEntity<string>>().ToList();
        }

        public static List<Common.Entity.INameEntity<string>> FindDates(int? wave, RBD.Common.Enums.Gia gia, int? subject)
        {
            // Calls the full overload with a predicate that accepts every exam.
            return FindDates(x => true, wave, gia, subject);
        }

        /// <summary>
        /// Выбор экзаменов по станции
        /// </summary>
        public static List<Common.Entity.NameEntity<string>> FindStationExamsDates(Guid ppe, int? wave, int? subject)
        {
            // выбираем экзамены с учетом того что после полного тестирования таблица rbd_ParticipantsExamsOnStation очищается
            SimpleQuery<Common.Entity.NameEntity<string>> query = new SimpleQuery<Common.Entity.NameEntity<string>>(typeof(DatExams), QueryLanguage.Sql,
                string.Format(@"
				SELECT cast(e.ExamGlobalID as varchar(4)) as ID, ExamDate as Name  FROM 
					dat_Exams as e					
				JOIN 
					rbd_StationsExams  as se ON se.ExamGlobalID = e.ExamGlobalID
				WHERE se.StationID = :sid {0} {1} 
                    and e.SubjectCode not in (:verbalSubjects)
				", wave.HasValue ? " AND e.WaveCode = :wc " : string.Empty, subject.HasValue ? " AND e.SubjectCode = :sc " : string.Empty));
            // wc and sc below are bound only in the cases that added their clauses to the SQL,
            // which keeps the placeholders and bindings matched.
            query.SetParameter("sid", ppe);
            // Voice subjects are excluded through a list parameter that expands into the NOT IN
            // clause.
            query.SetParameterList("verbalSubjects", DatSubjectsExtensions.VoiceSubjectCodes);
            if (wave.HasValue)
            {
                query.SetParameter("wc", wave);
            }
            if (subject.HasValue)
            {
                query.SetParameter("sc", subject);
            }
            // Columns are aliased ID and Name so AliasToBean can fill NameEntity<string>. ID
            // arrives as text because the SQL casts it.
            query.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(Common.Entity.NameEntity<string>)));

            return query.Execute().ToList();
        }
		#endregion

        #region Планирование экзаменов

		/// <summary>
		/// Выбирает экзамены в зависимости от списка кодов предметов и волн
		/// </summary>
		public static DatExams[] FindAll(IList<Common.Entity.SubjectExamEntity> list)
		{
			// An empty list returns at once without reading the cache.
			if (list.Count == 0)
			{
				return new DatExams[] { };
			}
			else
			{
				List<DatExams> result = new List<DatExams>();
				// One cache read serves every lookup in the loop.
				HashSet<DatExams> all = FindAll();

				foreach (Common.Entity.SubjectExamEntity entity in list)
				{
					// Matches subject code, wave, and the date converted with ToExamDateString,
					// and takes only the first match per entity.
					DatExams item = all.FirstOrDefault(x => x.SubjectCode.SubjectCode == entity.SubjectCode && x.WaveCode == entity.WaveCode && x.ExamDate == entity.ExamDate.ToExamDateString());
					// Entities with no exam are skipped, so the result can be shorter than list.
					// The result keeps list order, and a repeated entity adds the same exam twice.
					if (item != null)
					{
						result.Add(item);
					}
				}
				return result.ToArray();
			}
		}

		/// <summary>
		/// Возвращает даты с информацией о волнах и коде предмета для планирования ППЕ
		/// </summary>
		public static List<Common.Entity.PlanningExamDate> GetPlanningExamDate(int? waveCode)
		{
			// SQL join of exams and subjects. The optional wave condition is appended after the
			// always-true where 1=1, so the clause can be added or left out as text. The column
			// names match PlanningExamDateHelper properties.
			SimpleQuery<PlanningExamDateHelper> sq = new SimpleQuery<PlanningExamDateHelper>(typeof(DatExams), QueryLanguage.Sql, string.Format(
							@"SELECT e.ExamDate, e.ExamGlobalID, s.SubjectName, e.WaveCode
									FROM dat_Exams e
									JOIN dat_Subjects s ON e.SubjectCode = s.SubjectCode
									where 1=1 {0}
									group BY e.ExamDate, e.ExamGlobalID, s.SubjectName, e.WaveCode", !waveCode.HasValue ? "" : " and e.WaveCode=" + waveCode.Value));
			sq.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(PlanningExamDateHelper)));
			PlanningExamDateHelper[] result = sq.Execute();

			List<Common.Entity.PlanningExamDate> list = new List<RBD.Client.Common.Entity.PlanningExamDate>();
			// Builds one PlanningExamDate per distinct date string. Its wave code comes from the
			// first row with that date, while subject names and exam ids come from all such rows.
			foreach (var item in result.Select(x => x.ExamDate).Distinct())
			{
				// For example, two rows on one date, Math in wave 1 and Physics in wave 2, give
				// one entry with wave 1, the names Math and Physics, and both ids.
				list.Add(new Common.Entity.PlanningExamDate(item, result.Where(x => x.ExamDate == item).Select(c => c.WaveCode).First(), result.Where(x => x.ExamDate == item).Select(x => x.SubjectName).ToArray(),
                    result.Where(x => x.ExamDate == item).Select(x => x.ExamGlobalID).ToArray()));
			}
			// Sorts the entries by their Date property.
			List<Common.Entity.PlanningExamDate> result2 = list.OrderBy(x => x.Date).ToList();
			return result2;
		}

		#endregion

    public static DatExams[] FromIds(IEnumerable<int> ids)
    {
        // Maps ids back to cached entities. Unknown ids are dropped, and the order follows the
        // cache, not ids.
        return FindAll().Where(x => ids.Contains(x.ExamGlobalID)).ToArray();
    }

    public static DatExams[] FindPPEExamsByDate(Guid stationId, string date)
    {
        // Collects the distinct ids of exams on the given station and date that have rows in
        // rbd_ParticipantsExamsOnStation. The date is compared as the text passed in, with no
        // conversion.
        SimpleQuery<Common.Entity.NameEntity<int>> query = new SimpleQuery<Common.Entity.NameEntity<int>>(typeof(DatExams), QueryLanguage.Sql,
                @"  
				select DISTINCT
					e.ExamGlobalID as ID				
				from 
					rbd_ParticipantsExamsOnStation peos
				JOIN rbd_StationsExams se ON 
					peos.StationsExamsID = se.StationsExamsID AND peos.ExamGlobalID = se.ExamGlobalID				
				join 
					dat_Exams e ON se.ExamGlobalID = e.ExamGlobalID  AND e.ExamDate = :edate
				WHERE se.StationID = :sid
			");
        query.SetParameter("sid", stationId);
        query.SetParameter("edate", date);

        query.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(Common.Entity.NameEntity<int>)));

        // FromIds turns the ids back into full cached entities.
        return FromIds(query.Execute().Select(c => c.ID));
    }

    /// <summary>
    /// Выбор всех одометок о экзаменах 
    /// </summary>    
    public static Common.Entity.SubjectExamLightEntity[] FindSubjectExamLightEntity()
    {
        // Groups cached exams by subject object and orders the groups by subject code. Each
        // subject gets one entry with Choose set to false, listing each of its exams with wave
        // code, wave name, date and id.
        return FindAll()
            .GroupBy(x => x.SubjectCode).OrderBy(y => y.Key.SubjectCode).Select(x => new RBD.Client.Common.Entity.SubjectExamLightEntity
            {
                Choose = false, 
                SubjectGlobalID = x.Key.SubjectGlobalID, 
                SubjectCode = x.Key.SubjectCode,
                SubjectName = x.Key.SubjectName,
                ExamsDates = x.Select(ex => new RBD.Client.Common.Entity.ExamDateEntity() { SubjectGlobalID = x.Key.SubjectGlobalID, WaveCode = ex.WaveCode,
                                                                                            WaveName = ex.WaveObjectCode.WaveName, ExamDate = ex.ExamDate, 
                                                                                            ExamGlobalID = ex.ExamGlobalID }).ToList()
                
            }).ToArray();
    }

    #region cache

    /// <summary>
    /// Метод для загрузки сущностей из БД и сохранения их в словарь с кешем.
    /// </summary>
    /// <returns>Кешированный набор <see cref="HashSet&lt;DatExams&gt;"/></returns>
    public static HashSet<DatExams> FindAll()
    {
        // Every static lookup in this class that reads the cache goes through here, and the cache
        // dictionary decides when the database is read.
        return Cache.FindAll<DatExams>();
    }

    public static List<DatExams> FindAll(Func<DatExams, bool> predicate)
    {
        // Filters the cached set in memory and builds a new list, so changing the returned list
        // does not change the cached set.
        return Cache.FindAll<DatExams>().Where(predicate).ToList();
    }

    #endregion cache

    public static bool IsGveExam(int examId)
    {
        // Returns false for an unknown id instead of throwing.
        var exam = DatExams.Find(examId);
        // Only TestTypeCode 5 counts.
        return exam != null && exam.TestTypeCode == 5;
    }

    public static bool IsEgeExam(int examGlobalId)
    {
        // Passes the lookup result on without a null check, so examGlobalId must identify an
        // existing exam.
        return IsEgeExam(DatExams.Find(examGlobalId));
    }

    public static bool IsEgeExam(DatExams exam)
    {
        // True only for TestTypeCode 4. exam must not be null.
        return exam.TestTypeCode == 4;
    }

    public static bool IsOpusExam(DatExams exam)
    {
        // True only for TestTypeCode 3.
        return exam.TestTypeCode == 3;
    }

    private static DateTime? _lastExamMainWave;

    public static DateTime LastExamMainWave { 
        // Takes the latest parsed date among exams with WaveCode 2 and stores it. If no date
        // parses, Max gives null, the stored value stays null and DateTime.Now is returned, so the
        // query runs again on each read.
        get { return _lastExamMainWave ?? (_lastExamMainWave = FindAll().Where(x => x.WaveCode == 2).Select(x => x.ExamDateNormalize).Max()) ?? DateTime.Now; }
    }

    public static bool TodayLessLastExamMainWave()
    {
        // The stored date has no time part, so the last exam day itself still counts as true. When
        // the DateTime.Now fallback is used, the result is always true.
        return DateTime.Today.Date <= LastExamMainWave;
    }

    #region: Реализация IEquatable

        /// <summary>
        /// Создает новый объект, не содержащий никаких разделяемых ресурсов.
        /// </summary>
        /// <returns>
        /// Новый объект, являющийся копией данного объекта.
        /// </returns>
        public virtual object Clone()
        {
            // MemberwiseClone makes a shallow copy, so the copy shares the same subject and wave
            // objects.
            return MemberwiseClone();
        }

        /// <summary>
        /// ¬ыполн€ет проверку на равенство текущего объекта и параметра.
        /// </summary>
        /// <returns>
        /// true, если параметр obj равен текущему объекту; в противном случае - false.
        /// </returns>
        /// <param name="obj">—равниваемый объект.</param>
        public virtual bool Equals(DatExams obj)
        {
            if (object.ReferenceEquals(null, obj))
            {
                return false;
            }
            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }
            // Identity depends only on ExamGlobalID, so a cached exam and a separately loaded one
            // with the same id are equal.
            return obj.ExamGlobalID == ExamGlobalID;
        }

        /// <summary>
        /// ¬ыполн€ет проверку на равенство текущего объекта и параметра.
        /// </summary>
        /// <returns>
        /// true, если параметр obj равен текущему объекту; в противном случае - false.
        /// </returns>
        /// <param name="obj">—равниваемый объект.</param>
        /// <filterpriority>2</filterpriority>
        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(null, obj))
            {
                return false;
            }
            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }
            // Objects that are not DatExams are never equal.
            if (obj is DatExams)
            {
                return this.Equals(obj as DatExams);
            }
            return false;
        }

        /// <summary>
        /// ¬ыполн€ет назначение хэш-функции по умолчанию.
        /// </summary>
        /// <returns>
        /// ’эш-код дл€ текущего объекта.
        /// </returns>
        /// <filterpriority>2</filterpriority>
        public override int GetHashCode()
        {
            // Hashes the same single field that Equals uses, which keeps both consistent for the
            // hash sets in this class.
            return this.ExamGlobalID.GetHashCode();
        }


        /// <summary>
        /// Проверяет использовалася ли в работе дата экзамена
        /// </summary>
        public static bool IsExamDateLocked(string examDate)
        {
            // Combines dates from res_HumanTests and sht_Sheets_R that equal the argument. The
            // date counts as locked if either table has at least one row for it.
            var query = new SimpleQuery<string>(typeof(DatExams), QueryLanguage.Sql, @"
            SELECT  
                t.ExamDate
            FROM (
            SELECT 
                ht.ExamDate
                FROM res_HumanTests ht
            WHERE ht.ExamDate = :examDate
            UNION ALL
            SELECT 
                sr.ExamDate
                FROM sht_Sheets_R sr
            WHERE sr.ExamDate = :examDate) AS t ");
            // The argument goes through ToExamDateString before it is bound, and the same value
            // fills both placeholders.
            query.SetParameter("examDate", examDate.ToExamDateString());

            return query.Execute().Length > 0;
        }
        #endregion: Реализация IEquatable

        public override string ToString()
        {
            // The subject and wave parts come from those objects' own ToString.
            return string.Format("{0} {1} ({2})", SubjectCode, ExamDate, WaveObjectCode);
        }

        public virtual DatExams GetRezervedExam()
        {
            // A reserve exam counts as its own reserve.
            if (ExamType == RBD.Common.Enums.ExamType.Reserve) return this;
            // Otherwise searches the cache for a Reserve exam with the same wave code and an ==
            // equal subject. Returns null when none matches.
            return FindAll()
                .Where(exam => exam.WaveCode == WaveCode)
                .Where(exam => exam.SubjectCode == SubjectCode)
                .Where(exam => exam.ExamType == RBD.Common.Enums.ExamType.Reserve).FirstOrDefault();
        }
	}
}
