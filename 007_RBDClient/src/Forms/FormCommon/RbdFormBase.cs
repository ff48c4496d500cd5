using System.Windows.Forms;
using RBD.Client.MVP;
using RBD.Resources.Wrapper;

namespace RBD.Client.Forms.FormCommon
{
    /// <summary>
    /// Base of the main window and its content windows (ContentForm, PlanningForm): gives them
    /// the application's resource wrapper (name, icon, skin, menu set-up, licence check).
    /// </summary>
    public class RbdFormBase : Form
    {
        /// <summary>
        /// The application's resource wrapper (ServicesPresenter.Resource).
        /// </summary>
        public static IWrapper Resource
        {
            get { return ServicesPresenter.Resource; }
        }
    }
}
