/*
 * Collects everything one school sends in an export: its own record, participants, stations,
 * station workers, auditoriums, governments, exam assignments, addresses, certificate keys and
 * code ranges, each read through ActiveRecord/NHibernate criteria or HQL and mostly converted to
 * DTOs. Many getters run several queries and merge them in a HashSet, so a record reached by two
 * paths appears once. The ExportMatrixIds methods list every id of an entity type and flag which
 * ones the caller already exported and which belong to this school. GetGovernmentItem reuses
 * GetRbdStationWorkers, and GetPlaces works only from the auditoriums the caller hands in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using TORNETOR.Client.Dto;
using NHibernate.Criterion;
using NHibernate.SqlCommand;
using RBD.Client.BL;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Domain.DtoQueries;
using RBD.Client.Extensions;
using RBD.Client.Components;
using RBD.Client.Domain.CodeRanges;
using RBD.Client.Domain.CertificateKeys;
using RBD.Client.Services.CodeRanges;
using RBD.Common.Enums;
using RBD.Common.Extensions;

namespace RBD.Client.Services.Export
{
	/// <summary>
	/// Export data provider whose export object id is a school id; it reads Key and ExportType,
	/// which it does not declare.
	/// </summary>
	public class ExporterDataRbdSchools : ExporterAbstractDataProvider
	{
		public ExporterDataRbdSchools(ExportDataType exportType)
			: base(exportType)
		{
		}

		/// <summary>
		/// Builds one KeyCode per requested school from the school's government, that government's
		/// current region and its id, and the GiaLicense of the current Key. Ids with no matching
		/// school get no entry.
		/// </summary>
		public override Dictionary<Guid, KeyCode> GetDataItemsKeys(IEnumerable<IExportObjectId> dataItems)
		{
			var infoDict = new Dictionary<Guid, KeyCode>();
			var exportIds = dataItems.Select(x => x.Id).ToArray();
			// Restrictions.In on the id projection loads all requested schools in a single query
			// instead of one lookup per id.
			var rbdSchools = RbdSchools.FindAll(Restrictions.In(Projections.Id(), exportIds));
			foreach (var rbdSchool in rbdSchools)
			{
				infoDict.Add(rbdSchool.Id, new KeyCode(rbdSchool.Government.CurrentRegion.Region,
				                                       rbdSchool.Government.CurrentRegion.Id,
				                                       rbdSchool.Government.ToKeyDto(),
				                                       rbdSchool.ToKeyDto()) {GiaLicense = Key.GiaLicense});
			}
			return infoDict;
		}

		public override KeyCode GetDataItemKey(IExportObjectId exportObjectId)
		{
			// Builds the same key shape as GetDataItemsKeys, for a single school.
			RbdSchools school = RbdSchools.Find(exportObjectId.Id);
			return new KeyCode(school.Government.CurrentRegion.Region, school.Government.CurrentRegion.Id, school.Government.ToKeyDto(), school.ToKeyDto()) {GiaLicense = Key.GiaLicense};

		}
		/// <summary>
		/// Merges participants from up to three queries in a HashSet: those registered at this
		/// school; for a non-school Key, those linked to it through SchoolParticipants plus their
		/// duplicates; and, in every case, participants from other schools with an exam placed at
		/// this school.
		/// </summary>
		public override ParticipantsDto[] GetParticipants(IExportObjectId exportObjectId)
		{
			var result = new HashSet<ParticipantsDto>();
			DetachedCriteria dc;
			dc = DetachedCriteria.For<RbdParticipants>("this")
				.Add(Restrictions.Not(Restrictions.Eq("DeleteType", DeleteType.Deleted))) // не удалено
				.CreateCriteria("SchoolRegistration", JoinType.InnerJoin) // регистрация
				.Add(Restrictions.Eq("Id", exportObjectId.Id));
			result.UnionWith(RbdParticipants.FindAll(dc).ToDto());
			// The SchoolParticipants query and FillDuplicates run only when the Key is not a
			// school key.
			if (!Key.IsSchool)
			{
				dc = DetachedCriteria.For<RbdParticipants>("this")
					.Add(Restrictions.Not(Restrictions.Eq("DeleteType", DeleteType.Deleted))) // не удалено
					.CreateCriteria("SchoolParticipants")
					.CreateCriteria("School")
					.Add(Restrictions.Eq("Id", exportObjectId.Id));
				result.UnionWith(RbdParticipants.FindAll(dc).ToDto());

				// дублей
				FillDuplicates(ref result);
			}
			// или кто пишется в мою ОО
			const string hql = @"select pe.Participant
						FROM RbdParticipantsExamsOnSchool peosc
                        JOIN peosc.School sc
                        JOIN peosc.ParticipantExam pe
                        JOIN pe.Participant p
                        JOIN p.SchoolRegistration sr
						WHERE sc.Id = :mySchool
                            AND sr.Id != :mySchool";
			var query = new SimpleQuery<RbdParticipants>(hql);
			query.SetParameter("mySchool", exportObjectId.Id);
			// DistinctRootEntity collapses repeated rows, since a participant with several exams
			// placed at this school yields one row per exam.
			query.SetResultTransformer(NHibernate.Transform.Transformers.DistinctRootEntity);
			result.UnionWith(query.Execute().ToDto());
			// A participant whose DeleteType casts to 12 or more is dropped unless the value is
			// JustEliminated.
			return result.Distinct().Where(c => (int)c.DeleteType < 12 || c.DeleteType == DeleteType.JustEliminated).ToArray(); // только не удаленные записи + удаленные последний раз для водворения
		}
		/// <summary>
		/// Starts from every participant id in the database. An item is flagged IsExportable when
		/// its id is in exportedIds and IsMine when FindAllBySchool returns it for this school, so
		/// one item can carry both flags.
		/// </summary>
		public override IdentityItem[] GetParticipantsExportMatrixIds(IExportObjectId exportObjectId, HashSet<Guid> exportedIds)
		{
			var result = new HashSet<IdentityItem>();
			result.UnionWith(RbdParticipants.GetAllIds().Select(c => new IdentityItem() { DtoId = c }));

			var mineIds = new HashSet<Guid>();
			mineIds.UnionWith(RbdParticipants.FindAllBySchool(exportObjectId.Id).Select(c => c.Id));
			foreach (var item in result.Where(c => exportedIds.Contains(c.DtoId)))
			{
				var obj = item;
				obj.IsExportable = true;
			}
			foreach (var item in result.Where(c => mineIds.Contains(c.DtoId)))
			{
				var obj = item;
				obj.IsMine = true;
			}
			return result.ToArray();
		}
		/// <summary>
		/// Loads history for the given participants' ids and keeps only AddInSchool actions.
		/// </summary>
		public override ParticipantsExamsHistoryDto[] GetParticipantsExamsHistory(IExportObjectId exportObjectId, HashSet<ParticipantsDto> participants)
		{
            var result = participants.Select(c => c.DtoID).ToArray();
			return RbdParticipantsExamsHistory.FindDtoAllByParticipants(result).Where(c => c.ActionType == PEActionType.AddInSchool).ToArray();
		}
		public override SchoolsDto[] GetSchoolItems(IExportObjectId exportObjectId)
		{
			var result = new HashSet<SchoolsDto>();
			// Returns just this school, or an empty array when no school has that id.
			var schools = RbdSchools.FindAll(Restrictions.Eq(Projections.Id(), exportObjectId.Id)).ToDto();
			result.UnionWith(schools);
			return result.Distinct().ToArray();
		}
		public override IdentityItem[] GetSchoolsExportMatrixIds(IExportObjectId exportObjectId, HashSet<Guid> exportedIds)
		{
			var result = new HashSet<IdentityItem>();
			result.UnionWith(RbdSchools.GetAllIds().Select(c => new IdentityItem() { DtoId = c }));

			var mineIds = new HashSet<Guid>();
			// The mine set here is this school's own id, taken from GetSchoolItems.
			mineIds.UnionWith(GetSchoolItems(exportObjectId).Select(c => c.DtoID));
			foreach (var item in result.Where(c => exportedIds.Contains(c.DtoId)))
			{
				var obj = item;
				obj.IsExportable = true;
			}
			foreach (var item in result.Where(c => mineIds.Contains(c.DtoId)))
			{
				var obj = item;
				obj.IsMine = true;
			}
			return result.ToArray();
		}

       
        /// <summary>
        /// All areas are exported whatever the school.
        /// </summary>
        public override AreasDto[] GetAreas(IExportObjectId exportObjectId)
        {
            return RbdAreas.FindAll().ToDto().Distinct().ToArray();
        }

        public override ExpertsDto[] GetExperts(IExportObjectId exportObjectId)
        {
            return new ExpertsDto[0];
        }

        public override IdentityItem[] GetExpertsExportMatrixIds(IExportObjectId exportObjectId, HashSet<Guid> exportedIds)
        {
	        return new IdentityItem[0];
        }

        /// <summary>
        /// Merges two sets of non-deleted stations: those owned by this school, and those where a
        /// worker is a Member who is also a Member at a station of this school. Example: worker W
        /// is a Member at station A of another school and at station B of this school, so A is
        /// exported alongside B.
        /// </summary>
        public override RbdStations[] GetStations(IExportObjectId exportObjectId, bool exportPlanning)
        {
            var result = new HashSet<RbdStations>();
            DetachedCriteria dc;
            dc = DetachedCriteria.For<RbdStations>("this")
				.Add(Restrictions.Not(Restrictions.Eq("DeleteType", DeleteType.Deleted)))
                .Add(Restrictions.Eq("School.Id", exportObjectId.Id));
            result.UnionWith(RbdStations.FindAll(dc));

            // The chain walks station, its Member link, the worker, that worker's other Member
            // links, and their station, then filters on School; GetCriteriaByAlias steps back to
            // the link level so each WorkerType restriction applies to a link row.
            dc = DetachedCriteria.For<RbdStations>("this")
				.Add(Restrictions.Not(Restrictions.Eq("DeleteType", DeleteType.Deleted)))
                .CreateCriteria("StationWorkerOnStation", "StationWorkerOnStation")
                .Add(Restrictions.Eq("WorkerType", WorkerType.Member))
                .GetCriteriaByAlias("StationWorkerOnStation")
                .CreateCriteria("StationWorker")
                .CreateCriteria("StationWorkerOnStation", "StationWorkerOnStation_sub")
                .Add(Restrictions.Eq("WorkerType", WorkerType.Member))
                .GetCriteriaByAlias("StationWorkerOnStation_sub")
                .CreateCriteria("Station")
                .Add(Restrictions.Eq("School.Id", exportObjectId.Id));
            result.UnionWith(RbdStations.FindAll(dc));

            return result.Distinct().ToArray();
        }
        /// <summary>
        /// The mine set here counts only stations owned directly by this school and ignores
        /// DeleteType, so stations reached through shared workers are exported by GetStations but
        /// not flagged IsMine.
        /// </summary>
        public override IdentityItem[] GetStationsExportMatrixIds(IExportObjectId exportObjectId, HashSet<Guid> exportedIds)
		{
			var result = new HashSet<IdentityItem>();
			result.UnionWith(RbdStations.GetAllIds().Select(c => new IdentityItem() { DtoId = c }));
			var mineIds = new HashSet<Guid>();
			DetachedCriteria dc = DetachedCriteria.For<RbdStations>("this")
				.Add(Restrictions.Eq("School.Id", exportObjectId.Id));
			var query = RbdStations.FindAll(dc);
			mineIds.UnionWith(query.Select(c => c.Id));
			foreach (var item in result.Where(c => exportedIds.Contains(c.DtoId)))
			{
				var obj = item;
				obj.IsExportable = true;
			}
			foreach (var item in result.Where(c => mineIds.Contains(c.DtoId)))
			{
				var obj = item;
				obj.IsMine = true;
			}
			return result.ToArray();
		}
		/// <summary>
		/// Merges workers owned by this school with workers assigned as Member to any station this
		/// school owns.
		/// </summary>
		public override RbdStationWorkers[] GetRbdStationWorkers(IExportObjectId exportObjectId, bool exportPlanning)
		{
			var result = new HashSet<RbdStationWorkers>();
			DetachedCriteria dc;
			dc = DetachedCriteria.For<RbdStationWorkers>()
				.Add(Restrictions.Eq("School.Id", exportObjectId.Id));
			result.UnionWith(RbdStationWorkers.FindAll(dc));

			// After joining down to Station, GetCriteriaByAlias returns to the link alias so the
			// Member filter applies to the link, not to the station.
			dc = DetachedCriteria.For<RbdStationWorkers>("this")
				.CreateCriteria("StationWorkerOnStation", "StationWorkerOnStation")
                .CreateCriteria("Station")
                .Add(Restrictions.Eq("School.Id", exportObjectId.Id))
				.GetCriteriaByAlias("StationWorkerOnStation")
				.Add(Restrictions.Eq("WorkerType", WorkerType.Member));
			result.UnionWith(RbdStationWorkers.FindAll(dc));
			return result.Distinct().ToArray();
		}
		/// <summary>
		/// Only workers owned directly by this school are flagged IsMine; workers reached solely
		/// through station membership are exported but not flagged.
		/// </summary>
		public override IdentityItem[] GetStationWorkersExportMatrixIds(IExportObjectId exportObjectId, HashSet<Guid> exportedIds)
		{
			var result = new HashSet<IdentityItem>();
			result.UnionWith(RbdStationWorkers.GetAllIds().Select(c => new IdentityItem() { DtoId = c }));

			var mineIds = new HashSet<Guid>();
			DetachedCriteria dc;
			dc = DetachedCriteria.For<RbdStationWorkers>()
				.Add(Restrictions.Eq("School.Id", exportObjectId.Id));
			var run = RbdStationWorkers.FindAll(dc);
			mineIds.UnionWith(run.Select(c => c.Id));

			foreach (var item in result.Where(c => exportedIds.Contains(c.DtoId)))
			{
				var obj = item;
				obj.IsExportable = true;
			}
			foreach (var item in result.Where(c => mineIds.Contains(c.DtoId)))
			{
				var obj = item;
				obj.IsMine = true;
			}
			return result.ToArray();
		}

		/// <summary>
		/// All points are exported whatever the school.
		/// </summary>
		public override PCentersDto[] GetPCenters(IExportObjectId exportObjectId)
		{
			return RbdPCenters.FindAll().ToDto().Distinct().ToArray();
		}

		/// <summary>
		/// Auditoriums are selected through their station's owning school.
		/// </summary>
		public override AuditoriumsDto[] GetAuditoriums(IExportObjectId exportObjectId)
		{
			var result = new HashSet<AuditoriumsDto>();
			DetachedCriteria dc;
			dc = DetachedCriteria.For<RbdAuditoriums>("this")
                .CreateCriteria("Station")
                .Add(Restrictions.Eq("School.Id", exportObjectId.Id));
			result.UnionWith(RbdAuditoriums.FindAll(dc).ToDto());
			return result.Distinct().ToArray();
		}

		/// <summary>
		/// Merges three sources of governments: those of stations owned by this school, those of
		/// the exported station workers that have one, and the school's own government.
		/// </summary>
		public override GovernmentsDto[] GetGovernmentItem(IExportObjectId exportObjectId)
		{
			var result = new HashSet<GovernmentsDto>();
			const string hql = @"select st.Government
						FROM RbdStations st
                        JOIN st.School sk
						WHERE sk.Id = :mySchool";
			var query = new SimpleQuery<RbdGovernments>(hql);
			query.SetParameter("mySchool", exportObjectId.Id);
			query.SetResultTransformer(NHibernate.Transform.Transformers.DistinctRootEntity);
			result.UnionWith(query.Execute().ToDto());
			// The worker lookup gets true for its exportPlanning argument only when ExportType is
			// Makeup.
			var stationWorker = GetRbdStationWorkers(exportObjectId, ExportType == ExportDataType.Makeup);
            var workerGovernments = stationWorker.Where(c => c.Government != null).Select(c => c.Government).Distinct().ToArray();
            result.UnionWith(workerGovernments.ToDto());
            result.UnionWith(new[] { RbdSchools.Find(exportObjectId.Id).Government.ToDto() });// УГ ОО, его уже нет в списке УО, т.к. ОО может ходить не в свои пункты проведения
            return result.Distinct().ToArray();
		}
		/// <summary>
		/// Looks up places by the ids of the auditoriums passed in, so the result covers only those
		/// auditoriums.
		/// </summary>
		public override PlacesDto[] GetPlaces(IExportObjectId exportObjectIdCode, AuditoriumsDto[] auditoriums)
		{
			var dataProvider = new PlacesDtoQuery();
			var ids = auditoriums.Select(c => c.DtoID);
			var result = dataProvider.FindAll(ids, FindType.ByAuditorium);
			return result.ToArray();
		}
		/// <summary>
		/// Gathers worker-to-station links in three groups keyed by the school's government id,
		/// then keeps only links whose station or worker belongs to this school.
		/// </summary>
		public override StationWorkerOnStationDto[] GetStationWorkerOnStation(IExportObjectId exportObjectId)
		{
			var school = RbdSchools.Find(exportObjectId.Id);
			var governmentId = school.Government.Id;

			var listWorkerOnStation = new List<RbdStationWorkerOnStation>();
			listWorkerOnStation.AddRange(RbdStationWorkerOnStation.FindMyToMy(governmentId));
			listWorkerOnStation.AddRange(RbdStationWorkerOnStation.FindMyToNotMy(governmentId));
			listWorkerOnStation.AddRange(RbdStationWorkerOnStation.FindNotMyToMy(governmentId));

			// && binds tighter than ||, so a link passes when either its station's school or its
			// worker's school is this one; a null School only fails its own side.
			listWorkerOnStation = listWorkerOnStation.Where(c => c.Station.School != null && c.Station.School.Id == exportObjectId.Id || c.StationWorker.School != null && c.StationWorker.School.Id == exportObjectId.Id).ToList();
			return listWorkerOnStation.Distinct().ToArray().ToDto();
		}

		/// <summary>
		/// ["Предметные аудитории в ППЭ"] экспортируемые из списка объектов
		/// </summary>
		public override ParticipantsExamPlacesOnStationDto[] GetParticipantsExamPlacesOnStation(IExportObjectId exportObjectId)
		{
			return new ParticipantsExamPlacesOnStationDto[0];
		}

		/// <summary>
		/// Merges exam placements found by FindAllByOY with placements of participants registered
		/// at another school but linked to this one through SchoolParticipants, then drops
		/// participants that have a ParticipantDouble or a DeleteType casting to 12 or more.
		/// </summary>
		public override RbdParticipantsExamsOnStation[] GetParticipantsExamsOnStation(IExportObjectId exportObjectId)
		{
			var result = new HashSet<RbdParticipantsExamsOnStation>();
			result.UnionWith(RbdParticipantsExamsOnStation.FindAllByOY(exportObjectId.Id));
			// The Participant alias lets the criteria branch: first require SchoolRegistration to
			// be a different school, then return to the participant and require SchoolParticipants
			// to reach this school.
			var dc = DetachedCriteria.For<RbdParticipantsExamsOnStation>("this")
				.CreateCriteria("ParticipantExam")
				.CreateCriteria("Participant", "Participant")
                .CreateCriteria("SchoolRegistration")
                .Add(Restrictions.Not(Restrictions.Eq("Id", exportObjectId.Id)))
                .GetCriteriaByAlias("Participant")
                .CreateCriteria("SchoolParticipants")
                .CreateCriteria("School")
                .Add(Restrictions.Eq("Id", exportObjectId.Id));

                result.UnionWith(RbdParticipantsExamsOnStation.FindAll(dc));
            return result.Distinct().Where(c => c.ParticipantExam.Participant.ParticipantDouble == null && (int)c.ParticipantExam.Participant.DeleteType < 12).ToArray();
        }

		public override RbdStationsExams[] GetStationsExams(IExportObjectId exportObjectId)
		{
			var result = new HashSet<RbdStationsExams>();
		    // Station exams flagged IsAutoAppoint are left out.
		    result.UnionWith(RbdStationsExams.FindAllByOY(exportObjectId.Id).Where(c=>!c.IsAutoAppoint));
			
			return result.Distinct().ToArray();
		}

        /// <summary> Конкретные ППЭ-штаты </summary>
        public override RbdStationWorkerOnExam[] GetStationWorkerOnExam(IExportObjectId exportObjectId)
        {
            return new RbdStationWorkerOnExam[0];
        }

        public override AuditoriumBunchDto[] GetAuditoriumBunch(IExportObjectId exportObjectId, IEnumerable<int> examIds)
        {
            return new AuditoriumBunchDto[0];
        }

        public override AuditoriumInBunchDto[] GetAuditoriumInBunch(IExportObjectId exportObjectId, IEnumerable<int> examIds)
        {
            return new AuditoriumInBunchDto[0];
        }

        public override RbdStationExamAuditory[] GetStationExamAuditory(IExportObjectId exportObjectId)
        {
            return new RbdStationExamAuditory[0];
        }

        public override CurrentRegionAddressDto[] GetCurrentRegionAddress(IExportObjectId exportObjectId)
        {
            // Addresses are filtered by the region of the current Key, not by the school.
            return RbdCurrentRegionAddress.FindAll(Restrictions.Eq("CurrentRegion.Id", Key.Region)).ToDto();
        }


        public override List<CertificateKeysDto> GetCertificateKeys(IExportObjectId exportObjectId, ICollection<Guid> certificateIds)
        {
            // Certificate keys come from the ids passed in; the school id plays no part in the
            // lookup.
            return CertificateKeysRepo.FindAllDto(certificateIds);
        }

        public override CodeRangesDto[] GetCodeRanges(IExportObjectId exportObjectId, IEnumerable<SchoolsDto> schools)
        {
            // Asks a service built from the current Key for this school's code range.
            try
            {
                ICodeRangeOpusBlanksService opusService = CodeRangeServiceFactory.Create(Key);


                return opusService.GetRangeForSchool(exportObjectId.Id).ToDto();
            }
            catch (Exception ex)
            {
                // Any failure is logged with the school id and the exception message and an empty
                // array is returned, so the error does not propagate to the caller.
                string text = string.Format("[Экспорт] Ошибка при выделении диапазона для ОО (ID=[{0}]). {1}",
                                            exportObjectId.Id, ex.Message);
                Logger.GetLogger().Error(text);
            }

            return new CodeRangesDto[0];
        }

	}
}
