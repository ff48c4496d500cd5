/*
 * Carries one State value that callers read and overwrite.
 */
namespace RBD.Client.Common.Entity
{
    public class EntityState
    {
        public State State { get; set; }
    }
}
