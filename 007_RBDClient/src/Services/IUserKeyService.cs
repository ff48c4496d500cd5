/*
 * Tries to fill a key and reports success as a bool, and exposes Save.
 */
namespace RBD.Client.Services
{
    public interface IUserKeyService
    {
        bool TryFillKey();

        void Save();
    }
}
