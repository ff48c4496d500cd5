/*
 * Supplies duplicate detection for imported person records, plus one exam filter. Both comparers
 * take a DuplicateCheckType, obtain an IDuplicateEqualizer from EqualsDuplicateFactory, and
 * delegate equality and hashing to it. One comparer works on bare DTOs, the other on ImportEntity
 * wrappers through their Item. FioDateDocumentDuplicateEqualizer matches records on name, document
 * number, series, document type code and birth date.
 */
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;
using System.Collections.Generic;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.DataSource.FormatCheckers.CheckersExtensions
{
  public static class ExamDtoExtensions
  {
    /// <summary>
    /// True only when all three conditions hold: TestTypeCode 4, ExamType 0 and WaveCode 1 gives
    /// true, while the same exam with WaveCode 3 gives false.
    /// </summary>
    public static bool IsLockableExam(this ExamsDto exam)
    {
      return exam.TestTypeCode == 4 &&
             exam.ExamType == 0 &&
             exam.WaveCode != 3;
    }
  }

  public class DtoCopmarerEqualDuplicate<T> : IEqualityComparer<T> where T : TORNETOR.Client.Dto.Interfaces.IFioDocumentBirthDate
  {
    readonly IDuplicateEqualizer _duplicateEqualizer;
    public DtoCopmarerEqualDuplicate(DuplicateCheckType duplicateCheckType)
    {
      _duplicateEqualizer = EqualsDuplicateFactory.Create(duplicateCheckType);
    }

    public bool Equals(T x, T y)
    {
      // Records sharing a DtoID are never reported as duplicates, even with identical fields, so a
      // record is not matched against itself.
      return (_duplicateEqualizer.IsDuplicate(x, y) && x.DtoID != y.DtoID);
    }
    public int GetHashCode(T p)
    {
      return _duplicateEqualizer.CalcHashCode(p);  
    }
  }

  public class CopmarerEqualDuplicate<T, T1> : IEqualityComparer<T> where T : ImportEntity<T1> where T1 : DtoBase, IFioDocumentBirthDate
  {
    readonly IDuplicateEqualizer _duplicateEqualizer; 
    public CopmarerEqualDuplicate(DuplicateCheckType duplicateCheckType)
    {
      _duplicateEqualizer = EqualsDuplicateFactory.Create(duplicateCheckType);
    }

    public bool Equals(T x, T y)
    {
      // Applies the same rule as the DTO comparer to the wrapped Item, using the entity's own
      // DtoId.
      return (_duplicateEqualizer.IsDuplicate(x.Item, y.Item) && x.DtoId != y.DtoId);
    }
    
    public int GetHashCode(T obj)
    {
      return _duplicateEqualizer.CalcHashCode(obj.Item);
    }   
  }

  public class FioDateDocumentDuplicateEqualizer : IDuplicateEqualizer
  {
    public bool IsDuplicate<T>(T p1, T p2) where T : IFioDocumentBirthDate
    {
      // BirthDay is compared by Date only, so two values on the same day with different times
      // still match; CalcHashCode also hashes only the date, which keeps the two consistent.
      return p1.FIO == p2.FIO
      && p1.DocumentNumber == p2.DocumentNumber
      && p1.DocumentSeries == p2.DocumentSeries
      && p1.DocumentTypeCode == p2.DocumentTypeCode
      && p1.BirthDay.Date == p2.BirthDay.Date;
    }
    
    public int CalcHashCode<T>(T p) where T : IFioDocumentBirthDate
    {
      var hash = 17;
      // FIO has no null fallback, so a null FIO throws here, while a null document number or
      // series hashes the same as an empty string. Starting from 17, this step gives 17*37 + FIO
      // hash = 629 + FIO hash.
      hash = (hash * 37) + (p.FIO).GetHashCode();
      hash = (hash*37) + (p.DocumentNumber ?? "").GetHashCode();
      hash = (hash*37) + (p.DocumentSeries ?? "").GetHashCode();
      hash = (hash*37) + (p.DocumentTypeCode.ToString()).GetHashCode();
      hash = (hash*37) + (p.BirthDay.Date.ToString()).GetHashCode();  
      return hash;
    }
  }
}
