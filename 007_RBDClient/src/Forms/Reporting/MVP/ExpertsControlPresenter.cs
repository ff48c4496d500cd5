/*
 * Presenter for the experts directory print form. The constructor sets the window caption. Prepare
 * loads expert items for the region chosen in the view. It returns the reporting service with the
 * item count and the list attached, and ReportName gives the report identifier.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.Reporting;
using RBD.Client.MVP;
using RBD.Client.Common.Entity.Reporting;

namespace RBD.Client.Forms.Reporting.MVP
{
  public class ExpertsControlPresenter: ReportPresenter<INoFilterReport, Form>
  {
    public ExpertsControlPresenter(Type form)
      : base(form)
    {
      View.FormCaption = "ПФ-07 Справочник экспертов";
    }

    protected override RBD.Client.Services.Reporting.ReportingService Prepare()
    {
      ExpertsControlReport expertsControlReport = new ExpertsControlReport(View.SelectedRegion);
      List<ExpertControlItem> expertList = expertsControlReport.GetItems();
      // The count goes in as "sv_itemscount" and the list as "reportItems"; both calls chain on
      // the same service object, which is returned.
      return ServicesPresenter.ReportingSerivce
        .AddParam("sv_itemscount", expertList.Count)
        .AddDataSource("reportItems", expertList);
    }

    protected override string ReportName
    {
      get
      {
        return "PF07_ExpertsControl";
      }
    }
  }
}
