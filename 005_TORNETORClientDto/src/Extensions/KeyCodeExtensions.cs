using System;
using TORNETOR.Client.Dto.Interfaces;

namespace TORNETOR.Client.Dto.Extensions
{
  /// <summary> Признаки ключа пользователя </summary>
  public static class KeyCodeExtensions
  {
    /// <summary>
    /// Регион распределения с рассадкой для устной части: признак, загруженный с ключом.
    /// A missing or empty key has no such region.
    /// </summary>
    public static Boolean IsVoiceSeating(this IKeyCode key)
    {
      return key != null && !key.IsEmpty && key.VoiceSeating;
    }
  }
}
