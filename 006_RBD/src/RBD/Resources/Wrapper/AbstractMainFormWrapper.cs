/*
 * Derived wrappers call these two protected methods to raise the Gia or Ege menu-setup event,
 * passing themselves as sender and empty event arguments.
 */
using System;

namespace RBD.Resources.Wrapper
{
    public abstract class AbstractMainFormWrapper
    {
        protected void MainFormSetupMenuGia()
        {
            // If no handler is subscribed, nothing is raised; calling a null event would throw.
            if (OnMainFormSetupMenuGia != null)
            {
                OnMainFormSetupMenuGia(this, new EventArgs());
            }
        }

        protected void MainFormSetupMenuEge()
        {
            if (OnMainFormSetupMenuEge != null)
            {
                OnMainFormSetupMenuEge(this, new EventArgs());
            }
        }
        
        public event EventHandler OnMainFormSetupMenuGia;
        public event EventHandler OnMainFormSetupMenuEge;
    }
}
