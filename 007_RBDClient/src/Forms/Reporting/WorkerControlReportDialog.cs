/*
 * Gathers the filters for the K-04 report on assigning PPE workers, through IWorkerControlReport.
 * The constructor wires each control's events to copy the user's choice into plain properties,
 * which the report code reads later. The MOUO/ATE radio pair decides which one dictionary selector
 * is shown, and it clears the other selection. The last step checks the MOUO radio, which fires
 * its handler and sets up that first state.
 */
using System;
using System.Windows.Forms;
using RBD.Client.MVP;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.Dialogs;
using RBD.Common.EventArgs;
using RBD.Client.Common.Entity;
using RBD.Common.Interfaces;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Common;
using RBD.Common.Enums;
using RBD.Client.Forms.Reporting.MVP;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.Forms.FormCommon;

namespace RBD.Client.Forms.Reporting
{
    public partial class WorkerControlReportDialog : RbdReportForm, IWorkerControlReport
    {
        #region Свойства
        public int? SelectedWave { get; set; }
        public string SelectedExamDate { get; set; }
        public int? SelectedExam { get; set; }
        public Guid? SelectedMoyo { get; set; }
        public Guid? SelectedAte { get; set; }
        public bool? WantOnly { get; set; }
        public bool? Regular { get; set; }
        public bool? DoubleGroup { get; set; }
        public bool? StationDetailed { get; set; }
        public ReportDataType RerportKind { get; set; }
        public TestTypeCode SelectedTestType { get; set; }

        protected IKeyCode Key
        {
            get
            {
                // Resolved from the container on every read and not cached. Its RegionCode limits
                // both dictionary dialogs to that region.
                return WinsdorContainer.GetContainer.Resolve<IKeyCode>();
            }
        }

        #endregion Свойства

        #region Конструктор
        public WorkerControlReportDialog()
        {
            InitializeComponent();

            // The flags start as false and not null, so a `.Value` read works even if no checkbox
            // is ever toggled. This matches the unchecked checkboxes from the designer.
            WantOnly = false;
            Regular = false;
            DoubleGroup = false;
            StationDetailed = false;
            
            #region Экзамен
            s_examEx.Init();
            // The exam properties change only when the selector raises OnSelect; until then
            // SelectedExam stays null. SelectedGia is cast straight to TestTypeCode.
            s_examEx.OnSelect += () =>
            {
                SelectedWave = s_examEx.SelectedWave;
                SelectedExamDate = s_examEx.SelectedExamDate;
                SelectedExam = s_examEx.SelectedExam;
                SelectedTestType = (TestTypeCode)s_examEx.SelectedGia;
            };
            #endregion Экзамен

            #region Выбор МОУО

            MoyoSelector.AllowMultiselect = false;
            MoyoSelector.OnSelect += (o, a) =>
            {
                SelectedMoyo = (Guid?)MoyoSelector.SingleSelection;
            };
            MoyoSelector.OnClick += (o, a) =>
            {
                // A new presenter is built on each click, so the dictionary dialog always uses the
                // current region code.
                MoyoSelector.Presenter = new GovernmentsDictionaryDialogPresenter(
                        typeof(CommonDictionaryDialog),
                        Key.RegionCode);
            };
            #endregion Выбор МОУО

            #region Выбор АТЕ

            AteSelector.AllowMultiselect = false;
            AteSelector.OnSelect += (o, a) =>
            {
                SelectedAte = (Guid?)AteSelector.SingleSelection;
            };
            AteSelector.OnClick += (o, a) =>
            {
                AteSelector.Presenter = new AreasDictionaryDialogPresenter(
                        typeof(CommonDictionaryDialog),
                        Key.RegionCode);
            };
            #endregion Выбор АТЕ

            #region Радиобаттоны
            radioButtonMOUO.CheckedChanged += (o, a) =>
            {
                // Both radios sit in the same group box, so an unchecked MOUO radio means ATE is
                // chosen.
                RerportKind = radioButtonMOUO.Checked ? ReportDataType.MOUO : ReportDataType.ATE;
                if (radioButtonMOUO.Checked)
                {
                    // The other kind's selection is cleared in the property and in the control, so
                    // only the id for the active kind stays set. For example, choosing an ATE and
                    // then switching to MOUO leaves SelectedAte null.
                    SelectedAte = null;
                    AteSelector.SetSelectedValue<Guid>(null);
                    AteSelector.Visible = false;
                    MoyoSelector.Visible = true;
                }
                else
                {
                    SelectedMoyo = null;
                    MoyoSelector.SetSelectedValue<Guid>(null);
                    MoyoSelector.Visible = false;
                    AteSelector.Visible = true;
                }

            };
            #endregion

            // checkBoxWant and checkBoxRegular are hidden by the designer, so the user cannot
            // toggle them. WantOnly and Regular keep their default of false.
            checkBoxWant.CheckedChanged += (o, a) => 
            {
                WantOnly = checkBoxWant.Checked;
            };

            checkBoxRegular.CheckedChanged += (o, a) =>
            {
                Regular = checkBoxRegular.Checked;
            };
            checkBoxDoubleGroup.CheckedChanged += (o, a) =>
            {
                DoubleGroup = checkBoxDoubleGroup.Checked;
            };
            checkBoxStationDetailed.CheckedChanged += (o, a) =>
            {
                StationDetailed = checkBoxStationDetailed.Checked;
            };

            // This runs after all handlers are attached, so the change from unchecked fires
            // CheckedChanged. That sets RerportKind to MOUO, hides the ATE selector and shows the
            // MOUO selector.
            radioButtonMOUO.Checked = true;
        }
        #endregion

        #region IView Members

        /// <summary>
        /// Explicit interface member that passes straight through to the form's own Enabled.
        /// </summary>
        bool IView.Enabled
        {
            get
            {
                return this.Enabled;
            }
            set
            {
                this.Enabled = value;
            }
        }

        /// <summary>
        /// Subscriptions made through IView go directly onto the form's Load event.
        /// </summary>
        event EventHandler IView.Load
        {
            add
            {
                Load += value;
            }
            remove
            {
                Load -= value;
            }
        }

        #endregion
    }
}
