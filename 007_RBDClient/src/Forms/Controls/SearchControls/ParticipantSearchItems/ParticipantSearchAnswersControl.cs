/*
 * Gathers result-based criteria for a participant search and turns them into SQL fragments plus
 * named parameters. A caller must set ExamFilter, then read Joins, then Params: Joins creates a
 * fresh ParamsValue dictionary, and Params fills it with the values that its conditions reference.
 * Each typed property maps one editor to a value. The DefaultValueControl attributes on those
 * properties give the defaults that HasChange and ClearForm work against. The close button raises
 * OnClose with this control so its owner can act on it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Consolidation;
using RBD.Client.Domain.Private;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.SearchControls.MVP;
using RBD.Common.Enums;
using ISearch = RBD.Client.Forms.Controls.SearchControls.MVP.ISearch;

namespace RBD.Client.Forms.Controls.SearchControls.ParticipantSearchItems
{
	public partial class ParticipantSearchAnswersControl : XtraUserControl, ISearch, ISearchContainer<ParticipantSearchAnswersControl> {
		#region .ctor
		/// <summary>
		/// Fills every lookup editor. Operator editors start at Eq, and the triplet editors start
		/// at Wait, which Params treats as no condition.
		/// </summary>
		public ParticipantSearchAnswersControl(){
			InitializeComponent();
			new ToolTipHelper(this);

			// Real process conditions come from the dictionary, with code 204 left out.
			var processConditions = RbdcProcessCondition.FindAll().Cast<IDictionaryEntity>().ToEnumList().ToList();
			processConditions = processConditions.Where(x => x.Value != 204).ToList();
			// Four pseudo-statuses with negative codes go at the top. Because each Insert(0, ...)
			// pushes the previous ones down, the final order is -4, -5, -2, -3, then the real
			// codes. Params looks for these negative codes in the checked combo's edit value to
			// add range conditions.
			processConditions.Insert(0, new EnumDescription(-3, "Программная блокировка"));
			processConditions.Insert(0, new EnumDescription(-2, "Ручная блокировка"));
            processConditions.Insert(0, new EnumDescription(-5, "Удален без права пересдачи"));
            processConditions.Insert(0, new EnumDescription(-4, "Активный результат"));
			var items = processConditions.Select(z => (INameEntity<int>) new NameEntity<int>(z.Value, z.Description)).ToList();
			LookupExtensions.Bind(cb_Status, items);


			// One triplet list feeds both the minimum-threshold editor and the repeated-bad-result
			// editor.
			var cSearch = typeof (ParticipantSearchTriplet).ToEnumList();
			LookupExtensions.Bind(cb_MinDegree, cSearch, "Value", "Description");
			cb_MinDegree.EditValue = ParticipantSearchTriplet.Wait;
			LookupExtensions.Bind(twoBadResultsLookUpEdit, cSearch, "Value", "Description");
			twoBadResultsLookUpEdit.EditValue = ParticipantSearchTriplet.Wait;

			// The operator editors store the int value of SearchEqualType; the operator properties
			// unbox it back to the enum.
			var cSearchEqual = typeof (SearchEqualType).ToEnumList();
			LookupExtensions.Bind(cb_BallOperator, cSearchEqual, "Value", "Description");
			cb_BallOperator.EditValue = (int) SearchEqualType.Eq;
			LookupExtensions.Bind(cb_CompleteOperator, cSearchEqual, "Value", "Description");
			cb_CompleteOperator.EditValue = (int) SearchEqualType.Eq;

			LookupExtensions.Bind(tb_PartAOperator, cSearchEqual, "Value", "Description");
			tb_PartAOperator.EditValue = (int) SearchEqualType.Eq;
			LookupExtensions.Bind(tb_PartBOperator, cSearchEqual, "Value", "Description");
			tb_PartBOperator.EditValue = (int) SearchEqualType.Eq;
			LookupExtensions.Bind(tb_PartCOperator, cSearchEqual, "Value", "Description");
			tb_PartCOperator.EditValue = (int) SearchEqualType.Eq;
			LookupExtensions.Bind(tb_PartAllOperator, cSearchEqual, "Value", "Description");
			tb_PartAllOperator.EditValue = (int) SearchEqualType.Eq;
			LookupExtensions.Bind(tb_ResultPartAllOperator, cSearchEqual, "Value", "Description");
			tb_ResultPartAllOperator.EditValue = (int) SearchEqualType.Eq;
		}
		#endregion

		/// <summary>
		/// Backing delegate for the OnClose event. It is null until a handler is attached.
		/// </summary>
		private Action<ParticipantSearchAnswersControl> onClose;
		#region Event and Property

		/// <summary>
		/// True when any property differs from its DefaultValueControl default.
		/// </summary>
		public bool HasChange {
			get { return !this.IsDefaultState(); }
		}

		/// <summary>
		/// Очистить параметры поиска
		/// </summary>
		public void ClearForm(){
			// After the defaults are restored, RefreshEditValue makes the checked combo show the
			// reset selection.
			this.SetDefaultState();
			cb_Status.RefreshEditValue();
		}

		/// <summary>
		/// Получить строку наложения таблиц
		/// </summary>
		public string Joins {
			get {
				// ParamsValue is replaced on every read. If Params is read without first reading
				// Joins, ParamsValue may be null or still hold keys, and Dictionary.Add would then
				// throw on a repeated key.
				var sb = new StringBuilder();
				ParamsValue = new Dictionary<string, object>();

			    // With no changed field and an empty exam filter there is nothing to join, so the
			    // result is an empty string. ExamFilter must not be null here.
			    if (!HasChange && ExamFilter.ExamIds.Length==0 && ExamFilter.WaveCode.Length==0 && ExamFilter.Subjects.Length==0) return "";
				
				// The outer query must define the alias p for the participant table; hanswer is
				// the alias used by every condition in Params.
				sb.Append("JOIN res_HumanTests hanswer ON hanswer.ParticipantFK = p.ParticipantID ");
				// dat_Exams is joined only when Params will reference ExAnswer, which happens for
				// exam-id or wave-code filters.
				if (ExamFilter.ExamIds.Length > 0 || ExamFilter.WaveCode.Length > 0) {
                    sb.Append("JOIN dat_Exams ExAnswer ON ExAnswer.ExamDate = hanswer.ExamDate and ExAnswer.SubjectCode = hanswer.SubjectCode ");
				}

				// res_Marks is joined only for mark-based criteria. The bad-result subqueries in
				// Params join their own res_Marks, so they do not need this join.
				if (Ball.HasValue || Complete.HasValue ||
					MinDegree != ParticipantSearchTriplet.Wait ||
					PartA.HasValue || PartB.HasValue ||
					PartC.HasValue || PartAll.HasValue) {
					sb.Append("JOIN res_Marks m on m.HumanTestID = hanswer.HumanTestID ");
				}
				return sb.ToString();
			}
		}

		/// <summary>
		/// Параметры для формирования критериев
		/// </summary>
		public string Params {
			get {
                // Each appended condition ends with "and ", so the returned text ends with a
                // dangling "and " for the caller to complete.
                var sb = new StringBuilder();
                // Subjects is bound as :hanswerSubjects. Both subqueries below reuse this name, so
                // it must be added here first.
                if (ExamFilter.Subjects.Length > 0)
				{
                    sb.Append("hanswer.SubjectCode in (:hanswerSubjects) and ");
                    ParamsValue.Add("hanswerSubjects", ExamFilter.Subjects);
				}
                if (ExamFilter.ExamIds.Length > 0)
				{
                    sb.Append("ExAnswer.ExamGlobalID in (:hanswerExamType) and ");
                    ParamsValue.Add("hanswerExamType", ExamFilter.ExamIds);
				}
                if (ExamFilter.WaveCode.Length > 0)
                {
                    sb.Append("ExAnswer.WaveCode in (:hanswerWaveCode) and ");
                    ParamsValue.Add("hanswerWaveCode", ExamFilter.WaveCode);
				}
				if (VariantNumber.HasValue){
					sb.Append("hanswer.VariantCode = :VariantCode and ");
					ParamsValue.Add("VariantCode", VariantNumber.Value);
				}
				if (Ball.HasValue){
					sb.Append(string.Format("m.Mark100 {0} :Mark100 and ", OperatorType(cb_BallOperator).GetOperatorValue()));
					ParamsValue.Add("Mark100", Ball.Value);
				}
				if (Complete.HasValue){
					sb.Append(string.Format("m.PercentMark {0} :PercentMark and ", OperatorType(cb_CompleteOperator).GetOperatorValue()));
					ParamsValue.Add("PercentMark", Complete.Value);
				}
				// Yes requires Mark5 = 5 and No requires Mark5 = 2. For example, Yes adds "m.Mark5
				// = :Mark5" with the value 5.
				if (MinDegree != ParticipantSearchTriplet.Wait){
					sb.Append("m.Mark5 = :Mark5 and ");
					ParamsValue.Add("Mark5", MinDegree == ParticipantSearchTriplet.Yes ? 5 : 2);
				}
                // Builds one parenthesised OR group from the checked statuses. Real codes go in as
                // a parameter list, and each negative pseudo-code adds its own range clause.
                if (cb_Status.EditValue != null){
					string strParams = string.Empty;
					// ProcessCondition is non-null here because EditValue was checked first.
					if (ProcessCondition.Any()){
						strParams = "( hanswer.ProcessCondition in (:ProcessCondition) ";
						ParamsValue.Add("ProcessCondition", ProcessCondition);
					}

					// Codes are detected as substrings of the edit value's text. For example,
					// checking only -2 and -4 gives "( hanswer.ProcessCondition > 200 and
					// hanswer.ProcessCondition <= 300 or hanswer.ProcessCondition <= 100 ) and ".
					// The -3 option covers 101..200.
					if (cb_Status.EditValue.ToString().Contains("-2")){
						if (strParams == string.Empty) strParams = " ( ";
						else strParams += " or ";
						strParams += " hanswer.ProcessCondition > 200 and hanswer.ProcessCondition <= 300 ";
					}
					if (cb_Status.EditValue.ToString().Contains("-3")){
						if (strParams == string.Empty) strParams = " ( ";
						else strParams += " or ";
						strParams += "hanswer.ProcessCondition > 100 and hanswer.ProcessCondition <= 200 ";
					}
					if (cb_Status.EditValue.ToString().Contains("-4")){
						if (strParams == string.Empty) strParams = " ( ";
						else strParams += " or ";
                        strParams += "hanswer.ProcessCondition <= 100 ";
					}
				    if (cb_Status.EditValue.ToString().Contains("-5"))
				    {
				        if (strParams == string.Empty) strParams = " ( ";
				        else strParams += " or ";
                        // Unlike the other values, these ids are written straight into the SQL
                        // text rather than bound as a parameter.
                        string processConditions = string.Join(", ",
                            HumanTests.NotRespectfulProcessConditionIds.Select(x => x.ToString()).ToArray());
                        strParams += string.Format("hanswer.ProcessCondition in ({0}) ", processConditions);
                    }
                    // The group is closed and appended only if at least one clause was produced.
                    if (strParams != string.Empty) sb.Append(strParams + ") and ");
				}

				if (PartA.HasValue){
					sb.Append(string.Format("m.PrimaryMarkA {0} :PrimaryMarkA and ", OperatorType(tb_PartAOperator).GetOperatorValue()));
					ParamsValue.Add("PrimaryMarkA", PartA.Value);
				}
				if (PartB.HasValue){
					sb.Append(string.Format("m.PrimaryMarkB {0} :PrimaryMarkB and ", OperatorType(tb_PartBOperator).GetOperatorValue()));
					ParamsValue.Add("PrimaryMarkB", PartB.Value);
				}
				if (PartC.HasValue){
					sb.Append(string.Format("m.PrimaryMarkC {0} :PrimaryMarkC and ", OperatorType(tb_PartCOperator).GetOperatorValue()));
					ParamsValue.Add("PrimaryMarkC", PartC.Value);
				}
				if (PartAll.HasValue){
					sb.Append(string.Format("m.PrimaryMark {0} :PrimaryMark and ", OperatorType(tb_PartAllOperator).GetOperatorValue()));
					ParamsValue.Add("PrimaryMark", PartAll.Value);
                }

			    // Counts the participant's estimated results whose Mark5 compares to Marks.Bad,
			    // then compares that count with BadResultCount using the chosen operator.
			    // ResultType 0 uses ">", 1 uses "=" and 2 uses ">=". For example, ResultType 1,
			    // the Eq operator and a count of 2 match participants with exactly two results at
			    // the bad mark. The filter needs both fields.
			    if (BadResultCount.HasValue && ResultType.HasValue) {
			        sb.Append(string.Format(
			            @"(SELECT COUNT(*)
	                    FROM res_HumanTests h
	                    JOIN res_Marks m ON m.HumanTestID = h.HumanTestID
	                    WHERE h.ProcessCondition = :EstimatedResult
		                    AND h.ParticipantFK = p.ParticipantID
                            {2}
		                    AND m.Mark5 {0} :BadValue) {1} :ResultCount and ",
			            ResultType == 0 ? ">" :
			            ResultType == 1 ? "=" : ">=",
			            ResultPartAllOperator.GetOperatorValue(), ExamFilter.Subjects.Length > 0 ? "and h.SubjectCode in (:hanswerSubjects)" : string.Empty));
			        // These Adds run unconditionally because this is the first block that uses
			        // BadValue and EstimatedResult. The next block checks ContainsKey to avoid
			        // adding them twice.
			        ParamsValue.Add("ResultCount", BadResultCount.Value);
					ParamsValue.Add("BadValue", Marks.Bad);
					ParamsValue.Add("EstimatedResult", RbdcProcessCondition.EstimatedResult);
		        }

				// EXISTS tests for at least one subject with two or more estimated bad results.
				// The No option prefixes NOT, and Wait adds nothing.
				if (TwoBadResults != ParticipantSearchTriplet.Wait) {
					sb.Append(string.Format(@"{0} EXISTS(SELECT COUNT(*)
                            FROM res_HumanTests h
                            JOIN res_Marks m ON h.HumanTestID = m.HumanTestID
                            WHERE m.Mark5 = :BadValue
	                            AND h.ProcessCondition = :EstimatedResult
                                AND h.ParticipantFK = p.ParticipantID
                                {1}
                            GROUP BY h.SubjectCode
                            HAVING COUNT(*) >= 2) and ", TwoBadResults == ParticipantSearchTriplet.No ? "NOT" : string.Empty,
					                             ExamFilter.Subjects.Length > 0 ? "and h.SubjectCode in (:hanswerSubjects)" : string.Empty));
					if (!ParamsValue.ContainsKey("BadValue")) ParamsValue.Add("BadValue", Marks.Bad);
					if (!ParamsValue.ContainsKey("EstimatedResult"))
						ParamsValue.Add("EstimatedResult", RbdcProcessCondition.EstimatedResult);
				}
				return sb.ToString();
			}
		}

		/// <summary>
		/// Named values for the parameters in Params. It is null until Joins is first read.
		/// </summary>
		public IDictionary<string, object> ParamsValue { get; private set; }

		/// <summary>
		/// The getter unboxes the stored int into the enum. The setter stores an int, matching what
		/// the constructor stores.
		/// </summary>
		[DefaultValueControl(SearchEqualType.Eq)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SearchEqualType PartAOperator {
			get { return (SearchEqualType) tb_PartAOperator.EditValue; }
			set { tb_PartAOperator.EditValue = (int) value; }
		}

		[DefaultValueControl(SearchEqualType.Eq)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SearchEqualType PartBOperator {
			get { return (SearchEqualType) tb_PartBOperator.EditValue; }
			set { tb_PartBOperator.EditValue = (int) value; }
		}

		[DefaultValueControl(SearchEqualType.Eq)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SearchEqualType PartCOperator {
			get { return (SearchEqualType)tb_PartCOperator.EditValue; }
			set { tb_PartCOperator.EditValue = (int)value; }
		}

		[DefaultValueControl(SearchEqualType.Eq)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SearchEqualType PartAllOperator {
			get { return (SearchEqualType) tb_PartAllOperator.EditValue; }
			set { tb_PartAllOperator.EditValue = (int) value; }
		}

		[DefaultValueControl(SearchEqualType.Eq)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SearchEqualType BallOperator {
			get { return (SearchEqualType)cb_BallOperator.EditValue; }
			set { cb_BallOperator.EditValue = (int)value; }
		}

		[DefaultValueControl(SearchEqualType.Eq)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SearchEqualType CompleteOperator {
			get { return (SearchEqualType)cb_CompleteOperator.EditValue; }
			set { cb_CompleteOperator.EditValue = (int)value; }
		}

		[DefaultValueControl(SearchEqualType.Eq)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SearchEqualType ResultPartAllOperator {
			get { return (SearchEqualType)tb_ResultPartAllOperator.EditValue; }
			set { tb_ResultPartAllOperator.EditValue = (int)value; }
		}

		///<summary>
		/// Номер варианта
		///</summary>
		[DefaultValueControl(null)]
		public int? VariantNumber
		{
			// The setter writes an empty string for null, so the editor shows nothing.
			get { return tb_VariantNumber.Text.To<int?>(); }
			set { tb_VariantNumber.Text = !value.HasValue ? "" : value.ToString(); }
		}

		[DefaultValueControl(null)]
		public int? Ball {
			get { return tb_Ball.Text.To<int?>(); }
			set { tb_Ball.Text = !value.HasValue ? "" : value.ToString(); }
		}

		[DefaultValueControl(null)]
		public int? Complete {
			// Trimmed before parsing.
			get { return tb_Complete.Text.Trim().To<int?>(); }
			set { tb_Complete.Text = !value.HasValue ? "" : value.ToString(); }
		}

		/// <summary>
		/// Returns null rather than an empty array when nothing is checked, so callers must test
		/// EditValue or check for null before using it.
		/// </summary>
		[DefaultValueControl(new int[] {})]
		public int[] ProcessCondition
		{
			get { return cb_Status.EditValue != null ? cb_Status.GetCobmoSelected() : null; }
			set { cb_Status.SetCobmoSelected(value); }
		}

		/// <summary>
		/// Shares tb_PartAll with PartAll, so setting either one changes both.
		/// </summary>
		[DefaultValueControl(null)]
		public int? ResultPartAll {
			get { return tb_PartAll.Text.Trim().To<int?>(); }
			set { tb_PartAll.Text = !value.HasValue ? "" : value.ToString(); }
		}

        [DefaultValueControl(null)]
        public int? BadResultCount
		{
		    // Read from a one-character editor whose mask allows a single digit, so the value is
		    // 0..9 or null.
		    get { return textEdit1.Text.Trim().To<int?>(); }
		    set { textEdit1.Text = !value.HasValue ? "" : value.ToString(); }
		}

		[DefaultValueControl(null)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int? ResultType {
			// Item 0 is the blank entry and maps to null. Items 1..3 map to 0..2; for example, the
			// third item, index 2, gives 1. The setter applies the reverse shift.
			get { return resultTypeComboBoxEdit.SelectedIndex > 0 ? (int?)(resultTypeComboBoxEdit.SelectedIndex-1) : null; }
			set {
				if (!value.HasValue){
					resultTypeComboBoxEdit.SelectedIndex = 0;
				}
				else resultTypeComboBoxEdit.SelectedIndex = value.Value + 1;
			}
		}

		
		[DefaultValueControl(null)]
		public int? PartA {
			get { return tb_PartA.Text.Trim().To<int?>(); }
			set { tb_PartA.Text = !value.HasValue ? "" : value.ToString(); }
		}

		[DefaultValueControl(null)]
		public int? PartB {
			get { return tb_PartB.Text.Trim().To<int?>(); }
			set { tb_PartB.Text = !value.HasValue ? "" : value.ToString(); }
		}

		[DefaultValueControl(null)]
		public int? PartC {
			get { return tb_PartC.Text.Trim().To<int?>(); }
			set { tb_PartC.Text = !value.HasValue ? "" : value.ToString(); }
		}

		[DefaultValueControl(null)]
		public int? PartAll {
			get { return tb_PartAll.Text.Trim().To<int?>(); }
			set { tb_PartAll.Text = !value.HasValue ? "" : value.ToString(); }
		}

		[DefaultValueControl(ParticipantSearchTriplet.Wait)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ParticipantSearchTriplet MinDegree {
			get { return (ParticipantSearchTriplet) cb_MinDegree.EditValue; }
			set { cb_MinDegree.EditValue = (int) value; }
		}

		[DefaultValueControl(ParticipantSearchTriplet.Wait)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ParticipantSearchTriplet TwoBadResults {
			get { return (ParticipantSearchTriplet)twoBadResultsLookUpEdit.EditValue; }
			set { twoBadResultsLookUpEdit.EditValue = (int)value; }
		}
		#endregion

        /// <summary>
        /// Draws a black line across the last pixel row, at Height - 1. The line's ends come from
        /// this control's location and size.
        /// </summary>
        private void panelControl1_Paint(object sender, PaintEventArgs e) {

            Pen p = new Pen(Color.Black);

            //Рисуем линию внизу  
            e.Graphics.DrawLine(p, this.Location.X, this.Size.Height -1,
                                       this.Location.X+ this.Size.Width, this.Size.Height  - 1);
        }

		#region Методы

		/// <summary>
		/// Unboxes the editor's stored int as a SearchEqualType. Params calls it to pick each
		/// comparison operator.
		/// </summary>
		public SearchEqualType OperatorType(LookUpEdit control){
			return (SearchEqualType) control.EditValue;
		}
		#endregion

		#region Events
		
		/// <summary>
		/// Passes this control to the subscribers, so a container can tell which search item asked
		/// to close.
		/// </summary>
		private void bt_Close_Click(object sender, EventArgs e) {
			if (onClose != null) onClose(this);
		}
		/// <summary>
		/// Joins and Params read its ExamIds, WaveCode and Subjects arrays, so it must be assigned
		/// before either one is read.
		/// </summary>
		public ParticipantSearchExamFilter ExamFilter { get; set; }
        

		/// <summary>
		/// Subscribers attach to and detach from the private onClose delegate.
		/// </summary>
		public event Action<ParticipantSearchAnswersControl> OnClose {
			add { onClose += value; }
			remove { onClose -= value; }
		}
		#endregion

	}
}
