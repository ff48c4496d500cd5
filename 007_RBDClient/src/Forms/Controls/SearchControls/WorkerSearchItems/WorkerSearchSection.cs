/*
 * Base for the sections of a worker search form. The constructor puts a vertical, scrolling panel
 * on the control, and derived sections call AddRow to place each captioned input in it. Static
 * helpers fill and read enum combos and checkable name lists. Reading Params replaces ParamsValue
 * with a new dictionary and passes it to BuildParams, so ParamsValue holds only the values of the
 * most recent Params read.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.SearchControls.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.SearchControls.WorkerSearchItems
{
    /// <summary>
    /// A section of the PPE workers' search (the worker as w in QueryBuilderWorker): labelled
    /// inputs in rows, conditions that end with "and" and their parameter values.
    /// </summary>
    public abstract class WorkerSearchSection : XtraUserControl, ISearch
    {
        /// <summary>
        /// Stacks the rows top to bottom and scrolls when they overflow; each AddRow call appends
        /// one row.
        /// </summary>
        private readonly FlowLayoutPanel _rows = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, AutoScroll = true };

        protected WorkerSearchSection()
        {
            Controls.Add(_rows);
        }

        /// <summary>
        /// Wraps the input in an auto-sized left-to-right row after a 200-pixel caption label. It
        /// returns the same input, so a derived constructor can build the row and assign the field
        /// in one statement.
        /// </summary>
        protected T AddRow<T>(string caption, T input) where T : Control
        {
            var row = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.LeftToRight };
            row.Controls.Add(new Label { Text = caption, Width = 200 });
            row.Controls.Add(input);
            _rows.Controls.Add(row);
            return input;
        }

        /// <summary>
        /// Fills a drop-down-only combo from enumType.ToEnumList(), shown by each item's
        /// Description, and selects the first item. The list must hold at least one item, because
        /// index 0 is selected.
        /// </summary>
        protected static ComboBox EnumCombo(System.Type enumType)
        {
            var combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 320, DisplayMember = "Description" };
            combo.Items.AddRange(enumType.ToEnumList().Cast<object>().ToArray());
            combo.SelectedIndex = 0;
            return combo;
        }

        /// <summary>
        /// Returns 0 when nothing is selected or when the selected item is not an EnumDescription.
        /// </summary>
        protected static int EnumValue(ComboBox combo)
        {
            var item = combo.SelectedItem as EnumDescription;
            return item == null ? 0 : item.Value;
        }

        /// <summary>
        /// Matches items by their numeric Value. When no item has that value, FirstOrDefault gives
        /// null and the selection is cleared.
        /// </summary>
        protected static void SetEnumValue(ComboBox combo, int value)
        {
            combo.SelectedItem = combo.Items.Cast<EnumDescription>().FirstOrDefault(x => x.Value == value);
        }

        protected static CheckedListBox NameList()
        {
            return new CheckedListBox { Width = 320, Height = 90, CheckOnClick = true, DisplayMember = "Name" };
        }

        /// <summary>
        /// Replaces all items, so any check marks are lost. Items are shown by their Name.
        /// </summary>
        protected static void Fill(CheckedListBox list, IEnumerable<INameEntity<int>> items)
        {
            list.Items.Clear();
            list.Items.AddRange(items.Cast<object>().ToArray());
        }

        /// <summary>
        /// Returns the IDs of the checked items in list order, or an empty array when none are
        /// checked.
        /// </summary>
        protected static int[] Checked(CheckedListBox list)
        {
            return list.CheckedItems.Cast<INameEntity<int>>().Select(x => x.ID).ToArray();
        }

        /// <summary>
        /// Checks exactly the items whose ID is in ids and unchecks the rest. A null ids unchecks
        /// everything. Only items already loaded through Fill can be checked.
        /// </summary>
        protected static void Check(CheckedListBox list, int[] ids)
        {
            var set = new HashSet<int>(ids ?? new int[0]);
            for (var i = 0; i < list.Items.Count; i++)
                list.SetItemChecked(i, set.Contains(((INameEntity<int>)list.Items[i]).ID));
        }

        public virtual void Bind()
        {
        }

        public abstract bool HasChange { get; }

        public abstract void ClearForm();

        public virtual string Joins
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Each read builds a new dictionary. Callers must read Params before ParamsValue, and
        /// reading Params again discards the values from the previous read.
        /// </summary>
        public string Params
        {
            get
            {
                ParamsValue = new Dictionary<string, object>();
                return BuildParams(ParamsValue);
            }
        }

        protected abstract string BuildParams(IDictionary<string, object> values);

        /// <summary>
        /// Stays null until Params has been read once.
        /// </summary>
        public IDictionary<string, object> ParamsValue { get; private set; }
    }
}
