/*
 * Minimal ActiveRecord type with only a protected Guid primary key and no other mapped properties.
 */
namespace RBD.Client.Domain.Consolidation
{
    using System;

    using Castle.ActiveRecord;

    [ActiveRecord]
    public class ActiveRecordFakeForNewSession: ActiveRecordBase<ActiveRecordFakeForNewSession>
    {
        public ActiveRecordFakeForNewSession()
        { }

        [PrimaryKey]
        protected Guid FakePrimaryKey { get; set; }   
    }
}
