/*
 * Gathers the filter for the PL-11 auditorium count report and exposes it to the presenter through
 * IAuditoriumCountByExamRepor. Exam date, wave, GIA form and exam ids come from the embedded exam
 * date selector. The grouping choice comes from two radio buttons that switch between a government
 * selector and an area selector. The radio handler keeps only one selector visible and clears the
 * other, so at most one of SelectedGovernment and SelectedArea carries a value.
 */
using System;
using System.Windows.Forms;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Forms.Reporting.Collect.MVP;
using RBD.Client.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting.Collect
{
    public partial class AuditoriumCountByExamReportDialog : RbdReportForm, IAuditoriumCountByExamRepor
    {
        public AuditoriumCountByExamReportDialog()
            : base()
        {
            InitializeComponent();

            examDateSelectorControl1.Init(false);

            MoyoSelector.AllowMultiselect = false;
            // Each click assigns a fresh dictionary presenter built with the region code read from
            // Key at that moment.
            MoyoSelector.OnClick += (a, b) =>
                                    MoyoSelector.Presenter =
                                    new GovernmentsDictionaryDialogPresenter(typeof(CommonDictionaryDialog), Key.RegionCode);

            AteSelector.AllowMultiselect = false;
            AteSelector.OnClick += (a, b) =>
                                   AteSelector.Presenter =
                                   new AreasDictionaryDialogPresenter(typeof(CommonDictionaryDialog), Key.RegionCode);

            // Both radio buttons sit in panel4, so unchecking МСУ means АТЕ is checked, which is
            // why the else branch treats the event as the АТЕ case. Clearing the hidden selector's
            // value keeps a stale choice from reaching the report.
            radioButtonMOUO.CheckedChanged += (a, b) =>
                                              {
                                                  RerportKind = radioButtonMOUO.Checked ? ReportDataType.MOUO : ReportDataType.ATE;
                                                  if (radioButtonMOUO.Checked)
                                                  {
                                                      AteSelector.SetSelectedValue<Guid>(null);
                                                      AteSelector.SingleSelection = null;
                                                      AteSelector.Visible = false;
                                                      MoyoSelector.Visible = true;
                                                  } else
                                                  {
                                                      MoyoSelector.SetSelectedValue<Guid>(null);
                                                      MoyoSelector.SingleSelection = null;
                                                      MoyoSelector.Visible = false;
                                                      AteSelector.Visible = true;
                                                  }
                
                                              };

            // The designer leaves both buttons unchecked, so setting this raises CheckedChanged
            // and applies the МСУ layout with the area selector hidden.
            radioButtonMOUO.Checked = true;

        }

        protected TORNETOR.Client.Dto.Interfaces.IKeyCode Key
        {
            get
            {
                // Resolved from the container on every access rather than cached.
                return WinsdorContainer.GetContainer.Resolve<TORNETOR.Client.Dto.Interfaces.IKeyCode>();
            }
        }

        #region Implementation of IAuditoriumCountByExamRepor

        public Guid? SelectedGovernment
        {
            get
            {
                // Null when no government is chosen or after switching to АТЕ.
                return (Guid?)MoyoSelector.SingleSelection;
            }
        }

        public Guid? SelectedArea
        {
            get
            {
                return (Guid?)AteSelector.SingleSelection;
            }
        }

        public ReportDataType RerportKind { get; set; }

        public bool NotEmpty { get; set; }

        public string ExamDate
        {
            get
            {
                return examDateSelectorControl1.SelectedExamDate;
            }
        }

        public int? SelectedWave
        {
            get
            {
                return examDateSelectorControl1.SelectedWave;
            }
        }

        public Gia SelectedGia
        {
            get
            {
                return examDateSelectorControl1.SelectedGia;
            }
        }

        public int[] ExamGlobalIds
        {
            get
            {
                return examDateSelectorControl1.GetExamIds();
            }
        }
        #endregion
    }
}
