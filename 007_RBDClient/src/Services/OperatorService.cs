namespace RBD.Client.Services
{
    using RBD.Client.Interfaces;
    using RBD.Common.Interfaces;

    /// <summary>
    /// The operator is the user signed in through the user principal; records are stamped with
    /// his login, as the log services do ("undefined" while nobody is signed in).
    /// </summary>
    public class OperatorService : IOperatorService
    {
        public string Operator
        {
            get
            {
                var user = WinsdorContainer.GetContainer.Resolve<IUserPrincipal>().User;
                return user != null ? user.Login : "undefined";
            }
        }
    }
}
