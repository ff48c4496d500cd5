/*
 * Contract for an entity with a settable integer Code and string Name.
 */
namespace RBD.Client.Common.Entity {
    public interface IDictionaryEntity {
        int Code { get; set; }

        string Name { get; set; } 
    }
}
