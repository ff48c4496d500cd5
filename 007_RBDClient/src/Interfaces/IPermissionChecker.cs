/*
 * Checks a view's object permissions, optionally against an explicit Permissions value.
 */
using RBD.Client.MVP;

namespace RBD.Client.Interfaces
{
    public interface IPermissionChecker
    {
        bool CheckObjectPermissions( IView view );
        bool CheckObjectPermissions( IView view, RBD.Client.Common.Enums.Permissions permissions );
    }
}
