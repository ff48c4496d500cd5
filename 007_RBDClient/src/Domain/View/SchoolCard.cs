namespace RBD.Client.Domain.View
{
    using System;
    using Castle.ActiveRecord;
    using RBD.Client.Domain.Base;

    /// <summary>
    /// Карточка ОО из представления v_SchoolCard (неудалённые ОО): сама ОО, код и наименование
    /// МСУ, код АТЕ и число неудалённых участников, зарегистрированных в ОО. Только для чтения.
    /// </summary>
    [ActiveRecord("v_SchoolCard", Lazy = true)]
    public class SchoolCard : BaseGuidKey<SchoolCard>
    {
        [PrimaryKey(PrimaryKeyType.Assigned, Column = "SchoolID")]
        public override Guid Id { get; set; }

        [BelongsTo("SchoolID", Insert = false, Update = false)]
        public virtual RbdSchools RbdSchool { get; set; }

        [Property(Insert = false, Update = false)]
        public virtual long ParticipantCount { get; set; }

        [Property(Insert = false, Update = false)]
        public virtual int GovernmentCode { get; set; }

        [Property(Insert = false, Update = false)]
        public virtual string GovernmentName { get; set; }

        [Property(Insert = false, Update = false)]
        public virtual int AreaCode { get; set; }
    }
}
