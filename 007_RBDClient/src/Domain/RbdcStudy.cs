using System;
using Castle.ActiveRecord;
using RBD.Client.Domain.Base;

namespace RBD.Client.Domain
{
  /// <summary>
  /// Классификатор учебных заведений
  /// </summary>
  [ActiveRecord( "rbdc_Study", Lazy = true, Cache = CacheEnum.ReadWrite )]
  [Serializable]
  public class RbdcStudy : RbdcDictionary<RbdcStudy>
  {
    #region Методы - свойства

    /// <summary>
    /// Код
    /// </summary>
    [PrimaryKey( PrimaryKeyType.Assigned )]
    public virtual int Code { get; set; }

    /// <summary>
    /// Название
    /// </summary>
    [Property]
    public virtual string Name { get; set; }

    #endregion

    #region Вспомогательные свойства

    /// <summary>
    /// Вспомогательное поле - код
    /// </summary>
    public override int CodeField
    {
      // Code doubles as the dictionary code, so changing the primary key changes what lookups by
      // code return.
      get { return Code; }
    }

    /// <summary>
    /// Вспомогательное поле - название
    /// </summary>
    public override string NameField
    {
      // Returns the mapped Name as the display name for the dictionary base.
      get { return Name; }
    }

    /// <summary>
    /// Первичный ключ
    /// </summary>
    public override int PrimaryKey
    {
      // The key is assigned, never generated, so Code must be set before saving.
      get { return Code; }
    }

    #endregion
  }
}
