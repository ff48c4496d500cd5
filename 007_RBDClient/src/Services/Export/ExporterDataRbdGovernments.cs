/*
 * Supplies the export data for one government (МСУ) object. Each override takes the object's Id
 * from IExportObjectId, queries the ActiveRecord/NHibernate entities linked to it and returns
 * entities or DTOs. Several results depend on flags read from the inherited Key, such as IsSchool,
 * IsValnoren and IsVoiceSeating(). The *ExportMatrixIds methods start from every Id on the server
 * and flag each one as exportable if it is in the caller's exportedIds, and as "mine" if it
 * belongs to this government. Results are gathered in HashSets, so duplicates are dropped
 * according to each element type's equality.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using TORNETOR.Client.Dto;
using NHibernate.Criterion;
using RBD.Client.BL;
using RBD.Client.Domain;
using RBD.Client.Extensions;
using RBD.Client.Services.CodeRanges;
using RBD.Common.Enums;
using TORNETOR.Client.Dto.Extensions;

namespace RBD.Client.Services.Export
{
	/// <summary>Проставление данных для экспорта - модуль Гос по ЕГЭ</summary>
	public class ExporterDataRbdGovernments : ExporterAbstractDataProvider
	{
		/// <summary>Конструктор</summary>
		#region ExporterDataAoGovernments
		public ExporterDataRbdGovernments(ExportDataType exportType)
			: base(exportType){}
		#endregion

		/// <summary>Создание обработчика данных для проставления экспортной разметки</summary>
		#region Create
		public static ExporterAbstractDataProvider Create(ExportDataType exportType, bool sectionByArea)
		{
			// The factory chooses the implementation: sectionByArea selects the
			// ExporterDataRbdGovernmentsArea variant, and any other value selects this class.
			return sectionByArea ? new ExporterDataRbdGovernmentsArea(exportType) : new ExporterDataRbdGovernments(exportType);
		}
		#endregion

		#region GetDataItemsKeys(IEnumerable<IExportObjectId> dataItems)
		/// <summary>
		/// Builds one KeyCode per government found among the given Ids, keyed by that government's
		/// Id.
		/// </summary>
		public override Dictionary<Guid, KeyCode> GetDataItemsKeys(IEnumerable<IExportObjectId> dataItems)
		{
			// Dictionary.Add throws on a duplicate key, so this relies on the query returning each
			// government at most once.
			var keys = new Dictionary<Guid, KeyCode>();

			var ids = dataItems.Select(x => x.Id).ToArray();

			// All requested governments are loaded in one IN query on the primary key. Ids with no
			// matching row get no entry in the result.
			var governments = RbdGovernments.FindAll(Restrictions.In(Projections.Id(), ids));

			foreach (var item in governments)
				keys.Add(item.Id, new KeyCode(item.CurrentRegion.Region, item.CurrentRegion.Id, item.ToKeyDto()) {GiaLicense = Key.GiaLicense});

			return keys;
		}
		#endregion

		/// <summary>
		/// This is the single-item form of GetDataItemsKeys and builds the KeyCode the same way:
		/// region, current-region Id, key DTO and the GiaLicense copied from Key.
		/// </summary>
		public override KeyCode GetDataItemKey(IExportObjectId exportObjectId)
		{
			var government = RbdGovernments.Find(exportObjectId.Id);

			return new KeyCode(government.CurrentRegion.Region, government.CurrentRegion.Id, government.ToKeyDto()) {GiaLicense = Key.GiaLicense};
		}

		#region GetCurrentRegionAddress
		/// <summary>
		/// School keys receive an empty array. Other keys receive every address of the current
		/// region whose Id equals Key.Region.
		/// </summary>
		public override CurrentRegionAddressDto[] GetCurrentRegionAddress(IExportObjectId exportObjectId)
		{
			if (Key.IsSchool)
			{
				//	Школе его получать не нужно
				return new CurrentRegionAddressDto[0];
			}
			else
			{
				return
					RbdCurrentRegionAddress.FindAll(Restrictions.Eq("CurrentRegion.Id", Key.Region))
					                       .ToDto();
			}
		}
		#endregion

		#region GetAuditoriumsSubjects
		/// <summary>Аудитории привязанные к ППЭ</summary>
		public override AuditoriumsSubjectsDto[] GetAuditoriumsSubjects(IExportObjectId exportObjectId)
		{
			// The join runs from subject to auditorium to station, and the Government.Id
			// restriction applies to the station. The result is the subjects of auditoriums
			// located at this government's stations.
			var join = 
				DetachedCriteria.For<RbdAuditoriumsSubjects>()
				.CreateCriteria("Auditorium")
				.CreateCriteria("Station")
				.Add(Restrictions.Eq("Government.Id", exportObjectId.Id));

			return RbdAuditoriumsSubjects.FindAll(join).ToDto();
		}
		#endregion

		#region GetExperts
		/// <summary>
		/// Experts are collected in two passes. The first takes experts whose school belongs to the
		/// government, and the second takes experts linked to the government directly. The union
		/// removes anyone found by both.
		/// </summary>
		public override ExpertsDto[] GetExperts(IExportObjectId exportObjectId)
		{
			var experts = new HashSet<ExpertsDto>();
			var join =
				DetachedCriteria.For<RbdExperts>("this")
					.CreateCriteria("School")
					.Add(Restrictions.Eq("Government.Id", exportObjectId.Id));
			experts.UnionWith(RbdExperts.FindAll(join).ToDto());


			join = DetachedCriteria.For<RbdExperts>("this")
					.Add(Restrictions.Eq("Government.Id", exportObjectId.Id));

			experts.UnionWith(RbdExperts.FindAll(join).ToDto());

			return experts.ToArray();
		}
		#endregion

		#region GetExpertsExportMatrixIds
		/// <summary>Выбираются все записи с сервера + вставляются не переданные этой выгрузкой (например, добавленные классическим клиентом на другой машине)</summary> 
		public override RBD.Client.Common.Entity.IdentityItem[] GetExpertsExportMatrixIds(IExportObjectId exportObjectId, HashSet<Guid> exportedIds)
		{
			// The set starts with every expert Id on the server, so experts not produced by
			// GetExperts still appear, just without IsMine.
			var experts = new HashSet<RBD.Client.Common.Entity.IdentityItem>();

			experts.UnionWith(RbdExperts.GetAllIds().Select(c => new RBD.Client.Common.Entity.IdentityItem { DtoId = c }));

			var myExperts = new HashSet<Guid>();
			// "Mine" is the full GetExperts result, which covers both school-linked and directly
			// linked experts. Example: with server Ids {A,B,C}, exportedIds {A} and mine {B}, A is
			// exportable, B is mine, and C has neither flag.
			myExperts.UnionWith(GetExperts(exportObjectId).Select(c => c.DtoID));

			foreach (var c in experts.Where(c => exportedIds.Contains(c.DtoId)))
				c.IsExportable = true;

			foreach (var c in experts.Where(c => myExperts.Contains(c.DtoId)))
				c.IsMine = true;

			return experts.ToArray();
		}
		#endregion

		#region GetGovernmentItem
		/// <summary>Данные по ГЭК</summary>
		public override GovernmentsDto[] GetGovernmentItem(IExportObjectId exportObjectId)
		{
			var governmentItems = new HashSet<GovernmentsDto>();

			// The government is wrapped in a single-element set, so the result always has exactly
			// one element when Find returns the entity.
			governmentItems.UnionWith(new[] { RbdGovernments.Find(exportObjectId.Id).ToDto()});

			return governmentItems.ToArray();
		}
		#endregion

		#region GetParticipants
		public override ParticipantsDto[] GetParticipants(IExportObjectId exportObjectId)
		{
			var participants = new HashSet<ParticipantsDto>();
			
			// Participants found by FindAllByMOYO are always included. The extra sources below are
			// added only for non-school keys.
			participants.UnionWith(RbdParticipants.FindAllByMOYO(exportObjectId.Id).ToDto());
			if (!Key.IsSchool)//экспорт для школы присоединенных к ОО участников не делает
			{
				participants.UnionWith(RbdParticipants.FindAllLinkedBySchoolParticipantsByMOYO(exportObjectId.Id).ToDto());
				// Duplicate handling runs after the linked participants are merged, and before the
				// referral query adds its participants. The set is passed by ref, so the method
				// may replace it.
				FillDuplicates(ref participants);

				// найти всех подведомственных участников на экзамене МСУ не делающих экспорт
				const string hql =
					@"select pe.Participant
						FROM RbdParticipantsExamsOnSchool peosc
                        JOIN peosc.School sc
                        JOIN sc.Government g
                        JOIN peosc.ParticipantExam pe
                        JOIN pe.Participant p
                        JOIN p.SchoolRegistration sr
                        JOIN sr.Government gr
						WHERE g.Id = :government
                            AND gr.Id != :government";

				// The HQL selects participants sitting exams at schools of this government whose
				// registration school belongs to a different government. These are participants
				// sent in from elsewhere.
				var referralQuery = new Castle.ActiveRecord.Queries.SimpleQuery<RbdParticipants>(hql);
				referralQuery.SetParameter("government", exportObjectId.Id);
				// DistinctRootEntity collapses the repeated participant rows produced by the
				// joins.
				referralQuery.SetResultTransformer(NHibernate.Transform.Transformers.DistinctRootEntity);
				participants.UnionWith(referralQuery.Execute().ToDto());
			}
			
			// Only participants with DeleteType below Delete are kept, plus those marked
			// JustEliminated. Other deleted participants are dropped from the export.
			return participants.Distinct().Where(c => c.DeleteType < DeleteType.Delete || c.DeleteType == DeleteType.JustEliminated).ToArray();
		}
		#endregion

		#region GetParticipantsExportMatrixIds
		/// <summary>Выбираются все записи с сервера + вставляются не переданные этой выгрузкой (например, добавленные классическим клиентом на другой машине)</summary> 
		public override RBD.Client.Common.Entity.IdentityItem[] GetParticipantsExportMatrixIds(IExportObjectId exportObjectId, HashSet<Guid> exportedIds)
		{
			// The set starts with all participant Ids on the server, flagged later by exportedIds
			// and ownership.
			var participants = new HashSet<RBD.Client.Common.Entity.IdentityItem>();

			participants.UnionWith(RbdParticipants.GetAllIds().Select(c => new RBD.Client.Common.Entity.IdentityItem { DtoId = c }));

			var mineIds = new HashSet<Guid>();
			// Ownership here comes only from FindAllByMOYO. Linked and referral participants that
			// GetParticipants adds are therefore not marked IsMine.
			mineIds.UnionWith(RbdParticipants.FindAllByMOYO(exportObjectId.Id).Select(c => c.Id));

			foreach (var c in participants.Where(c => exportedIds.Contains(c.DtoId)))
				c.IsExportable = true;

			foreach (var c in participants.Where(c => mineIds.Contains(c.DtoId)))
				c.IsMine = true;

			return participants.ToArray();
		}
		#endregion

		#region GetParticipantProperties
		/// <summary>Вывод свойств участника</summary>
		public override ParticipantPropertiesDto[] GetParticipantProperties(IExportObjectId exportObjectId, HashSet<ParticipantsDto> participants)
		{
			// For school keys, properties are loaded for the given participants and narrowed to
			// the allowedCodes list. Non-school keys use the base implementation unchanged.
			if (Key.IsSchool)
			{
				var allowedCodes = new[] {ParticipantPropopertyType.Alien,
										  ParticipantPropopertyType.Preferential,
									      ParticipantPropopertyType.WithoutProtocol,
									      ParticipantPropopertyType.WithoutRC,
									      ParticipantPropopertyType.ApellationMoved,
									      ParticipantPropopertyType.ParticipantNotAppear,
									      ParticipantPropopertyType.PlaceChanged,
										  ParticipantPropopertyType.PreferentialRegistrator};

				// The property filter runs in memory after loading, using allowedCodes.Contains.
				return RbdParticipantProperties.FindHugeByParticipants(participants)
					.Where(x => allowedCodes.Contains(x.Property))
					.ToArray();
			}
			else
			{
				return base.GetParticipantProperties(exportObjectId, participants);
			}
		}
		#endregion

		#region GetParticipantsExamsHistory
		/// <summary>История подведомственного участника МСУ (перерегистрация)</summary>
		public override ParticipantsExamsHistoryDto[] GetParticipantsExamsHistory(IExportObjectId exportObjectId, HashSet<ParticipantsDto> participants)
		{
			// History is looked up by the participants' DTO Ids. Only ChangePointAgain actions are
			// returned.
			var participantsId = participants.Select(c => c.DtoID).ToArray();

			return RbdParticipantsExamsHistory.FindDtoAllByParticipants(participantsId).Where(c => c.ActionType == PEActionType.ChangePointAgain).ToArray();
		}
		#endregion

		#region GetSchoolItems
		public override SchoolsDto[] GetSchoolItems(IExportObjectId exportObjectId)
		{
			// Only schools whose Government.Id equals the exported object's Id are included.
			var schools = RbdSchools.FindAll(Restrictions.Eq("Government.Id", exportObjectId.Id)).ToDto();

			return schools.Distinct().ToArray();
		}
		#endregion

		#region GetSchoolsExportMatrixIds
		/// <summary>Выбираются все записи с сервера + вставляются не переданные этой выгрузкой (например, добавленные классическим клиентом на другой машине)</summary> 
		public override RBD.Client.Common.Entity.IdentityItem[] GetSchoolsExportMatrixIds(IExportObjectId exportObjectId, HashSet<Guid> exportedIds)
		{
			// All school Ids on the server are listed. IsMine uses the same school set that
			// GetSchoolItems exports.
			var schools = new HashSet<RBD.Client.Common.Entity.IdentityItem>();

			schools.UnionWith(RbdSchools.GetAllIds().Select(c => new RBD.Client.Common.Entity.IdentityItem { DtoId = c }));

			var mineIds = new HashSet<Guid>();
			mineIds.UnionWith(GetSchoolItems(exportObjectId).Select(c => c.DtoID));

			foreach (var c in schools.Where(c => exportedIds.Contains(c.DtoId)))
				c.IsExportable = true;

			foreach (var c in schools.Where(c => mineIds.Contains(c.DtoId)))
				c.IsMine = true;

			return schools.ToArray();
		}
		#endregion

		#region GetAreas
		/// <summary>округа для отправки</summary>
		public override AreasDto[] GetAreas(IExportObjectId exportObjectId)
		{
			// Areas are not filtered by government. Every area is exported.
			return RbdAreas.FindAll().ToDto().Distinct().ToArray();
		}
		#endregion

		#region GetStations
		/// <summary>
		/// Stations come from two sources: the government's own stations, and stations where
		/// workers of those stations also work. Both sources exclude JustEliminated stations.
		/// </summary>
		public override RbdStations[] GetStations(IExportObjectId exportObjectId, bool exportPlanning)
		{
			var stations = new HashSet<RbdStations>();

			var stationsItems = RbdStations.FindAll(Restrictions.Eq("Government.Id", exportObjectId.Id), Restrictions.Not(Restrictions.Eq("DeleteType", DeleteType.JustEliminated)));
			stations.UnionWith(stationsItems);


			//ППЭ работников МСУ на других ППЭ
			var join = DetachedCriteria.For<RbdStations>("this")
				.Add(Restrictions.Not(Restrictions.Eq("DeleteType", DeleteType.JustEliminated)))
					.CreateCriteria("StationWorkerOnStation", "StationWorkerOnStation")
						.CreateCriteria("StationWorker")
							.CreateCriteria("StationWorkerOnStation", "StationWorkerOnStation_sub")
								.CreateCriteria("Station")
									.Add(Restrictions.Eq("Government.Id", exportObjectId.Id));

			// Without planning export, both worker-station links on the join path must have
			// WorkerType.Member. With planning export, every worker type is included.
			if (!exportPlanning)
			{
				// The aliases let the restriction attach to each link level. The outer alias is
				// the candidate station's link, and the _sub alias is the link to the government's
				// station.
				join.GetCriteriaByAlias("StationWorkerOnStation").Add(Restrictions.Eq("WorkerType", WorkerType.Member));
				join.GetCriteriaByAlias("StationWorkerOnStation_sub").Add(Restrictions.Eq("WorkerType", WorkerType.Member));
			}

			stations.UnionWith(RbdStations.FindAll(join));

			return stations.Distinct().ToArray();
		}
		#endregion

		#region GetStationsExportMatrixIds
		/// <summary>Выбираются все записи с сервера + вставляются не переданные этой выгрузкой (например, добавленные классическим клиентом на другой машине)</summary> 
		public override RBD.Client.Common.Entity.IdentityItem[] GetStationsExportMatrixIds(IExportObjectId exportObjectId, HashSet<Guid> exportedIds)
		{
			var stations = new HashSet<RBD.Client.Common.Entity.IdentityItem>();

			// All station Ids on the server are listed.
			stations.UnionWith(RbdStations.GetAllIds().Select(c => new RBD.Client.Common.Entity.IdentityItem { DtoId = c }));

			var mineIds = new HashSet<Guid>();
			// Ownership is decided by Government.Id alone, with no DeleteType filter. A
			// JustEliminated station can therefore be marked IsMine even though GetStations leaves
			// it out.
			mineIds.UnionWith(RbdStations.FindAll(Restrictions.Eq("Government.Id", exportObjectId.Id)).Select(c => c.Id));

			foreach (var c in stations.Where(c => exportedIds.Contains(c.DtoId)))
				c.IsExportable = true;

			foreach (var c in stations.Where(c => mineIds.Contains(c.DtoId)))
				c.IsMine = true;

			return stations.ToArray();
		}
		#endregion

		#region GetRbdStationWorkers
		/// <summary>Работники ППЭ для отправки</summary>
		public override RbdStationWorkers[] GetRbdStationWorkers(IExportObjectId exportObjectId, bool exportPlanning)
		{
			// Collects the workers registered to this government, then adds workers assigned to
			// its stations.
			var stationWorkersItems = new HashSet<RbdStationWorkers>();

			var stations = RbdStationWorkers.FindAll(Restrictions.Eq("Government.Id", exportObjectId.Id));
			stationWorkersItems.UnionWith(stations);

			// работники ППЭ МСУ на других ППЭ
			var join = DetachedCriteria.For<RbdStationWorkers>("this")
				.CreateCriteria("StationWorkerOnStation", "StationWorkerOnStation")
				.CreateCriteria("Station")					
				.Add(Restrictions.Eq("Government.Id", exportObjectId.Id))
				.GetCriteriaByAlias("StationWorkerOnStation");

			// Without planning export, only assignments with WorkerType.Member count. Workers
			// registered to the government are kept whatever their type.
			if (!exportPlanning) join.Add(Restrictions.Eq("WorkerType", WorkerType.Member));

			stationWorkersItems.UnionWith(RbdStationWorkers.FindAll(join));
			
			return stationWorkersItems.Distinct().ToArray();
		}
		#endregion

		#region GetRbdStationWorkersExportMatrixIds
		/// <summary>Выбираются все записи с сервера + вставляются не переданные этой выгрузкой (например, добавленные классическим клиентом на другой машине)</summary> 
		public override RBD.Client.Common.Entity.IdentityItem[] GetStationWorkersExportMatrixIds(IExportObjectId exportObjectId, HashSet<Guid> exportedIds)
		{
			var stationWorkers = new HashSet<RBD.Client.Common.Entity.IdentityItem>();

			// All station worker Ids on the server are listed. IsMine marks workers whose
			// Government.Id matches, not workers who are only assigned to this government's
			// stations.
			stationWorkers.UnionWith(RbdStationWorkers.GetAllIds().Select(c => new RBD.Client.Common.Entity.IdentityItem { DtoId = c }));

			var mineIds = new HashSet<Guid>();
			mineIds.UnionWith(RbdStationWorkers.FindAll(Restrictions.Eq("Government.Id", exportObjectId.Id)).Select(c => c.Id));

			foreach (var c in stationWorkers.Where(c => exportedIds.Contains(c.DtoId)))
				c.IsExportable = true;

			foreach (var c in stationWorkers.Where(c => mineIds.Contains(c.DtoId)))
				c.IsMine = true;

			return stationWorkers.ToArray();
		}
		#endregion

		#region GetPCenters
		/// <summary>Пункты Распределения по округам/регионам</summary>
		public override PCentersDto[] GetPCenters(IExportObjectId exportObjectId)
		{
			// Distribution centres are exported in full, without any government filter.
			return RbdPCenters.FindAll().ToDto().Distinct().ToArray();
		}
		#endregion

		#region GetAuditoriums
		public override AuditoriumsDto[] GetAuditoriums(IExportObjectId exportObjectId)
		{
			var auditoriumsItems = new HashSet<AuditoriumsDto>();

			// The inner join on Government drops auditoriums whose station has no government. The
			// Id restriction keeps those belonging to this government.
			var join = DetachedCriteria.For<RbdAuditoriums>("this")
				.CreateCriteria("Station")
				.CreateCriteria("Government", NHibernate.SqlCommand.JoinType.InnerJoin)
				.Add(Restrictions.Eq("Id", exportObjectId.Id));

			auditoriumsItems.UnionWith(RbdAuditoriums.FindAll(join).ToDto());

			return auditoriumsItems.Distinct().ToArray();
		}
		#endregion

		#region GetParticipantsExamsOnStation
		public override RbdParticipantsExamsOnStation[] GetParticipantsExamsOnStation(IExportObjectId exportObjectId)
		{
			// Placements are merged from three queries: own to own, own to other and other to own.
			// This covers participants crossing the government boundary in either direction.
			var participantsExamsOnStation = new HashSet<RbdParticipantsExamsOnStation>();

			participantsExamsOnStation.UnionWith(RbdParticipantsExamsOnStation.FindMyToMy(exportObjectId.Id));
			participantsExamsOnStation.UnionWith(RbdParticipantsExamsOnStation.FindMyToNotMy(exportObjectId.Id));
			participantsExamsOnStation.UnionWith(RbdParticipantsExamsOnStation.FindNotMyToMy(exportObjectId.Id));

			// A placement is dropped if its participant has a ParticipantDouble set or a
			// DeleteType at or above Delete.
			return participantsExamsOnStation.Distinct().Where(c => c.ParticipantExam.Participant.ParticipantDouble == null && c.ParticipantExam.Participant.DeleteType < DeleteType.Delete).ToArray();
		}
		#endregion

		#region GetStationExamAuditory
		public override RbdStationExamAuditory[] GetStationExamAuditory(IExportObjectId exportObjectId)
		{
			// Exam auditoriums are taken as FindAllByMOYO returns them, with duplicates removed.
			var stationsExams = new HashSet<RbdStationExamAuditory>();
			stationsExams.UnionWith(RbdStationExamAuditory.FindAllByMOYO(exportObjectId.Id));
			return stationsExams.Distinct().ToArray();
		}
		#endregion

		#region GetStationsExams
		/// <summary>Аудитории экзаменов на ППЭ</summary>
		public override RbdStationsExams[] GetStationsExams(IExportObjectId exportObjectId)
		{
			// Station exams are loaded by government through FindAllByMOYO and de-duplicated.
			var result = new HashSet<RbdStationsExams>();
			var dtos = RbdStationsExams.FindAllByMOYO(exportObjectId.Id);
			result.UnionWith(dtos);
			return result.Distinct().ToArray();
		}
		#endregion

		#region GetRbdStationWorkerOnExam
		public override RbdStationWorkerOnExam[] GetStationWorkerOnExam(IExportObjectId exportObjectId)
		{
			// As with station placements, worker-on-exam links are merged from own-to-own,
			// own-to-other and other-to-own queries.
			var stationWorkerOnExam = new HashSet<RbdStationWorkerOnExam>();

			stationWorkerOnExam.UnionWith(RbdStationWorkerOnExam.FindMyToMy(exportObjectId.Id));
			stationWorkerOnExam.UnionWith(RbdStationWorkerOnExam.FindMyToNotMy(exportObjectId.Id));
			stationWorkerOnExam.UnionWith(RbdStationWorkerOnExam.FindNotMyToMy(exportObjectId.Id));

			return stationWorkerOnExam.Distinct().ToArray();
		}
		#endregion

		#region GetAuditoriumBunch
		/// <summary>Получить Аудитории в узле (привязка объекта ППЭ мест проведений экзаменов)</summary>
		public override AuditoriumBunchDto[] GetAuditoriumBunch(IExportObjectId exportObjectId, IEnumerable<int> examIds)
		{
			// Bunches are exported only for non-school keys with IsVoiceSeating() true. Every
			// other key gets an empty array.
			if (Key.IsSchool || !Key.IsVoiceSeating())
			{
				return new AuditoriumBunchDto[0];
			}
			else
			{
				// The exam Ids are turned into exam dates, and the query filters on this
				// government plus those dates.
				var examDates = DatExams.FindAll(examIds.ToArray()).Select(x => x.ExamDate).ToArray();
				return Domain.DtoQueries.AuditoriumBunchDtoQuery.FindDtoAllByGovernments(new[] { exportObjectId.Id}, examDates).ToArray();
			}
		}
		#endregion

		#region GetAuditoriumInBunch
		/// <summary>Получить Аудитории внутри Бункера</summary>
		public override AuditoriumInBunchDto[] GetAuditoriumInBunch(IExportObjectId exportObjectId, IEnumerable<int> examIds)
		{
			// The same gating as GetAuditoriumBunch applies: school keys and keys without voice
			// seating get nothing.
			if (Key.IsSchool || !Key.IsVoiceSeating())
			{
				return new AuditoriumInBunchDto[0];
			}
			else
			{
				var examDates = DatExams.FindAll(examIds.ToArray()).Select(x => x.ExamDate).ToArray();
				return Domain.DtoQueries.AuditoriumInBunchDtoQuery.FindDtoAllByGovernments(new[] { exportObjectId.Id}, examDates).ToArray();
			}
		}
		#endregion


		#region GetStationWorkerOnStation
		/// <summary>Назначения работников на ППЭ</summary>
		public override StationWorkerOnStationDto[] GetStationWorkerOnStation(IExportObjectId exportObjectId)
		{
			// Worker assignments come from three DTO queries covering both directions across the
			// government boundary. Duplicates are dropped only according to
			// StationWorkerOnStationDto equality.
			var stationWorkerOnStation = new HashSet<StationWorkerOnStationDto>();

			stationWorkerOnStation.UnionWith(RbdStationWorkerOnStation.FindDtoMyToMy(exportObjectId.Id));
			stationWorkerOnStation.UnionWith(RbdStationWorkerOnStation.FindDtoMyToNotMy(exportObjectId.Id));
			stationWorkerOnStation.UnionWith(RbdStationWorkerOnStation.FindDtoNotMyToMy(exportObjectId.Id));

			return stationWorkerOnStation.ToArray();
		}
		#endregion

		#region GetParticipantsExamPlacesOnStation
		/// <summary>Рассадка участников ППЭ</summary>
		public override ParticipantsExamPlacesOnStationDto[] GetParticipantsExamPlacesOnStation(IExportObjectId exportObjectId)
		{
			// Для экспорта в ГЭК рассадка участников в ППЭ не нужна
			return new ParticipantsExamPlacesOnStationDto[] { };
		}
		#endregion


		#region GetCertificateKeys
		/// <summary>
		/// Certificate keys are sent only for an Valnoren key. Any other key gets an empty list.
		/// </summary>
		public override List<CertificateKeysDto> GetCertificateKeys(IExportObjectId exportObjectId, ICollection<Guid> certificateIds)
		{
			// The repository is queried with the caller's certificate Ids only for a Valnoren key.
			return Key.IsValnoren
				?
					Domain.CertificateKeys.CertificateKeysRepo.FindAllDto(certificateIds)
				:
					new List<CertificateKeysDto>();
		}
		#endregion

		#region GetCodeRanges
		/// <summary>Получить диапазоны - МСУ и ОО</summary>
		public override CodeRangesDto[] GetCodeRanges(IExportObjectId exportObjectId, IEnumerable<SchoolsDto> schools)
		{
			// Ranges are produced only for a Valnoren key. The service built from Key supplies the
			// government range and then each school's range.
			if (!Key.IsValnoren)
				return new CodeRangesDto[0];
			else
			{
				var ranges = new List<CodeRangesDto>();
				var blanksService = CodeRangeServiceFactory.Create(Key);

				// A failure while getting the government range is logged and swallowed, so the
				// school ranges are still attempted.
				try
				{
					// экспорт по МСУ
					var governmentRange = blanksService.GetRangesForGovernment(exportObjectId.Id).ToDto();
					ranges.AddRange(governmentRange);
				}
				catch (Exception ex)
				{
					var error = string.Format("[Экспорт] Ошибка при выделении диапазона для МСУ (ID=[{0}]). {1}", exportObjectId.Id, ex.Message);
					Components.Logger.GetLogger().Error(error);
				}

				foreach (var school in schools)
				{
					// Schools of other governments are skipped. Static Equals treats a null
					// Government as no match.
					if (!Equals(school.Government, exportObjectId.Id)) continue;

					// Each school has its own try block, so one failing school is logged and the
					// loop moves on. Example: with three schools, one of another government and
					// one that throws, the result is the government ranges plus one school's
					// ranges.
					try
					{
						// экспорт по ОО
						var schoolRange = blanksService.GetRangeForSchool(school.DtoID).ToDto();
						ranges.AddRange(schoolRange);
					}
					catch (Exception ex)
					{
						var error = string.Format("[Экспорт] Ошибка при выделении диапазона для ОО (ID=[{0}]). {1}", school.DtoID, ex.Message);
						Components.Logger.GetLogger().Error(error);
					}
				}

				return ranges.ToArray();
			}
		}
		#endregion
	}
}
