/*
 * Adapts a subclass's Id, Code and Name columns to the dictionary members that the base class uses
 * for lookup, ordering and equality. Concrete dictionaries only declare and map these three
 * abstract properties.
 */
using Castle.ActiveRecord;
using RBD.Client.Common.Attributes;
using RBD.Client.Common.Entity;

namespace RBD.Client.Domain.Base
{
    public abstract class RbdcBaseDictionary<T> : RbdcDictionary<T>, IDictionaryEntity where T : ActiveRecordBase<T>, IRbdcDictionary
    {
        public override int CodeField 
        { 
            get { return Code; } 
        }

        public override string NameField 
        { 
            get { return Name; } 
        }
        
        public override int PrimaryKey 
        { 
            get { return Id; } 
        }

        public abstract int Id { get; set; }

        public abstract int Code { get; set; }

        public abstract string Name { get; set; }
    }
}
