using System;
using Castle.ActiveRecord;
using TORNETOR.Client.Dto.Consolidation;
using RBD.Client.Domain.Base;
using System.Linq;
using System.Collections.Generic;

namespace RBD.Client.Domain.Consolidation
{
  /// <summary>
  /// Информация о бланках с ответами 
  /// </summary>
  [ActiveRecord( "sht_Sheets_C" )]
  public class Sheets_C : BaseGuidKey<Sheets_C>
  {
    /// <summary>
    /// Only the WHERE clause varies; {0} is filled by string.Format, so any literal braces added to
    /// this SQL would break the format call. DeleteType is mapped through ISNULL so rows with no
    /// delete mark come back as 0 rather than null.
    /// </summary>
    private const string FindDtoAll_Query =
@"SELECT 
               AltID as DtoID
              ,Region as REGION
              ,Barcode
              ,ProtocolCode
              ,ExpertFK as ExpertId
              ,ExpertCode
              ,IsThird
              ,ISNULL(DeleteType, 0) as IsDeletedProperty
            FROM sht_Alts
            WHERE {0}";

    #region Методы - свойства

    /// <summary>
    /// Чтение/запись ID C-бланка
    /// </summary>
    [PrimaryKey( PrimaryKeyType.GuidComb, Column = "SheetID", UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator = PrimaryKeyType.Assigned )]
    public override Guid Id { get; set; }

    /// <summary>
    /// ID пакета
    /// </summary>
    [Property(Update = false, Insert = false)]
    public Guid PackageFK { get; set; }

    /// <summary>
    /// Имя файла с images
    /// </summary>
    [Property(Update = false, Insert = false)]
    public string FileName { get; set; }

    /// <summary>
    /// Код РЦОИ
    /// </summary>
    [Property(Update = false, Insert = false)]
    public int RegionCode { get; set; }

    /// <summary>
    /// Код ППЭ
    /// </summary>
    [Property(Update = false, Insert = false)]
    public string DepartmentCode { get; set; }

    /// <summary>
    /// Код формы
    /// </summary>
    [Property(Update = false, Insert = false)]
    public int TestTypeCode { get; set; }

    /// <summary>
    /// Код даты экзамена
    /// </summary>
    [Property(Update = false, Insert = false)]
    public string ExamDate { get; set; }

    /// <summary>
    /// Код предмета
    /// </summary>
    [Property(Update = false, Insert = false)]
    public int SubjectCode { get; set; }

    /// <summary>
    /// Код станции
    /// </summary>
    [Property(Update = false, Insert = false, NotNull = true)]
    public int StationCode { get; set; }

    /// <summary>
    /// Код аудитории
    /// </summary>
    [Property(Update = false, Insert = false)]
    public string AuditoriumCode { get; set; }

    /// <summary>
    /// Штрихкод
    /// </summary>
    [Property(Update = false, Insert = false)]
    public string Barcode { get; set; }

    /// <summary>
    /// CRC
    /// </summary>
    [Property(Update = false, Insert = false)]
    public string CRC { get; set; }

    /// <summary>
    /// Код бланка
    /// </summary>
    [Property(Update = false, Insert = false)]
    public int SheetCode { get; set; }

    /// <summary>
    /// Код ответственного
    /// </summary>
    [Property(Update = false, Insert = false)]
    public string ResponsibleCode { get; set; }

    /// <summary>
    /// Признак пустого бланка
    /// </summary>
    [Property(Update = false, Insert = false)]
    public bool IsEmpty { get; set; }

    /// <summary>
    /// № файла изображения
    /// </summary>
    [Property(Update = false, Insert = false)]
    public int ImageNumber { get; set; }

    /// <summary>
    /// Код варианта
    /// </summary>
    [Property(Update = false, Insert = false)]
    public int VariantCode { get; set; }

    /// <summary>
    /// Пути к файлам изображений
    /// </summary>
    [Property(Update = false, Insert = false)]
    public string ImagePaths { get; set; }

    /// <summary>
    /// Коды протоколов
    /// </summary>
    [Property(Update = false, Insert = false)]
    public string ProtocolCodes { get; set; }

    /// <summary>
    /// Код состояния бланка после сканирования
    /// </summary>
    [Property(Update = false, Insert = false)]
    public int Condition { get; set; }

    /// <summary>
    /// Номер пачки проекта
    /// </summary>
    [Property(Update = false, Insert = false)]
    public int ProjectBatchID { get; set; }

    /// <summary>
    /// Returns the rows of sht_Alts, not of this class's table, for the given expert IDs; an empty
    /// input gives an empty list without touching the database.
    /// </summary>
    public static List<AltsDto> FindAllByExpertsIds(IEnumerable<Guid> expertsIds)
    {
      // Short-circuit before building the query: an IN list with no IDs would be invalid SQL. The
      // sequence is enumerated here and again by the query helper, so it should be cheap to
      // enumerate twice.
      if (!expertsIds.Any()) return new List<AltsDto>();

      // The ":ids" parameter name must match what FindHugeData binds the ID collection to; the
      // column aliases in the query must match the property names of AltsDto.
      return ActiveRecordExtensions
        .FindHugeData<AltsDto, shtAlts, Guid>(expertsIds, string.Format(FindDtoAll_Query, "ExpertFK IN (:ids)"));
    }

    #endregion
  }
}
