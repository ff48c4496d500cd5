/*
 * Builds the personal-data part of a participant search as SQL text: the user's filter choices
 * become JOIN clauses, WHERE conditions and named parameter values. Bind fills the lookup editors
 * from dictionaries, enums and configuration, and the typed properties read the chosen values back
 * from the editors. Joins and Params are read as a pair. Joins starts a fresh ParamsValue
 * dictionary and adds the table aliases, and Params adds conditions on those aliases plus the
 * remaining parameters. Params must therefore follow Joins, because both write into the same
 * dictionary. ClearForm and the visibility setup change the editors only and emit no SQL.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.Components;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.SearchControls.MVP;
using RBD.Client.Services;
using RBD.Common.Enums;
using RBD.Common.Interfaces;

namespace RBD.Client.Forms.Controls.SearchControls.ParticipantSearchItems
{
    public partial class ParticipantSearchPersonalControl : XtraUserControl, RBD.Client.Forms.Controls.SearchControls.MVP.ISearch
    {
        /// <summary>
        /// Named SQL parameters collected while Joins and Params are built. Each key matches a
        /// ":name" placeholder in the generated text.
        /// </summary>
        private Dictionary<string, object> _paramsValue;

        public ParticipantSearchPersonalControl()
        {
            InitializeComponent();
            new ToolTipHelper(this);
            // Starts the dictionary as non-null so ParamsValue can be read before Joins has ever
            // run.
            ParamsValue = new Dictionary<string, object>();
            // Reads ConfigService during construction, so the container must already be able to
            // resolve IConfigService when this control is created.
            SetupVisibilityControl();

            // String.Replace changes every " к " in the description, not only the first one, and
            // each occurrence becomes a line break.
            giaAllowedLabel.Text = ContentToolbarActions.GiaAllowed.GetDescription().Replace(" к ", "\nк ");
            label4.Text = "Форма ГИА:";
            cb_AnotherRegion.Visible = true;
            cb_OutOyNull.Visible = true;
        }

        public void Bind()
        {
            // The info picture next to the name box is shown only for web connections.
            tb_Fio.InfoPictureVisible = ConfigService.ConnectionType == ConnectionType.Web;

            var dictCategory = RbdcDictionary<RbdcParticipantCategories>.FindNameEntityAll();
            cb_Category.Bind(dictCategory);

            var limitPotencial = EnumExtensions.ToEnumList(typeof(LimitPotencial));
            // A blank entry with value -1 is put first so the user can choose no limit. EditValue
            // -1 then selects it, and the Limit getter turns it into null.
            limitPotencial.Insert(0, new EnumDescription(-1, ""));
            cb_Limit.Bind(limitPotencial, "Value", "Description");
            cb_Limit.EditValue = -1;

            var studyDictionary = RbdcDictionary<RbdcStudy>.FindNameEntityAll();
            cb_Study.Bind(studyDictionary);

            var dictCitizenship = RbdcDictionary<RbdcCitizenship>.FindNameEntityAll();
            cb_Citizenship.Bind(dictCitizenship);

            var searchEqualType = EnumExtensions.ToEnumList(typeof(SearchEqualType));
            // The same enum list feeds both comparison editors. Value 0 preselects the entry whose
            // value is 0.
            cb_AgeType.Bind(searchEqualType, "Value", "Description");
            cb_AgeType.EditValue = 0;
            cb_CreateType.Bind(searchEqualType, "Value", "Description");
            cb_CreateType.EditValue = 0;

            var gender = EnumExtensions.ToEnumList(typeof(Gender));
            gender.Insert(0, new EnumDescription(-1, ""));
            cb_gender.Bind(gender, "Value", "Description");
            cb_gender.EditValue = -1;

            // The duplicate filter and the GIA-allowed filter share one three-state list. IsDouble
            // and IsGiaAllowed map each selection back to ParticipantSearchTriplet.
            var searchDouble = EnumExtensions.ToEnumList(typeof(ParticipantSearchTriplet));
            cbDouble.Bind(searchDouble, "Value", "Description");
            giaAllowedLookupEdit.Bind(searchDouble, "Value", "Description");
            giaTypeComboBoxEdit.BindFlags(default(RBD.Common.Enums.Gia));

            var advancedParams = GetAdvancedParams();
            advancedComboBoxEdit.Bind(advancedParams);

            var deleteTypes = GetAllowedDeleteTypes();
            cb_ParticipantDeleteTypes.Bind(deleteTypes);
        }

        /// <summary>
        /// None and NotExtended are always offered, and VuzSuz is added only when block-by-date is
        /// enabled and Key.IsValnoren is true.
        /// </summary>
        private List<INameEntity<int>> GetAllowedDeleteTypes()
        {
            var allowedTypes = new List<DeleteType>
            {
                DeleteType.None,
                DeleteType.NotExtended
            };
            if (ConfigService.BlockByDateEnabled && Key.IsValnoren)
            {
                allowedTypes.Add(DeleteType.VuzSuz);
            }

            // Each DeleteType becomes a lookup item: its integer value is the ID and its
            // description is the text. The selected IDs later come back through
            // ParticipantDeleteTypes.
            return allowedTypes.Select(item => new NameEntity<int>
            {
                ID = (int) item,
                Name = item.GetDescription()
            }).Cast<INameEntity<int>>().ToList();
        }

        /// <summary>
        /// Advanced filter items. A positive ID asks for participants whose property with that
        /// number has value '1'. A negated ID asks for participants lacking that property, or
        /// holding '0'. Joins and Params turn the IDs into SQL on that basis.
        /// </summary>
        private List<INameEntity<int>> GetAdvancedParams()
        {
            var allowedTypes = new List<ParticipantPropopertyType>
            {
                ParticipantPropopertyType.ParticipantIsVip,
                ParticipantPropopertyType.NeedHelper,
                ParticipantPropopertyType.ParticipantIsWithoutHandWriting,
                ParticipantPropopertyType.ParticipantWithoutHandWriting10minutes,
            };

            var result = allowedTypes.Select(item => new NameEntity<int>
            {
                ID = (int) item,
                Name = item.GetDescription()
            }).Cast<INameEntity<int>>().ToList();

            // Index 3 places the negated HealthLevel item between the third and fourth positive
            // items, so the list reads VIP, helper, without handwriting, this item, then the
            // 10-minute item.
            result.Insert(3, new NameEntity<int> { ID = -(int)ParticipantPropopertyType.HealthLevel, Name = "Участник без ОВЗ" });
            // The two-subjects pair is added only when that module is enabled: positive
            // SkipSophmore for "with", negated for "without".
            if (Services.Modules.ParticipantTwoSubjects)
            {
                result.Add(new NameEntity<int> { ID = (int) ParticipantPropopertyType.SkipSophmore, Name = "Участник с возможностью сокращения до двух предметов" });
                result.Add(new NameEntity<int> { ID = -(int) ParticipantPropopertyType.SkipSophmore, Name = "Участник без возможности сокращения до двух предметов" });
            }
            return result;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValueControl(null)]
        public Gia GiaType
        {
            // Reads the checked flags and combines them into one Gia value. Zero means no flag is
            // checked, and Params then skips the filter.
            get => (Gia)giaTypeComboBoxEdit.GetSelectedFlags();
            set => giaTypeComboBoxEdit.BindFlags(value);
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasChange => !AttributeExtension.IsDefaultState(this);

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public void ClearForm()
        {
            tb_Fio.Text = tb_Series.Text = tb_Number.Text = string.Empty;
            cb_AnotherRegion.Checked = cb_OutOyNull.Checked = false;
            // Index 1 is the strict name mode. FioDocumentQuery passes it as strongSearch, so
            // after a reset names are matched without added wildcards.
            rb_SearchPersonalType.SelectedIndex = 1;
            // Setting null unchecks both GIA subject boxes through the Gia setter.
            Gia = null;
            cb_DateBirth.EditValue = cb_CreateDate.EditValue = cb_gender.EditValue = null;
            cb_Limit.EditValue = -1;
            cbDouble.EditValue = cb_AgeType.EditValue = 0;
            cb_CreateType.EditValue = 0;
            giaAllowedLookupEdit.EditValue = 0;
            commentTextEdit.Text = string.Empty;
            ClearDropList(cb_Citizenship);
            ClearDropList(cb_Study);
            ClearDropList(cb_Category);
            ClearDropList(giaTypeComboBoxEdit);
            ClearDropList(advancedComboBoxEdit);
            ClearDropList(cb_ParticipantDeleteTypes);
        }

        /// <summary>
        /// Unchecks every item in the editor's list one by one instead of setting EditValue.
        /// </summary>
        private static void ClearDropList(CheckedComboBoxEdit control)
        {
            foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem item in control.Properties.GetItems())
            {
                item.CheckState = CheckState.Unchecked;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValueControl(ParticipantSearchTriplet.Wait)]
        public ParticipantSearchTriplet IsDouble
        {
            // A null EditValue reads as Wait, which Joins and Params treat as no filter.
            get { return cbDouble.EditValue == null ? ParticipantSearchTriplet.Wait : (ParticipantSearchTriplet) cbDouble.EditValue; }
            set { cbDouble.EditValue = (int) value; }
        }

        [DefaultValueControl(ParticipantSearchTriplet.Wait)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ParticipantSearchTriplet IsGiaAllowed
        {
            get { return giaAllowedLookupEdit.EditValue == null ? ParticipantSearchTriplet.Wait : (ParticipantSearchTriplet) giaAllowedLookupEdit.EditValue; }
            set { giaAllowedLookupEdit.EditValue = (int) value; }
        }

        [DefaultValueControl("")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Comment
        {
            // Trimmed, so a comment made only of spaces counts as empty and adds neither a join
            // nor a condition.
            get => commentTextEdit.Text.Trim();
            set => commentTextEdit.Text = value;
        }

        [Browsable(false)]
        [DefaultValueControl(null)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LimitPotencial? Limit
        {
            get
            {
                // Any value that is not a defined LimitPotencial member gives null. This includes
                // the -1 blank entry, as long as the enum has no member -1.
                if (cb_Limit.EditValue != null && Enum.IsDefined(typeof(LimitPotencial), cb_Limit.EditValue))
                {
                    return ((LimitPotencial)cb_Limit.EditValue);
                }
                return null;
            }
            set
            {
                // Null is ignored, so the setter cannot clear the editor. ClearForm resets it by
                // writing -1 straight to EditValue.
                if (value.HasValue)
                    cb_Limit.EditValue = (int)value.Value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string Joins
        {
            get
            {
                var str = new StringBuilder();

                // A new dictionary is made on every read. This drops the previous search's
                // parameters, and it is why Params must be read after Joins: Dictionary.Add throws
                // ArgumentException on a key that is already present.
                ParamsValue = new Dictionary<string, object>();

                if (Category.Length > 0)
                {
                    str.Append("JOIN rbdc_ParticipantCategories pc ON p.ParticipantCategoryFK = pc.CategoryID ");
                }
                if (Study.Length > 0)
                {
                    str.Append("JOIN rbdc_Study study ON study.Code = p.Study ");
                }
                // A LEFT JOIN keeps participants with no GIA-allowed property row, so the No case
                // in Params can treat a missing row as '0'.
                if (IsGiaAllowed != ParticipantSearchTriplet.Wait)
                {
                    str.Append("LEFT JOIN rbd_ParticipantProperties pp_gia ON p.ParticipantID = pp_gia.ParticipantId and pp_gia.Property = :GiaAllowedProperty ");
                    ParamsValue.Add("GiaAllowedProperty", ParticipantPropopertyType.GiaAllowed);
                }
                // The module flag chooses between a separate notes table and a property row.
                // Params checks the same flag so it reads the matching column, Note or PValue.
                if (!string.IsNullOrEmpty(Comment))
                {
                    if (Services.Modules.ParticipantCommentUnlimited)
                    {
                        str.Append("LEFT JOIN rbd_ParticipantsNotes pp_comment ON p.ParticipantID = pp_comment.ParticipantId ");
                    }
                    else
                    {
                        str.Append("LEFT JOIN rbd_ParticipantProperties pp_comment ON p.ParticipantID = pp_comment.ParticipantId and pp_comment.Property = :CommentProperty ");
                        ParamsValue.Add("CommentProperty", ParticipantPropopertyType.Comment);
                    }
                   
                }
                // Positive IDs go to the default branch and get an inner JOIN that already
                // requires PValue '1'. The negated IDs get LEFT JOINs, and Params adds the
                // coalesce checks for them.
                if (AdvancedParams.Length > 0)
                {
                    foreach (var item in AdvancedParams)
                    {
                        switch (item)
                        {
                            // The aliases pp_n15 and pp_77 must match the names Params uses in its
                            // coalesce conditions.
                            case -(int) ParticipantPropopertyType.SkipSophmore:
                                str.Append("LEFT JOIN rbd_ParticipantProperties pp_n15 ON p.ParticipantID = pp_n15.ParticipantId and pp_n15.Property = 15 ");
                                break;
                            case -(int)ParticipantPropopertyType.HealthLevel:
                                str.Append("LEFT JOIN rbd_ParticipantProperties pp_77 ON p.ParticipantID = pp_77.ParticipantId and pp_77.Property = 7 ");
                                break;
                            default:
                                // Example: a selected ID of 5 gives "JOIN
                                // rbd_ParticipantProperties pp_5 ON p.ParticipantID =
                                // pp_5.ParticipantId and pp_5.Property = 5 and pp_5.PValue = '1'
                                // ".
                                str.Append(string.Format("JOIN rbd_ParticipantProperties pp_{0} ON p.ParticipantID = pp_{0}.ParticipantId and pp_{0}.Property = {0} and pp_{0}.PValue = '1' ", item));
                                break;
                        }

                    }
                }
                return str.ToString();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string Params
        {
            // Every condition ends with "and ", so conditions can be chained in any order. The
            // returned text never ends cleanly, because a DeleteType condition is always added.
            get
            {
                var sb = new StringBuilder();

                // The name conditions come first and add their own ff/ii/oo or ffio parameters.
                sb.Append(FioDocumentQuery());

                // One selected delete type is compared with "="; two or more are passed as an
                // array for "in". With nothing selected, the search falls back to DeleteType.None.
                if (ParticipantDeleteTypes.Length > 0)
                {
                    if (ParticipantDeleteTypes.Length == 1)
                    {
                        sb.Append("p.DeleteType=:DeleteType and ");
                        ParamsValue.Add("DeleteType", ParticipantDeleteTypes[0]);
                    }
                    else
                    {
                        sb.Append("p.DeleteType in (:DeleteTypes) and ");
                        ParamsValue.Add("DeleteTypes", ParticipantDeleteTypes);
                    }
                }
                else
                {
                    sb.Append("p.DeleteType=:DeleteType and ");
                    ParamsValue.Add("DeleteType", DeleteType.None);
                }

                if (Limit.HasValue)
                {
                    sb.Append("p.LimitPotencial=:LimitPotencial and ");
                    ParamsValue.Add("LimitPotencial", Limit.Value);
                }
                if (Category.Length > 0)
                {
                    sb.Append("pc.CategoryCode in (:Category) and ");
                    ParamsValue.Add("Category", Category);
                }
                if (DocumentSeries.Length > 0)
                {
                    sb.Append("p.DocumentSeries like :DocumentSeries and ");
                    // Series, number and code are matched as substrings. For example, series "45"
                    // becomes the parameter "%45%".
                    ParamsValue.Add("DocumentSeries", "%" + DocumentSeries + "%");
                }
                if (DocumentNumber.Length > 0)
                {
                    sb.Append("p.DocumentNumber like :DocumentNumber and ");
                    ParamsValue.Add("DocumentNumber", "%" + DocumentNumber + "%");
                }
                if (Code.Length > 0)
                {
                    sb.Append("p.ParticipantCode like :ParticipantCode and ");
                    ParamsValue.Add("ParticipantCode", "%" + Code + "%");
                }
                if (Citizenship.Length > 0)
                {
                    sb.Append("p.CitizenshipID in (:Citizenship) and ");
                    ParamsValue.Add("Citizenship", Citizenship);
                }
                if (Sex.HasValue)
                {
                    sb.Append("p.Sex = :Sex and ");
                    ParamsValue.Add("Sex", Sex.Value);
                }
                // Wait adds nothing. Yes needs a property row with '1'. No accepts '0' or a
                // missing row, since the LEFT JOIN from Joins yields null there.
                if (IsGiaAllowed == ParticipantSearchTriplet.Yes)
                {
                    sb.Append("pp_gia.PValue = '1' and ");
                }
                else if (IsGiaAllowed == ParticipantSearchTriplet.No)
                {
                    sb.Append("COALESCE(pp_gia.PValue, '0') = '0' and ");
                }
                if (!string.IsNullOrEmpty(Comment))
                {
                    if (Services.Modules.ParticipantCommentUnlimited)
                    {
                        sb.Append(" pp_comment.Note like :Comment and ");
                    }
                    else
                    {
                        sb.Append(" pp_comment.PValue like :Comment and ");
                    }
                    // Spaces become wildcards so the words match in order with anything between
                    // them. For example, "late exam" becomes "%late%exam%".
                    ParamsValue.Add("Comment", "%" + Comment.Replace(" ", "%") + "%");
                }

                if (OutOyIsNull)
                {
                    sb.Append("p.SchoolOutcoming is null and ");
                }

                if (AnotherRegion)
                {
                    // Only participants with a finish region that differs from their region. A
                    // null FinishRegion never matches.
                    sb.Append(" (p.FinishRegion is not null and p.FinishRegion != p.Region) and ");
                }

                if (Study.Length > 0)
                {
                    sb.Append("study.Code in (:Study) and ");
                    ParamsValue.Add("Study", Study);
                }

                if (Gia.HasValue)
                {
                    sb.Append("p.GiaAccept =:GiaAccept and ");
                    ParamsValue.Add("GiaAccept", Gia.Value);
                }

                // The subqueries look for other participant rows whose ParticipantDouble points at
                // this one, as in Joins, which also uses the alias p.
                if (IsDouble == ParticipantSearchTriplet.Yes)
                {
                    sb.Append(" EXISTS(SELECT 1 FROM rbd_Participants d WHERE d.ParticipantDouble = p.ParticipantID) and ");
                }
                if (IsDouble == ParticipantSearchTriplet.No)
                {
                    sb.Append(
                        " NOT EXISTS(SELECT 1 FROM rbd_Participants d WHERE d.ParticipantDouble = p.ParticipantID) and ");
                }
                if (DateBirth.HasValue)
                {
                    // GetOperatorValue supplies the comparison operator, and only the date part of
                    // the birth date is sent.
                    sb.Append(string.Format(" p.BirthDay {0} :BirthDay and ", AgeType.GetOperatorValue()));
                    ParamsValue.Add("BirthDay", DateBirth.Value.Date);
                }
                if (CreateDate.HasValue)
                {
                    // The column p.CreateDate is wrapped in SqlHelper.ToShortDate before the
                    // comparison, and only the date part of the chosen date is sent.
                    sb.Append(string.Format(" {1} {0} :CreateDate and ", CreateType.GetOperatorValue(), SqlHelper.ToShortDate("p.CreateDate")));
                    ParamsValue.Add("CreateDate", CreateDate.Value.Date);
                }

                // SqlHelper.FlagIsSet builds the flag test on p.Gia. The combined flags go in as a
                // single integer parameter.
                if ((int)GiaType != 0)
                {
                    sb.Append(string.Format(" {0} and ", SqlHelper.FlagIsSet("p.Gia", ":GiaType")));
                    ParamsValue.Add("GiaType", (int)GiaType);
                }

                // These checks rely on the pp_77 and pp_n15 LEFT JOINs that Joins adds for the
                // same negated IDs. A missing row counts as '0'.
                if (AdvancedParams.Contains(-(int)ParticipantPropopertyType.HealthLevel))
                {
                    sb.Append(" coalesce(pp_77.PValue, '0') = '0' and ");
                }

                if (AdvancedParams.Contains(-(int)ParticipantPropopertyType.SkipSophmore))
                {
                    sb.Append(" coalesce(pp_n15.PValue, '0') = '0' and ");
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Both services are resolved from the container on every access; nothing is cached.
        /// </summary>
        private static IConfigService ConfigService => WinsdorContainer.GetContainer.Resolve<IConfigService>();
        protected static IKeyCode Key => WinsdorContainer.GetContainer.Resolve<IKeyCode>();

        /// <summary>
        /// Empty when the name box is blank. Otherwise it returns the name condition and, as a side
        /// effect, adds the parameters that condition refers to.
        /// </summary>
        private string FioDocumentQuery()
        {
            StringBuilder sb = new StringBuilder();
            if (Fio.Length > 0)
            {
                sb.Append(GetNameCriteriaString());
                // GetNameCriteriaString and SetNameCriteriaParams each split Fio in the same way,
                // so the placeholders in the text and the keys added always match.
                SetNameCriteriaParams(rb_SearchPersonalType.SelectedIndex == 1);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Splits the name on spaces. One word is matched against surname, name or second name. Two
        /// words match surname and name in either order. Three or more match the three columns in
        /// three orderings, and any words after the third are ignored. Every comparison uses
        /// upper() on both sides, so matching ignores case.
        /// </summary>
        private string GetNameCriteriaString()
        {
            string[] FIO = Fio.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (FIO.Length == 2)
            {
                return string.Format(" ( (( upper({0}) like upper(:ff) ) and ( upper({1}) like upper(:ii) )) or " +
                      "((upper({0}) like upper(:ii) ) and ( upper({1}) like upper(:ff) )) ) and ",
                      "p.Surname", "p.Name");
            }
            else if (FIO.Length > 2)
            {
                // Only three of the six possible orderings are tried. For "A B C", the accepted
                // column orders are (A,B,C), (B,A,C) and (B,C,A) for surname, name and second
                // name.
                return string.Format(" ( ((upper({0}) like upper(:ff) ) and ( upper({1}) like upper(:ii) ) and " +
                    "( upper({2}) like upper(:oo))) or " +
                    "((upper({0}) like upper(:ii) ) and ( upper({1}) like upper(:ff) ) and ( upper({2}) like upper(:oo))) or " +
                    "((upper({0}) like upper(:oo) ) and ( upper({1}) like upper(:ff) ) and ( upper({2}) like upper(:ii))) ) and ",
                    "p.Surname", "p.Name", "p.SecondName");
            }
            else
                return string.Format(" ((upper({0}) like upper(:ffio) ) or (upper({1}) like upper(:ffio) ) or (upper({2}) like upper(:ffio) )) and ",
                    "p.Surname", "p.Name", "p.SecondName");
        }

        /// <summary>
        /// In strict mode each word is sent as is, so the match is whole but still ignores case.
        /// Otherwise each word is wrapped in % for a substring match. For example, "Ivanov Petr" in
        /// loose mode gives ff "%Ivanov%" and ii "%Petr%".
        /// </summary>
        private void SetNameCriteriaParams(bool strongSearch)
        {
            string[] FIO = Fio.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (FIO.Length == 2)
            {
                ParamsValue.Add("ff", string.Format("{1}{0}{1}", FIO[0], strongSearch ? "" : "%"));
                ParamsValue.Add("ii", string.Format("{1}{0}{1}", FIO[1], strongSearch ? "" : "%"));
            }
            else if (FIO.Length > 2)
            {
                ParamsValue.Add("ff", string.Format("{1}{0}{1}", FIO[0], strongSearch ? "" : "%"));
                ParamsValue.Add("ii", string.Format("{1}{0}{1}", FIO[1], strongSearch ? "" : "%"));
                ParamsValue.Add("oo", string.Format("{1}{0}{1}", FIO[2], strongSearch ? "" : "%"));
            }
            else ParamsValue.Add("ffio", string.Format("{1}{0}{1}", Fio, strongSearch ? "" : "%"));
        }

        [Browsable(false)]
        [DefaultValueControl(new int[] { })]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int[] Study
        {
            get { return cb_Study.GetCobmoSelected(); }
            set { cb_Study.SetCobmoSelected(value); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IDictionary<string, object> ParamsValue
        {
            get => _paramsValue;
            // The setter casts back to Dictionary, so only a Dictionary<string, object> may be
            // assigned.
            private set => _paramsValue = (Dictionary<string, object>)value;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValueControl(false)]
        public bool OutOyIsNull
        {
            get
            {
                return cb_OutOyNull.Checked;
            }
            set
            {
                cb_OutOyNull.Checked = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValueControl(false)]
        public bool AnotherRegion
        {
            get
            {
                return cb_AnotherRegion.Checked;
            }
            set
            {
                cb_AnotherRegion.Checked = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValueControl("")]
        public string Fio
        {
            get { return tb_Fio.Text.Trim(); }
            set { tb_Fio.Text = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValueControl("")]
        public string DocumentSeries
        {
            get { return tb_Series.Text.Trim(); }
            set { tb_Series.Text = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValueControl("")]
        public string DocumentNumber
        {
            get { return tb_Number.Text.Trim(); }
            set { tb_Number.Text = value; }
        }

        [Browsable(false)]
        [DefaultValueControl("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Code
        {
            get { return string.Empty; }
            set { }
        }

        [DefaultValueControl(new int[] { })]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int[] Citizenship
        {
            get { return cb_Citizenship.GetCobmoSelected(); }
            set { cb_Citizenship.SetCobmoSelected(value); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValueControl(new int[] { })]
        public int[] AdvancedParams
        {
            // The selected IDs may be negative. GetAdvancedParams explains what the sign means.
            get { return advancedComboBoxEdit.GetCobmoSelected(); }
            set { advancedComboBoxEdit.SetCobmoSelected(value); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValueControl(SearchEqualType.Eq)]
        public SearchEqualType AgeType
        {
            // Unboxes EditValue directly, so this throws if EditValue is null.
            get { return (SearchEqualType)cb_AgeType.EditValue; }
            set { cb_AgeType.EditValue = (int)value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValueControl(SearchEqualType.Eq)]
        public SearchEqualType CreateType
        {
            get { return (SearchEqualType)cb_CreateType.EditValue; }
            set { cb_CreateType.EditValue = (int)value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValueControl(null)]
        public GiaAccept? Gia
        {
            get
            {
                // The two subject checkboxes are combined into GiaAccept flags. With both
                // unchecked the result is null, and Params then adds no GiaAccept condition.
                var flags = GiaAccept.None;
                if (cb_GiaRus.Checked) flags |= GiaAccept.Rus;
                if (cb_GiaMath.Checked) flags |= GiaAccept.Math;
                return flags == GiaAccept.None ? default(GiaAccept?) : flags;
            }
            set
            {
                if (!value.HasValue)
                    cb_GiaRus.Checked = cb_GiaMath.Checked = false;
                else
                {
                    // Each box is checked when its flag bit is set in the value. For example, Rus
                    // | Math checks both boxes.
                    cb_GiaRus.Checked = ((int)value.Value & (int)GiaAccept.Rus) == ((int)GiaAccept.Rus);
                    cb_GiaMath.Checked = ((int)value.Value & (int)GiaAccept.Math) == ((int)GiaAccept.Math);
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValueControl(null)]
        public DateTime? DateBirth
        {
            // Only the date part is returned, so any time of day is dropped before the value
            // reaches Params.
            get { return cb_DateBirth.EditValue == null ? default(DateTime?) : cb_DateBirth.DateTime.Date; }
            set { cb_DateBirth.EditValue = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValueControl(null)]
        public DateTime? CreateDate
        {
            get { return cb_CreateDate.EditValue == null ? default(DateTime?) : cb_CreateDate.DateTime.Date; }
            set { cb_CreateDate.EditValue = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValueControl(new int[] { })]
        public int[] Category
        {
            get { return cb_Category.GetCobmoSelected(); }
            set { cb_Category.SetCobmoSelected(value); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValueControl(null)]
        public Gender? Sex
        {
            get
            {
                if (cb_gender.EditValue != null && Enum.IsDefined(typeof(Gender), cb_gender.EditValue))
                {
                    return ((Gender)cb_gender.EditValue);
                }
                return null;
            }
            set
            {
                if (value.HasValue)
                    cb_gender.EditValue = (int)value.Value;
            }
        }

        [DefaultValueControl(new int[] { })]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int[] ParticipantDeleteTypes
        {
            // An empty selection is normalized to a new empty array. Params then uses its
            // DeleteType.None default.
            get { return cb_ParticipantDeleteTypes.GetCobmoSelected().Length < 1 ? new int[0] : cb_ParticipantDeleteTypes.GetCobmoSelected(); }
            set { cb_ParticipantDeleteTypes.SetCobmoSelected(value); }
        }

        private void cb_gender_KeyUp(object sender, KeyEventArgs e)
        {
            // When the key with value 46 is released, the sender editor is cleared. A checked
            // combo goes to null, and a lookup goes to -1, the blank entry that Bind adds.
            if (e.KeyValue == 46)
            {
                if (sender is CheckedComboBoxEdit)
                {
                    (sender as CheckedComboBoxEdit).EditValue = null;
                    (sender as CheckedComboBoxEdit).RefreshEditValue();
                }
                else if (sender is LookUpEdit)
                {
                    (sender as LookUpEdit).EditValue = -1;
                    (sender as LookUpEdit).Refresh();
                }
            }
        }

        private void panelControl2_Paint(object sender, PaintEventArgs e)
        {
            var pen = new Pen(Color.Black);
            // Draws a one-pixel black line along the bottom edge. The coordinates come from this
            // user control's Location and Size, not from the panel's.
            e.Graphics.DrawLine(pen, Location.X, Size.Height - 1, Location.X + Size.Width, Size.Height - 1);
        }

        private void SetupVisibilityControl()
        {
            const int baseTranslate = 100;
            // Outside the planning stage the duplicate filter is hidden.
            if (!ConfigService.IsPlanningStage)
            {
                label3.Visible = false;
                cbDouble.Visible = false;
                
                // The citizenship label and combo move left by 100 pixels into the freed space,
                // and the combo grows by the same amount, so its right edge stays where it was.
                labelControl8.Left -= baseTranslate;
                cb_Citizenship.Left -= baseTranslate;
                cb_Citizenship.Width += baseTranslate;
            }           
        }
    }
}
