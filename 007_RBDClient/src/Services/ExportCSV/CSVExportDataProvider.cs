/*
 * Collects data for a CSV export: it reads reference tables and records tied to one exam station
 * (ppeid) through Castle ActiveRecord / NHibernate, then converts them to DTOs with ToDto
 * extensions. Reference methods return every row that FindAll yields. Station methods filter by
 * station id and skip soft-deleted rows (DeleteType.None) and participants linked to a
 * ParticipantDouble. Most of them also narrow the result to exams whose ExamDate is in examDates
 * when that array is non-empty. Worker and school lists are built from several queries merged in
 * HashSets. All members are static; the only outside state is Key, which is resolved from the
 * Windsor container.
 */
using System;
using TORNETOR.Client.Dto.Interfaces;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord.Queries;
using NHibernate.Criterion;
using RBD.Client.Domain.Base;
using RBD.Client.Extensions;
using RBD.Client.Interfaces;
using RBD.Client.Domain;
using TORNETOR.Client.Dto;
using RBD.Common.Enums;

namespace RBD.Client.Services.ExportCSV
{
    /// <summary>
    /// Провайдер информации для выгрузки из БД в CSV
    /// </summary>
    public class CSVExportDataProvider
    {
        /// <summary>
        /// Resolved from the Windsor container on every read, not cached here; GetCurrentRegion
        /// reads its RegionCode.
        /// </summary>
        public static IKeyCode Key
        {
            get { return RBD.WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        /// <summary>
        /// Get subjects from server
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<SubjectsDto> Subjects()
        {
            // No criteria are passed, so every row FindAll returns is converted; the other
            // reference-table methods below follow the same pattern for their own tables.
            return DatSubjects.FindAll().ToDto();
        }

        /// <summary>
        /// Get waves from server
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<WavesDto> Waves()
        {
            return DatWaves.FindAll().ToDto();
        }

        /// <summary>
        /// Get exams from server
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<ExamsDto> Exams()
        {
            return DatExams.FindAll().ToDto();
        }

        /// <summary>
        /// Рабочие должности (Справочник должностей работников)
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<SWorkerPositionsDto> SWorkerPositions()
        {
            return RbdcSWorkerPositions.FindAll().ToDto();
        }

        /// <summary>
        /// Типы документов (Справочник документов удостоверяющих личность)
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<DocumentTypesDto> DocumentTypes()
        {
            return RbdcDocumentTypes.FindAll().ToDto();
        }

        /// <summary>
        /// Категории участников (Справочник категорий участников)
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<ParticipantCategoriesDto> ParticipantCategories()
        {
            return RbdcParticipantCategories.FindAll().ToDto();
        }

        /// <summary>
        /// Типы населенных пунктов (Справочник населенных пунктов)
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<TownTypesDto> TownTypes()
        {
            return RbdcTownTypes.FindAll().ToDto();
        }

        /// <summary>
        /// Категории характеристик ОУ в статистическом отчете/Формы ФСН/Добавленные 
        ///     значения (Справочник характеристик общеобразовательных учреждений)
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<SchoolPropertiesDto> SchoolProperties()
        {
            return RbdcSchoolProperties.FindAll().ToDto();
        }

        /// <summary>
        /// Формы обучения (Справочник форм обучения)
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<StudyDto> Study()
        {
            return RbdcStudy.FindAll().ToDto();
        }

        /// <summary>
        /// Роли организаторов (Справочник ролей организаторов) 
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<OrganizationRolesDto> OrganizatorRoles()
        {
            return RbdOrganizationRoles.FindAll().ToDto();
        }

        /// <summary>
        /// Информация о регионе
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<CurrentRegionDto> GetCurrentRegion()
        {
            // The region is looked up by the code held in Key, so the result depends on whatever
            // IKeyCode the container supplies at call time.
            var currentregion = RbdCurrentRegion.FindByRegionCode(Key.RegionCode);

            // A missing region gives an empty array rather than null, so the caller always gets a
            // sequence of zero or one rows.
            return currentregion != null ? new[] { currentregion }.ToDto() : new CurrentRegionDto[]{};
        }

        /// <summary>
        /// Информация о Муниципальном образовании
        /// </summary>
        /// <param name="ppeid"></param>
        /// <returns></returns>
        public static IEnumerable<GovernmentsDto> GetGovernments(Guid ppeid)
        {
            // Government is read from the loaded station, not queried separately; a station
            // without one yields an empty sequence.
            var station = RbdStations.Find(ppeid);

            var government = station.Government;

            return government != null ? new[] { government }.ToDto() : new GovernmentsDto[] { };
        }

        /// <summary>
        /// Информация о Районе
        /// </summary>
        /// <param name="ppeid"></param>
        /// <returns></returns>
        public static IEnumerable<AreasDto> GetAreas(Guid ppeid)
        {
            // Same pattern as GetGovernments: the station is loaded by id and its Area is wrapped
            // in a one-element array, or an empty one when Area is null.
            var station = RbdStations.Find(ppeid);

            var area = station.Area;

            return area != null ? new[] { area }.ToDto() : new AreasDto[] { };
        }

        /// <summary>
        /// Информация о ППЭ
        /// </summary>
        /// <param name="ppeid"></param>
        /// <returns></returns>
        public static IEnumerable<PCentersDto> GetPCenters(Guid ppeid)
        {
            // PCenter is taken from the station row; one station yields at most one PCenter DTO.
            var station = RbdStations.Find(ppeid);

            var pcenter = station.PCenter;

            return pcenter != null ? new[] { pcenter }.ToDto() : new PCentersDto[] { };
        }

        /// <summary>
        /// Информация о ППЭ (Station)
        /// </summary>
        /// <param name="ppeid"></param>
        /// <returns></returns>
        public static IEnumerable<StationsDto> GetStations(Guid ppeid)
        {
            var station = RbdStations.Find(ppeid);

            // Here the station itself is null-checked, so an unknown id gives an empty sequence.
            return station != null ? new[] { station }.ToDto() : new StationsDto[] { };
        }

        /// <summary>
        /// Информация об аудиториях
        /// </summary>
        /// <param name="ppeid"></param>
        /// <returns></returns>
        public static IEnumerable<AuditoriumsDto> GetAuditoriums(Guid ppeid)
        {
            // Restrictions here apply to the auditorium root: its Station.Id must equal ppeid and
            // its DeleteType must be None.
            return RbdAuditoriums.FindAll(DetachedCriteria.For<RbdAuditoriums>("this")
                .Add(Restrictions.Eq("Station.Id", ppeid))
                .Add(Restrictions.Eq("DeleteType", DeleteType.None)))
                .ToDto();
        }

        /// <summary>
        /// Информация о рабочих местах в аудитории
        /// </summary>
        /// <param name="ppeid"></param>
        /// <returns></returns>
        public static IEnumerable<PlacesDto> GetPlaces(Guid ppeid)
        {
            // CreateCriteria("Auditorium", "AU") returns a subcriteria on the joined auditorium,
            // so DeleteType filters auditoriums, not places. GetCriteriaByAlias("AU") returns that
            // same auditorium level, and Station.Id is checked there too. Places themselves get no
            // deletion filter.
            var criteria = DetachedCriteria.For<RbdcPlaces>("P")
                .CreateCriteria("Auditorium", "AU")
                .Add(Restrictions.Eq("DeleteType", DeleteType.None))
                .GetCriteriaByAlias("AU")
                .Add(Restrictions.Eq("Station.Id", ppeid));

            // FindAll runs the whole query from the root place criteria, even though the variable
            // holds the auditorium subcriteria.
            var rbdsPlacse = RbdcPlaces.FindAll(criteria);

            return rbdsPlacse != null ? rbdsPlacse.ToDto() : new PlacesDto[] { };
        }

        /// <summary>
        /// Информация об участниках ЕГЭ
        /// </summary>
        /// <param name="ppeid"></param>
        /// <param name="examDates"></param>
        /// <returns></returns>
        public static IEnumerable<ParticipantsDto> GetParticipants(Guid ppeid, string[] examDates)
        {
            // The deletion and double filters sit on the participant root; the chained joins then
            // walk ParticipantsExams → ParticipantsExamsOnStation → StationExam. The variable
            // keeps that innermost StationExam level, where Station.Id is compared.
            DetachedCriteria criteria = DetachedCriteria.For<RbdParticipants>("this")
                .Add(Restrictions.Eq("DeleteType", DeleteType.None))
                .Add(Restrictions.IsNull("ParticipantDouble.Id"))
                .CreateCriteria("ParticipantsExams")
                .CreateCriteria("ParticipantsExamsOnStation")
                .CreateCriteria("StationExam")
                .Add(Restrictions.Eq("Station.Id", ppeid));

            // examDates is read without a null check, so callers must pass an array, possibly
            // empty; empty means no date filter at all.
            if (examDates.Length > 0)
            {
            // Because criteria points at StationExam, Exam is joined from the station exam, and
            // only participants having at least one registration on a listed date remain.
            criteria.CreateCriteria("Exam")
                    .Add(Restrictions.In("ExamDate", examDates));
            }
            
            // The joins repeat a participant once per matching registration; for example, two
            // exams at this station give two rows, and the transformer collapses them to one
            // participant.
            criteria.SetResultTransformer(new NHibernate.Transform.DistinctRootEntityResultTransformer());

            var rbdsParticipant = RbdParticipants.FindAll(criteria);

            return rbdsParticipant != null ? rbdsParticipant.ToDto() : new ParticipantsDto[] { };
        }

        /// <summary>
        /// Информация об участниках ЕГЭ - получение данных из SchoolParticipant
        /// </summary>
        /// <param name="ppeid"></param>
        /// <param name="examDates"></param>
        /// <returns></returns>
        public static IEnumerable<SchoolParticipantDto> GetSchoolParticipant(Guid ppeid, string[] examDates)
        {
            // The root is the school-participant link, and CreateCriteria("Participant") moves
            // down to the participant, so deletion and double filters apply to the linked
            // participant. The rest mirrors GetParticipants.
            DetachedCriteria criteria = DetachedCriteria.For<RbdSchoolParticipant>("this")
                .CreateCriteria("Participant")
                .Add(Restrictions.Eq("DeleteType", DeleteType.None))
                .Add(Restrictions.IsNull("ParticipantDouble.Id"))
                .CreateCriteria("ParticipantsExams")
                .CreateCriteria("ParticipantsExamsOnStation")
                .CreateCriteria("StationExam")
                .Add(Restrictions.Eq("Station.Id", ppeid));

            if (examDates.Length > 0)
            {
                criteria.CreateCriteria("Exam")
                        .Add(Restrictions.In("ExamDate", examDates));
            }

            // Needed for the same reason as in GetParticipants: one link row would otherwise
            // appear once per matching exam registration.
            criteria.SetResultTransformer(new NHibernate.Transform.DistinctRootEntityResultTransformer());

            var rbdsParticipant = RbdSchoolParticipant.FindAll(criteria);

            return rbdsParticipant.ToDto();
        }

        /// <summary>
        /// Информация о регистрации участников на экзамены
        /// </summary>
        /// <param name="ppeid"></param>
        /// <returns></returns>
        public static IEnumerable<ParticipantsExamsDto> GetParticipantsExams(Guid ppeid, string[] examDates)
        {
            // Station filtering happens on the StationExam alias SE. GetCriteriaByAlias("this")
            // then returns to the registration root so the Participant join with its deletion and
            // double filters hangs off the root, not off StationExam.
            DetachedCriteria criteria = DetachedCriteria.For<RbdParticipantsExams>("this")
                .CreateCriteria("ParticipantsExamsOnStation")
                .CreateCriteria("StationExam", "SE")
                .Add(Restrictions.Eq("Station.Id", ppeid))
                .GetCriteriaByAlias("this")
                .CreateCriteria("Participant")
                .Add(Restrictions.Eq("DeleteType", DeleteType.None))
                .Add(Restrictions.IsNull("ParticipantDouble.Id"));
            if (examDates.Length > 0)
            {
            // The date join must start from SE, since criteria now points at the Participant level
            // where no Exam association is used.
            criteria.GetCriteriaByAlias("SE")
                    .CreateCriteria("Exam")
                    .Add(Restrictions.In("ExamDate", examDates));
            }
            criteria.SetResultTransformer(new NHibernate.Transform.DistinctRootEntityResultTransformer());

            var rbdsParticipantsExams = RbdParticipantsExams.FindAll(criteria);

            return rbdsParticipantsExams != null ? rbdsParticipantsExams.ToDto() : new ParticipantsExamsDto[] {};
        }

        /// <summary>
        /// Информация об экзаменах ППЭ
        /// </summary>
        /// <param name="ppeid"></param>
        /// <param name="examDates"></param>
        /// <returns></returns>
        public static IEnumerable<StationsExamsDto> GetStationExams(Guid ppeid, string[] examDates)
        {
            // Station filters (Id and DeleteType) sit on the joined Station; the station exam rows
            // themselves are not filtered by deletion.
            DetachedCriteria criteria = DetachedCriteria.For<RbdStationsExams>("this")
                .CreateCriteria("Station")
                .Add(Restrictions.Eq("Id", ppeid))
                .Add(Restrictions.Eq("DeleteType", DeleteType.None));

            if (examDates.Length > 0)
            {
            // Switching back to the root ("this") makes Exam join from the station exam, not from
            // Station.
            criteria.GetCriteriaByAlias("this")
                    .CreateCriteria("Exam")
                    .Add(Restrictions.In("ExamDate", examDates));
            }
            criteria.SetResultTransformer(new NHibernate.Transform.DistinctRootEntityResultTransformer());

            var rbdsStationsExams = RbdStationsExams.FindAll(criteria);

            return rbdsStationsExams != null ? rbdsStationsExams.ToDto() : new StationsExamsDto[] {};
        }

        /// <summary>
        /// Регистрационные данные об участниках ОГЭ/ЕГЭ на ППЭ в разрезе ОУ
        /// </summary>
        /// <param name="ppeid"></param>
        /// <param name="examDates"></param>
        /// <returns></returns>
        public static IEnumerable<ParticipantsExamsOnStationDto> GetParticipantExamsOnStation(Guid ppeid, string[] examDates)
        {
            // Two branches off the root: StationExam (alias SE) → Station for the id and deletion
            // check, and ParticipantExam → Participant for the participant deletion and double
            // checks. The date filter below returns to SE.
            DetachedCriteria criteria = DetachedCriteria.For<RbdParticipantsExamsOnStation>("this")
                .CreateCriteria("StationExam", "SE")
                .CreateCriteria("Station")
                .Add(Restrictions.Eq("Id", ppeid))
                .Add(Restrictions.Eq("DeleteType", DeleteType.None))
                .GetCriteriaByAlias("this")
                .CreateCriteria("ParticipantExam")
                .CreateCriteria("Participant")
                .Add(Restrictions.Eq("DeleteType", DeleteType.None))
                .Add(Restrictions.IsNull("ParticipantDouble.Id"));
           if (examDates.Length > 0)
           {
              criteria.GetCriteriaByAlias("SE")
              .CreateCriteria("Exam")
              .Add(Restrictions.In("ExamDate", examDates));
          }
            
            // Collapses duplicates the joins can produce, so each station registration row appears
            // once.
            criteria.SetResultTransformer(new NHibernate.Transform.DistinctRootEntityResultTransformer());

            var rbdsParticipantsExamsOnStation = RbdParticipantsExamsOnStation.FindAll(criteria);

            return rbdsParticipantsExamsOnStation != null ? 
                rbdsParticipantsExamsOnStation.ToDto() : 
                new ParticipantsExamsOnStationDto[] {};
        }

        /// <summary>
        /// Кадры ППЭ
        /// </summary>
        /// <param name="ppeid"></param>
        /// <param name="examDates"></param>
        /// <returns></returns>
        public static IEnumerable<StationWorkerOnStationDto> GetStationWorkerOnStation(Guid ppeid, string[] examDates)
        {
            // With dates, the result is the union of two HQL queries. One takes WorkerType = 1
            // links reached through exam assignments on those dates; the other takes all
            // WorkerType = 0 links of the station whose worker is not deleted, whatever the exams.
            // Without dates, the criteria path below returns every link of the station with no
            // type or deletion filter.
            if (examDates.Length > 0)
            {
                //получим работников по экзаменам с учетом шапок
                var list = new HashSet<RbdStationWorkerOnStation>();
                var query = new SimpleQuery<RbdStationWorkerOnStation>(typeof(RbdStationWorkerOnStation), @"
						select distinct ss from RbdStationWorkerOnExam  swe
						join swe.StationWorkerOnStation ss
						join swe.StationExam se 						
						join se.Exam ex						
						where 
							ss.WorkerType = 1 and 
							ss.Station.Id = :ppeid and 
							ex.ExamDate in (:exam)");
                //от экзаменов
                query.SetParameter("ppeid",ppeid);
                // SetParameterList expands the array into the IN list; this branch is only reached
                // with at least one date, so the list is never empty.
                query.SetParameterList("exam",examDates);
                // The HashSet merges both query results using the entity type's own equality, so a
                // link found by both queries is kept once.
                list.UnionWith(query.Execute());
                //ищем тех у кого нет экзаменов
                var query2 = new SimpleQuery<RbdStationWorkerOnStation>(typeof(RbdStationWorkerOnStation), @"
						select distinct ss from RbdStationWorkerOnStation ss
						join ss.StationWorker sw
						where ss.Station.Id = :ppeid and sw.DeleteType = 0 and ss.WorkerType = 0 ");
                //от шапок
                query2.SetParameter("ppeid", ppeid);
                // Second query adds the exam-independent WorkerType = 0 links to the same set.
                list.UnionWith(query2.Execute());

                // An empty set yields an empty DTO array; otherwise the set is materialised and
                // converted.
                return list.Count > 0 ? list.Distinct().ToArray().ToDto() : new StationWorkerOnStationDto[] { };
            }
            // No-dates branch: only the station id is checked.
            var criteria = DetachedCriteria.For<RbdStationWorkerOnStation>("this")
                .Add(Restrictions.Eq("Station.Id", ppeid));
            
            criteria.SetResultTransformer(new NHibernate.Transform.DistinctRootEntityResultTransformer());

            var rbdsStationWorkerOnStation = RbdStationWorkerOnStation.FindAll(criteria);

            return rbdsStationWorkerOnStation != null ? rbdsStationWorkerOnStation.ToDto() : new StationWorkerOnStationDto[] {};
        }

        /// <summary>
        /// Направления работников ППЭ на экзамены
        /// </summary>
        /// <param name="ppeid"></param>
        /// <param name="examDates"></param>
        /// <returns></returns>
        public static IEnumerable<StationWorkerOnExamDto> GetStationWorkerOnExam(Guid ppeid, string[] examDates)
        {
            // Deletion is checked on the worker (alias SW) and on the station.
            // GetCriteriaByAlias("this") returns to the root so the StationExam join starts from
            // the assignment, not from the worker.
            DetachedCriteria criteria = DetachedCriteria.For<RbdStationWorkerOnExam>("this")
                .CreateCriteria("StationWorker", "SW")
                .Add(Restrictions.Eq("DeleteType", DeleteType.None))
                .GetCriteriaByAlias("this")
                .CreateCriteria("StationExam", "SE")
                .CreateCriteria("Station")
                .Add(Restrictions.Eq("Id", ppeid))
                .Add(Restrictions.Eq("DeleteType", DeleteType.None));
            if (examDates.Length > 0)
            {

            // Exam joins from SE, narrowing assignments to exams on the listed dates.
            criteria.GetCriteriaByAlias("SE")
                    .CreateCriteria("Exam")
                    .Add(Restrictions.In("ExamDate", examDates));
            }

            criteria.SetResultTransformer(new NHibernate.Transform.DistinctRootEntityResultTransformer());

            var rbdsStationWorkerOnExam = RbdStationWorkerOnExam.FindAll(criteria);

            // Unlike the other station methods, a null result from FindAll is passed on as null,
            // not as an empty array.
            if (rbdsStationWorkerOnExam == null) return null;

            // After conversion, any DTO carrying an Auditorium value has it cleared before the
            // collection is returned.
            var res = rbdsStationWorkerOnExam.ToDto();

            //аудиторию не выгружаем
            foreach (var item in res.Where(c=>c.Auditorium.HasValue)) item.Auditorium = null;

            return res;
        }

        /// <summary>
        /// Назначения работников ППЭ в аудиторию
        /// </summary>
        /// <param name="ppeid"></param>
        /// <param name="examDates"></param>
        /// <returns></returns>
        public static IEnumerable<StationExamAuditoryDto> GetAuditoriumExams(Guid ppeid, string[] examDates)
        {
            // Only the station (through StationExam alias SE) is filtered; auditorium assignment
            // rows carry no deletion check of their own.
            DetachedCriteria criteria = DetachedCriteria.For<RbdStationExamAuditory> ("this")
                .CreateCriteria("StationExam", "SE")
                .CreateCriteria("Station")
                .Add(Restrictions.Eq("Id", ppeid))
                .Add(Restrictions.Eq("DeleteType", DeleteType.None));
            if (examDates.Length > 0)
            {
            // Date narrowing again starts from SE, because criteria now points at Station.
            criteria.GetCriteriaByAlias("SE")
                    .CreateCriteria("Exam")
                    .Add(Restrictions.In("ExamDate", examDates));
            }

            criteria.SetResultTransformer(new NHibernate.Transform.DistinctRootEntityResultTransformer());

            var rbdsStationExamAuditory = RbdStationExamAuditory.FindAll(criteria);

            return rbdsStationExamAuditory != null ? 
                rbdsStationExamAuditory.ToDto() : 
                new StationExamAuditoryDto[] {};
        }

        /// <summary>
        /// Информация о кадрах ППЭ 
        /// </summary>
        /// <param name="ppeid"></param>
        /// <returns></returns>
        public static IEnumerable<StationWorkersDto> GetStationWorkers(Guid ppeid, string[] examDates)
        {
            //получением их с учетом экзаменов и по шапкам
            var list = new HashSet<RbdStationWorkers>();
            // string.Format adds the ExamDate IN clause only when dates are given; with no dates,
            // the first query returns non-deleted workers with any exam assignment at the station.
            // No WorkerType filter is applied here.
            var query = new SimpleQuery<RbdStationWorkers>(typeof(RbdStationWorkers), string.Format( @"
						select distinct sw from RbdStationWorkerOnExam  swe
						join swe.StationWorkerOnStation ss
						join swe.StationWorker sw
						join swe.StationExam se 						
						join se.Exam ex						
						where 
							ss.Station.Id = :ppeid 
							and sw.DeleteType = 0
							{0}
						",examDates.Length > 0? @" and ex.ExamDate in (:exam) " :string.Empty));
            //от экзаменов
            query.SetParameter("ppeid", ppeid);
            // The list parameter is bound only when the placeholder was inserted above, so
            // parameters and HQL always match.
            if (examDates.Length > 0) query.SetParameterList("exam", examDates);
            // Workers from exam assignments go into the set first; duplicates found by the second
            // query are then skipped by the set.
            list.UnionWith(query.Execute());
            //ищем тех у кого нет экзаменов
            var query2 = new SimpleQuery<RbdStationWorkers>(typeof(RbdStationWorkers), @"
						select distinct sw from RbdStationWorkerOnStation ss
						join ss.StationWorker sw
						where ss.Station.Id = :ppeid and sw.DeleteType = 0 and ss.WorkerType = 0 
			");
            //от шапок
            query2.SetParameter("ppeid", ppeid);
            // Adds non-deleted workers linked with WorkerType = 0, whether or not they have exams.
            list.UnionWith(query2.Execute());

            // Returns an empty array when both queries found nothing, otherwise the merged workers
            // as DTOs.
            return list.Count > 0 ? list.Distinct().ToArray().ToDto() : new StationWorkersDto[] { };

        }

        /// <summary>
        /// Информация о категориях профессий, по которым работник имеет образование
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public static IEnumerable<StationWorkersSubjectsDto> GetStationWorkersSubjects(Guid[] ids)
        {
            // Takes worker ids, not a station id. The DTOs are de-duplicated with their own type's
            // equality and materialised into an array.
            return RbdStationWorkersSubjects.FindAllByWorkers(ids).ToDto().Distinct().ToArray();
        }

        /// <summary>
        /// Информация об аккредитациях кадров ППЭ
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public static IEnumerable<StationWorkersAccreditationDto> GetStationWorkersAccreditations(Guid[] ids)
        {
            // The finder already returns DTOs, so only Distinct and materialisation happen here.
            return RbdStationWorkersAccreditation.FindDtoAllByStationWorkers(ids).Distinct().ToArray();
        }

        /// <summary>
        /// Информация о школах, где расположен ППЭ. 
        /// </summary>
        /// <param name="ppeid"></param>
        /// <param name="examDates"></param>
        /// <returns></returns>
        public static IEnumerable<SchoolsDto> GetSchools(Guid ppeid, string[] examDates)
        {
            // The set holds DTOs built by separate ToDto calls, so the same school can arrive as
            // distinct objects; the final Distinct with SchoolsDtoComparer removes those by DtoID.
            HashSet<SchoolsDto> list = new HashSet<SchoolsDto>();
            //Ищем школу по участникам ЕГЭ
            var c1 = DetachedCriteria.For<RbdSchools>("this")
                .Add(Restrictions.Eq("DeleteType", DeleteType.None))
                .CreateCriteria("SchoolRegistration")
                .Add(Restrictions.Eq("DeleteType", DeleteType.None))
                .Add(Restrictions.IsNull("ParticipantDouble.Id"))
                .CreateCriteria("ParticipantsExams")
                .CreateCriteria("ParticipantsExamsOnStation")
                .CreateCriteria("StationExam")
                .Add(Restrictions.Eq("Station.Id", ppeid));
          
            // c1 starts from non-deleted schools and joins registered participants (not deleted,
            // not doubles) down to StationExam for this station. Since c1 is left at StationExam,
            // the date filter joins Exam from there.
            if (examDates.Length > 0)
            {
            c1.CreateCriteria("Exam")
            .Add(Restrictions.In("ExamDate", examDates));
              }
            // One school with many matching participants would otherwise be returned once per
            // participant row.
            c1.SetResultTransformer(new NHibernate.Transform.DistinctRootEntityResultTransformer());
            // First source: schools of the participants registered at the station.
            list.UnionWith ( RbdSchools.FindAll(c1).ToDto() );

            //Ищем школы по кадрам на экзаменах
            var query2 = new SimpleQuery<RbdSchools>(typeof(RbdSchools), string.Format(@"
				select distinct ssc from RbdStationWorkerOnExam  swe
				join swe.StationWorkerOnStation ss
				join swe.StationWorker sw
				join sw.School ssc
				join swe.StationExam se
				join se.Exam ex			
				where 
					ss.WorkerType = 1 
					and sw.DeleteType = 0
					and ss.Station.Id = :ppeid 
					{0}
				", examDates.Length > 0? " and ex.ExamDate in (:exam) ":string.Empty));
            // Second source: schools of non-deleted WorkerType = 1 workers assigned to this
            // station's exams. The IN clause and its parameter are present only when dates are
            // given.
            query2.SetParameter("ppeid", ppeid);
            if (examDates.Length > 0) query2.SetParameterList("exam", examDates);
            list.UnionWith(query2.Execute().ToDto());
            //Ищем целенаправленные школы
            var query1 = new SimpleQuery<RbdSchools>(typeof(RbdSchools), @"
				select distinct ssc from RbdStationWorkerOnStation ss
				join ss.StationWorker sw
				join sw.School ssc
				where ss.WorkerType = 0 and sw.DeleteType = 0 and ss.Station.Id = :ppeid 
			");
            // Third source: schools of non-deleted WorkerType = 0 workers of the station, with no
            // exam or date condition.
            query1.SetParameter("ppeid", ppeid);
            list.UnionWith(query1.Execute().ToDto());
           
            // The station's own School is added last if set. For example, if it is also a
            // participant's school, the two DTOs collapse to one in the final Distinct.
            var ppe = RbdStations.Find(ppeid);
            //И так же основную школу
            if (ppe.School != null ) list.UnionWith ( new[] {ppe.School}.ToDto());

            // The comparer keeps the first DTO met for each DtoID.
            return list.Count > 0 ? list.Distinct(new SchoolsDtoComparer()).ToArray() : new SchoolsDto[] { };
        }

        #region Сравнение элементов по ID для  LINQ команды Distinct.
        /// <summary>
        /// Equality on DtoID alone, so two DTO instances of the same school count as one in
        /// Distinct regardless of their other fields.
        /// </summary>
        private class SchoolsDtoComparer : IEqualityComparer<SchoolsDto>
        {
            /// <summary>
            /// Same reference gives true, and one null side gives false before DtoID is read.
            /// Otherwise the result is true exactly when the DtoID values are equal.
            /// </summary>
            public bool Equals(SchoolsDto x, SchoolsDto y)
            {
                // Check whether the compared objects reference the same data.
                if (ReferenceEquals(x, y)) return true;

                // Check whether any of the compared objects is null.
                if (ReferenceEquals(x, null) || ReferenceEquals(y, null))
                    return false;

                // Check whether the SchoolsDto' properties are equal.
                return x.DtoID == y.DtoID;
            }

            /// <summary>
            /// The hash comes from DtoID only, matching Equals, so DTOs with equal ids land in the
            /// same bucket.
            /// </summary>
            public int GetHashCode(SchoolsDto obj)
            {
                // Get hash code for the DtoID field if it is not null.
                return obj.DtoID.GetHashCode();
            }
        }

        #endregion
    }
}
