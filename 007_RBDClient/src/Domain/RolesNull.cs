using RBD.Client.Domain.Base;

namespace RBD.Client.Domain
{
    /// <summary>
    ///  Ссылка на объект "пустышку" (Null Object).
    /// </summary>
    public class RolesNull : Roles, INull
    {
    }
}
