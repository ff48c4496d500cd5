/*
 * Builds the export data set for one government, identified by Key.MOYOId, and optionally narrows
 * it to one school when Key.IsSchool is set, using Key.OYId. Each override reads entities through
 * ActiveRecord or NHibernate queries, applies the school filter where one applies, and removes
 * records whose DeleteType is MarkLikeDouble. It also removes duplicates with Distinct or a
 * HashSet. Every method reads the shared Key from the base class. Several sections always return
 * empty results, and the station-exam sections return nothing for school keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.BL;
using RBD.Client.Common.Entity;
using NHibernate.Criterion;
using Castle.ActiveRecord;
using NHibernate.SqlCommand;
using RBD.Client.Domain;
using RBD.Client.Domain.DtoQueries;
using DtoQueries = RBD.Client.Domain.DtoQueries;
using RBD.Client.Extensions;
using TORNETOR.Client.Dto.Extensions;
using TORNETOR.Client.Dto.Common;
using RBD.Common.Enums;

namespace RBD.Client.Services.Export
{
    /// <summary>   Экспортер данных для РЦОИ. </summary>
    class ExporterDataValnoren : ExporterAbstractDataProvider
    {
        /// <summary>
        /// Only passes exportType to the base class; this class keeps no state of its own.
        /// </summary>
        public ExporterDataValnoren(ExportDataType exportType)
            : base(exportType) { }

        public override Dictionary<Guid, KeyCode> GetDataItemsKeys(IEnumerable<IExportObjectId> dataItems)
        {
            // The result does not depend on dataItems: it always has one entry keyed by
            // Key.Region. Its KeyCode has null government and school keys, so it names only the
            // region, and GiaLicense is copied from Key. Three data items still yield one entry.
            return new Dictionary<Guid, KeyCode>() { { Key.Region, new KeyCode(Key.RegionCode, Key.Region, (GovernmentKeyDto)null, (SchoolKeyDto)null) {GiaLicense = Key.GiaLicense} } };
        }

        public override KeyCode GetDataItemKey(IExportObjectId exportObjectId)
        {
            // Builds the same region-only key as GetDataItemsKeys, whatever exportObjectId is.
            return new KeyCode(Key.RegionCode, Key.Region, (GovernmentKeyDto)null, (SchoolKeyDto)null){GiaLicense = Key.GiaLicense};
        }

        public override AreasDto[] GetAreas(IExportObjectId exportObjectId)
        {
            // This section is exported as an empty array, not null, as are the other sections that
            // return new T[0] below.
            return new AreasDto[0];
        }

        public override ExpertsDto[] GetExperts(IExportObjectId exportObjectId)
        {
            // Experts are not narrowed to the government or the school: FindAll reads every expert
            // row and converts it.
            return RbdExperts.FindAll().ToDto();
        }

        public override IdentityItem[] GetExpertsExportMatrixIds(IExportObjectId exportObjectId, HashSet<Guid> exportedIds)
        {
            return new IdentityItem[0];
        }

        public override GovernmentsDto[] GetGovernmentItem(IExportObjectId exportObjectId)
        {
            var list = new List<GovernmentsDto>();
            // Loads the single government with id MOYOId, so the list holds exactly one element
            // before filtering.
            list.AddRange(new[] { ActiveRecordBase<RbdGovernments>.Find(Key.MOYOId).ToDto() });

            if (Key.IsSchool)
                list = list.Where(c => c.DtoID == Key.MOYOId).ToList();

            return list.Distinct().ToArray();
        }

        public override CurrentRegionAddressDto[] GetCurrentRegionAddress(IExportObjectId exportObjectId)
        {
            return new CurrentRegionAddressDto[0];
        }

        public override ParticipantsDto[] GetParticipants(IExportObjectId exportObjectId)
        {
            var list = new List<ParticipantsDto>();
            // Loads the government's participants and converts them to DTOs, so the filters below
            // work on DTO fields.
            list.AddRange(RbdParticipants.FindAllByMOYO(Key.MOYOId).ToDto());

            if (Key.IsSchool)
                list = list.Where(c => c.SchoolRegistration == Key.OYId).ToList();

            // First drops MarkLikeDouble, then removes duplicates, then keeps DeleteType values
            // numerically below 12. JustEliminated is also kept even if its value is 12 or more;
            // any other value of 12 or more is excluded.
            return list.Where(c => c.DeleteType != DeleteType.MarkLikeDouble).Distinct().Where(c => (int)c.DeleteType < 12 || c.DeleteType == DeleteType.JustEliminated).ToArray();          
            
        }

        public override IdentityItem[] GetParticipantsExportMatrixIds(IExportObjectId exportObjectId, HashSet<Guid> exportedIds)
        {
            return new IdentityItem[0];
        }

        public override ParticipantPropertiesDto[] GetParticipantProperties(IExportObjectId exportObjectId, HashSet<ParticipantsDto> participants)
        {
            // Only these eight property types are exported; every other property of the same
            // participants is dropped.
            var allowedCodes = new[] {
                ParticipantPropopertyType.CancelIsComing,
                ParticipantPropopertyType.Retake,
                ParticipantPropopertyType.CheckPpd,
                ParticipantPropopertyType.LimitedOpportunities,
                ParticipantPropopertyType.HospitalEducation,
                ParticipantPropopertyType.SpecialCondition,
                ParticipantPropopertyType.FileCheckPpd,
                ParticipantPropopertyType.ExternalOosSa
            };

            // Loads the properties of the participants passed by the caller, then filters them in
            // memory against allowedCodes.
            return  RbdParticipantProperties.FindHugeByParticipants(participants).Where(x => allowedCodes.Contains(x.Property)).ToArray();
        }

        public override ParticipantsExamsHistoryDto[] GetParticipantsExamsHistory(IExportObjectId exportObjectId, HashSet<ParticipantsDto> participants) 
        {
            return new ParticipantsExamsHistoryDto[0];
        }

        public override RbdStations[] GetStations(IExportObjectId exportObjectId, bool exportPlanning)
        {
            // The restriction matches stations whose Government.Id equals MOYOId; Distinct removes
            // repeated entity references.
            var stations = ActiveRecordBase<RbdStations>.FindAll(new[] { Restrictions.Eq("Government.Id", Key.MOYOId) }).Distinct().ToArray();
            if (Key.IsSchool)
                stations = stations.Where(c => c.School != null && c.School.Id == Key.OYId).ToArray();

            return stations.Where(c => c.DeleteType != DeleteType.MarkLikeDouble).Distinct().ToArray();
        }

        public override IdentityItem[] GetStationsExportMatrixIds(IExportObjectId exportObjectId, HashSet<Guid> exportedIds)
        {
            return new IdentityItem[0];
        }

        public override RbdStationWorkers[] GetRbdStationWorkers(IExportObjectId exportObjectId, bool exportPlanning)
        {
            var stationsWorkers = new List<RbdStationWorkers>();
            // Loads the government's workers; MarkLikeDouble rows are removed before any school
            // check.
            stationsWorkers.AddRange(ActiveRecordBase<RbdStationWorkers>.FindAll(new[] { Restrictions.Eq("Government.Id", Key.MOYOId)}).Distinct());
            stationsWorkers = stationsWorkers.Where(c => c.DeleteType != DeleteType.MarkLikeDouble).Distinct().ToList();

            // For a school key outside Key.IsGiaDistrib(), the school is loaded by Key.OY.DtoID.
            // If its IsTOM is set, every worker of the government is returned unfiltered. In all
            // other school cases, the filter below applies.
            if (Key.IsSchool && !Key.IsGiaDistrib())
            {
                var govSchool = ActiveRecordBase<RbdSchools>.Find(Key.OY.DtoID);
                if (govSchool.IsTOM)
                    return stationsWorkers.ToArray();
            }

            if (Key.IsSchool)
                return stationsWorkers.Where(c => c.School != null && c.School.Id == Key.OYId).ToArray();
            else
                return stationsWorkers.ToArray();
        }

        public override IdentityItem[] GetStationWorkersExportMatrixIds(IExportObjectId exportObjectId, HashSet<Guid> exportedIds)
        {
            return new IdentityItem[0];
        }

        public override PCentersDto[] GetPCenters(IExportObjectId exportObjectId)
        {
            return new PCentersDto[0];
        }

        public override AuditoriumsDto[] GetAuditoriums(IExportObjectId exportObjectId)
        {
            // CreateCriteria moves into the Station association and then into Government with an
            // inner join. The restriction is added on the Government sub-criteria, so Id means the
            // government's Id.
            DetachedCriteria detachedCriteria = DetachedCriteria
             .For<RbdAuditoriums>("this")
             .CreateCriteria("Station")
             .CreateCriteria("Government", JoinType.InnerJoin)
             .Add(Restrictions.Eq("Id", Key.MOYOId));
            // An empty Order array means the query requests no ordering.
            var auditoriums = ActiveRecordBase<RbdAuditoriums>.FindAll(detachedCriteria, new Order[0]).Distinct().ToArray();
            if (Key.IsSchool)
                auditoriums = auditoriums.Where(c => c.Station.School != null && c.Station.School.Id == Key.OYId).ToArray();
            
            // Here the MarkLikeDouble check is on the auditorium itself, not its station, before
            // conversion to DTOs.
            return auditoriums.Where(c => c.DeleteType != DeleteType.MarkLikeDouble).ToDto().ToArray();
        }

        public override SchoolsDto[] GetSchoolItems(IExportObjectId exportObjectId)
        {
            var list = new List<SchoolsDto>();
            // Schools are converted to DTOs first, so the school filter compares DtoID with OYId.
            list.AddRange(ActiveRecordBase<RbdSchools>.FindAll(new[] { Restrictions.Eq("Government.Id", Key.MOYOId) }).ToDto());

            if (Key.IsSchool)
                list = list.Where(c => c.DtoID == Key.OYId).ToList();
            
            // Duplicates are removed before MarkLikeDouble schools are dropped.
            return list.Distinct().Where(c => c.DeleteType != DeleteType.MarkLikeDouble).ToArray();            
        }

        public override IdentityItem[] GetSchoolsExportMatrixIds(IExportObjectId exportObjectId, HashSet<Guid> exportedIds)
        {
            return new IdentityItem[0];
        }

        public override StationWorkerOnStationDto[] GetStationWorkerOnStation(IExportObjectId exportObjectId)
        {
            var stationWorkerOnStations = new List<RbdStationWorkerOnStation>();
            // Both query results are appended to a List, so a link returned by both appears twice
            // until Distinct at the end.
            stationWorkerOnStations.AddRange(RbdStationWorkerOnStation.FindMyToMy(Key.MOYOId));
            stationWorkerOnStations.AddRange(RbdStationWorkerOnStation.FindMyToNotMy(Key.MOYOId));

            // A link is kept for a school key if either its station or its worker belongs to
            // school OYId.
            if (Key.IsSchool)
                stationWorkerOnStations =
                    stationWorkerOnStations.Where(
                        c => (c.Station.School != null && c.Station.School.Id == Key.OYId) ||
                             (c.StationWorker.School != null && c.StationWorker.School.Id == Key.OYId)).ToList();
            
            // A link is dropped when either its worker or its station is MarkLikeDouble. Naming
            // RBD.Client.Extensions.DtoExtensions explicitly selects that class's ToDto among the
            // imported extension namespaces.
            return RBD.Client.Extensions.DtoExtensions.ToDto(stationWorkerOnStations.Where(c => c.StationWorker.DeleteType != DeleteType.MarkLikeDouble && c.Station.DeleteType != DeleteType.MarkLikeDouble).Distinct().ToArray());
        }

        public override ParticipantsExamPlacesOnStationDto[] GetParticipantsExamPlacesOnStation(IExportObjectId exportObjectId)
        {
            return new ParticipantsExamPlacesOnStationDto[0];
        }

        public override RbdParticipantsExamsOnStation[] GetParticipantsExamsOnStation(IExportObjectId exportObjectId)
        {             
            // School keys get no exam placements; the next three methods follow the same rule.
            if (this.Key.IsSchool)
                return new RbdParticipantsExamsOnStation[0];

            // The HashSet merges both query results, so a row returned by both is kept once under
            // the entity's equality.
            var list = new HashSet<RbdParticipantsExamsOnStation>();

            list.UnionWith(RbdParticipantsExamsOnStation.FindMyToMy(Key.MOYOId));
            list.UnionWith(RbdParticipantsExamsOnStation.FindMyToNotMy(Key.MOYOId));

            // Keeps a row only when its participant has no ParticipantDouble, a DeleteType below
            // 12 and not MarkLikeDouble, and its station is not MarkLikeDouble. Unlike
            // GetParticipants, JustEliminated gets no exception here.
            var result = list.Where(
                c => c.ParticipantExam.Participant.ParticipantDouble == null && 
                (int)c.ParticipantExam.Participant.DeleteType < 12 && 
                c.ParticipantExam.Participant.DeleteType != DeleteType.MarkLikeDouble &&
                c.StationExam.Station.DeleteType != DeleteType.MarkLikeDouble);

            // Rows whose exam has WaveCode 3 are excluded.
            result = result.Where(c => c.StationExam.Exam.WaveCode != 3);

            return result.Distinct().ToArray();
        }

        public override RbdStationExamAuditory[] GetStationExamAuditory(IExportObjectId exportObjectId)
        {
            if (this.Key.IsSchool)
                return new RbdStationExamAuditory[0];

            var list = new HashSet<RbdStationExamAuditory>();

            // Loads the government's auditorium assignments; the filter below checks the station
            // reached through the auditorium.
            list.UnionWith(RbdStationExamAuditory.FindAllByMOYO(Key.MOYOId));

            return list.Where(c => c.Auditorium.Station.DeleteType != DeleteType.MarkLikeDouble).Distinct().ToArray();
        }

        public override RbdStationsExams[] GetStationsExams(IExportObjectId exportObjectId)
        {
            if (this.Key.IsSchool)
                return new RbdStationsExams[0];
            
            var list = new HashSet<RbdStationsExams>();

            // Only the station's DeleteType is checked here.
            list.UnionWith(RbdStationsExams.FindAllByMOYO(Key.MOYOId));

            return list.Where(c => c.Station.DeleteType != DeleteType.MarkLikeDouble).Distinct().ToArray();
        }

        public override RbdStationWorkerOnExam[] GetStationWorkerOnExam(IExportObjectId exportObjectId)
        {
            if (this.Key.IsSchool)
                return new RbdStationWorkerOnExam[0];

            var list = new HashSet<RbdStationWorkerOnExam>();

            // Both query results are merged in the set, and the filter below looks only at the
            // worker's DeleteType.
            list.UnionWith(RbdStationWorkerOnExam.FindMyToMy(Key.MOYOId));
            list.UnionWith(RbdStationWorkerOnExam.FindMyToNotMy(Key.MOYOId));

            return list.Where(c => c.StationWorker.DeleteType != DeleteType.MarkLikeDouble).Distinct().ToArray();
        }

        public override AuditoriumBunchDto[] GetAuditoriumBunch(IExportObjectId exportObjectId, IEnumerable<int> examIds)
        {
            // Bunch data is exported only for non-school keys where Key.IsVoiceSeating() is true.
            if (Key.IsSchool || !Key.IsVoiceSeating())
                return new AuditoriumBunchDto[0];

            // Exam ids become exam dates; two exams on the same day put that date in the array
            // twice.
            var dates = DatExams.FindAll(examIds.ToArray()).Select(x => x.ExamDate).ToArray();

            // The query is limited to this one government and to those dates.
            return DtoQueries.AuditoriumBunchDtoQuery.FindDtoAllByGovernments(new[] { Key.MOYOId }, dates).ToArray();
        }

        public override AuditoriumInBunchDto[] GetAuditoriumInBunch(IExportObjectId exportObjectId, IEnumerable<int> examIds)
        {
            // The same conditions as GetAuditoriumBunch decide whether any rows are exported.
            if (Key.IsSchool || !Key.IsVoiceSeating())
                return new AuditoriumInBunchDto[0];

            var dates = DatExams.FindAll(examIds.ToArray()).Select(x => x.ExamDate).ToArray();

            // Uses the same government and date filtering as GetAuditoriumBunch, on the in-bunch
            // DTO query.
            return DtoQueries.AuditoriumInBunchDtoQuery.FindDtoAllByGovernments(new[] { Key.MOYOId }, dates).ToArray();
        }

        public override List<CertificateKeysDto> GetCertificateKeys(IExportObjectId exportObjectId, ICollection<Guid> certificateIds)
        {
            // Returns a new empty list; certificateIds is not read.
            return new List<CertificateKeysDto>();
        }
    }
}
