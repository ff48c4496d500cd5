/*
 * Organizer role record whose identity is OrgRoleCode, with LINQtoCSV column attributes for CSV
 * import and export. Equals and GetHashCode use the code alone, so a role from another region with
 * the same code is the same key. CompareTo then also compares Region, the id, the name and the
 * role kind, and reports 1 when any of them changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using LINQtoCSV;
using RBD;
using RBD.Common.Enums;
using TORNETOR.Client.Dto.Interfaces;

namespace TORNETOR.Client.Dto
{
  /// <summary>
  /// Роли организаторов. Identity: OrgRoleCode.
  /// </summary>
  [Serializable]
  [Description("Роли организаторов")]
  public class OrganizationRolesDto : RegionDtoBase, IEquatable<OrganizationRolesDto>
  {
    /// <summary>
    /// Overridden only to attach the CSV column to the inherited Region; get and set pass straight
    /// through to the base. FieldIndex sets column order, so Region comes last here, after index 5.
    /// </summary>
    [CsvColumn(Name = "Регион", FieldIndex = 6)]
    [XmlElement]
    public override int Region { get { return base.Region; } set { base.Region = value; } }

    [CsvColumn(Name = "OrgRoleCode", FieldIndex = 2)]
    public int OrgRoleCode { get; set; }

    [CsvColumn(Name = "OrgRoleID", FieldIndex = 3)]
    public Guid OrgRoleID { get; set; }

    [CsvColumn(Name = "OrgRoleName", FieldIndex = 4)]
    public string OrgRoleName { get; set; }

    [CsvColumn(Name = "OrganizationRole", FieldIndex = 5)]
    public WorkerRoleCode OrganizationRole { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(OrganizationRolesDto))
        return false;
      return Equals((OrganizationRolesDto)obj);
    }

    public Boolean Equals(OrganizationRolesDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // OrgRoleCode only, with Region ignored, so roles with one code in two regions collide in a
      // set.
      return other.OrgRoleCode == OrgRoleCode;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        hash = hash * 37 + OrgRoleCode.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// Returns -1 for null or a foreign type, 1 on any difference, and 0 otherwise; Region does
    /// count here even though Equals ignores it.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as OrganizationRolesDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(Equals(dto.OrgRoleCode, OrgRoleCode), "OrgRoleCode")
        & CheckChanges(Equals(dto.OrgRoleID, OrgRoleID), "OrgRoleID")
        & CheckChanges(StringEquals(dto.OrgRoleName, OrgRoleName), "OrgRoleName")
        & CheckChanges(Equals(dto.OrganizationRole, OrganizationRole), "OrganizationRole")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }
  }
}
