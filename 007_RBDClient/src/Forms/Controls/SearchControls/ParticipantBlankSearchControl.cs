/*
 * Collects search criteria for participant answer blanks in a DevExpress user control and turns
 * them into one SQL query. The constructor fills four tri-state combos and an operator combo.
 * Search then lets QueryBuilderBlank gather clauses from the embedded participant control and from
 * the nested BlanksSearch, which reads this control's properties. It adds school and government
 * filters, binds parameters and gives the unexecuted query to the caller's executor.
 * BlanksSearch.Params adds to the dictionary that only Joins creates, so Joins must be read first
 * on the same object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using Castle.ActiveRecord.Queries;
using DevExpress.XtraEditors;
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Consolidation;
using RBD.Client.Forms.Controls.SearchControls.MVP;
using RBD.Common.Enums;
using RBD.Client.Forms.Controls.SearchControls.ParticipantSearchItems;
using RBD.Client.Forms.Controls.SearchControls.QueryBuilder;
using NHibernate.Transform;

namespace RBD.Client.Forms.Controls.SearchControls
{
    public partial class ParticipantBlankSearchControl : XtraUserControl, ISeachControlBase
    {
        public ParticipantBlankSearchControl()
        {
            InitializeComponent();
            // BlanksSearch keeps a reference back to this control and reads its fields each time
            // Joins or Params is read, so it always sees the current input.
            searchPrare = new BlanksSearch(this);
            // Each tri-state combo lists the ParticipantSearchTriplet values, using Value as the
            // stored key and Description as the shown text.
            LookupExtensions.Bind(this.cb_Delete, EnumExtensions.ToEnumList(typeof(ParticipantSearchTriplet)), "Value", "Description");
            LookupExtensions.Bind(this.cb_NotFinished, EnumExtensions.ToEnumList(typeof(ParticipantSearchTriplet)), "Value", "Description");
            LookupExtensions.Bind(this.cb_Blank2Empty, EnumExtensions.ToEnumList(typeof(ParticipantSearchTriplet)), "Value", "Description");
            LookupExtensions.Bind(this.cb_ThreadVery, EnumExtensions.ToEnumList(typeof(ParticipantSearchTriplet)), "Value", "Description");

            // Wait is the neutral choice: BlanksSearch.Params adds no clause for any combo left at
            // Wait.
            this.cb_Delete.EditValue = ParticipantSearchTriplet.Wait;
            this.cb_NotFinished.EditValue = ParticipantSearchTriplet.Wait;
            this.cb_Blank2Empty.EditValue = ParticipantSearchTriplet.Wait;
            this.cb_ThreadVery.EditValue = ParticipantSearchTriplet.Wait;

            LookupExtensions.Bind(this.cb_DopBlankType, EnumExtensions.ToEnumList(typeof(SearchEqualType)), "Value", "Description");
            // EditValue is set twice, and the combo ends up holding SearchEqualType.Eq.
            this.cb_DopBlankType.EditValue = 0;
            this.cb_DopBlankType.EditValue = SearchEqualType.Eq;
        }

        /// <summary>
        /// Resets the embedded participant criteria first, then this control's own fields through
        /// SetDefaultState.
        /// </summary>
        public void ClearData()
        {
            participantItemControl1.ClearForm();
            this.SetDefaultState();
        }

        private SearchTemplate template;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public SearchTemplate Template
        {
            get { return template; }
            set { template = value; }
        }


        /// <summary>
        /// The group's first child control is expected to be the criteria panel. If it implements
        /// ISearch and reports changes, the collapsed header turns bold so hidden criteria stay
        /// visible.
        /// </summary>
        private void navBarControl1_GroupCollapsed(object sender, DevExpress.XtraNavBar.NavBarGroupEventArgs e)
        {
            var accord = e.Group.ControlContainer.Controls[0] as ISearch;
            if (accord != null)
            {
                if (accord.HasChange)
                {
                    e.Group.Appearance.Font = new System.Drawing.Font(e.Group.Appearance.Font, System.Drawing.FontStyle.Bold);
                }
            }
        }


        private void navBarControl1_GroupExpanded(object sender, DevExpress.XtraNavBar.NavBarGroupEventArgs e)
        {
            // Expanding a group always returns its header to regular weight, because its criteria
            // can be seen again.
            e.Group.Appearance.Font = new System.Drawing.Font(e.Group.Appearance.Font, System.Drawing.FontStyle.Regular);
        }


        public void BindControl()
        {
            participantItemControl1.Bind();
        }


        public void Search(TreeParams appealView)
        {
            // "b" is the table alias the builder uses in the SQL it produces.
            QueryBuilderBlank queryBuilder = new QueryBuilderBlank("b");
            // The SQL text starts empty and is only filled in after all clauses have been
            // collected.
            var query = new SimpleQuery<RBD.Client.Common.Entity.Tuple<Guid, string, string, string, int>>(typeof(ResComplects), QueryLanguage.Sql, "");

            // Participant criteria go in first, then the blank criteria from searchPrare. Each
            // source adds its own joins, conditions and parameter values to the builder.
            queryBuilder.BuildQuery(query, this.participantItemControl1);
            queryBuilder.BuildQuery(query, this.searchPrare);

            if (appealView.OYNumber.HasValue)
            {
                // The clause ends in " and " like every clause from BlanksSearch.Params, so it can
                // be chained with the others.
                queryBuilder.Params.Append(" school.SchoolID=:baseOy and ");
            }

            if (appealView.MOYONumber.HasValue)
            {
                queryBuilder.Params.Append(" g.GovernmentID=:baseMoyo and ");
            }

            // The text is set only after every clause has been appended, so later StringBuilder
            // changes would not reach the query.
            query.Query = queryBuilder.ToString();

            // A parameter is bound only when its clause was appended above, so each named
            // placeholder in the SQL has a value and no extra names are set.
            if (appealView.OYNumber.HasValue)
            {
                query.SetParameter("baseOy", appealView.OYNumber);
            }

            if (appealView.MOYONumber.HasValue)
            {
                query.SetParameter("baseMoyo", appealView.MOYONumber);
            }

            // AliasToBean maps each result column, by its alias, onto the matching property of the
            // five-field Tuple.
            query.SetResultTransformer(Transformers.AliasToBean(typeof(RBD.Client.Common.Entity.Tuple<Guid, string, string, string, int>)));

            // The query is only built here. Running it is left to the executor that appealView
            // provides.
            appealView.Executor.Query = query;
        }

        /// <summary>
        /// Passed through from the text box. An empty string means Params adds no protocol
        /// condition.
        /// </summary>
        [DefaultValueControl("")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Protocol
        {
            get { return this.tb_Protocol.Text; }
            set { this.tb_Protocol.Text = value; }
        }

        [DefaultValueControl("")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Barcode
        {
            get { return this.tb_Barcode.Text; }
            set { this.tb_Barcode.Text = value; }
        }

        [DefaultValueControl("")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string DopBlank
        {
            get { return this.tb_DopBlank.Text; }
            set { this.tb_DopBlank.Text = value; }
        }

        /// <summary>
        /// The getter casts the combo's stored value. The setter stores it as an int, while the
        /// constructor stores the enum value itself.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValueControl(SearchEqualType.Eq)]
        public SearchEqualType DopBlankType
        {
            get { return (SearchEqualType)this.cb_DopBlankType.EditValue; }
            set { this.cb_DopBlankType.EditValue = (int)value; }
        }

        /// <summary>
        /// Wait leaves the third-check condition out. Yes and No become the parameter values 1 and
        /// 0.
        /// </summary>
        [Browsable(false)]
        [DefaultValueControl(ParticipantSearchTriplet.Wait)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ParticipantSearchTriplet IsThreadVery
        {
            get { return (ParticipantSearchTriplet)this.cb_ThreadVery.EditValue; }
            set { this.cb_ThreadVery.EditValue = (int)value; }
        }

        [Browsable(false)]
        [DefaultValueControl(ParticipantSearchTriplet.Wait)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ParticipantSearchTriplet IsBlank2Empty
        {
            get { return (ParticipantSearchTriplet)this.cb_Blank2Empty.EditValue; }
            set { this.cb_Blank2Empty.EditValue = (int)value; }
        }

        [Browsable(false)]
        [DefaultValueControl(ParticipantSearchTriplet.Wait)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ParticipantSearchTriplet IsNotFinished
        {
            get { return (ParticipantSearchTriplet)this.cb_NotFinished.EditValue; }
            set { this.cb_NotFinished.EditValue = (int)value; }
        }

        [Browsable(false)]
        [DefaultValueControl(ParticipantSearchTriplet.Wait)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ParticipantSearchTriplet IsDelete
        {
            get { return (ParticipantSearchTriplet)this.cb_Delete.EditValue; }
            set { this.cb_Delete.EditValue = (int)value; }
        }

        /// <summary>
        /// For Opus the sixth group is hidden and the defaults are restored, so values entered
        /// earlier in hidden fields cannot still filter results.
        /// </summary>
        public void SetupSearchControl(TestTypeCode testTypeCode)
        {
            if (testTypeCode == TestTypeCode.Opus)
            {
                this.navBarGroup6.Visible = false;
                this.SetDefaultState();
            }
            else this.navBarGroup6.Visible = true;
            this.participantItemControl1.SetupSearchControl(testTypeCode);
        }

        #region nested

        /// <summary>
        /// Supplies the blank-specific join and WHERE fragments, plus their parameter values, to
        /// QueryBuilderBlank.
        /// </summary>
        class BlanksSearch : ISearch
        {
            private ParticipantBlankSearchControl main;

            public BlanksSearch(ParticipantBlankSearchControl main)
            {
                this.main = main;
            }

            private bool hasChange;
            public bool HasChange
            {
                get { return hasChange; }
                private set { hasChange = value; }
            }


            public void ClearForm()
            {
            }

            public string Joins
            {
                get
                {
                    StringBuilder sb = new StringBuilder();
                    // Every read of Joins replaces the parameter dictionary. Reading it again
                    // throws away any values Params added before.
                    this.ParamsValue = new Dictionary<string, object>();
                    // A barcode joins participants who have a complect with an AB sheet, an R
                    // sheet and a C sheet (or exchanged sheet) where any of those sheets' barcodes
                    // matches the LIKE pattern. The :Barcode value itself is added in Params.
                    if (main.Barcode.Length > 0)
                    {
                        sb.Append(@"JOIN (
                                    SELECT ht.ParticipantFK 
                                    FROM res_HumanTests ht 
                                    JOIN res_Complects cm ON cm.ComplectID = ht.HumanTestID  
                                        and cm.region = ht.region
                                        and COALESCE(cm.SheetFK_C, cm.ExchangedID) IS NOT NULL 
                                        AND cm.SheetFK_AB IS NOT NULL AND cm.SheetFK_R IS NOT NULL 
                                    WHERE 
		                                    EXISTS(SELECT * FROM sht_Sheets_AB ab WHERE ab.SheetID = cm.SheetFK_AB  AND ab.Barcode LIKE :Barcode) OR
		                                    EXISTS(SELECT * FROM sht_Sheets_R r WHERE r.SheetID = cm.SheetFK_R AND r.Barcode LIKE :Barcode) OR 
                                            EXISTS(SELECT * FROM sht_Sheets_C c WHERE c.SheetID = cm.SheetFK_C AND c.Barcode LIKE :Barcode ) 
	                                    ) bar on bar.ParticipantFK = p.ParticipantID ");
                    }
                    return sb.ToString();
                }
            }

            public string Params
            {
                get
                {
                   
                    StringBuilder sb = new StringBuilder();

                    // Yes maps to 1 and any other non-Wait value maps to 0. For example, IsDelete
                    // = Yes appends "r.Reserve06=:Reserve06 and " with the value 1.
                    if (main.IsDelete != ParticipantSearchTriplet.Wait)
                    {
                        sb.Append(@"r.Reserve06=:Reserve06 and ");
                        ParamsValue.Add("Reserve06", main.IsDelete == ParticipantSearchTriplet.Yes ? 1 : 0);
                    }


                    if (main.IsNotFinished != ParticipantSearchTriplet.Wait)
                    {

                        sb.Append(@"r.Reserve07=:Reserve07 and ");
                        ParamsValue.Add("Reserve07", main.IsNotFinished == ParticipantSearchTriplet.Yes ? 1 : 0);
                    }

                    if (main.IsBlank2Empty != ParticipantSearchTriplet.Wait)
                    {
                        // COALESCE uses c1's IsEmpty when it is not null and falls back to c2's.
                        sb.Append(@"COALESCE(c1.IsEmpty,c2.IsEmpty)=:IsEmpty and ");
                        ParamsValue.Add("IsEmpty", main.IsBlank2Empty == ParticipantSearchTriplet.Yes ? 1 : 0);
                    }


                    // Both conditions share one EXISTS subquery on sht_Alts. For example, only
                    // Protocol "12" gives a subquery with just the ProtocolCode filter and the
                    // value "%12%".
                    if (main.IsThreadVery != ParticipantSearchTriplet.Wait || main.Protocol.Length > 0)
                    {
                        sb.Append(
                            string.Format(
                                @"EXISTS (SELECT * FROM sht_Alts mc 
                                                WHERE mc.SheetFK = COALESCE(c1.SheetID, c2.SheetID)  
                                                and mc.region = COALESCE(c1.region, c2.region) {0} {1} ) and ",
                                (main.IsThreadVery != ParticipantSearchTriplet.Wait ? "  AND mc.IsThird=:ThirdCheck " : ""),
                                (main.Protocol.Length > 0 ? " and mc.ProtocolCode like :ProtocolCode  " : ""))
                                );
                        if (main.IsThreadVery != ParticipantSearchTriplet.Wait)
                            ParamsValue.Add("ThirdCheck", main.IsThreadVery == ParticipantSearchTriplet.Yes ? 1 : 0);
                        if (main.Protocol.Length > 0)
                            ParamsValue.Add("ProtocolCode", "%" + main.Protocol + "%");
                    }

                    // The operator text comes from the DopBlankType combo. The entered number is
                    // turned into an image number before it is compared.
                    if (main.DopBlank.Length > 0)
                    {
                        sb.Append(
                            string.Format(
                                @"COALESCE(c1.ImageNumber,c2.ImageNumber) {0} :ImageNumber and ",
                                    main.DopBlankType.GetOperatorValue()
                            )
                        );
                        // The value is computed as (n + 1) * 2. For example, an entry of "3" binds
                        // ImageNumber 8.
                        ParamsValue.Add("ImageNumber", (StringExtension.To<int>(main.DopBlank) + 1) * 2);
                    }
                    
                    // The barcode condition lives in Joins, but its value is added here. Both use
                    // the same Length > 0 check, so the clause and the value appear together.
                    if (main.Barcode.Length > 0)
                    {
                        ParamsValue.Add("Barcode", "%" + main.Barcode + "%");
                    }
                    return sb.ToString();
                }
            }

            /// <summary>
            /// Created only by the Joins getter and filled by the Params getter. It stays null
            /// until Joins has been read.
            /// </summary>
            private IDictionary<string, object> paramsValue;
            public IDictionary<string, object> ParamsValue
            {
                get { return paramsValue; }
                private set { paramsValue = value; }
            }
        }

        #endregion

        /// <summary>
        /// Assigned in the constructor and passed to the query builder in Search.
        /// </summary>
        private BlanksSearch searchPrare=null;

    }
}
