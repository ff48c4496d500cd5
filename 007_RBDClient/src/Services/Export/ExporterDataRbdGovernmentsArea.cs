/*
 * Narrows the government-level exporter to a set of areas: each override gathers the records for
 * one export section whose government matches exportObjectId.Id and, for most sections, whose area
 * is in exportObjectId.AreaIds. Data methods run one or more NHibernate criteria or entity finder
 * queries and union the results into a HashSet, so a record reached by several paths is returned
 * once. The ...ExportMatrixIds methods list every id of an entity and flag it IsExportable when
 * the caller's exportedIds hold it and IsMine when it falls inside this scope. Areas and PCenters
 * are returned in full, and the bunch sections are empty for a school key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;
using NHibernate.Criterion;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.DtoQueries;
using RBD.Client.Extensions;
using RBD.Common.Enums;

namespace RBD.Client.Services.Export
{
	/// <summary>
	/// Overrides the section queries of ExporterDataRbdGovernments so that each one is limited to
	/// the areas listed in the export object.
	/// </summary>
	public class ExporterDataRbdGovernmentsArea : ExporterDataRbdGovernments
	{
		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="exportType">тип экспорта данных</param>
		public ExporterDataRbdGovernmentsArea(ExportDataType exportType) : base( exportType ) { }
		

		#region GetAuditoriumsSubjects

		/// <summary>
		/// Возвращает аудитории привязанные к субъектам
		/// </summary>
		public override AuditoriumsSubjectsDto[] GetAuditoriumsSubjects( IExportObjectId exportObjectId )
		{
			// CreateCriteria moves the following restrictions onto the auditorium's Station, so
			// the government and area filters test the station, not the subject link.
			DetachedCriteria criteria = DetachedCriteria.For<RbdAuditoriumsSubjects>()
				.CreateCriteria( "Auditorium" )
				.CreateCriteria( "Station" )
				.Add( Restrictions.Eq( "Government.Id", exportObjectId.Id ) )
				.Add( Restrictions.In( "Area.Id", exportObjectId.AreaIds ) );

			return ( RbdAuditoriumsSubjects.FindAll( criteria ) ).ToDto( );
		}

		#endregion

		#region GetExperts

		/// <summary>
		/// Возвращает экспертов. Если с ОУ, привязанным к эксперту, установлена область
		/// проведения, являющаяся экспортируемой, то эксперт попадает в экспортируемые,
		/// преподаватели этих ОУ;
		/// Дополнительно отправляются преподаватели с областью области проведения экзаменов
		/// </summary>
		public override ExpertsDto[] GetExperts( IExportObjectId exportObjectId )
		{
			// Collects experts from two queries; the set relies on ExpertsDto equality to keep an
			// expert found by both only once.
			HashSet<ExpertsDto> hash = new HashSet<ExpertsDto>( );

			// The restrictions follow CreateCriteria("School"), so this pass matches experts whose
			// school has the government and an area in scope.
			DetachedCriteria criteria = DetachedCriteria.For<RbdExperts>( "this" )
				.CreateCriteria( "School" )
				.Add( Restrictions.Eq( "Government.Id", exportObjectId.Id ) )
				.Add( Restrictions.In( "Area.Id", exportObjectId.AreaIds ) );

			hash.UnionWith( ( RbdExperts.FindAll( criteria ) ).ToDto( ) );

			// Second pass takes every expert whose own Government matches, with no area filter, so
			// it can add experts whose school is outside the areas or who have no school.
			criteria = DetachedCriteria.For<RbdExperts>( "this" )
				.Add( Restrictions.Eq( "Government.Id", exportObjectId.Id ) );

			hash.UnionWith( ( RbdExperts.FindAll( criteria ) ).ToDto( ) );

			return hash.ToArray( );
		}

		#endregion

		#region GetParticipants

		public override ParticipantsDto[] GetParticipants( IExportObjectId exportObjectId )
		{
			HashSet<ParticipantsDto> hash = new HashSet<ParticipantsDto> ( );

			Guid govId = exportObjectId.Id;
			List<Guid> areasIds = exportObjectId.AreaIds;

			//участтники выгружаемых ОУ и дубликаты участников выгруженных ОУ
			hash.UnionWith ( RbdParticipants.FindAllByMOYO( govId, areasIds ).ToDto ( ) );

			//участтники привязанных субъектов выгружаемых ОУ и дубликаты участников привязанных субъектов выгруженных ОУ
			if (!Key.IsSchool)
			{
				// Linked participants are added and FillDuplicates is run only when Key.IsSchool
				// is false; FillDuplicates gets the set by ref, so it may change or replace it
				// before the filter below.
				hash.UnionWith ( RbdParticipants.FindAllLinkedBySchoolParticipantsByMOYO( govId, areasIds ).ToDto ( ) );
				FillDuplicates ( ref hash );
			}

			// Keeps rows whose DeleteType orders before Delete plus those marked JustEliminated;
			// every other deleted state is dropped. Distinct applies the same equality the set
			// already used.
			return hash.Distinct().Where(c => c.DeleteType < DeleteType.Delete || c.DeleteType == DeleteType.JustEliminated).ToArray();
		}

		#endregion

		#region GetParticipantsExportMatrixIds

		public override IdentityItem[] GetParticipantsExportMatrixIds( IExportObjectId exportObjectId,
			HashSet<Guid> exportedIds )
		{
			HashSet<IdentityItem> hash = new HashSet<IdentityItem>( );

			// Starts from every participant id in the database, so the matrix also covers records
			// outside this scope.
			hash.UnionWith( RbdParticipants.GetAllIds( ).Select( c => new IdentityItem { DtoId = c } ) );

			HashSet<Guid> mineIds = new HashSet<Guid>( );

			var areasIds = exportObjectId.AreaIds;

			mineIds.UnionWith( RbdParticipants.FindAllByMOYO( exportObjectId.Id, areasIds ).Select( c => c.Id ) );

			// Example: all ids {A, B, C}, exportedIds {B}, mineIds {B, C} gives A unflagged, B
			// exportable and mine, C mine only.
			foreach ( IdentityItem item in hash.Where( c => exportedIds.Contains( c.DtoId ) ) )
			{
				item.IsExportable = true;
			}

			foreach ( IdentityItem item in hash.Where( c => mineIds.Contains( c.DtoId ) ) )
			{
				item.IsMine = true;
			}

			return hash.ToArray();
		}

		#endregion

		#region GetParticipantsExamsHistory

		public override ParticipantsExamsHistoryDto[] GetParticipantsExamsHistory( IExportObjectId exportObjectId,
			HashSet<ParticipantsDto> participants )
		{
			// Only the ids of the caller's participants are used, and history rows are kept only
			// when ActionType is Present.
			Guid[] participantIds = participants.Select( c => c.DtoID ).ToArray();
		
			return RbdParticipantsExamsHistory
				.FindDtoAllByParticipants( participantIds )
				.Where( c => c.ActionType == PEActionType.Present ).ToArray();
		}

		#endregion

		#region GetSchoolItems

		public override SchoolsDto[] GetSchoolItems( IExportObjectId exportObjectId )
		{
			// Both conditions apply to the school itself: same government and an area in AreaIds.
			ICriterion[] criterions = new ICriterion[2];
			criterions[ 0 ] = Restrictions.Eq( "Government.Id", exportObjectId.Id );
			criterions[ 1 ] = Restrictions.In( "Area.Id", exportObjectId.AreaIds );

			SchoolsDto[] schools = RbdSchools.FindAll( criterions ).ToDto();

			return schools.Distinct().ToArray();
		}

		#endregion

		#region GetSchoolsExportMatrixIds

		public override IdentityItem[] GetSchoolsExportMatrixIds( IExportObjectId exportObjectId, HashSet<Guid> exportedIds )
		{
			HashSet<IdentityItem> hash = new HashSet<IdentityItem>( );

			hash.UnionWith( RbdSchools.GetAllIds( ).Select( c => new IdentityItem { DtoId = c } ) );

			HashSet<Guid> mineIds = new HashSet<Guid>( );
			// Mine ids reuse GetSchoolItems, so IsMine marks exactly the schools this exporter
			// sends in the school section.
			mineIds.UnionWith( GetSchoolItems( exportObjectId ).Select( c => c.DtoID ) );

			foreach ( IdentityItem item in hash.Where( c => exportedIds.Contains( c.DtoId ) ) )
			{
				item.IsExportable = true;
			}

			foreach ( IdentityItem item in hash.Where( c => mineIds.Contains( c.DtoId ) ) )
			{
				item.IsMine = true;
			}

			return hash.ToArray();
		}

		#endregion

		#region GetAreas

		public override AreasDto[] GetAreas( IExportObjectId exportObjectId )
		{
			return RbdAreas.FindAll().ToDto().Distinct().ToArray();
		}

		#endregion

		#region GetRbdStations

		public override RbdStations[] GetStations( IExportObjectId exportObjectId, bool exportPlanning )
		{
			var hash = new HashSet<RbdStations>();

			// First path: stations of the government in the listed areas, leaving out those marked
			// DeleteByHand.
			ICriterion[] criterions1 =
			{
				Restrictions.Eq( "Government.Id", exportObjectId.Id ),
				Restrictions.In( "Area.Id", exportObjectId.AreaIds ),
				Restrictions.Not (Restrictions.Eq ( "DeleteType", DeleteType.DeleteByHand ))
			};

			var array = RbdStations.FindAll( criterions1 );

			hash.UnionWith( array );
			
			// Second path walks station, its worker links, the worker, that worker's other links
			// and their station, so a station is added when it shares a worker with a station in
			// scope. The DeleteByHand filter applies to the outer station only.
			var criteria = DetachedCriteria.For<RbdStations>( "this" )
				.Add ( Restrictions.Not( Restrictions.Eq( "DeleteType", DeleteType.DeleteByHand ) ) )
				.CreateCriteria( "StationWorkerOnStation", "StationWorkerOnStation" )
				.CreateCriteria( "StationWorker" )
				.CreateCriteria( "StationWorkerOnStation", "StationWorkerOnStation_sub" )
				.CreateCriteria( "Station" )
				.Add( Restrictions.Eq( "Government.Id", exportObjectId.Id ) )
				.Add( Restrictions.In( "Area.Id", exportObjectId.AreaIds ) );

			// Without planning, both link aliases must be Member links, so the shared-worker path
			// counts only Member assignments.
			if ( !exportPlanning )
			{
				criteria.GetCriteriaByAlias( "StationWorkerOnStation" ).Add( Restrictions.Eq( "WorkerType", WorkerType.Member ) );
				criteria.GetCriteriaByAlias( "StationWorkerOnStation_sub" ).Add( Restrictions.Eq( "WorkerType", WorkerType.Member ) );
			}

			hash.UnionWith( ( RbdStations.FindAll( criteria ) ) );

			return hash.Distinct().ToArray();
		}

		#endregion

		#region GetRbdStationsExportMatrixIds

		public override IdentityItem[] GetStationsExportMatrixIds( IExportObjectId exportObjectId, HashSet<Guid> exportedIds )
		{
			HashSet<IdentityItem> hash = new HashSet<IdentityItem>( );

			hash.UnionWith( RbdStations.GetAllIds( ).Select( c => new IdentityItem { DtoId = c } ) );

			HashSet<Guid> mineIds = new HashSet<Guid>( );

			// Unlike GetStations, there is no DeleteType filter here, so a station deleted by hand
			// inside the scope is still flagged IsMine.
			ICriterion[] criterions1 =
			{
				Restrictions.Eq( "Government.Id", exportObjectId.Id ),
				Restrictions.In( "Area.Id", exportObjectId.AreaIds )
			};

			List<RbdStations> array = RbdStations.FindAll( criterions1 ).ToList( );

			mineIds.UnionWith( array.Select( c => c.Id ) );

			foreach ( IdentityItem item in hash.Where( c => exportedIds.Contains( c.DtoId ) ) )
			{
				item.IsExportable = true;
			}

			foreach ( IdentityItem item in hash.Where( c => mineIds.Contains( c.DtoId ) ) )
			{
				item.IsMine = true;
			}

			return hash.ToArray();
		}

		#endregion

		#region GetRbdStationWorkers

		public override RbdStationWorkers[] GetRbdStationWorkers( IExportObjectId exportObjectId, bool exportPlanning )
		{
			HashSet<RbdStationWorkers> hash = new HashSet<RbdStationWorkers>( );

			ICriterion[] criterions1 =
			{
				Restrictions.Eq( "Government.Id", exportObjectId.Id )
			};

			// FindAll with criterions returns object[], hence the Cast before the union.
			object[] array = RbdStationWorkers.FindAll( criterions1 );

			hash.UnionWith( array.Cast<RbdStationWorkers>( ) );

			// Drops workers whose school lies in an area outside AreaIds; workers with no school
			// stay in the set.
			hash.RemoveWhere( x => x.School != null && !exportObjectId.AreaIds.Contains( x.School.Area.Id ) );

			// GetCriteriaByAlias returns the link sub-criteria, so the optional WorkerType
			// restriction below lands on StationWorkerOnStation while station filters stay on
			// Station.
			var criteria = DetachedCriteria.For<RbdStationWorkers>( "this" )
				.CreateCriteria( "StationWorkerOnStation", "StationWorkerOnStation" )
				.CreateCriteria( "Station" )
				.Add( Restrictions.Eq( "Government.Id", exportObjectId.Id ) )
				.Add( Restrictions.In( "Area.Id", exportObjectId.AreaIds ) )
				.GetCriteriaByAlias( "StationWorkerOnStation" );

			if ( !exportPlanning )
				criteria.Add( Restrictions.Eq( "WorkerType", WorkerType.Member ) );

			// Adds workers linked to any station in scope, even when their own government or
			// school area differs.
			hash.UnionWith( RbdStationWorkers.FindAll( criteria ) );

			return hash.Distinct().ToArray();
		}

		#endregion

		#region GetRbdStationWorkersExportMatrixIds

		public override IdentityItem[] GetStationWorkersExportMatrixIds( IExportObjectId exportObjectId,
			HashSet<Guid> exportedIds )
		{
			HashSet<IdentityItem> hash = new HashSet<IdentityItem>( );

			hash.UnionWith( RbdStationWorkers.GetAllIds( ).Select( c => new IdentityItem { DtoId = c } ) );

			HashSet<Guid> mineIds = new HashSet<Guid>( );

			// GetCriteriaByAlias("this") returns to the worker root so the School join starts from
			// the worker; that join is inner by default, so workers without a school are never
			// flagged IsMine.
			var criteria = DetachedCriteria.For<RbdStationWorkers>( "this" )
				.CreateCriteria( "Government" )
				.Add( Restrictions.Eq( "Id", exportObjectId.Id ) )
				.GetCriteriaByAlias("this")
				.CreateCriteria( "School" )
				.Add( Restrictions.In( "Area.Id", exportObjectId.AreaIds ) );

			var array = RbdStationWorkers.FindAll( criteria ).ToList( );

			mineIds.UnionWith( array.Select( c => c.Id ) );

			foreach ( IdentityItem item in hash.Where( c => exportedIds.Contains( c.DtoId ) ) )
			{
				item.IsExportable = true;
			}

			foreach ( IdentityItem item in hash.Where( c => mineIds.Contains( c.DtoId ) ) )
			{
				item.IsMine = true;
			}

			return hash.ToArray();
		}

		#endregion

		#region GetPCentersQuery

		public override PCentersDto[] GetPCenters( IExportObjectId exportObjectId )
		{
			return RbdPCenters.FindAll( ).ToDto( ).Distinct().ToArray();
		}

		#endregion

		#region GetAuditoriums

		public override AuditoriumsDto[] GetAuditoriums( IExportObjectId exportObjectId )
		{
			var hash = new HashSet<AuditoriumsDto>();

			// Station is filtered by area and, through an explicit inner join, by its Government
			// id, so auditoriums of stations without a government are excluded.
			DetachedCriteria criteria = DetachedCriteria.For<RbdAuditoriums>( "this" )
				.CreateCriteria( "Station" )
				.Add( Restrictions.In( "Area.Id", exportObjectId.AreaIds ) )
				.CreateCriteria( "Government", NHibernate.SqlCommand.JoinType.InnerJoin )
				.Add( Restrictions.Eq( "Id", exportObjectId.Id ) );

			hash.UnionWith( RbdAuditoriums.FindAll( criteria ).ToDto( ) );

			return hash.Distinct().ToArray();
		}

		#endregion

		#region GetParticipantsExamsOnStation

		public override RbdParticipantsExamsOnStation[] GetParticipantsExamsOnStation( IExportObjectId exportObjectId )
		{
			var hash = new HashSet<RbdParticipantsExamsOnStation>();

			// Three finder calls cover links inside the scope and links crossing it in either
			// direction; the set merges any overlap.
			hash.UnionWith( RbdParticipantsExamsOnStation.FindMyToMy( exportObjectId.Id, exportObjectId.AreaIds ) );
			hash.UnionWith( RbdParticipantsExamsOnStation.FindMyToNotMy( exportObjectId.Id, exportObjectId.AreaIds ) );
			hash.UnionWith( RbdParticipantsExamsOnStation.FindNotMyToMy( exportObjectId.Id, exportObjectId.AreaIds ) );

			// Keeps rows whose participant has no ParticipantDouble and whose DeleteType orders
			// before Delete; the JustEliminated exception used in GetParticipants is not applied
			// here.
			return hash
				.Where( c => c.ParticipantExam.Participant.ParticipantDouble == null )
				.Where( c => c.ParticipantExam.Participant.DeleteType < DeleteType.Delete )
				.Distinct().ToArray();
		}

		#endregion

		#region GetStationExamAuditory

		public override RbdStationExamAuditory[] GetStationExamAuditory( IExportObjectId exportObjectId )
		{
			var hash = new HashSet<RbdStationExamAuditory> ( );
			hash.UnionWith( RbdStationExamAuditory.FindAllByMOYO( exportObjectId.Id, exportObjectId.AreaIds ) );

			return hash.Distinct().ToArray ( );
		}

		#endregion

		#region GetStationsExams

		public override RbdStationsExams[] GetStationsExams( IExportObjectId exportObjectId )
		{
			var hash = new HashSet<RbdStationsExams>();
			hash.UnionWith( RbdStationsExams.FindAllByMOYO( exportObjectId.Id, exportObjectId.AreaIds ) );

			return hash.Distinct().ToArray();
		}

		#endregion

		#region GetRbdStationWorkerOnExam

		public override RbdStationWorkerOnExam[] GetStationWorkerOnExam( IExportObjectId exportObjectId )
		{
			var hash = new HashSet<RbdStationWorkerOnExam>();

			// Same three-way split as the participant exam links, for workers assigned to exams.
			hash.UnionWith( RbdStationWorkerOnExam.FindMyToMy( exportObjectId.Id, exportObjectId.AreaIds ) );
			hash.UnionWith( RbdStationWorkerOnExam.FindMyToNotMy( exportObjectId.Id, exportObjectId.AreaIds ) );
			hash.UnionWith( RbdStationWorkerOnExam.FindNotMyToMy( exportObjectId.Id, exportObjectId.AreaIds ) );

			return hash.Distinct().ToArray();
		}

		#endregion

		#region GetRbdStationWorkerOnStation

		public override StationWorkerOnStationDto[] GetStationWorkerOnStation( IExportObjectId exportObjectId )
		{
			var hash = new HashSet<StationWorkerOnStationDto>();

			// These finders return DTOs directly, and the result is not passed through Distinct as
			// in the other sections.
			hash.UnionWith( RbdStationWorkerOnStation.FindDtoMyToMy( exportObjectId.Id, exportObjectId.AreaIds ) );
			hash.UnionWith( RbdStationWorkerOnStation.FindDtoMyToNotMy( exportObjectId.Id, exportObjectId.AreaIds ) );
			hash.UnionWith( RbdStationWorkerOnStation.FindDtoNotMyToMy( exportObjectId.Id, exportObjectId.AreaIds ) );

			return hash.ToArray();
		}

		#endregion

		#region GetRbdParticipantsExamPlacesOnStation

		/// <summary>
		/// This section always exports an empty array.
		/// </summary>
		public override ParticipantsExamPlacesOnStationDto[] GetParticipantsExamPlacesOnStation( IExportObjectId exportObjectId ) { return new ParticipantsExamPlacesOnStationDto[0]; }

		#endregion

		#region GetAuditoriumBunch

		public override AuditoriumBunchDto[] GetAuditoriumBunch( IExportObjectId exportObjectId, IEnumerable<Int32> examIds )
		{
			// A school key gets no bunches.
			if ( Key.IsSchool )
				return new AuditoriumBunchDto[0];

			// Exam ids are turned into exam dates, and bunches are then selected by the listed
			// areas and those dates.
			var examDates = DatExams.FindAll( examIds.ToArray() ).Select( x => x.ExamDate ).ToArray();
			return AuditoriumBunchDtoQuery.FindDtoAllByAreas( exportObjectId.AreaIds.ToArray(), examDates ).ToArray();
		}

		#endregion

		#region GetAuditoriumInBunch

		public override AuditoriumInBunchDto[] GetAuditoriumInBunch( IExportObjectId exportObjectId, IEnumerable<Int32> examIds )
		{
			if ( Key.IsSchool )
				return new AuditoriumInBunchDto[0];

			// Same date lookup as GetAuditoriumBunch, used to pick the auditorium-in-bunch rows
			// for the listed areas.
			var examDates = DatExams.FindAll( examIds.ToArray() ).Select( x => x.ExamDate ).ToArray();
			return AuditoriumInBunchDtoQuery.FindDtoAllAreas( exportObjectId.AreaIds.ToArray(), examDates ).ToArray();
		}

		#endregion
	}
}
