/*
 * Base for participant search sections made of yes/no/any drop-downs under a title bar with a
 * close button. Each subclass calls AddTriplet in its constructor for every condition, passing an
 * EXISTS subquery with a {0} slot, and the section keeps each combo paired with its query in that
 * order. When Params is read, the exam filter is turned into SQL once, its values go into a fresh
 * ParamsValue, and the SQL is put into every query not set to Wait. Joins is always empty because
 * each condition is a self-contained subquery.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Forms.Controls.SearchControls.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.SearchControls.ParticipantSearchItems
{
    /// <summary>
    /// A participant search section of yes/no/any conditions, each an EXISTS over the
    /// participant (p) restricted by the shared exam filter (the exam as e).
    /// </summary>
    public abstract class ParticipantSearchTripletSection : XtraUserControl, ISearch
    {
        private readonly FlowLayoutPanel _conditions = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
        /// <summary>
        /// Pairs each combo with its EXISTS query in the order added; Params emits conditions in
        /// this order.
        /// </summary>
        private readonly List<KeyValuePair<ComboBox, string>> _triplets = new List<KeyValuePair<ComboBox, string>>();
        private readonly string _prefix;

        protected ParticipantSearchTripletSection(string title, string prefix)
        {
            _prefix = prefix;
            Height = 90;
            var header = new Panel { Dock = DockStyle.Top, Height = 22 };
            var close = new Button { Text = "x", Width = 22, Dock = DockStyle.Right };
            close.Click += (s, e) => OnCloseClick();
            header.Controls.Add(new Label { Text = title, Dock = DockStyle.Fill });
            header.Controls.Add(close);
            // The header is added after the Fill panel so it is docked first and takes the top 22
            // pixels, and the conditions fill the rest.
            Controls.Add(_conditions);
            Controls.Add(header);
        }

        public ParticipantSearchExamFilter ExamFilter { get; set; }

        protected abstract void OnCloseClick();

        /// <summary>
        /// A yes/no/any condition: "yes" keeps the participants for whom the exists query finds a
        /// row, "no" those for whom it does not. The query's {0} takes the exam filter.
        /// </summary>
        protected ComboBox AddTriplet(string caption, string existsQuery)
        {
            var row = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.LeftToRight };
            // The items are the enum's EnumDescription entries, shown by their Description.
            var combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 120, DisplayMember = "Description" };
            combo.Items.AddRange(typeof(ParticipantSearchTriplet).ToEnumList().Cast<object>().ToArray());
            row.Controls.Add(new Label { Text = caption, Width = 260 });
            row.Controls.Add(combo);
            _conditions.Controls.Add(row);
            _triplets.Add(new KeyValuePair<ComboBox, string>(combo, existsQuery));
            // Every new condition starts at Wait, so it adds nothing to the query until the user
            // changes it.
            Set(combo, ParticipantSearchTriplet.Wait);
            return combo;
        }

        protected static ParticipantSearchTriplet Get(ComboBox combo)
        {
            var item = combo.SelectedItem as EnumDescription;
            // A combo with no selection reads as Wait; otherwise the item's integer Value is cast
            // back to the enum.
            return item == null ? ParticipantSearchTriplet.Wait : (ParticipantSearchTriplet)item.Value;
        }

        protected static void Set(ComboBox combo, ParticipantSearchTriplet value)
        {
            // If no item has the value, FirstOrDefault yields null and the combo is left with no
            // selection, which Get reads as Wait.
            combo.SelectedItem = combo.Items.Cast<EnumDescription>().FirstOrDefault(x => x.Value == (int)value);
        }

        public virtual void Bind()
        {
        }

        public bool HasChange
        {
            // True once any condition is set to something other than Wait.
            get { return _triplets.Any(x => Get(x.Key) != ParticipantSearchTriplet.Wait); }
        }

        public void ClearForm()
        {
            foreach (var triplet in _triplets)
                Set(triplet.Key, ParticipantSearchTriplet.Wait);
        }

        public string Joins
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Each condition ends with "and", as the query builder joins them.
        /// </summary>
        public string Params
        {
            get
            {
                // A new dictionary on every read, so an earlier read's values don't carry over.
                // The exam filter's values are collected here, so ParamsValue stays null until
                // Params is first read and must be read after it.
                ParamsValue = new Dictionary<string, object>();
                // With no exam filter, {0} becomes empty and each query tests the participant
                // alone.
                var examCondition = ExamFilter == null ? string.Empty : ExamFilter.ExamCondition(_prefix, ParamsValue);
                var result = string.Empty;
                foreach (var triplet in _triplets)
                {
                    var value = Get(triplet.Key);
                    if (value == ParticipantSearchTriplet.Wait) continue;
                    // For a filter condition c, No gives " not exists (… c) and ", and any other
                    // non-Wait value gives the same text without "not".
                    result += string.Format(" {0} exists ({1}) and ", value == ParticipantSearchTriplet.No ? "not" : string.Empty,
                        string.Format(triplet.Value, examCondition));
                }
                return result;
            }
        }

        public IDictionary<string, object> ParamsValue { get; private set; }
    }
}
