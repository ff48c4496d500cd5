using System;
using Castle.ActiveRecord;
using RBD.Client.Domain.Base;

namespace RBD.Client.Domain.Consolidation
{

  /// <summary>
  /// Информация о бланках с ответами 
  /// </summary>
  [ActiveRecord( "sht_Sheets_AB" )]
  public class Sheets_AB : BaseGuidKey<Sheets_AB>
  {

    #region Методы - свойства

    /// <summary>
    /// Чтение/запись ID АВ-бланка
    /// </summary>
    [PrimaryKey( PrimaryKeyType.GuidComb, Column = "SheetID", UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator = PrimaryKeyType.Assigned )]
    public override Guid Id { get; set; }

    /// <summary>
    /// ID пакета
    /// </summary>
    [Property( Update = false, Insert = false )]
    public Guid PackageFK { get; set; }

    /// <summary>
    /// Имя файла с images
    /// </summary>
    [Property( Update = false, Insert = false )]
    public string FileName { get; set; }

    /// <summary>
    /// Код РЦОИ
    /// </summary>
    [Property( Update = false, Insert = false )]
    public int RegionCode { get; set; }


    /// <summary>
    /// Код ППЭ
    /// </summary>
    [Property( Update = false, Insert = false )]
    public string DepartmentCode { get; set; }

    /// <summary>
    /// Код формы
    /// </summary>
    [Property( Update = false, Insert = false )]
    public int TestTypeCode { get; set; }

    /// <summary>
    /// Код даты экзамена
    /// </summary>
    [Property( Update = false, Insert = false )]
    public string ExamDate { get; set; }

    /// <summary>
    /// Код предмета
    /// </summary>
    [Property( Update = false, Insert = false )]
    public int SubjectCode { get; set; }

    /// <summary>
    /// Код станции
    /// </summary>
    [Property( Update = false, Insert = false, NotNull = true )]
    public int StationCode { get; set; }

    /// <summary>
    /// Код аудитории
    /// </summary>
    [Property( Update = false, Insert = false )]
    public string AuditoriumCode { get; set; }

    /// <summary>
    /// Штрихкод
    /// </summary>
    [Property( Update = false, Insert = false )]
    public string Barcode { get; set; }

    /// <summary>
    /// CRC
    /// </summary>
    [Property( Update = false, Insert = false )]
    public string CRC { get; set; }

    /// <summary>
    /// № файла изображения
    /// </summary>
    [Property( Update = false, Insert = false )]
    public int ImageNumber { get; set; }

    /// <summary>
    /// Код варианта
    /// </summary>
    [Property( Update = false, Insert = false )]
    public int VariantCode { get; set; }

    /// <summary>
    /// ФИО Cтудента распознано (= 1)
    /// </summary>
    [Property( Update = false, Insert = false )]
    public bool HasSignature { get; set; }

    /// <summary>
    /// Код состояния бланка после сканирования
    /// </summary>
    [Property( Update = false, Insert = false )]
    public int Condition { get; set; }

    /// <summary>
    /// Номер пачки проекта
    /// </summary>
    [Property( Update = false, Insert = false )]
    public int ProjectBatchID { get; set; }

    #endregion
  }
}
