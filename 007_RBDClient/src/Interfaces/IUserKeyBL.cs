/*
 * Exposes a UserKeyBL instance through a single read-only property.
 */
using TORNETOR.Client.BL;

namespace RBD.Client.Interfaces
{
    public interface IUserKeyBL
    {
        UserKeyBL BL { get; } 
    }
}
