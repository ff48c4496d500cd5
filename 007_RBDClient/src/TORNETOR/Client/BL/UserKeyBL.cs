/*
 * Loads the stored user key. It deserializes the KeyCode text of the UserKey record and passes the
 * result to the IKeyCode service. It returns false when no record exists, otherwise whatever Load
 * returns.
 */
using RBD;
using RBD.Client.Domain;
using RBD.Common.Enums;
using RBD.Client.Interfaces;
using RBD.Client.BL;
using TORNETOR.Client.Dto.Interfaces;

namespace TORNETOR.Client.BL
{
    public class UserKeyBL
    {
        public bool TryFillKey()
        {
            var obj = UserKey.GetKey();
            if (obj == null)
                return false;

            var keyCode = Serializer.DeserializeFromText<KeyCode>(obj.KeyCode);
            
            return Key.Load(keyCode);
        }

        private IKeyCode Key
        {
            // Both services are resolved from the Windsor container on each property access.
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        private static ISerializer Serializer
        {
            get { return WinsdorContainer.GetContainer.Resolve<ISerializer>(); }
        }
    }
}
