/*
 * School filter section of the participant search. It offers a code box, a name box, a choice of
 * which of the participant's schools to match, and three checklists filled from reference tables
 * by Bind. Joins and Params turn the filled-in conditions into SQL fragments, aimed either at the
 * registration school alias or at a joined outgoing school. Params also refills ParamsValue with
 * the matching named parameters, so Params must be read before ParamsValue.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.SearchControls.MVP;

namespace RBD.Client.Forms.Controls.SearchControls.ParticipantSearchItems
{
    /// <summary>
    /// Раздел поиска участников по ОО: код, часть названия, типы и виды ОО, типы населённых
    /// пунктов; ищется по ОО регистрации (baseSchool) или по ОО выпуска участника.
    /// </summary>
    public class ParticipantSearchOYControl : XtraUserControl, IParticipantSearchOY
    {
        private readonly TextBox _code = new TextBox { Width = 80 };
        private readonly TextBox _name = new TextBox { Width = 260 };
        /// <summary>
        /// Items are EnumDescription entries of ParticipantSearchOYKind, shown by Description;
        /// SearchKind maps them back through Value.
        /// </summary>
        private readonly ComboBox _kind = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 160, DisplayMember = "Description" };
        private readonly CheckedListBox _types = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, DisplayMember = "Name" };
        private readonly CheckedListBox _kinds = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, DisplayMember = "Name" };
        private readonly CheckedListBox _towns = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, DisplayMember = "Name" };

        public ParticipantSearchOYControl()
        {
            // The list boxes need rows: the search panel's designer sizes this section 63 high, and a list lower than one
            // item puts Mono's ListBox past its items (ArgumentOutOfRangeException on focus and paint).
            MinimumSize = new System.Drawing.Size(0, 160);
            // The first listed kind is selected, so SearchKind has a value before any user choice.
            _kind.Items.AddRange(typeof(ParticipantSearchOYKind).ToEnumList().Cast<object>().ToArray());
            _kind.SelectedIndex = 0;
            var top = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30, FlowDirection = FlowDirection.LeftToRight };
            top.Controls.AddRange(new Control[]
            {
                new Label { Text = "Код ОО", AutoSize = true }, _code,
                new Label { Text = "Название", AutoSize = true }, _name, _kind
            });
            var lists = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 2 };
            // Three equal 33% columns; a fixed 18-pixel header row holds the labels and the rest
            // of the height goes to the lists.
            for (var i = 0; i < 3; i++) lists.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33));
            lists.RowStyles.Add(new RowStyle(SizeType.Absolute, 18));
            lists.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            lists.Controls.Add(new Label { Text = "Типы ОО", AutoSize = true }, 0, 0);
            lists.Controls.Add(new Label { Text = "Виды ОО", AutoSize = true }, 1, 0);
            lists.Controls.Add(new Label { Text = "Типы населённых пунктов", AutoSize = true }, 2, 0);
            lists.Controls.Add(_types, 0, 1);
            lists.Controls.Add(_kinds, 1, 1);
            lists.Controls.Add(_towns, 2, 1);
            // The grid is added before the top row, so the top row is docked first and the grid
            // fills the remaining space.
            Controls.Add(lists);
            Controls.Add(top);
        }

        public void Bind()
        {
            // Each list holds NameEntity<int> items built from the reference rows' keys and names;
            // Checked and Check depend on that item type. Calling Bind again replaces the items
            // and drops any checks.
            Fill(_types, RbdcSchoolTypes.FindAll().Select(x => new NameEntity<int> { ID = x.PrimaryKey, Name = x.NameField }));
            Fill(_kinds, RbdcSchoolKinds.FindAll().Select(x => new NameEntity<int> { ID = x.PrimaryKey, Name = x.NameField }));
            Fill(_towns, RbdcTownTypes.FindAll().Select(x => new NameEntity<int> { ID = x.PrimaryKey, Name = x.NameField }));
        }

        private static void Fill(CheckedListBox list, IEnumerable<NameEntity<int>> items)
        {
            list.Items.Clear();
            // Items are sorted by name for display; the order does not affect which ids are
            // returned.
            list.Items.AddRange(items.OrderBy(x => x.Name).Cast<object>().ToArray());
        }

        private static int[] Checked(CheckedListBox list)
        {
            // Returns the ids of checked items in list order; an unbound list gives an empty
            // array.
            return list.CheckedItems.Cast<NameEntity<int>>().Select(x => x.ID).ToArray();
        }

        private static void Check(CheckedListBox list, IEnumerable<int> ids)
        {
            // A null id list unchecks everything. Ids with no matching item are ignored, and
            // duplicates collapse in the set.
            var set = new HashSet<int>(ids ?? new int[0]);
            for (var i = 0; i < list.Items.Count; i++)
                list.SetItemChecked(i, set.Contains(((NameEntity<int>)list.Items[i]).ID));
        }

        [DefaultValueControl(0), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SchoolCode
        {
            get
            {
                int code;
                // Blank or non-numeric text such as "12a" reads as 0, which HasChange and Params
                // treat as no code. The setter shows 0 or a negative value as an empty box.
                return int.TryParse(_code.Text.Trim(), out code) ? code : 0;
            }
            set { _code.Text = value > 0 ? value.ToString() : string.Empty; }
        }

        [DefaultValueControl(""), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SchoolName
        {
            get { return _name.Text.Trim(); }
            // Null is stored as empty, so the getter never returns null.
            set { _name.Text = value ?? string.Empty; }
        }

        [DefaultValueControl(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int[] SchoolType
        {
            get { return Checked(_types); }
            set { Check(_types, value); }
        }

        [DefaultValueControl(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public short[] SchoolKind
        {
            // School kind ids are held as ints in the list and narrowed to short here; the setter
            // widens them back.
            get { return Checked(_kinds).Select(x => (short)x).ToArray(); }
            set { Check(_kinds, (value ?? new short[0]).Select(x => (int)x)); }
        }

        [DefaultValueControl(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int[] TownType
        {
            get { return Checked(_towns); }
            set { Check(_towns, value); }
        }

        [DefaultValueControl(ParticipantSearchOYKind.Registration), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ParticipantSearchOYKind SearchKind
        {
            get
            {
                var item = _kind.SelectedItem as RBD.Common.Enums.EnumDescription;
                // With no selection, registration is assumed.
                return item == null ? ParticipantSearchOYKind.Registration : (ParticipantSearchOYKind)item.Value;
            }
            // A value with no matching item sets SelectedItem to null, which the getter then reads
            // as Registration.
            set { _kind.SelectedItem = _kind.Items.Cast<RBD.Common.Enums.EnumDescription>().FirstOrDefault(x => x.Value == (int)value); }
        }

        public bool HasChange
        {
            // SearchKind alone does not count as a change. Choosing the outgoing school with no
            // other condition adds neither a join nor a condition.
            get { return SchoolCode > 0 || SchoolName.Length > 0 || SchoolType.Length > 0 || SchoolKind.Length > 0 || TownType.Length > 0; }
        }

        public void ClearForm()
        {
            SchoolCode = 0;
            SchoolName = string.Empty;
            SchoolType = new int[0];
            SchoolKind = new short[0];
            TownType = new int[0];
            SearchKind = ParticipantSearchOYKind.Registration;
        }

        private string Alias
        {
            // Outgoing conditions target the alias introduced by Joins; otherwise they target
            // baseSchool, which the enclosing query has to provide.
            get { return SearchKind == ParticipantSearchOYKind.Outgoing ? "oySchool" : "baseSchool"; }
        }

        public string Joins
        {
            get
            {
                // The join is emitted only when a condition will use it. With outgoing chosen and
                // code 123, the join is added and Params yields oySchool.SchoolCode = :oyCode.
                return SearchKind == ParticipantSearchOYKind.Outgoing && HasChange
                    ? " join rbd_Schools oySchool on oySchool.SchoolID = p.SchoolOutcoming "
                    : string.Empty;
            }
        }

        /// <summary>
        /// Each condition ends with "and", as the query builder joins them.
        /// </summary>
        public string Params
        {
            get
            {
                // Each read builds a fresh dictionary, so ParamsValue always matches the most
                // recent Params text.
                ParamsValue = new Dictionary<string, object>();
                var result = string.Empty;
                if (SchoolCode > 0)
                {
                    result += string.Format(" {0}.SchoolCode = :oyCode and ", Alias);
                    ParamsValue["oyCode"] = SchoolCode;
                }
                if (SchoolName.Length > 0)
                {
                    result += string.Format(" upper({0}.SchoolName) like :oyName and ", Alias);
                    // Matching is a case-insensitive substring search: the name "лицей" binds
                    // :oyName to "%ЛИЦЕЙ%" against the upper-cased column.
                    ParamsValue["oyName"] = "%" + SchoolName.ToUpper() + "%";
                }
                if (SchoolType.Length > 0)
                {
                    // Types are matched through school kinds: a school passes if its kind belongs
                    // to any checked type.
                    result += string.Format(" {0}.SchoolKindFK in (select sk.SchoolKindID from rbdc_SchoolKinds sk where sk.SchoolTypeFK in (:oyTypes)) and ", Alias);
                    ParamsValue["oyTypes"] = SchoolType;
                }
                if (SchoolKind.Length > 0)
                {
                    result += string.Format(" {0}.SchoolKindFK in (:oyKinds) and ", Alias);
                    // Bound as the short[] list for the in clause.
                    ParamsValue["oyKinds"] = SchoolKind;
                }
                if (TownType.Length > 0)
                {
                    result += string.Format(" {0}.TownTypeFK in (:oyTowns) and ", Alias);
                    ParamsValue["oyTowns"] = TownType;
                }
                // Empty when nothing is set. Otherwise it is a run of conditions each ending in
                // "and"; code 5 alone with registration gives " baseSchool.SchoolCode = :oyCode
                // and ".
                return result;
            }
        }

        /// <summary>
        /// Null until Params is first read.
        /// </summary>
        public IDictionary<string, object> ParamsValue { get; private set; }
    }
}
