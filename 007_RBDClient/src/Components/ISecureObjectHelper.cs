/*
 * Exposes a list of SecureAccessAttribute entries through one read-only property.
 */
using System.Collections.Generic;
using RBD.Client.Common;

namespace RBD.Client.Components {
    public interface ISecureObjectHelper {
        List<SecureAccessAttribute> SecureAccessAttributes { get; }
    }
}
