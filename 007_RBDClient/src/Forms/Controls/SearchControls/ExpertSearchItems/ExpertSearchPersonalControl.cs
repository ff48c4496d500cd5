/*
 * A search-criteria panel for experts that turns its editor values into a SQL-like WHERE fragment
 * plus named parameters. Bind fills the lookup lists and must run before the form is used. Reading
 * Params clears ParamsValue and refills it, so callers read Params first and ParamsValue second.
 * Every criterion refers to the alias e. HasChange and ClearForm let a host tell whether any
 * filter is set and reset the panel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors.Mask;
using RBD.Client.Common;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.SearchControls.MVP;
using RBD.Client.Forms.Controls.SearchControls.ParticipantSearchItems;
using RBD.Common.Enums;
using RBD.Common.Extensions;
using RBD.Common.Interfaces;
using Rectangle = System.Drawing.Rectangle;

namespace RBD.Client.Forms.Controls.SearchControls.ExpertSearchItems
{
    public partial class ExpertSearchPersonalControl : DevExpress.XtraEditors.XtraUserControl, ISearch
    {
        #region Init

        public ExpertSearchPersonalControl()
        {
            InitializeComponent();
            // Created here because Params clears this dictionary on every read.
            ParamsValue = new Dictionary<string, object>();
            chb_PrecendingYear.Visible = true;
        }

        public void Bind()
        {
            // The age operator list is bound first and preset to 0, because AgeType casts
            // EditValue directly and needs a value before Params reads it.
            List<EnumDescription> enumDesForSearch = typeof(SearchEqualType).ToEnumList();
            cb_AgeType.Bind(enumDesForSearch, "Value", "Description");
            cb_AgeType.EditValue = 0;


            List<EnumDescription> enumDcription = typeof (Gender).ToEnumList();
            // A blank entry with value -1 lets the gender box show no choice; Sex maps any value
            // that is not a defined Gender to null.
            enumDcription.Insert(0, new EnumDescription(-1,""));
            cb_gender.Bind(enumDcription, "Value", "Description");
            cb_gender.EditValue = -1;

            cb_EducationType.Bind<int>(RbdcDictionary<RbdcEducationTypes>.FindNameEntityAll());
            cb_EducationKind.Bind<int>(RbdcDictionary<RbdcEducationKinds>.FindNameEntityAll());
            // The info picture beside the name box is hidden when the configuration reports an
            // MSSQL connection.
            tb_Fio.InfoPictureVisible = !ConfigService.MssqlConnection;
        }
        static IConfigService ConfigService
        {
            // Resolved from the container on each access, not cached.
            get { return WinsdorContainer.GetContainer.Resolve<IConfigService>(); }
        }  

        public bool HasChange
        {
            // The DefaultValueControl attributes on the properties below record the values an
            // empty form gives: false, empty string, 0, an empty array or null.
            get { return !this.IsDefaultState(); }
        }
        public void ClearForm()
        {
            // Empty text makes Fio, DocumentSeries, DocumentNumber, Code and Age produce no
            // criteria.
            tb_Fio.Text = tb_Series.Text = tb_Number.Text = tb_Code.Text = tb_Age.Text = String.Empty;
            // Index 1 is strict name search, the same choice the designer sets.
            rb_SearchPersonalType.SelectedIndex = 1;
            cb_gender.EditValue = null;
            cb_AgeType.EditValue = 0;

            // Unchecking each item as well as nulling EditValue leaves no selection behind in
            // either education list.
            foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem item in cb_EducationType.Properties.GetItems())
                item.CheckState = CheckState.Unchecked;
            foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem item in cb_EducationKind.Properties.GetItems())
                item.CheckState = CheckState.Unchecked;
            cb_EducationType.EditValue = null;
            cb_EducationKind.EditValue = null;
            tb_Seniority.EditValue = null;

            chb_PrecendingYear.Checked = false;
            inConflictCommissionCheckEdit.Checked = false;
        }
        #endregion
        [DefaultValueControl(false)]
        public bool IsPrecendingYear
        {
            get { return chb_PrecendingYear.Checked ;}
        }  
        [DefaultValueControl(false)]
        public bool InConflictCommission
        {
            get { return inConflictCommissionCheckEdit.Checked; }
        }
        private Action<Control> _onclose;
        public event Action<Control> OnClose
        {
            add { _onclose += value; }
            remove { _onclose -= value; }
        }

        public string Joins
        {
            // Expert criteria use only the alias e, so no joins are produced.
            get
            {
                var columns = new StringBuilder();
                return columns.ToString();
            }
        }
        public string Params
        {
            get
            {

                
                var query = new StringBuilder();

                // Cleared so that parameters from an earlier read do not remain alongside the new
                // clauses.
                ParamsValue.Clear();

                // Every appended clause ends in "and ", so the result is a run of conjuncts that
                // the caller must complete, and an empty string when no filter is set.
                if (Fio.Length > 0)
                {
                    query.Append(FioDocumentQuery());
                }
                if (DocumentSeries.Length > 0)
                {
                    query.Append("e.DocumentSeries like :DocumentSeries and ");
                    // Series and number are substring matches: "12" becomes "%12%".
                    ParamsValue.Add("DocumentSeries", "%" + DocumentSeries + "%");
                }
                if (DocumentNumber.Length > 0)
                {
                    query.Append("e.DocumentNumber like :DocumentNumber and ");
                    ParamsValue.Add("DocumentNumber", "%" + DocumentNumber + "%");
                }

                // A code of 0 means no filter; the designer mask allows 1 to 6 digits.
                if (Code != 0)
                {
                    query.Append("e.ExpertCode = :ExpertCode and ");
                    ParamsValue.Add("ExpertCode", Code);
                }
                if (Sex!=null)
                {
                    query.Append("e.Sex = :Sex and ");
                    ParamsValue.Add("Sex", Sex.Value);
                }
                // The whole selected id array is bound as one parameter inside in (...).
                if (EducationType.Length>0) 
                {
                    query.Append("e.EduTypeFK in (:EduTypeFK) and ");
                    ParamsValue.Add("EduTypeFK", EducationType); 
                } 
                if (EducationKind.Length > 0) 
                {
                    query.Append("e.EduKindFK in (:EduKindFK) and ");
                    ParamsValue.Add("EduKindFK", EducationKind); 
                }

                if (Age > 0)
                {
                    // The operator from AgeType sits between the parameter and the column, giving
                    // text of the form ":BirthYear <op> e.BirthYear".
                    query.Append(string.Format(" :BirthYear{0}e.BirthYear and ", AgeType.GetOperatorValue()));
                    // The age becomes a birth year: with Age 30 in year Y, BirthYear is Y − 30.
                    ParamsValue.Add("BirthYear", DateTime.Now.AddYears(-Age).Year);
                }

                if (Seniority > 0)
                {
                    // Seniority is an exact match; the mask limits it to one or two digits.
                    query.Append("e.Seniority = :Seniority and ");
                    ParamsValue.Add("Seniority", Seniority);
                }
                if (IsPrecendingYear)
                {
                    // These flags carry no parameter and are added only when checked.
                    query.Append("e.PrecedingYear = 1 and ");
                }
                if (InConflictCommission)
                {
                    query.Append("e.InConflictCommission = 1 and ");
                }
                return query.ToString();
            }
        }

        [DefaultValueControl(new int[] {})]
        public int[] EducationType
        {
            get { return cb_EducationType.GetCobmoSelected(); }
        }
        [DefaultValueControl(new int[] { })]
        public int[] EducationKind
        {
            get { return cb_EducationKind.GetCobmoSelected(); }
        }
        [DefaultValueControl(0)]
        public int Seniority
        {
            get { return tb_Seniority.Text.To<int>(); }
        }
        private string FioDocumentQuery()
        {
            var query = new StringBuilder();
            query.Append(GetNameCriteriaString());
            // Index 1 of the radio group is strict search, which binds the names without %
            // wildcards.
            SetNameCriteriaParams(rb_SearchPersonalType.SelectedIndex == 1);
            return query.ToString();
        }
        private string GetNameCriteriaString()
        {
            // The same split is repeated in SetNameCriteriaParams; both must agree on the word
            // count so the placeholders :ff, :ii, :oo and :ffio match the parameters added.
            string[] names = Fio.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries); 
            if (names.Count() == 2)
            {
                // Two words are tried in either order against surname and name, so "A B" also
                // finds records with surname B and name A.
                return string.Format(" ( (( upper({0}) like upper(:ff) ) and ( upper({1}) like upper(:ii) )) or ((upper({0}) like upper(:ii) ) and ( upper({1}) like upper(:ff) )) ) and ", "e.Surname", "e.Name");
            }
             if (names.Count() > 2)
             {
                 // Only the first three words count. The three orderings tried against surname,
                 // name and second name are (ff, ii, oo), (ii, ff, oo) and (oo, ff, ii).
                 return string.Format(" ( ((upper({0}) like upper(:ff) ) and ( upper({1}) like upper(:ii) ) and ( upper({2}) like upper(:oo))) or ((upper({0}) like upper(:ii) ) and ( upper({1}) like upper(:ff) ) and ( upper({2}) like upper(:oo))) or ((upper({0}) like upper(:oo) ) and ( upper({1}) like upper(:ff) ) and ( upper({2}) like upper(:ii))) ) and ", "e.Surname", "e.Name", "e.SecondName");
             }
             // One word is matched against any of the three name columns.
             return string.Format(" ((upper({0}) like upper(:ffio) ) or (upper({1}) like upper(:ffio) ) or (upper({2}) like upper(:ffio) )) and ", "e.Surname", "e.Name", "e.SecondName");
        }
        
        private void SetNameCriteriaParams(bool strongSearch)
        {
            string[] names = Fio.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries); 
            if (names.Length == 2)
            {
                // Non-strict search wraps each word in %, so "A" becomes "%A%". Strict search
                // keeps the word bare, giving a whole-value match that ignores case through
                // upper().
                ParamsValue.Add("ff", String.Format("{1}{0}{1}", names[0], strongSearch ? "" : "%"));
                ParamsValue.Add("ii", String.Format("{1}{0}{1}", names[1], strongSearch ? "" : "%"));
            }
            else if (names.Length > 2)
            {
                ParamsValue.Add("ff", String.Format("{1}{0}{1}", names[0], strongSearch ? "" : "%"));
                ParamsValue.Add("ii", String.Format("{1}{0}{1}", names[1], strongSearch ? "" : "%"));
                ParamsValue.Add("oo", String.Format("{1}{0}{1}", names[2], strongSearch ? "" : "%"));
            }
            else
                ParamsValue.Add("ffio", String.Format("{1}{0}{1}", Fio, strongSearch ? "" : "%"));
        }

        private IDictionary<string, object> _paramsvalue;
        public IDictionary<string, object> ParamsValue
        {
            get { return _paramsvalue; }
            private set { _paramsvalue = value; }
        }
 
        #region properties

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

        [DefaultValueControl(0)]
        public int Code
        {
            // An empty box gives 0, which Params treats as no code filter.
            get { return tb_Code.Text.To<int>(); }
        }

        [DefaultValueControl(0)]
        public int Age
        {
            // The designer mask takes exactly two digits; 0 disables the age filter.
            get { return tb_Age.Text.To<int>(); }
        }

        public SearchEqualType AgeType
        {
            get { return (SearchEqualType)cb_AgeType.EditValue; }
        }

        [DefaultValueControl((string)null)]
        public Gender? Sex
        {
            // Null and any value that is not defined in Gender, such as the blank -1 entry, both
            // give no sex filter.
            get { return (cb_gender.EditValue != null && Enum.IsDefined(typeof(Gender), cb_gender.EditValue) ? (Gender?)cb_gender.EditValue : null); }
        }
        #endregion

        private void cb_gender_KeyUp(object sender, KeyEventArgs e)
        {
            // 46 is the Delete key code; pressing Delete clears the editor that raised the event.
            if (e.KeyValue == 46)
            {
                // Checked combo boxes are cleared to null; a lookup box is set back to -1, the
                // blank entry added in Bind.
                if (sender is DevExpress.XtraEditors.CheckedComboBoxEdit)
                {
                    (sender as DevExpress.XtraEditors.CheckedComboBoxEdit).EditValue = null;
                    (sender as DevExpress.XtraEditors.CheckedComboBoxEdit).RefreshEditValue();
                }
                else if (sender is DevExpress.XtraEditors.LookUpEdit)
                {
                    (sender as DevExpress.XtraEditors.LookUpEdit).EditValue = -1;
                    (sender as DevExpress.XtraEditors.LookUpEdit).Refresh();
                }
            }
        }
    }
}
