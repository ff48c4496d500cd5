/*
 * Single parameterless Execute method; implementations perform one step and return nothing.
 */
namespace RBD.Client.ApplicationLaunchers.UpdateModules {
    public interface IPreStartActions {
        void Execute();
    }
}
