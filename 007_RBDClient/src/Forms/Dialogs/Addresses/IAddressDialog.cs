using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.Addresses
{
    /// <summary>
    /// Диалог редактирования адреса
    /// </summary>
    public interface IAddressDialog : IView
    {
        /// <summary>
        /// Контрол адреса
        /// </summary>
        IAddressControl AddressControl { get; }
    }
}
