/*
 * Turns the participant search fields into a fragment of a parameterized query. The caller reads
 * Joins first, which resets ParamsValue and returns an empty string. It then reads Params, which
 * appends "column test :name and " clauses and adds a matching value to ParamsValue for each one.
 * The order matters because Params only ever adds keys: reading it twice without Joins in between
 * repeats a key, and Dictionary.Add throws on that. Each field property returns its textbox text
 * trimmed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using RBD.Client.Common;
using RBD.Client.Forms.Controls.SearchControls.MVP;

namespace RBD.Client.Forms.Controls.SearchControls.ParticipantAppealsSearchItems
{
    public partial class ParticipantItemControl : DevExpress.XtraEditors.XtraUserControl, ISearch
    {
        public ParticipantItemControl()
        {
            InitializeComponent();
            // ParamsValue starts out empty, so Params can also be read before Joins has ever run.
            ParamsValue = new Dictionary<string, object>();
        }

        public bool HasChange
        {
            get
            {
                return !this.IsDefaultState();
            }
        }

        public void Bind()
        {
            return;
        }

        public void ClearForm()
        {
            tb_Fio.Text = tb_Series.Text = tb_Number.Text =
                tb_SchoolCode.Text = tb_PPECode.Text = tb_AuditoryCode.Text = "";
            // Index 1 is the setting that FioDocumentQuery passes on as strongSearch, so clearing
            // the form restores exact name matching.
            rb_SearchPersonalType.SelectedIndex = 1;
        }

        public string Joins
        {
            get
            {
                // Replacing the dictionary here drops the keys added by the previous Params read,
                // so the same search can be built again.
                this.ParamsValue = new Dictionary<string, object>();
                var joins = string.Empty;
                return joins;
            }
        }

        public string Params
        {
            get
            {
                // Every clause ends with "and ", so the result is either empty or has a trailing
                // "and" that the caller must complete. For example, school code "12" and series
                // "45" give "school.SchoolCode=:SchoolCode and p.DocumentSeries like
                // :DocumentSeries and ", with DocumentSeries set to "%45%".
                var criteria = new StringBuilder();

                // On a trimmed string, Any() is the same test as Length > 0, which the later
                // checks use.
                if (SchoolCode.Any())
                {
                    criteria.Append("school.SchoolCode=:SchoolCode and ");
                    ParamsValue.Add("SchoolCode", SchoolCode);
                }

                if (StationCode.Any())
                {
                    criteria.Append("h.StationCode=:StationCode and ");
                    ParamsValue.Add("StationCode", StationCode);
                }

                if (AuditoryCode.Length > 0)
                {
                    criteria.Append("h.AuditoriumCode=:AuditoriumCode and ");
                    ParamsValue.Add("AuditoriumCode", AuditoryCode);
                }

                criteria.Append(FioDocumentQuery());

                if (DocumentSeries.Length > 0)
                {
                    criteria.Append("p.DocumentSeries like :DocumentSeries and ");
                    // Series and number always match as substrings, whatever the radio group says.
                    ParamsValue.Add("DocumentSeries", "%" + DocumentSeries + "%");
                }

                if (DocumentNumber.Length > 0)
                {
                    criteria.Append("p.DocumentNumber like :DocumentNumber and ");
                    ParamsValue.Add("DocumentNumber", "%" + DocumentNumber + "%");
                }

                return criteria.ToString();
            }
        }

        private string FioDocumentQuery()
        {
            var criteria = new StringBuilder();

            if (Fio.Length > 0)
            {
                criteria.Append(this.GetNameCriteriaString());
                // SelectedIndex 1 gives exact matching; any other index wraps each name token in
                // %.
                this.SetNameCriteriaParams(rb_SearchPersonalType.SelectedIndex == 1);
            }

            return criteria.ToString();
        }

        private string GetNameCriteriaString()
        {
            // Splitting with RemoveEmptyEntries makes runs of spaces count as one separator, so "A
            // B" gives two tokens.
            var tokens = Fio.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (tokens.Length == 2)
            {
                // Two words are tried in both orders, so "A B" matches surname A with name B, or
                // surname B with name A.
                return string.Format(" ( (( upper({0}) like upper(:ff) ) and ( upper({1}) like upper(:ii) )) or ((upper({0}) like upper(:ii) ) and ( upper({1}) like upper(:ff) )) ) and ",
                                            "p.Surname", "p.Name");
            }
            else if (tokens.Length > 2)
            {
                // With three or more words only the first three are bound, and three of the six
                // possible orderings are tried. Any words after the third are ignored.
                return string.Format(" ( ((upper({0}) like upper(:ff) ) and ( upper({1}) like upper(:ii) ) and ( upper({2}) like upper(:oo))) or ((upper({0}) like upper(:ii) ) and ( upper({1}) like upper(:ff) ) and ( upper({2}) like upper(:oo))) or ((upper({0}) like upper(:oo) ) and ( upper({1}) like upper(:ff) ) and ( upper({2}) like upper(:ii))) ) and ",
                                            "p.Surname", "p.Name", "p.SecondName");
            }
            // A single word matches when it appears in any of the three name columns.
            return string.Format(" ((upper({0}) like upper(:ffio) ) or (upper({1}) like upper(:ffio) ) or (upper({2}) like upper(:ffio) )) and ",
                                        "p.Surname", "p.Name", "p.SecondName");
        }

        private void SetNameCriteriaParams(bool strongSearch)
        {
            // This must split exactly as GetNameCriteriaString does, so that the parameter names
            // added here match the placeholders in the clause. For example, "A B" with
            // strongSearch false gives ff = "%A%" and ii = "%B%".
            var tokens = Fio.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            if (tokens.Length == 2)
            {
                ParamsValue.Add("ff", string.Format("{1}{0}{1}", tokens[0], strongSearch ? "" : "%"));
                ParamsValue.Add("ii", string.Format("{1}{0}{1}", tokens[1], strongSearch ? "" : "%"));
            }
            else if (tokens.Length > 2)
            {
                ParamsValue.Add("ff", string.Format("{1}{0}{1}", tokens[0], strongSearch ? "" : "%"));
                ParamsValue.Add("ii", string.Format("{1}{0}{1}", tokens[1], strongSearch ? "" : "%"));
                ParamsValue.Add("oo", string.Format("{1}{0}{1}", tokens[2], strongSearch ? "" : "%"));
            }
            else
                ParamsValue.Add("ffio", string.Format("{1}{0}{1}", Fio, strongSearch ? "" : "%"));

        }

        /// <summary>
        /// Keys are the query placeholders without their leading colon.
        /// </summary>
        public IDictionary<string, object> ParamsValue { get; private set; }

        [DefaultValueControl("")]
        public string SchoolCode
        {
            get { return tb_SchoolCode.Text.Trim(); }
        }

        [DefaultValueControl("")]
        public string Fio
        {
            get { return tb_Fio.Text.Trim(); }
        }

        [DefaultValueControl("")]
        public string DocumentSeries
        {
            get { return tb_Series.Text.Trim(); }
        }

        [DefaultValueControl("")]
        public string DocumentNumber
        {
            get { return tb_Number.Text.Trim(); }
        }

        [DefaultValueControl("")]
        public string AuditoryCode
        {
            get { return tb_AuditoryCode.Text.Trim(); }
        }

        [DefaultValueControl("")]
        public string StationCode
        {
            get { return tb_PPECode.Text.Trim(); }
        }

        /// <summary>
        /// The essay (Opus) relabels room and point fields and lets the point code take up to six digits instead
        /// of four.
        /// </summary>
        public void SetupSearchControl(RBD.Common.Enums.TestTypeCode testTypeCode)
        {
            // The else branch restores the default labels and mask, so switching away from Opus
            // undoes the changes.
            if (testTypeCode == RBD.Common.Enums.TestTypeCode.Opus)
            {
                lbAuditory.Text = "Код кабинета:";
                labelControl8.Text = "Код ОО сдачи:";
                tb_PPECode.Properties.Mask.EditMask = @"\d{1,6}";
            }
            else
            {
                lbAuditory.Text = "Код аудитории:";
                labelControl8.Text = "Код ППЭ:";
                tb_PPECode.Properties.Mask.EditMask = @"\d{1,4}";
            }
        }

        #region ISearch implementation

        public event Action<Control> OnClose;
        #endregion
    }
}
