using System;

namespace TORNETOR.Client.Dto
{
  /// <summary> Приведение кода аудитории к единому виду </summary>
  internal static class AuditoriumCodeExtensions
  {
    /// <summary>
    /// The code as it is stored and compared: without surrounding blanks (" 105 " and "105" name
    /// one auditorium). Null stays null. Leading zeros are kept: the database keeps codes as
    /// entered, and the reports pad them only for print.
    /// </summary>
    public static String ToAuditoriumCodeFormat(this String code)
    {
      return code == null ? null : code.Trim();
    }
  }
}
