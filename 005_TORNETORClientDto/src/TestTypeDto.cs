/*
 * Holds one testing-type record. Equals and GetHashCode go by TestTypeCode alone, while CompareTo
 * checks through CheckChanges whether any of the four properties or IsDeleted differ from another
 * TestTypeDto. It returns 1 if they do, 0 if not, and -1 for a null or foreign object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using RBD;
using RBD.Common.Enums;
using TORNETOR.Client.Dto.Interfaces;

namespace TORNETOR.Client.Dto
{
  /// <summary>
  /// Типы тестирования. Identity: TestTypeCode.
  /// </summary>
  [Serializable]
  [Description("Типы тестирования")]
  public class TestTypeDto : DtoBase, IEquatable<TestTypeDto>
  {
    public decimal SchemeVersionId { get; set; }

    public int TestTypeCode { get; set; }

    public int TestTypeGlobalId { get; set; }

    public string TestTypeName { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(TestTypeDto))
        return false;
      return Equals((TestTypeDto)obj);
    }

    public Boolean Equals(TestTypeDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // SchemeVersionId, TestTypeGlobalId and TestTypeName are left out, so records that share a
      // code but differ elsewhere still compare equal here.
      return other.TestTypeCode == TestTypeCode;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // TestTypeCode 3 hashes to 17*37+3 = 632.
        hash = hash * 37 + TestTypeCode.GetHashCode();
        return hash;
      }
    }

    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as TestTypeDto;
      if (dto == null)
        return -1;

      // SchemeVersionId is a decimal, so its check below treats 2.0 and 2.00 as equal.
      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.SchemeVersionId, SchemeVersionId), "SchemeVersionId")
        & CheckChanges(Equals(dto.TestTypeCode, TestTypeCode), "Тип тестирования")
        & CheckChanges(Equals(dto.TestTypeGlobalId, TestTypeGlobalId), "TestTypeGlobalId")
        & CheckChanges(StringEquals(dto.TestTypeName, TestTypeName), "TestTypeName")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }
  }
}
