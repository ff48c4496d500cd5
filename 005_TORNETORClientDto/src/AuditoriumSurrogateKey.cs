using System;

namespace TORNETOR.Client.Dto
{
  /// <summary>
  /// Суррогатный ключ аудитории: an auditorium is identified within its station by its code, so
  /// the pair (station, code) names it across databases where its own id differs.
  /// </summary>
  [Serializable]
  public class AuditoriumSurrogateKey : IEquatable<AuditoriumSurrogateKey>
  {
    public AuditoriumSurrogateKey()
    {
    }

    public AuditoriumSurrogateKey(Guid station, String auditoriumCode)
    {
      Station = station;
      AuditoriumCode = auditoriumCode;
    }

    public Guid Station { get; set; }

    public String AuditoriumCode { get; set; }

    public override Boolean Equals(Object obj)
    {
      return Equals(obj as AuditoriumSurrogateKey);
    }

    public Boolean Equals(AuditoriumSurrogateKey other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return other.Station.Equals(Station) && String.Equals(other.AuditoriumCode, AuditoriumCode);
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        hash = hash * 37 + Station.GetHashCode();
        hash = hash * 37 + (AuditoriumCode == null ? 0 : AuditoriumCode.GetHashCode());
        return hash;
      }
    }

    public override String ToString()
    {
      return String.Format("{0}/{1}", Station, AuditoriumCode);
    }
  }
}
