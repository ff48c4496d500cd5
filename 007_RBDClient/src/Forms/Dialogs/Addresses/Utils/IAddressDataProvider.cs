
/*
 * Contract for turning an IRbdAddress into a single address string.
 */
namespace RBD.Client.Forms.Dialogs.Addresses.Utils
{
    public interface IAddressDataProvider
    {
        string ToAddressString(IRbdAddress address);
    }
}
