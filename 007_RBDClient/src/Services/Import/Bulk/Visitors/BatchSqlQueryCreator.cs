/*
 * Maps each DTO type to the SQL text that selects its rows for a bulk export, by having a Visit
 * overload return the matching member of BatchSqlQueries. It keeps no state, so one instance can
 * serve any number of DTOs. SqlBulkExporter passes the returned text through string.Format with
 * the region number, so any literal brace in a query must be doubled. Types with no bulk query
 * throw NotSupportedException, which the exporter reports as an ApplicationException for that
 * type.
 */
using System;

using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Consolidation;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Services.Import.Bulk.Visitors
{
    /// <summary>
    /// SqlBulkExporter calls dto.Visit(visitor), and which overload answers depends on the DTO
    /// type. No overload reads the dto argument itself.
    /// </summary>
    public class BatchSqlQueryCreator : IDtoProcessVisitor<String>
    {



        #region IDtoProcessVisitor<String> Members

        /// <summary>
        /// Each supported overload returns the BatchSqlQueries member of the same name unchanged.
        /// Changing a query therefore means changing BatchSqlQueries, not this class.
        /// </summary>
        public String Visit(AltsDto dto)
        {
            return BatchSqlQueries.AltsDto;
        }

        /// <summary>
        /// The C-suffixed sheet, mark and final-mark types each have their own query, separate from
        /// the D-suffixed types further down.
        /// </summary>
        public String Visit(SheetsCDto dto)
        {
            return BatchSqlQueries.SheetsCDto;
        }

        public String Visit(MarksCDto dto)
        {
            return BatchSqlQueries.MarksCDto;
        }

        public String Visit(FinalMarksCDto dto)
        {
            return BatchSqlQueries.FinalMarksCDto;
        }

        public String Visit(ComplectsDto dto)
        {
            return BatchSqlQueries.ComplectsDto;
        }

        public String Visit(AnswersDto dto)
        {
            return BatchSqlQueries.AnswersDto;
        }

        public String Visit(AppealsDto dto)
        {
            return BatchSqlQueries.AppealsDto;
        }

        public String Visit(AppealTasksDto dto)
        {
            return BatchSqlQueries.AppealTasksDto;
        }

        public String Visit(HumanTestsDto dto)
        {
            return BatchSqlQueries.HumanTestsDto;
        }

        public String Visit(MarksDto dto)
        {
            return BatchSqlQueries.MarksDto;
        }

        public String Visit(PrnfCertificatePrintMainDto dto)
        {
            return BatchSqlQueries.PrnfCertificatePrintMainDto;
        }

        /// <summary>
        /// Region, area, expert, government, participant, school and station lists follow, each
        /// mapped one-to-one to its own query.
        /// </summary>
        public String Visit(CurrentRegionDto dto)
        {
            return BatchSqlQueries.CurrentRegionDto;
        }

        public String Visit(AreasDto dto)
        {
            return BatchSqlQueries.AreasDto;
        }

        public String Visit(ExpertsDto dto)
        {
            return BatchSqlQueries.ExpertsDto;
        }

        public String Visit(GovernmentsDto dto)
        {
            return BatchSqlQueries.GovernmentsDto;
        }

        public String Visit(ParticipantsDto dto)
        {
            return BatchSqlQueries.ParticipantsDto;
        }

        public String Visit(SchoolsDto dto)
        {
            return BatchSqlQueries.SchoolsDto;
        }

        public String Visit(StationsDto dto)
        {
            return BatchSqlQueries.StationsDto;
        }

        /// <summary>
        /// Throwing here makes the export of this type fail after the table check has passed and
        /// the output file has been opened.
        /// </summary>
        public String Visit(ParticipantsVerbalExamPlacesOnStationDto dto)
        {
            throw new NotSupportedException();
        }

        public String Visit(ParticipantsExamPlacesOnStationDto dto)
        {
            return BatchSqlQueries.ParticipantsExamPlacesOnStationDto;
        }

        /// <summary>
        /// Another unsupported type. The exporter has no fallback, so ToXmlFile cannot succeed for
        /// such a type.
        /// </summary>
        public String Visit(ParticipantsProfilingSubjectDto dto)
        {
            throw new NotSupportedException();
        }

        public String Visit(ExpertsExamsDto dto)
        {
            return BatchSqlQueries.ExpertsExamsDto;
        }

        public String Visit(ExpertsSubjectsDto dto)
        {
            return BatchSqlQueries.ExpertsSubjectsDto;
        }

        public String Visit(StationWorkersSubjectsDto dto)
        {
            return BatchSqlQueries.StationWorkersSubjectsDto;
        }

        public String Visit(SchoolParticipantDto dto)
        {
            throw new NotSupportedException();
        }

        public String Visit(ParticipantsExamsDto dto)
        {
            // Participant exam assignments export through their own query, distinct from the
            // on-station variant at ParticipantsExamsOnStationDto.
            return BatchSqlQueries.ParticipantsExamsDto;
        }

        public String Visit(ParticipantPropertiesDto dto)
        {
            return BatchSqlQueries.ParticipantPropertiesDto;
        }

        public String Visit(PCentersDto dto)
        {
            return BatchSqlQueries.PCentersDto;
        }

        public String Visit(StationWorkersAccreditationDto dto)
        {
            throw new NotSupportedException();
        }

        public String Visit(PlacesDto dto)
        {
            return BatchSqlQueries.PlacesDto;
        }

        public String Visit(StationsExamsDto dto)
        {
            return BatchSqlQueries.StationsExamsDto;
        }

        public String Visit(StationWorkerOnStationDto dto)
        {
            throw new NotSupportedException();
        }

        public String Visit(StationExamAuditoryDto dto)
        {
            return BatchSqlQueries.StationExamAuditoryDto;
        }

        public String Visit(AuditoriumsDto dto)
        {
            return BatchSqlQueries.AuditoriumsDto;
        }

        public String Visit(ParticipantsExamsOnStationDto dto)
        {
            return BatchSqlQueries.ParticipantsExamsOnStationDto;
        }

        public String Visit(StationWorkerOnExamDto dto)
        {
            return BatchSqlQueries.StationWorkerOnExamDto;
        }

        public String Visit(StationWorkersDto dto)
        {
            return BatchSqlQueries.StationWorkersDto;
        }

        public String Visit(AddressDto dto)
        {
            return BatchSqlQueries.AddressDto;
        }

        public String Visit(CurrentRegionAddressDto dto)
        {
            return BatchSqlQueries.CurrentRegionAddressDto;
        }

        public String Visit(SchoolAddressDto dto)
        {
            return BatchSqlQueries.SchoolAddressDto;
        }

        public String Visit(ParticipantsExamsOnSchoolDto dto)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// CertificateKeysDto has no bulk export query, and this overload always throws.
        /// </summary>
        public String Visit(CertificateKeysDto dto)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The two DATS types map to separate queries.
        /// </summary>
        public String Visit(DatsBordersDto dto)
        {
            return BatchSqlQueries.DatsBordersDto;
        }

        public String Visit(DatsGroupsDto dto)
        {
            return BatchSqlQueries.DatsGroupsDto;
        }

        /// <summary>
        /// The lowercase string return type is the same System.String used by the other overloads.
        /// </summary>
        public string Visit(ReportJournalDto dto)
        {
            throw new NotSupportedException();
        }


        /// <summary>
        /// Property types for stations and station exams are unsupported, although the station and
        /// station-exam lists themselves export.
        /// </summary>
        public String Visit(StationsExamsPropertiesDto dto)
        {
            throw new NotSupportedException();
        }

        public String Visit(StationPropertiesDto dto)
        {
            throw new NotSupportedException();
        }

        public String Visit(AuditoriumsSubjectsDto dto)
        {
            return BatchSqlQueries.AuditoriumsSubjectsDto;
        }

        public String Visit(SubComplectsDto dto)
        {
            return BatchSqlQueries.SubComplectsDto;
        }

        public String Visit(SubTestsDto dto)
        {
            return BatchSqlQueries.SubTestsDto;
        }

        /// <summary>
        /// These D-suffixed counterparts of the C types above each return their own query.
        /// </summary>
        public String Visit(FinalMarksDDto dto)
        {
            return BatchSqlQueries.FinalMarksDDto;
        }

        public String Visit(MarksDDto dto)
        {
            return BatchSqlQueries.MarksDDto;
        }

        public String Visit(SheetsDDto dto)
        {
            return BatchSqlQueries.SheetsDDto;
        }


        public String Visit(StationWorkerPropertyDto dto)
        {
            throw new NotSupportedException();
        }


        /// <summary>
        /// Document types for participants and station workers have no query and throw.
        /// </summary>
        public String Visit(ParticipantDocumentsDto dto)
        {
            throw new NotSupportedException();
        }

        public String Visit(StationWorkerDocumentsDto dto)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Both auditorium bunch types are unsupported, while plain auditoriums and auditorium
        /// subjects export above.
        /// </summary>
        public string Visit(AuditoriumBunchDto dto)
        {
            throw new NotSupportedException();
        }

        public string Visit(AuditoriumInBunchDto dto)
        {
            throw new NotSupportedException();
        }

        #endregion

    }


}
