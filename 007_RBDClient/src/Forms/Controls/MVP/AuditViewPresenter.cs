/*
 * Each time the view loads, reads every audit entry, sorts them newest first and gives them to the
 * view in one binding.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Common;
using RBD.Client.Domain;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Controls.MVP
{
    /// <summary>
    /// Аудит системы: записи usr_AuditEntries, новые сверху.
    /// </summary>
    public class AuditViewPresenter : Presenter<IAuditView, UserControl>
    {
        public AuditViewPresenter(Type form) : base(form)
        {
            View.Load += View_Load;
        }

        void View_Load(object sender, EventArgs e)
        {
            // The using ends the wait cursor even if reading fails.
            using (new WaitCursor())
            {
                // Sorting happens in memory after FindAll has loaded every entry.
                var entries = AuditEntries.FindAll().OrderByDescending(x => x.Date).ToList();
                View.Rebuild(new RbdBinding<AuditEntries>(entries));
            }
        }
    }
}
