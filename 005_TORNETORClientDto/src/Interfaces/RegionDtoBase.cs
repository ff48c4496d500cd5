using System;
using System.Xml.Serialization;
using TORNETOR.Client.Dto.Interfaces;

namespace TORNETOR.Client.Dto
{
  /// <summary> DTO региона: запись, принадлежащая одному региону </summary>
  [Serializable]
  public abstract class RegionDtoBase : DtoBase
  {
    [XmlElement]
    public virtual Int32 Region { get; set; }
  }
}
