/*
 * Extension methods that fill DevExpress editors from entity lists or enum types and read the
 * user's choice back as IDs, enum values or flag masks. Entity lists are bound through the members
 * "ID"/"Name" and enum lists through "Value"/"Description" of EnumDescription, with one visible
 * column added when it is missing. The readers scan the bound DataSource or the editor's Items for
 * the entry matching EditValue or the check state, so each reader only works after the Bind
 * overload that stores the kind of item it expects. Flag helpers turn an enum value into checked
 * items by bitwise AND, and sum the checked items back into an int.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using NHibernate.Util;
using RBD.Client.Common.Entity;
using RBD.Common.Enums;
using System.Windows.Forms;

namespace RBD
{
    public static class LookupExtensions
    {
        /// <summary>
        /// Clears existing data bindings, then sets the value and display members. The column is
        /// added only when none with that field name exists, so binding the same editor again does
        /// not add a second one. DataSource is assigned last, after the members are set.
        /// </summary>
        public static void Bind(this LookUpEdit lookup, object datasource, string key, string value)
        {
            lookup.DataBindings.Clear();
            lookup.Properties.ValueMember = key;
            lookup.Properties.DisplayMember = value;
            if (lookup.Properties.Columns[value] == null)
            {
                lookup.Properties.Columns.Add(new LookUpColumnInfo(value, 200));
            }
            lookup.Properties.DataSource = datasource;
        }

        /// <summary>
        /// Binds the EnumDescription list built for T, so Value is selected and Description is
        /// shown.
        /// </summary>
        public static void BindEnum<T>(this LookUpEdit lookup)
        {
           List<EnumDescription> enums = EnumExtensions.ToEnumList(typeof (T));
            Bind(lookup, enums, "Value", "Description");
        }

        public static void BindEnum<T>(this LookUpEdit lookup, T defaultValue)
        {
            BindEnum<T>(lookup);
            // Convert.ToInt32 yields the underlying number of the enum member, e.g. a member equal
            // to 3 selects the row whose Value is 3.
            lookup.EditValue = Convert.ToInt32(defaultValue);
        }

        public static void ClearSelected(this LookUpEdit lookup,object defaultValue)
        {
            // This does not clear the editor; it selects the row for defaultValue.
            // Convert.ToInt32(null) returns 0, so passing null selects the row with Value 0.
            lookup.EditValue = Convert.ToInt32(defaultValue);
        }

        public static T? GetSelected<T>(this LookUpEdit lookup) where T :struct 
        {
            if (lookup.EditValue == null)
                return null;

            // This is an unbox, so the boxed EditValue must be a T, or for an enum its underlying
            // type; any other type throws InvalidCastException.
            return (T)lookup.EditValue;
        }



        /// <summary>
        /// Same steps as the string-based Bind, with the member names fixed to the INameEntity
        /// properties.
        /// </summary>
        public static void Bind<T>(this LookUpEdit lookup, IEnumerable<INameEntity<T>> datasource)
        {
            lookup.DataBindings.Clear();
            lookup.Properties.ValueMember = "ID";
            lookup.Properties.DisplayMember = "Name";
            if (lookup.Properties.Columns["Name"] == null)
            {
                lookup.Properties.Columns.Add(new LookUpColumnInfo("Name", 200));
            }
            lookup.Properties.DataSource = datasource;
        }
        
        
        public static void Bind<T>(this CheckedListBoxControl lookup, List<INameEntity<T>> datasource)
        {
            lookup.DataBindings.Clear();
            lookup.ValueMember = "ID";
            lookup.DisplayMember = "Name";
            // DataSource is reset to null before the new list is assigned, so the old list is
            // dropped even when the same instance is passed again.
            lookup.DataSource = null;
            lookup.DataSource = datasource;
        }

        public static void Bind<T>(this CheckedComboBoxEdit lookup, List<INameEntity<T>> datasource)
        {
            lookup.DataBindings.Clear();
            lookup.Properties.ValueMember = "ID";
            
            lookup.Properties.DisplayMember = "Name";
            // Items are cleared because the enum-based overloads below fill Items directly, and
            // those entries would otherwise remain next to the new data source.
            lookup.Properties.Items.Clear();
            lookup.Properties.DataSource = null;
            lookup.Properties.DataSource = datasource;
        }

        /// <summary>
        /// Repository-item variant for in-place editors; it sets the same members and column as the
        /// LookUpEdit overload.
        /// </summary>
        public static void Bind<T>(this RepositoryItemLookUpEdit lookup, List<INameEntity<T>> datasource)
        {
            lookup.ValueMember = "ID";
            lookup.DisplayMember = "Name";
            if (lookup.Columns["Name"] == null)
            {
                lookup.Columns.Add(new LookUpColumnInfo("Name", 200));
            }
            lookup.DataSource = datasource;
        }

        /// <summary>
        /// Linear scan of DataSource for the entity whose ID equals EditValue; entries of other
        /// types are skipped. Equals is not numeric, so an int ID 5 does not match a long EditValue
        /// 5. Returns null when EditValue is null, DataSource is not enumerable, or nothing
        /// matches.
        /// </summary>
        public static INameEntity<T> GetSelectedItem<T>(this LookUpEdit lookup)
        {
            if (lookup.EditValue != null)
            {
                if (lookup.Properties.DataSource as IEnumerable == null)
                {
                    return null;
                }
                foreach (var item in lookup.Properties.DataSource as IEnumerable)
                { 
                    if (item is INameEntity<T>)
                    {
                        if (((INameEntity<T>)item).ID.Equals(lookup.EditValue))
                            return (INameEntity<T>)item;

                    }
                }
            }

            return null;

        }
        /// <summary>
        /// False for a null or non-enumerable DataSource; otherwise true when at least one element
        /// exists.
        /// </summary>
        public static bool AnyItems(this LookUpEdit lookup)
        {
            if (lookup.Properties.DataSource as IEnumerable == null)
            {
                return false;
            }
            return ((IEnumerable)lookup.Properties.DataSource).Any();
        }

        public static T GetCobmoSelected<T>(this LookUpEdit control)
        {
            if (control.Properties.DataSource == null)
                return default(T);
                    var select = control.GetSelectedItem<T>();
            // When nothing is selected, the first entry's ID is returned instead of default. For
            // example, with IDs 7 and 9 and a null EditValue the result is 7.
            if (select == null && (control.Properties.DataSource as IEnumerable<INameEntity<T>>).Any())
            {
                return (control.Properties.DataSource as IEnumerable<INameEntity<T>>).First().ID;
            }
            else
            {
                return select == null ? default(T) : select.ID;
            }
        }
        
        public static int[] GetCobmoSelected(this CheckedComboBoxEdit control)
        {
            if (control.EditValue == null)
                return new int[0];

            // The checked values arrive as one comma-separated string. TryParse accepts
            // surrounding spaces, so "3, 5,x" gives 3 and 5; int.MinValue marks unparsable tokens
            // and is dropped, so a genuine int.MinValue token is dropped as well.
            var items = control.EditValue.ToString().Split(',');
            var initJson = items.Select(x => { int i=0; if (Int32.TryParse(x, out i)) { return i; } return int.MinValue; });
            var filtered = initJson.Where(x => x != int.MinValue).ToArray();
            return filtered;

        }

        public static T[] GetCobmoSelected<T>(this CheckedComboBoxEdit control)
        {
            // EditValue is cast to string, so it must be a string or null. Unlike the int version,
            // tokens are converted with To<T> and are not filtered.
            if (string.IsNullOrEmpty((string)control.EditValue))
                return new T[0];
            var initJson = control.EditValue.ToString().Split(',').Select(x => x.To<T>()).ToArray();
            
            return initJson;
        }

        public static void SetCobmoSelected<T>(this CheckedComboBoxEdit control, T[] values)
        {
            // Does nothing when there are no items or values is null. Otherwise every item with a
            // non-null value is either checked or unchecked, so earlier checks are replaced rather
            // than added to.
            if (control.Properties.Items.Count == 0 || values==null) return;
            foreach (CheckedListBoxItem item in control.Properties.Items)
            {
                if (item.Value == null) continue;
                var val = item.Value.ToString().To<T>();
                if (values.Contains(val))
                {
                    item.CheckState = CheckState.Checked;
                }
                else
                {
                    item.CheckState = CheckState.Unchecked;
                }
            }
        }


    
        public static Guid? GetCobmoGuidNullbleSelected(this LookUpEdit control)
        {
            var selectedItem = control.GetSelectedItem<Guid>();
            // Null when no Guid entity matches EditValue.
            return (selectedItem !=null)?(Guid?)selectedItem.ID:null;
        }

        /// <summary>
        /// Список значений перечисления (EnumExtensions.ToEnumList): выбирается значение, показывается описание.
        /// </summary>
        public static void Bind(this LookUpEdit lookup, List<EnumDescription> datasource)
        {
            lookup.Properties.ValueMember = "Value";
            lookup.Properties.DisplayMember = "Description";
            if (lookup.Properties.Columns["Description"] == null)
            {
                lookup.Properties.Columns.Add(new LookUpColumnInfo("Description", 200));
            }
            lookup.Properties.DataSource = datasource;
        }

        /// <summary>
        /// Single-choice version. A combined flag value selects a row only if some entry has
        /// exactly that number.
        /// </summary>
        public static void BindFlags<T>(this LookUpEdit lookup, T editValue)
        {
            lookup.DataBindings.Clear();
            lookup.Properties.ValueMember = "Value";
            lookup.Properties.DisplayMember = "Description";
            if (lookup.Properties.Columns["Description"] == null)
            {
                lookup.Properties.Columns.Add(new LookUpColumnInfo("Description", 200));
            }
            lookup.Properties.DataSource = EnumExtensions.ToEnumList(typeof(T));
            lookup.EditValue = Convert.ToInt32(editValue);
        }

        public static void BindFlags<T>(this CheckedComboBoxEdit checkedComboBoxEdit, T editValue)
        {
            if (!typeof(T).IsEnum) throw new ArgumentException("T must be an enumerated type");

            List<EnumDescription> enums = EnumExtensions.ToEnumList(typeof (T));

            checkedComboBoxEdit.Properties.Items.Clear();

            foreach (EnumDescription enumDescription in enums)
            {
                // Entries with Value 0 or below, such as an empty flag, are left out. An entry is
                // checked when it shares any bit with editValue: 5 checks entries 1 and 4 but not
                // 2. The items hold EnumDescription objects, which GetSelectedFlags and SetFlags
                // expect.
                if (enumDescription.Value > 0)
                {
                    bool isSelected = (enumDescription.Value & Convert.ToInt32(editValue)) > 0;
                    checkedComboBoxEdit.Properties.Items.Add(enumDescription, isSelected);
                }
            }
        }

        public static int GetSelectedFlags(this CheckedComboBoxEdit control)
        {
            // Sums the Value of checked EnumDescription items. For single-bit members this equals
            // the combined mask, e.g. checked 1 and 4 give 5.
            return control.Properties.Items.OfType<CheckedListBoxItem>().Where(item => item.CheckState == CheckState.Checked).Select(item => (Object)item.Value).OfType<EnumDescription>().Sum(enumDescription => Convert.ToInt32(enumDescription.Value));
        }

        public static void SetFlags<T>(this CheckedComboBoxEdit control, T values)
            where T : struct, IConvertible  //generic constraint
        {
            if (control.Properties.Items.Count == 0)
                return;
            EnumDescription enumDescription;
            foreach (CheckedListBoxItem item in control.Properties.Items)
            {
                // Only EnumDescription items, as added by BindFlags, are updated. NameEntity items
                // from the predicate-based Bind are left untouched.
                enumDescription  = item.Value as EnumDescription;
                if (enumDescription  != null)
                {
                    
                    item.CheckState = (Convert.ToInt32(values) & Convert.ToInt32(enumDescription.Value)) > 0 ? 
                    CheckState.Checked : CheckState.Unchecked;
                }
            }
        }


        public static T[] GetSelectedEnum<T>(this CheckedComboBoxEdit control)
            where T : struct, IConvertible //generic constraint

        {
            // Reads the IDs of checked INameEntity<int> items, which the predicate-based
            // CheckedComboBoxEdit Bind stores.
            var initJson = control.Properties.Items.OfType<CheckedListBoxItem>()
                .Where(item => item.CheckState == CheckState.Checked).Select(item => (Object)item.Value)
                .Where(item => item is INameEntity<int>).Select(item => ((INameEntity<int>)item).ID).ToArray();

            var init = new List<T>();
            // Walking Enum.GetValues makes the result follow that order rather than the order of
            // checking. IDs that are not members of T are ignored.
            foreach (T value in Enum.GetValues(typeof(T)))
            {
                if (initJson.Contains(Convert.ToInt32(value)))
                {
                    init.Add(value);
                }
            }
            T[] filtered = init.ToArray();
            return filtered;
        }


        /// <summary>
        /// One entity per enum member, with ID as its number and Name as its description.
        /// Enum.GetValues throws ArgumentException when type is not an enum.
        /// </summary>
        public static List<INameEntity<int>> ToList(this Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }
            List<INameEntity<int>> enumList = new List<INameEntity<int>>();
            Array enumValArray = Enum.GetValues(type);
            foreach (Enum val in enumValArray)
            {
                enumList.Add(new NameEntity<int>(Convert.ToInt32(val), EnumExtensions.GetDescription(val)));
            }
            return enumList;
        }


        /// <summary>
        /// Items are appended without clearing, so each call adds the full list again.
        /// </summary>
        public static void Bind<T>(this ComboBoxEdit comboBoxEdit)
        {
            List<EnumDescription> enums = EnumExtensions.ToEnumList(typeof (T));
            NameEntity<int> item;
            foreach (var en in enums)
            {
                item = new NameEntity<int> {ID = en.Value, Name = en.Description};
                comboBoxEdit.Properties.Items.Add(item);
            }
        }
        public static void Bind<T>(this ComboBoxEdit comboBoxEdit, T editValue) where T : struct, IConvertible
        {
            comboBoxEdit.Bind(editValue, obj => true);
        }
        public static void Bind<T>(this ComboBoxEdit comboBoxEdit, T editValue, Predicate<T> predicate) where T : struct, IConvertible
        {
            comboBoxEdit.Properties.Items.Clear();
            NameEntity<int> item;
            foreach (T enumValue in Enum.GetValues(typeof(T)))
            {
                if (predicate(enumValue))
                {
                    item = new NameEntity<int> { ID = Convert.ToInt32(enumValue), Name = enumValue.GetDescription() };
                    comboBoxEdit.Properties.Items.Add(item);
                    if (enumValue.Equals(editValue))
                    {
                        // EditValue holds the NameEntity item itself, not its number; EditValueInt
                        // reads it back. If editValue is filtered out by the predicate, EditValue
                        // is left unchanged.
                        comboBoxEdit.EditValue = item;
                    }
                }
            }
        }

        public static void Bind<T>(this CheckedComboBoxEdit lookup, Predicate<T> predicate) where T : struct, IConvertible
        {
            lookup.DataBindings.Clear();
            lookup.Properties.Items.Clear();
            
            NameEntity<int> item;
            foreach (T enumValue in Enum.GetValues(typeof(T)))
            {
                if (predicate(enumValue))
                {
                    item = new NameEntity<int> { ID = Convert.ToInt32(enumValue), Name = enumValue.GetDescription() };
                    // Items are NameEntity<int> objects, the form GetSelectedEnum reads.
                    lookup.Properties.Items.Add(item);
                }
            }
        }

        public static void Bind<T>(this ComboBoxEdit comboBoxEdit, Predicate<T> predicate) where T : struct, IConvertible
        {
            // With no order function, items keep the order Enum.GetValues returns.
            comboBoxEdit.BindOrdered(predicate, null);
        }
        public static void BindOrdered<T>(this ComboBoxEdit comboBoxEdit, Predicate<T> predicate, Func<T, int> orderFunc) where T : struct, IConvertible
        {
            comboBoxEdit.Properties.Items.Clear();
            var values = Enum.GetValues(typeof(T)).Cast<T>();
            if (orderFunc != null)
            {
                // OrderBy is stable, so members with equal keys keep their GetValues order.
                // Filtering happens after ordering. No EditValue is set.
                values = values.OrderBy(orderFunc);
            }
            NameEntity<int> entity;

            foreach (T enumValue in values)
            {
                if (predicate(enumValue))
                {
                    entity = new NameEntity<int> { ID = Convert.ToInt32(enumValue), Name = enumValue.GetDescription() };
                    comboBoxEdit.Properties.Items.Add(entity);
                }
            }
        }

        public static void BindFlags<T>(this ComboBoxEdit comboBoxEdit, T editValue)
        {
            List<EnumDescription> enums = EnumExtensions.ToEnumList(typeof(T));
            comboBoxEdit.Properties.Items.Clear();
            foreach (var en in enums)
            {
                // Items are plain description strings, so the selection reads back as text, not as
                // a number. EditValue is set only when a member equals editValue exactly.
                comboBoxEdit.Properties.Items.Add(en.Description);
                if (en.Value == Convert.ToInt32(editValue))
                {
                    comboBoxEdit.EditValue = en.Description;
                }
            }
        }


        public static void ClearSelected(this CheckedComboBoxEdit lookup)
        {
            // Unchecks every item before nulling EditValue, so both the item states and the value
            // show no selection.
            foreach (CheckedListBoxItem item in lookup.Properties.GetItems())
            {
                 item.CheckState =CheckState.Unchecked;
            }
            lookup.EditValue = null;
        }
        
        public static int? EditValueInt(this BaseEdit editor)
        {
            // Accepts the NameEntity items stored by the ComboBoxEdit binders as well as raw
            // numeric values. A NameEntity ID is returned as is, even -1.
            if (editor.EditValue == null) return null;
            var nameEntity = editor.EditValue as NameEntity<int>;
            if (nameEntity != null)
            {
                return nameEntity.ID;
            }
            // A raw value of -1 means no selection and gives null. A numeric string such as "12"
            // is parsed, while non-numeric text throws FormatException.
            var id = Convert.ToInt32(editor.EditValue);
            return id == -1 ? null : ((int?) id);
        }
    }
}
