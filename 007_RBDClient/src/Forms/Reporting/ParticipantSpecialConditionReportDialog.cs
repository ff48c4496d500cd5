/*
 * Filter dialog for the special-conditions report. It copies each exam, MSU, ATE and school choice
 * into a nullable property at the moment the matching selector raises OnSelect. It also offers two
 * lookups: seating principle, with a blank option, and the OVZ flag. Each dictionary selector
 * builds its presenter at click time. The school presenter receives the current MSU and ATE, so
 * earlier choices are passed on to the school list.
 */
using System;
using System.Collections.Generic;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Forms.Reporting.MVP;
using RBD.Client.MVP;
using RBD.Common;
using RBD.Common.Enums;
using RBD.Common.Extensions;

namespace RBD.Client.Forms.Reporting
{
    public partial class ParticipantSpecialConditionReportDialog : RbdReportForm, IParticipantSpecConditionReport
    {
        public ParticipantSpecialConditionReportDialog()
        {
            InitializeComponent();

            examSelectorSeControl.Init();
            // SelectedExam stays null until the exam control raises OnSelect.
            examSelectorSeControl.OnSelect += () =>
            {
                SelectedExam = examSelectorSeControl.SelectedExam;
            };

            selGovernment.AllowMultiselect = false;
            selGovernment.OnSelect += (sender, e) =>
            {
                SelectedGovernment = (Guid?)selGovernment.SingleSelection;
            };
            selGovernment.OnClick += (sender, e) =>
            {
                // A new dictionary presenter is created on every click, so each opening starts
                // from the current region code.
                selGovernment.Presenter = new GovernmentsDictionaryDialogPresenter(typeof(CommonDictionaryDialog), Key.RegionCode, null);
            };

            selArea.AllowMultiselect = false;
            selArea.OnSelect += (sender, e) =>
            {
                SelectedArea = (Guid?)selArea.SingleSelection;
            };
            selArea.OnClick += (sender, e) =>
            {
                selArea.Presenter = new AreasDictionaryDialogPresenter(typeof(CommonDictionaryDialog), Key.RegionCode);
            };

            selSchool.AllowMultiselect = false;
            selSchool.OnSelect += (sender, e) =>
            {
                SelectedSchool = (Guid?)selSchool.SingleSelection;
            };
            selSchool.OnClick += (sender, e) =>
            {
                // SelectedGovernment and SelectedArea are read at click time, so changing MSU or
                // ATE afterwards takes effect only the next time the school selector is opened.
                selSchool.Presenter = new SchoolsDictionaryDialogPresenter(typeof(SchoolDictionaryDialog), SelectedGovernment, SelectedArea);
            };

            // The OVZ lookup lists the ParticipantSearchTriplet values and starts at the value 0;
            // IsOvz converts the chosen value.
            List<EnumDescription> ovzList = EnumExtensions.ToEnumList(typeof(ParticipantSearchTriplet));
            LookupExtensions.Bind(ovzLookupEdit, ovzList, "Value", "Description");
            ovzLookupEdit.EditValue = 0;

            List<EnumDescription> limitList = EnumExtensions.ToEnumList(typeof(LimitPotencial));
            // A blank item with value -1 is put first and preselected, so the user can leave the
            // seating principle unset.
            limitList.Insert(0, new EnumDescription(-1, ""));
            LookupExtensions.Bind(cb_Limit, limitList, "Value", "Description");
            cb_Limit.EditValue = -1;
        }

        public LimitPotencial? LimitPotencial
        {
            get
            {
                // Enum.IsDefined is false for -1 unless LimitPotencial defines it, so the blank
                // item makes this property null.
                if (cb_Limit.EditValue != null && Enum.IsDefined(typeof(LimitPotencial), cb_Limit.EditValue))
                {
                    return (LimitPotencial)cb_Limit.EditValue;
                }
                return null;
            }
        }

        public int? SelectedExam { get; set; }

        public bool? IsOvz
        {
            get
            {
                // Yes maps to true and No to false; any other triplet value means the OVZ filter
                // is not applied and yields null.
                switch ((ParticipantSearchTriplet)ovzLookupEdit.EditValue)
                {
                    case ParticipantSearchTriplet.Yes:
                        return true;
                    case ParticipantSearchTriplet.No:
                        return false;
                    default:
                        return null;
                }
            }
        }

        public Guid? SelectedGovernment { get; set; }

        public Guid? SelectedArea { get; set; }

        public Guid? SelectedSchool { get; set; }

        /// <summary>
        /// The key is resolved from the Windsor container on every access rather than stored.
        /// </summary>
        protected IKeyCode Key
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }
    }
}
