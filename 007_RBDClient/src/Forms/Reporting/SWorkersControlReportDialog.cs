/*
 * Dialog that collects filters for the workers directory report: government body, school,
 * breakdown kind and a normally hidden region. Selector and radio-button events copy each choice
 * into the public properties declared by ISWorkersControlReport. The school dictionary is built on
 * click from the government chosen at that moment.
 */
using System;
using System.Windows.Forms;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.Reporting;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Forms.Reporting.MVP;
using RBD.Common;
using RBD.Common.Enums;
using RBD.Common.EventArgs;

namespace RBD.Client.Forms.Reporting
{
  public partial class SWorkersControlReportDialog : RbdReportForm, ISWorkersControlReport
  {
    public SWorkersControlReportDialog()
      : base()
    {
      InitializeComponent();
      // The region selector starts hidden; l_easterEgg_Click shows it only while Ctrl is held.
      sc_region.Visible = false;
      sc_region.Init();

      sc_region.OnSelect += delegate() { SelectedRegion = sc_region.SelectedRegion; };

      MoyoSelector.Title = "Справочник МСУ";
      MoyoSelector.AllowMultiselect = false;
      MoyoSelector.OnSelect += delegate(object sender, EventArgs e) { SelectedGovernment = (Guid?)MoyoSelector.SingleSelection; };
      MoyoSelector.OnClick += delegate(object sender, CancelHandler e)
      {
        // A new presenter is created on every click, keyed by the region code of the
        // container-resolved IKeyCode.
        MoyoSelector.Presenter = new GovernmentsDictionaryDialogPresenter(typeof(CommonDictionaryDialog), Key.RegionCode);
      };

      OySelector.Title = "Справочник OО";
      OySelector.AllowMultiselect = false;
      OySelector.OnSelect += delegate(object sender, EventArgs e) { SelectedSchool = (Guid?)OySelector.SingleSelection; };
      OySelector.OnClick += delegate(object sender, CancelHandler e)
      {
        // SelectedGovernment is read at click time, so a government chosen later does not affect
        // an already opened dictionary.
        OySelector.Presenter = new SchoolsDictionaryDialogPresenter(typeof(SchoolDictionaryDialog), SelectedGovernment);
      };
      // Setting Checked raises rbNone_CheckedChanged, so ReportKind starts as None.
      rbNone.Checked = true;
    }

    public Guid? SelectedGovernment { get; set; }

    public Guid? SelectedSchool { get; set; }

    public ReportDataType ReportKind { get; set; }

    public int? SelectedRegion { get; set; }

    protected IKeyCode Key
    {
      get
      {
        // Resolved from the container on every access, not cached.
        return WinsdorContainer.GetContainer.Resolve<IKeyCode>();
      }
    }

    private void rbNone_CheckedChanged(object sender, EventArgs e)
    {
      // All three radio buttons share this handler, which recomputes from every button's state.
      // Events for the unchecked and the newly checked button therefore give the same result;
      // clicking rbSchool yields School.
      ReportKind = rbGovernment.Checked ? ReportDataType.MOUO : rbSchool.Checked ? ReportDataType.School : ReportDataType.None;
    }

    private void l_easterEgg_Click(object sender, EventArgs e)
    {
      // Equality means Ctrl alone; Ctrl+Shift does not match.
      if (Control.ModifierKeys == Keys.Control)
      {
        sc_region.Visible = true;
      }
    }
  }
}
