using System;

namespace TORNETOR.Client.Dto.Interfaces
{
  /// <summary> Данные обмена </summary>
  public interface IDto
  {
    Guid DtoID { get; set; }
    String DtoName { get; }
    Boolean IsDeleted { get; set; }
  }

  /// <summary> DTO с уникальным в разрезе региона идентификатором файла обмена </summary>
  public interface IUidableDto
  {
    String UID { get; set; }
  }

  /// <summary> DTO, который обрабатывается посетителем (IDtoProcessVisitor) </summary>
  public interface IDtoProcessorAccepter
  {
    T Visit<T>(IDtoProcessVisitor<T> visitor);
  }

  /// <summary> DTO, данные которого собирает IDtoDataCollector </summary>
  public interface IDtoCollectorAccepter
  {
    void Collect(IDtoDataCollector collector);
  }

  /// <summary> Запись, у которой найдены дубликаты </summary>
  public interface IDuplicated
  {
    System.Collections.Generic.List<IDuplicated> Duplicates { get; }
    Guid GroupId { get; set; }
    Boolean IsMainEntity { get; set; }
  }

  /// <summary> Запись с ФИО, документом и датой рождения </summary>
  public interface IFioDocumentBirthDate
  {
    Guid DtoID { get; }
    String FIO { get; }
    DateTime BirthDay { get; }
    String DocumentSeries { get; }
    String DocumentNumber { get; }
    Int32 DocumentTypeCode { get; }
  }
}
