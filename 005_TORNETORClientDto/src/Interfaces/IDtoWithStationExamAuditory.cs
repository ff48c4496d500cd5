using System;
using RBD;

namespace TORNETOR.Client.Dto.Interfaces
{
  /// <summary> Интерфейс дто с назначением аудитории на ППЭ и экзамен </summary>
  public interface IDtoWithStationExamAuditory
  {
    /// <summary> Регион </summary>
    Int32 Region { get; set; }

    /// <summary> ППЭ </summary>
    Guid Station { get; set; }

    /// <summary> Код типа экзамена </summary>
    Int32 Exam { get; set; }

    /// <summary> Код аудитории </summary>
    String AuditoriumCode { get; set; }

    /// <summary> Назначение аудитории на ППЭ и экзамен </summary>
    StationExamAuditoryDto StationExamAuditoryDto { get; set; }
  }

  /// <summary>
  /// Helpers that build a StationExamAuditoryDto from any dto carrying the assignment fields.
  /// </summary>
  public static class DtoWithStationExamAuditoryExtensions
  {
    /// <summary>
    /// The result is built only from the given key fields, with no DtoID; callers decide via
    /// isExamVoice whether IsPreparation is set for this exam code.
    /// </summary>
    public static StationExamAuditoryDto DirtyStationExamAuditoryDto(
      this IDtoWithStationExamAuditory dto,
      Func <Int32, Boolean> isExamVoice)
    {
      return new StationExamAuditoryDto
      {
        Region = dto.Region,
        Station = dto.Station,
        Exam = dto.Exam,
        AuditoriumCode = dto.AuditoriumCode,
        IsPreparation = isExamVoice(dto.Exam)
      };
    }
  }
}
