/*
 * Read-only DevExpress grid for audit records. Its eight columns are added by hand with field
 * names and captions, and Rebuild swaps in a new list.
 */
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using RBD.Client.Common;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.MVP;

namespace RBD.Client.Forms.Controls
{
    /// <summary>
    /// Аудит системы: таблица записей (дата, пользователь, действие, объект, атрибут, старое и
    /// новое значения).
    /// </summary>
    public class AuditViewControl : UserControlBase, IAuditView
    {
        private readonly GridControl gridAudit;
        private readonly GridView gvAudit;

        public AuditViewControl()
        {
            gvAudit = new GridView();
            gridAudit = new GridControl { Dock = DockStyle.Fill, MainView = gvAudit };
            // Editing is turned off, so audit values can be viewed but not changed in the grid.
            gvAudit.OptionsBehavior.Editable = false;
            // The first argument is the column's field name. It must match a property of the rows
            // bound in Rebuild, or that column stays blank.
            gvAudit.Columns.AddVisible("Date", "Дата");
            gvAudit.Columns.AddVisible("UserLogin", "Пользователь");
            gvAudit.Columns.AddVisible("Action", "Действие");
            gvAudit.Columns.AddVisible("Object", "Объект");
            gvAudit.Columns.AddVisible("ObjectCode", "Код объекта");
            gvAudit.Columns.AddVisible("Attribute", "Атрибут");
            gvAudit.Columns.AddVisible("OldVal", "Старое значение");
            gvAudit.Columns.AddVisible("NewVal", "Новое значение");
            Controls.Add(gridAudit);
        }

        /// <summary>
        /// Эксперты, к которым относятся записи аудита
        /// </summary>
        public RbdBinding<RbdExperts> AuditEntriesList { private get; set; }

        public void Rebuild(RbdBinding<AuditEntries> audit)
        {
            // Each call replaces the whole data source, and the previous list is no longer shown.
            gridAudit.DataSource = audit;
        }
    }
}
