// Stand-in for Microsoft.VisualBasic.PowerPacks (DataRepeater), which is not to be had here:
// the members the client calls, built on Windows Forms.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.VisualBasic.PowerPacks
{
    /// <summary>One row of a DataRepeater: a panel holding copies of the template's controls.</summary>
    public class DataRepeaterItem : Panel
    {
        /// <summary>The index of the row's item in the repeater's data source.</summary>
        public int ItemIndex { get; internal set; }
    }

    /// <summary>
    /// Shows one row for each item of its DataSource, stacked from the top; each row is a copy of
    /// ItemTemplate and is added to Controls (raising ControlAdded) when the data source is set.
    /// </summary>
    public class DataRepeater : ContainerControl
    {
        private object _dataSource;

        public DataRepeater()
        {
            ItemTemplate = new DataRepeaterItem { Size = new Size(200, 100) };
            AutoScroll = true;
        }

        /// <summary>The row every item is copied from; it is not shown itself.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DataRepeaterItem ItemTemplate { get; private set; }

        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                BuildItems();
            }
        }

        private void BuildItems()
        {
            SuspendLayout();
            while (Controls.Count > 0)
            {
                Control old = Controls[0];
                Controls.RemoveAt(0);
                old.Dispose();
            }
            var items = _dataSource as IEnumerable;
            if (_dataSource is IListSource)
                items = ((IListSource)_dataSource).GetList();
            if (items != null)
            {
                int index = 0;
                foreach (object unused in items)
                {
                    var item = new DataRepeaterItem
                    {
                        ItemIndex = index,
                        Size = ItemTemplate.Size,
                        BackColor = ItemTemplate.BackColor,
                        Location = new Point(0, index * ItemTemplate.Height),
                        Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top
                    };
                    foreach (Control control in ItemTemplate.Controls)
                        item.Controls.Add(Copy(control));
                    Controls.Add(item);
                    index++;
                }
            }
            ResumeLayout(true);
        }

        private static Control Copy(Control template)
        {
            var copy = (Control)Activator.CreateInstance(template.GetType());
            copy.Name = template.Name;
            copy.Text = template.Text;
            copy.Tag = template.Tag;
            copy.Location = template.Location;
            copy.Size = template.Size;
            copy.Anchor = template.Anchor;
            copy.Dock = template.Dock;
            copy.Visible = template.Visible;
            copy.Enabled = template.Enabled;
            copy.Font = template.Font;
            copy.ForeColor = template.ForeColor;
            copy.BackColor = template.BackColor;
            copy.TabIndex = template.TabIndex;
            foreach (Control child in template.Controls)
                copy.Controls.Add(Copy(child));
            return copy;
        }
    }
}
