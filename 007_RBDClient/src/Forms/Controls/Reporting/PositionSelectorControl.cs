using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;

namespace RBD.Client.Forms.Controls.Reporting
{
    /// <summary>
    /// Worker position filter of the staff reports (IPositionControl): a checked list of the
    /// positions ("код - наименование") and "Должность не указана" (-1, workers without a
    /// position); SelectedPositions are the ids ticked.
    /// </summary>
    public class PositionSelectorControl : XtraUserControl, MVP.IPositionControl
    {
        private const int NoPosition = -1;
        private readonly CheckedListBox _positions;

        public PositionSelectorControl()
        {
            _positions = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, DisplayMember = "Name" };
            Controls.Add(_positions);
            Size = new System.Drawing.Size(300, 120);
        }

        /// <summary>
        /// Loads the positions, all unticked
        /// </summary>
        public void Init()
        {
            _positions.Items.Clear();
            foreach (var position in RbdcSWorkerPositions.FindCodeNameEntityAll())
            {
                _positions.Items.Add(position);
            }
            _positions.Items.Add(new NameEntity<int>(NoPosition, "Должность не указана"));
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<int> SelectedPositions
        {
            get { return _positions.CheckedItems.Cast<INameEntity<int>>().Select(x => x.ID).ToList(); }
        }
    }
}
