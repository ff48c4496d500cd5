/*
 * Maps rows of the res_HumanTests table through Castle ActiveRecord and offers one lookup that
 * loads every test row for a given participant.
 */
using System;
using Castle.ActiveRecord;
using RBD.Client.Domain.Consolidation;

namespace RBD.Client.Domain.Private
{
  [ActiveRecord( "res_HumanTests" )]
  public class HumanTests : ActiveRecordBase<HumanTests>
  {
    public static readonly int[] NotRespectfulProcessConditionIds = //  Результаты обработки, для которых фаза обработки не была завершена
      new[] { 204, 304, 401, 402, 501, 502 };

    [PrimaryKey( PrimaryKeyType.GuidComb, Generator = PrimaryKeyType.Assigned )]
    protected Guid HumanTestID { get; set; }

    /// <summary>
    /// Update and Insert are false, so NHibernate only reads this column; changing it in code is
    /// never saved.
    /// </summary>
    [Property( Update = false, Insert = false )]
    public Guid ParticipantFK { get; set; }

    [Property( Update = false, Insert = false )]
    public string ExamDate { get; set; }

    [Property( Update = false, Insert = false )]
    public int SubjectCode { get; set; }

    public static HumanTests[] FindbyParticpant( Guid participant )
    {
      // Returns an array of all matching rows, which is empty when the participant has none.
      return FindAllByProperty( "ParticipantFK", participant );
    }
  }
}
