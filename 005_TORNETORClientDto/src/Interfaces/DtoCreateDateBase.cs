using System;
using System.Xml.Serialization;
using TORNETOR.Client.Dto;

namespace TORNETOR.Client.Dto.Interfaces
{
  /// <summary> DTO региона с датами создания и изменения записи </summary>
  [Serializable]
  public abstract class DtoCreateDateBase : RegionDtoBase
  {
    [XmlElement]
    public virtual DateTime CreateDate { get; set; }

    [XmlElement]
    public virtual DateTime UpdateDate { get; set; }
  }
}
