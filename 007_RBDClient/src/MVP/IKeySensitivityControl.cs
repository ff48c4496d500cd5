/*
 * Lets a control set up its region attributes from a supplied IKeyCode.
 */
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.MVP
{
    public interface IKeySensitivityControl
    {
        void SetupRegionAttributes( IKeyCode key );
    }
}
