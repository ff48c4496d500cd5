using System;
using System.Drawing;

namespace RBD.Resources.Wrapper
{
    /// <summary>
    /// Texts, icon and main-window hooks of the running application (resolved by the client from its container).
    /// </summary>
    public interface IWrapper
    {
        string AplicationName { get; }
        string AplicationShortName { get; }
        string OpusName { get; }
        string OpusAltName { get; }
        string GEK { get; }
        string OrderName { get; }
        Icon Icon();

        string SkinName { get; }
        string MainFormPlanTab { get; }

        /// <summary>
        /// Raises the menu event of this application (OnMainFormSetupMenuGia or OnMainFormSetupMenuEge).
        /// </summary>
        void MainFormSetupMenu();

        /// <summary>
        /// Runs the licence check handed in and answers with its result.
        /// </summary>
        bool CheckLicense(Func<bool> validFunction);

        event EventHandler OnMainFormSetupMenuGia;
        event EventHandler OnMainFormSetupMenuEge;
    }
}
