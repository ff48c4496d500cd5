/*
 * Shows pairs of duplicate (imported) and main records field by field, and on save copies the
 * selected differences from each duplicate onto its main record. The constructor reads every
 * property of T marked with DescriptionAttribute, and ExtractItems turns each dictionary pair into
 * DuplicateItem rows for the view; properties holding arrays of options get one row per option
 * key. View_Save reads the rows back, skips blocked ones, writes values into the main objects
 * through reflection and collects each changed main object in ProcessedItems. Records are matched
 * by their DtoID property, so T must expose public DtoID and GroupRow properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RBD.Client.MVP;
using RBD.Common.Interfaces;

namespace RBD.Client.Forms.Dialogs.MVP
{
	public class DuplicateComparerPresenter<T>: Presenter<IDuplicateComparer,Form>
	{
		/// <summary>
		/// Main records written by the last save, one per DtoID; it is emptied and rebuilt on every
		/// save.
		/// </summary>
		private List<T> processedItems;
		/// <summary>
		/// Keys are duplicate records and values are the main records they are matched to; a main
		/// record may be the value of several keys.
		/// </summary>
		private Dictionary<T,T> duplicatesItems;
		public DuplicateComparerPresenter(Type form,Dictionary<T, T> dictionary, string title) : base(form)
		{
			View.Title = title;
			View.Save += View_Save;
			DuplicatesItems = dictionary;
			var fields = ExtractFields();
			var items= ExtractItems(dictionary, fields);
			View.Items = items;
			ProcessedItems = new List<T>();
		}

		public List<T> ProcessedItems
		{
			get { return processedItems; }
			set { processedItems = value; }
		
		}
		public Dictionary<T,T> DuplicatesItems
		{
			get { return duplicatesItems; }
			set { duplicatesItems = value; }
		}

		/// <summary>
		/// Searches ProcessedItems one by one, comparing DtoID with Equals so a boxed id matches an
		/// equal value; returns null for a null id or no match.
		/// </summary>
		private object GetProcessedItem(object id)
		{
			if (id == null) 
				return null;

			foreach (var t in ProcessedItems)
			{
				var dtoID = t.GetType().GetProperty("DtoID").GetValue(t, null);
				if (id.Equals(dtoID))
				{
					return t;
				}
			}
			return null;
		}

		void View_Save(object sender, EventArgs e)
		{
			ProcessedItems.Clear();
			// Blocked rows (both values empty or equal) have nothing to copy, so only the rest are
			// applied; ids holds the duplicates that still have such rows.
			var items = View.Items.Where(c => !c.IsBlocked).ToList();
			var ids = items.Select(c => c.DuplicateId).Distinct().ToArray();
			foreach (var keyValuePair in DuplicatesItems)
			{
				var duplicateId = keyValuePair.Key.GetType().GetProperty("DtoID").GetValue(keyValuePair.Key, null);
				if (ids.Contains(duplicateId))
				{
					T duplicateItem = keyValuePair.Value;
					var mainId = keyValuePair.Value.GetType().GetProperty("DtoID").GetValue(keyValuePair.Value, null);
					// When an earlier duplicate already updated a main record with the same DtoID,
					// later changes go onto that stored object so they add up instead of being
					// split across copies.
					var processedItem = GetProcessedItem(mainId);
					if (processedItem != null)
					{
						duplicateItem = (T) processedItem;
					}

					var duplicateItems = items.Where(c => c.DuplicateId.Equals(duplicateId)).ToArray();
					foreach (var item in duplicateItems)
					{					
						var parameter = duplicateItem.GetType().GetProperty(item.PropertyName);
						var param = duplicateItem.GetType().GetProperty(item.PropertyName).GetValue(duplicateItem, null);

						// Option lists are merged rather than replaced. A row with no main value
						// is an option only the duplicate has, so it is appended; a row with a
						// main value is one only the main has, so that pair is removed. Options
						// present on both sides are blocked and never reach this point.
						if (parameter.PropertyType == typeof (KeyValuePair<object, string>[]))
						{
							var ar = param == null
								? new List<KeyValuePair<object, string>>()
								: ((KeyValuePair<object, string>[]) param).ToList();

							if (item.MainValue == null)
							{
								var pair = new KeyValuePair<object, string>(item.DuplicateValue, item.DuplicateText);
								ar.Add(pair);
							}
							else
							{
								var pair = new KeyValuePair<object, string>(item.MainValue, item.MainText);
								ar.Remove(pair);
							}

							duplicateItem.GetType().GetProperty(item.PropertyName).SetValue(duplicateItem, ar.ToArray(), null);
						}
						else if (parameter.PropertyType == typeof (KeyValuePair<object, string>) || parameter.PropertyType == typeof(KeyValuePair<object, string>?))
						{
							// Single pair properties take the duplicate's key and text together,
							// so the shown text stays in step with the value.
							var pair = new KeyValuePair<object, string>(item.DuplicateValue, item.DuplicateText);
							duplicateItem.GetType().GetProperty(item.PropertyName).SetValue(duplicateItem, pair, null);
						}
						else
						{
							// Any other property gets the duplicate's raw value.
							duplicateItem.GetType().GetProperty(item.PropertyName).SetValue(duplicateItem,
							                                                                        item.DuplicateValue, null);
						}

					}

					// Added only the first time, so ProcessedItems holds one entry per main DtoID.
					if (processedItem == null)
						ProcessedItems.Add(keyValuePair.Value);
				}
			}
		}

		/// <summary>
		/// Maps each property name to its Description text; properties without the attribute are
		/// not offered for comparison.
		/// </summary>
		public Dictionary<string,string> ExtractFields()
		{
			var dictionnary = new Dictionary<string, string>();
			foreach (PropertyInfo p in typeof (T).GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				var attributes = p.GetCustomAttributes(typeof(DescriptionAttribute), true);
				foreach (DescriptionAttribute pAttribute in attributes)
				{
					dictionnary.Add(p.Name, pAttribute.Description);
				}

			}
			return dictionnary;
		}

		/// <summary>
		/// Builds the rows the view shows, each labelled with a GroupRow text naming the imported
		/// and the main row.
		/// </summary>
		public List<DuplicateItem> ExtractItems(Dictionary<T,T> dictionary, Dictionary<string,string> fields)
		{
			var list = new List<DuplicateItem>();
		
			foreach (var kv in dictionary)
			{			
				var dublicateRow = kv.Key.GetType().GetProperty("GroupRow").GetValue(kv.Key, null);
				var mainRow = kv.Value.GetType().GetProperty("GroupRow").GetValue(kv.Value, null);
				var groupRow = string.Format("Импортируемый: {0}, Основной: {1}",dublicateRow,mainRow);
				var dublicateId = kv.Key.GetType().GetProperty("DtoID").GetValue(kv.Key, null);
				var mainId = kv.Value.GetType().GetProperty("DtoID").GetValue(kv.Value, null);
				foreach (var field in fields)
				{
					var item = new DuplicateItem
					           	{
					           		PropertyName = field.Key,
					           		PropertyDescription = field.Value,
					           		MainId = mainId,
					           		DuplicateId = dublicateId,
					           		GroupRow = groupRow
					           	};

					var item1Property = kv.Key.GetType().GetProperty(field.Key).GetValue(kv.Key, null);
					var item2Property = kv.Value.GetType().GetProperty(field.Key).GetValue(kv.Value, null);
					// Array properties are split into one row per option key from either side.
					// Example: main {1:A, 2:B} and duplicate {2:B, 3:C} give keys 1, 2, 3; row 1
					// has only a main value, row 2 has both and is blocked, row 3 has only a
					// duplicate value.
					if ((item2Property != null && item2Property is KeyValuePair<object, string>[]) ||
						(item1Property != null && item1Property is KeyValuePair<object, string>[]))
					{						
						var array = new List<object>();
						var options1 = new KeyValuePair<object, string>[0];
						var options2 = new KeyValuePair<object, string>[0];
						if (item2Property != null)
						{
							// options1 comes from the main record and options2 from the duplicate,
							// matching MainValue and DuplicateValue below.
							options1 = (KeyValuePair<object, string>[])item2Property;
							array = array.Union(options1.Select(c => c.Key)).ToList();
						}
						if (item1Property != null)
						{
							options2 = (KeyValuePair<object, string>[])item1Property;
							array = array.Union(options2.Select(c => c.Key)).ToList();
						}

						array = array.Distinct().ToList();

						foreach (var o in array)
						{
							item = new DuplicateItem
							{
								PropertyName = field.Key,
								PropertyDescription = field.Value,
								MainId = mainId,
								DuplicateId = dublicateId,
								GroupRow = groupRow
							};

							var a1 = options1.SingleOrDefault(c => c.Key.Equals(o));
							var a2 = options2.SingleOrDefault(c => c.Key.Equals(o));

							// SingleOrDefault returns a pair with a null key when the option is
							// absent, so a null key means this side lacks that option.
							if (a1.Key != null)
							{
								item.MainValue = a1.Key;
								item.MainText = a1.Value;
							}
							if (a2.Key != null)
							{
								item.DuplicateValue = a2.Key;
								item.DuplicateText = a2.Value;
							}
							// Options held by both sides start checked.
							item.Choose = item.IsBlocked;
							list.Add(item);
						}
					}
					else
					{

						if (item2Property != null)
						{
							// A pair value is stored by its key only, while its text is shown
							// through ParseText.
							item.MainValue = item2Property is KeyValuePair<object, string>
							                 	? ((KeyValuePair<object, string>) item2Property).Key
							                 	: item2Property;
							item.MainText = item2Property.ParseText();
						}

						if (item1Property != null)
						{
							item.DuplicateValue = item1Property is KeyValuePair<object, string>
							                      	? ((KeyValuePair<object, string>) item1Property).Key
							                      	: item1Property;
							item.DuplicateText = item1Property.ParseText();
						}
						
						// Scalar rows start checked when both sides hold equal values.
						item.Choose = item.MainValue != null && item.DuplicateValue != null && item.MainValue.Equals(item.DuplicateValue);
						list.Add(item);
					}
				}
			}
			return list;
		
		}
	}

	public static class DuplicateItemExtensions
	{
		/// <summary>
		/// Gives display text: the pair's text, or ToString with the boolean strings turned into
		/// the Russian words for no and yes. The item must be non-null; both callers check this
		/// first.
		/// </summary>
		public static string ParseText(this object item)
		{
			var itemStr = item is KeyValuePair<object, string>
			              	? ((KeyValuePair<object, string>) item).Value
			              	: item.ToString();
			if (itemStr == "False")
				return "Нет";
			if (itemStr == "True")
				return "Да";
			return itemStr;
		}
	}

	/// <summary>
	/// One comparison row: a single property of one duplicate and main pair, or one option key of
	/// an array property.
	/// </summary>
	public class DuplicateItem:IChooseExtension
	{
		public string PropertyDescription { get; set; }

		public string PropertyName { get; set; }
		public object DuplicateId { get; set; }
		public object MainId { get; set; }

		public object DuplicateValue { get; set; }
		public string DuplicateText { get; set; }
		public string MainText { get; set; }
		public object MainValue { get; set; }

		public string GroupRow { get; set; }

		/// <summary>
		/// True when both values are null or they are equal; such rows change nothing on save.
		/// Equals is tried from both sides so that either value being null is handled.
		/// </summary>
		public bool IsBlocked
		{
			get
			{
				return !(DuplicateValue != null || MainValue != null) ||
				       (DuplicateValue != null && DuplicateValue.Equals(MainValue)) ||
				       (MainValue != null && MainValue.Equals(DuplicateValue));
			}

		}

		/// <summary>
		/// Initial check state, set by ExtractItems for the view.
		/// </summary>
		public bool Choose { get; set; }
	}

}
