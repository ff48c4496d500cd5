/*
 * View holding server, login and password text, with separate calls to flag server or login
 * errors.
 */
namespace RBD.Client.Forms.Controls.AutomaticUpdate.MVP
{
    public interface ICredentialsControl
    {
        string Server { get; set; }
        string Login { get; set; }
        string Pass { get; set; }
        void DoServerError();
        void DoLoginError();
    }
}
