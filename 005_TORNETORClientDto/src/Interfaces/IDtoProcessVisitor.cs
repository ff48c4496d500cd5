/*
 * Declares the double-dispatch contracts through which each exchange DTO reaches processing code.
 * A DTO's Visit or Collect calls back the overload for its own static type, so an implementer gets
 * the concrete type without casts. IDtoProcessVisitor returns a value of T, while
 * IDtoDataCollector returns nothing and covers fewer types. DtoVisitorExtensions takes calls made
 * with a DtoBase-typed argument and throws NotSupportedException naming both types. Adding a DTO
 * type means adding an overload here and in every implementation.
 */
using TORNETOR.Client.Dto.Consolidation;

namespace TORNETOR.Client.Dto.Interfaces
{
  /// <summary>
  /// A visitor over the exchange DTOs: one Visit for each type, chosen by double dispatch through
  /// DtoBase.Visit. Implemented by the export query creator, the XML line creator, the format
  /// validator and the CSV extractors.
  /// </summary>
  public interface IDtoProcessVisitor<T>
  {
    /// <summary>
    /// The overloads differ only by parameter type, so a call whose argument is statically one of
    /// these types binds to its overload at compile time.
    /// </summary>
    T Visit(AltsDto dto);
    T Visit(SheetsCDto dto);
    T Visit(MarksCDto dto);
    T Visit(FinalMarksCDto dto);
    T Visit(ComplectsDto dto);
    T Visit(AnswersDto dto);
    T Visit(AppealsDto dto);
    T Visit(AppealTasksDto dto);
    T Visit(HumanTestsDto dto);
    T Visit(MarksDto dto);
    T Visit(PrnfCertificatePrintMainDto dto);
    T Visit(CurrentRegionDto dto);
    T Visit(AreasDto dto);
    T Visit(ExpertsDto dto);
    T Visit(GovernmentsDto dto);
    T Visit(ParticipantsDto dto);
    T Visit(SchoolsDto dto);
    T Visit(StationsDto dto);
    T Visit(ParticipantsVerbalExamPlacesOnStationDto dto);
    T Visit(ParticipantsExamPlacesOnStationDto dto);
    T Visit(ParticipantsProfilingSubjectDto dto);
    T Visit(ExpertsExamsDto dto);
    T Visit(ExpertsSubjectsDto dto);
    T Visit(StationWorkersSubjectsDto dto);
    T Visit(SchoolParticipantDto dto);
    T Visit(ParticipantsExamsDto dto);
    T Visit(ParticipantPropertiesDto dto);
    T Visit(PCentersDto dto);
    T Visit(StationWorkersAccreditationDto dto);
    T Visit(PlacesDto dto);
    T Visit(StationsExamsDto dto);
    T Visit(StationWorkerOnStationDto dto);
    T Visit(StationExamAuditoryDto dto);
    T Visit(AuditoriumsDto dto);
    T Visit(ParticipantsExamsOnStationDto dto);
    T Visit(StationWorkerOnExamDto dto);
    T Visit(StationWorkersDto dto);
    T Visit(AddressDto dto);
    T Visit(CurrentRegionAddressDto dto);
    T Visit(SchoolAddressDto dto);
    T Visit(ParticipantsExamsOnSchoolDto dto);
    T Visit(CertificateKeysDto dto);
    T Visit(DatsBordersDto dto);
    T Visit(DatsGroupsDto dto);
    /// <summary>
    /// Some types here, for instance ReportJournalDto and CertificateKeysDto, have no Collect
    /// below, so they can be visited but not collected.
    /// </summary>
    T Visit(ReportJournalDto dto);
    T Visit(StationsExamsPropertiesDto dto);
    T Visit(StationPropertiesDto dto);
    T Visit(AuditoriumsSubjectsDto dto);
    T Visit(SubComplectsDto dto);
    T Visit(SubTestsDto dto);
    T Visit(FinalMarksDDto dto);
    T Visit(MarksDDto dto);
    T Visit(SheetsDDto dto);
    T Visit(StationWorkerPropertyDto dto);
    T Visit(ParticipantDocumentsDto dto);
    T Visit(StationWorkerDocumentsDto dto);
    T Visit(AuditoriumBunchDto dto);
    T Visit(AuditoriumInBunchDto dto);
  }

  /// <summary>
  /// Собирает данные DTO (строки bulk-таблиц импорта): one Collect for each type that the bulk
  /// import loads.
  /// </summary>
  public interface IDtoDataCollector
  {
    /// <summary>
    /// Each Collect returns nothing, so an implementer has to gather what it collects in its own
    /// state across calls.
    /// </summary>
    void Collect(AltsDto dto);
    void Collect(SheetsCDto dto);
    void Collect(MarksCDto dto);
    void Collect(FinalMarksCDto dto);
    void Collect(ComplectsDto dto);
    void Collect(AnswersDto dto);
    void Collect(AppealsDto dto);
    void Collect(AppealTasksDto dto);
    void Collect(HumanTestsDto dto);
    void Collect(MarksDto dto);
    void Collect(PrnfCertificatePrintMainDto dto);
    void Collect(CurrentRegionDto dto);
    void Collect(AreasDto dto);
    void Collect(ExpertsDto dto);
    void Collect(GovernmentsDto dto);
    void Collect(ParticipantsDto dto);
    void Collect(ParticipantsExamsDto dto);
    void Collect(ParticipantsExamsOnStationDto dto);
    void Collect(ParticipantPropertiesDto dto);
    void Collect(SchoolsDto dto);
    void Collect(StationsDto dto);
    void Collect(StationsExamsDto dto);
    void Collect(DatsBordersDto dto);
    void Collect(DatsGroupsDto dto);
    void Collect(AuditoriumsDto dto);
    void Collect(PlacesDto dto);
    void Collect(ParticipantsExamPlacesOnStationDto dto);
    void Collect(ExpertsExamsDto dto);
    void Collect(StationExamAuditoryDto dto);
    void Collect(StationWorkersDto dto);
    void Collect(StationWorkerOnStationDto dto);
    void Collect(MarksDDto dto);
    void Collect(AddressDto dto);
    void Collect(CurrentRegionAddressDto dto);
    void Collect(SchoolAddressDto dto);
    void Collect(PCentersDto dto);
    void Collect(AuditoriumsSubjectsDto dto);
    void Collect(ExpertsSubjectsDto dto);
    void Collect(StationWorkersSubjectsDto dto);
    void Collect(SheetsDDto dto);
    void Collect(FinalMarksDDto dto);
    void Collect(SubComplectsDto dto);
    void Collect(SubTestsDto dto);
    void Collect(StationWorkerOnExamDto dto);
  }

  /// <summary>
  /// Types for which the visitors and collectors of the client have no case of their own
  /// (StationWorkersPositionsDto, StationExamAuditoryPropsDto, ParticipantsGiaSubjectDto): a
  /// visit or a collect of them is not supported, as BatchSqlQueryCreator answers for the types
  /// it cannot export.
  /// </summary>
  public static class DtoVisitorExtensions
  {
    /// <summary>
    /// Extension methods are considered only when no instance overload fits. A DtoBase-typed
    /// argument converts to none of the interface's parameter types, so such calls land here.
    /// </summary>
    public static T Visit<T>(this IDtoProcessVisitor<T> visitor, DtoBase dto)
    {
      // Never returns a value. The message names the visitor class and the runtime type of the
      // DTO.
      throw new System.NotSupportedException(string.Format("{0}: нет обработки типа {1}", visitor.GetType().Name, dto.GetType().Name));
    }

    /// <summary>
    /// The same rule applies to collectors: a DtoBase-typed argument reaches this overload, which
    /// always throws.
    /// </summary>
    public static void Collect(this IDtoDataCollector collector, DtoBase dto)
    {
      throw new System.NotSupportedException(string.Format("{0}: нет обработки типа {1}", collector.GetType().Name, dto.GetType().Name));
    }
  }
}
