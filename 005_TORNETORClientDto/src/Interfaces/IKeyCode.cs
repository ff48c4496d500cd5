using System;
using TORNETOR.Client.Dto;

namespace TORNETOR.Client.Dto.Interfaces
{
  /// <summary>
  /// Ключ пользователя: the region and level (РЦОИ, МСУ, ОО) the installation is licensed for.
  /// Only the members the client reads; the key itself is loaded and checked by its
  /// implementation.
  /// </summary>
  public interface IKeyCode
  {
    /// <summary> Ключ не загружен </summary>
    Boolean IsEmpty { get; }

    /// <summary> Загружает ключ; false, если ключ не подходит </summary>
    Boolean Load(IKeyCode key);

    /// <summary> Идентификатор региона установки (задаётся при первой выгрузке, если пуст) </summary>
    Guid Region { get; set; }
    Int32 RegionCode { get; }

    /// <summary> Уровень РЦОИ </summary>
    Boolean IsValnoren { get; }

    /// <summary> Уровень МСУ </summary>
    Boolean IsMoyo { get; }

    /// <summary> Уровень ОО </summary>
    Boolean IsSchool { get; }

    Boolean IsMosOblast { get; }
    Boolean IsRennefen { get; }
    Boolean IsZoo { get; }

    /// <summary> Регион распределения с рассадкой для устной части (признак ключа) </summary>
    Boolean VoiceSeating { get; }

    Guid MOYOId { get; }
    GovernmentKeyDto MOYO { get; }

    Guid OYId { get; }
    SchoolKeyDto OY { get; }

    /// <summary> Лицензия ГИА (тип дистрибутива) </summary>
    String GiaLicense { get; }

    /// <summary> Параллель (форма ГИА), для которой выпущен ключ </summary>
    Int32 GiaFormId();
  }
}
