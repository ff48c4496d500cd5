/*
 * Filter dialog for the K-06 exam readiness report. The constructor wires the exam selector, the
 * MSU and ATE dictionary selectors, the radio buttons and a checkbox so that each change writes
 * into a private field. The presenter then reads those fields through the IReadyToExamReport
 * properties. The radio pair keeps only one of the MSU and ATE selections active at a time.
 */
using System;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Forms.Controls.Reporting;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.FormCommon;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting
{
    public partial class ReadyToExamReportDialog : RbdReportForm, Reporting.MVP.IReadyToExamReport
    {
        private int? selectedExam;
        private Guid? selectedMoyo;
        private Guid? selectedAte;
        private bool? regular;
        private ReportDataType reportKind;

        public ReadyToExamReportDialog()
        {
            InitializeComponent();
            // Regular starts as false rather than null.
            Regular = false;

            examSelectorControl.Init();
            examSelectorControl.OnSelect += delegate
            {
                SelectedExam = examSelectorControl.SelectedExam;
            };

            MoyoSelector.AllowMultiselect = false;
            MoyoSelector.OnSelect += delegate { SelectedMoyo = (Guid?)MoyoSelector.SingleSelection; };
            // A new dictionary presenter, scoped to the resolved region code, is created on each
            // click before the selector opens.
            MoyoSelector.OnClick += (a, b) =>
            {
                MoyoSelector.Presenter = new GovernmentsDictionaryDialogPresenter(typeof(CommonDictionaryDialog), Key.RegionCode);
            };

            AteSelector.AllowMultiselect = false;
            AteSelector.OnSelect += delegate { SelectedAte = (Guid?)AteSelector.SingleSelection; };
            AteSelector.OnClick += (a, b) =>
            {
                AteSelector.Presenter = new AreasDictionaryDialogPresenter(typeof(CommonDictionaryDialog), Key.RegionCode);
            };

            // Sets the report kind and clears the other selector's value and visibility. As a
            // result SelectedAte is null in MSU mode and SelectedMoyo is null in ATE mode.
            radioButtonMOUO.CheckedChanged += delegate
            {
                RerportKind = radioButtonMOUO.Checked ? ReportDataType.MOUO : ReportDataType.ATE;

                if (radioButtonMOUO.Checked)
                {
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
            checkBoxRegular.CheckedChanged += delegate
            {
                Regular = checkBoxRegular.Checked;
            };

            // This runs after the handlers are attached. Changing Checked from false to true fires
            // the handler, so the dialog opens in MSU mode with the ATE selector hidden.
            radioButtonMOUO.Checked = true;
        }

        public int? SelectedExam
        {
            get { return selectedExam; }
            set { selectedExam = value; }
        }


        public Guid? SelectedMoyo
        {
            get { return selectedMoyo; }
            set { selectedMoyo = value; }
        }

        public Guid? SelectedAte
        {
            get { return selectedAte; }
            set { selectedAte = value; }
        }

        public bool? Regular
        {
            get { return regular; }
            set { regular = value; }
        }

        public ReportDataType RerportKind
        {
            get { return reportKind; }
            set { reportKind = value; }
        }

        protected IKeyCode Key
        {
            get
            {
                // IKeyCode is resolved from the container again on each access.
                return WinsdorContainer.GetContainer.Resolve<IKeyCode>();
            }
        }

    }
}
