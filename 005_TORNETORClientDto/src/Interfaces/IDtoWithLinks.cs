using System;
using TORNETOR.Client.Dto;

namespace TORNETOR.Client.Dto.Interfaces
{
  /// <summary> DTO со ссылкой на ППЭ </summary>
  public interface IDtoWithStation
  {
    Guid Station { get; set; }
    StationsDto StationDto { get; set; }
  }

  /// <summary> DTO со ссылкой на аудиторию ППЭ (ППЭ + код аудитории) </summary>
  public interface IDtoWithAuditorium
  {
    Guid Station { get; set; }
    String AuditoriumCode { get; set; }
    AuditoriumsDto AuditoriumDto { get; set; }
  }

  /// <summary> DTO со ссылкой на назначение ППЭ на экзамен </summary>
  public interface IDtoWithStationExam
  {
    Guid Station { get; set; }
    Int32 Exam { get; set; }
    StationsExamsDto StationExamDto { get; set; }
  }

  /// <summary> DTO со ссылкой на экзамен участника </summary>
  public interface IDtoWithParticipantExam
  {
    Int32 Region { get; set; }
    Guid Participant { get; set; }
    Int32 Exam { get; set; }
    ParticipantsExamsDto ParticipantExamDto { get; set; }
  }

  /// <summary> DTO со ссылкой на участника </summary>
  public interface IDtoWithParticipant
  {
    Guid Participant { get; set; }
    ParticipantsDto ParticipantDto { get; set; }
  }

  /// <summary> DTO с кодом предмета </summary>
  public interface IDtoWithSubject
  {
    Int32 SubjectCode { get; set; }
    SubjectsDto SubjectDto { get; set; }
  }

  /// <summary> DTO со ссылкой на работника ППЭ </summary>
  public interface IDtoWithStationWorker
  {
    Guid StationWorker { get; set; }
    StationWorkersDto StationWorkerDto { get; set; }
  }

  /// <summary> DTO с кодом должности работника ППЭ </summary>
  public interface IDtoWithWorkerPosition
  {
    Int32 WorkerPositionCode { get; set; }
    SWorkerPositionsDto WorkerPositionDto { get; set; }
  }

  /// <summary> DTO со ссылкой на экзамен </summary>
  public interface IDtoWithExam
  {
    Int32 Exam { get; set; }
    ExamsDto ExamDto { get; set; }
  }

  /// <summary> DTO с кодом волны </summary>
  public interface IDtoWithWave
  {
    Int32 WaveCode { get; set; }
    WavesDto WaveDto { get; set; }
  }

  /// <summary> DTO с версией схемы </summary>
  public interface IDtoWithSchemeVersion
  {
    Decimal SchemeVersionID { get; set; }
  }

  /// <summary> DTO с типом документа </summary>
  public interface IDtoWithDocument
  {
    Int32 DocumentTypeCode { get; set; }
  }

  /// <summary> DTO человека: фамилия, имя, отчество </summary>
  public interface IPeopleDto
  {
    String Surname { get; set; }
    String Name { get; set; }
    String SecondName { get; set; }
  }

  /// <summary> DTO со ссылкой на эксперта </summary>
  public interface IDtoWithExpert
  {
    Guid Expert { get; set; }
    ExpertsDto ExpertDto { get; set; }
  }

  /// <summary> DTO со ссылкой на ОО </summary>
  public interface IDtoWithSchool
  {
    Guid School { get; set; }
    SchoolsDto SchoolDto { get; set; }
  }

  /// <summary> DTO со ссылкой на МСУ </summary>
  public interface IDtoWithGovernment
  {
    Guid Government { get; set; }
    GovernmentsDto GovernmentDto { get; set; }
  }

  /// <summary> DTO со ссылкой на АТЕ (регион) </summary>
  public interface IDtoWithCurrentRegion
  {
    Guid CurrentRegion { get; set; }
    CurrentRegionDto CurrentRegionDto { get; set; }
  }

  /// <summary> DTO с обязательным адресом </summary>
  public interface IDtoWithAddress : IDtoWithAddressDtoOnly
  {
    Guid Address { get; set; }
  }

  /// <summary> DTO с необязательным адресом </summary>
  public interface IDtoWithAddressNullable : IDtoWithAddressDtoOnly
  {
    Guid? Address { get; set; }
  }

  /// <summary> DTO, у которого есть только объект адреса </summary>
  public interface IDtoWithAddressDtoOnly
  {
    AddressDto AddressDto { get; set; }
  }

  /// <summary> DTO с типом адреса </summary>
  public interface IDtoWithAddressType
  {
    Int32 AddressType { get; set; }
    AddressTypeDto AddressTypeDto { get; set; }
  }

  /// <summary> DTO со ссылкой на группу аудиторий </summary>
  public interface IDtoWithAuditoriumBunch
  {
    Guid AuditoriumBunchId { get; set; }
    AuditoriumBunchDto AuditoriumBunchDto { get; set; }
  }

  /// <summary>
  /// "Dirty" DTOs: built from the key fields of a linking record alone, with no id, to look the
  /// linked record up in a set (their Equals goes by these key fields).
  /// </summary>
  public static class DtoWithLinksExtensions
  {
    public static StationsExamsDto DirtyStationExamDto(this IDtoWithStationExam dto)
    {
      var regionDto = dto as RegionDtoBase;
      return new StationsExamsDto
      {
        Region = regionDto != null ? regionDto.Region : 0,
        Station = dto.Station,
        Exam = dto.Exam
      };
    }

    public static AuditoriumsDto DirtyAuditoriumsDto(this IDtoWithAuditorium dto)
    {
      var regionDto = dto as RegionDtoBase;
      return new AuditoriumsDto
      {
        Region = regionDto != null ? regionDto.Region : 0,
        Station = dto.Station,
        AuditoriumCode = dto.AuditoriumCode
      };
    }

    public static ParticipantsExamsDto DirtyParticipantsExamsDto(this IDtoWithParticipantExam dto)
    {
      return new ParticipantsExamsDto
      {
        Region = dto.Region,
        Participant = dto.Participant,
        Exam = dto.Exam
      };
    }
  }
}
