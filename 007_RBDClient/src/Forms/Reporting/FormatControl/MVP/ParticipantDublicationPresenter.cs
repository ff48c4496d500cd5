/*
 * Builds the participant duplicate report. It first requires at least one duplicate-check type to
 * be chosen. It then loads the duplicate rows from ParticipantDublication using the view's filters
 * and matching options, and passes them to the reporting service as a data source together with
 * their count. When more than 2000 rows come back, the user is asked whether to shorten the list,
 * keep it whole or cancel.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Common.Entity.Reporting;
using System.Collections.Generic;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;
using RBD.Client.Reporting;
using RBD.Client.Services.Reporting;


namespace RBD.Client.Forms.Reporting.FormatControl.MVP
{

    public class ParticipantDublicationPresenter : ReportPresenter<IParticipantDublicationReport, Form>
    {
        #region Constructors (1)
        public ParticipantDublicationPresenter(Type form)
            : base(form)
        {
        }

        #endregion Constructors

        #region Properties (1)
        protected override string ReportName
        {
            get
            {
                return "PF11_ParticipantDublication";
            }
        }
        #endregion Properties

        #region Methods (2)
        // Protected methods (2) 

        protected override bool CheckBeforeRunReport()
        {
            // When all three check flags are false, the user gets a message and false is returned,
            // so the base check runs only when at least one is set.
            if (!View.FIODoc && !View.TypeDoc && !View.FIOBirthDay)
            {
                View.ShowInfoMessage("Должен быть выбран хотя бы один тип проверки дубликатов");
                return false;
            }

            return base.CheckBeforeRunReport();
        }

        protected override ReportingService Prepare()
        {

            List<ParticipantDublicationItem> items = ParticipantDublication.GetItems(View.SelectedGovernment,
                View.SelectedSchool,
                View.FIODoc,
                View.TypeDoc,
                View.FIOBirthDay,
                View.WithoutWhiteSpaces,
                View.CharMerge,
                View.SelectedRegion);

            // The prompt appears only above 2000 rows; exactly 2000 passes without it. For
            // example, with 2500 rows, Yes keeps the first 2000, No keeps all 2500, and Cancel
            // returns null instead of a service.
            if (items.Count > 2000)
            {
                DialogResult dr = XtraMessageBox.Show(
                    String.Format("Количество строк отчета: {0}." +
                    " Формирование отчета может занять значительное время. \n\n" +
                    "Нажмите Да если хотите вывести в отчете первые 2000 строк.\n" +
                    "Нажмите Нет, если вы хотите сформировать отчет полностью.\n" +
                    "Нажмите Отмена, чтобы прервать формирование отчета.", items.Count),
                    "Внимание",
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Warning
                    );

                if (dr == DialogResult.Yes)
                {
                    items = items.Take(2000).ToList();
                }
                if (dr == DialogResult.Cancel)
                {
                    return null;
                }
            }

            // The count is taken after any cut, so sv_itemscount is 2000 when the user chose Yes
            // on a larger result.
            return ServicesPresenter.ReportingSerivce.AddParam("sv_itemscount", items.Count).AddDataSource("reportItems", items);
        }
        #endregion Methods

    }

}
