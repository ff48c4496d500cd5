using System.Text.RegularExpressions;
using TORNETOR.Client.Dto.Interfaces;

namespace TORNETOR.Client.Dto.Extensions
{
  public static class PeopleDtoExtensions
  {
    private static readonly Regex Spaces = new Regex(@"\s+");

    /// <summary>
    /// Приводит ФИО к виду, в котором оно хранится: без пробелов по краям и без повторных пробелов
    /// внутри. Пустые части остаются пустыми.
    /// </summary>
    public static void CorrectionFio(this IPeopleDto people)
    {
      people.Surname = Correct(people.Surname);
      people.Name = Correct(people.Name);
      people.SecondName = Correct(people.SecondName);
    }

    private static string Correct(string text)
    {
      return string.IsNullOrEmpty(text) ? text : Spaces.Replace(text.Trim(), " ");
    }
  }
}
