/*
 * Runs a dialog that creates, resets or deactivates logins for a fixed set of workers and prints
 * their login report. Prepare and the remove handler both start from
 * ExportValnorenWorkerLoginQuery over the worker ids captured at construction. Depending on the
 * view's NewOnly, Recreate and RecreateInactive flags, Prepare either runs GenerateLogins or takes
 * every queried worker. GenerateLogins writes login and password records and yields the ids it
 * touched. The chosen ids then select the report rows. Both write paths flush the session and then
 * raise Refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Castle.ActiveRecord;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Client.Domain.Reporting;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.Helpers;
using RBD.Client.MVP;
using RBD.Client.Reporting;
using RBD.Client.Services;
using RBD.Client.Services.Reporting;
using ReportingService = RBD.Client.Services.Reporting.ReportingService;

namespace RBD.Client.Forms.Reporting.MVP
{
    public class ValnorenWorkerLoginsReportDialogPresenter : ReportPresenter<IValnorenWorkerLoginsReport, Form>
    {
        private readonly List<ValnorenWorkerDto> _workers;

        public ValnorenWorkerLoginsReportDialogPresenter(Type form)
            : base(form)
        {
            // This overload starts with no workers and neither subscribes to OnRemove nor calls
            // SetupForm.
            _workers = new List<ValnorenWorkerDto>();
        }

        public ValnorenWorkerLoginsReportDialogPresenter(Type form, IEnumerable<ValnorenWorkerDto> workers)
            : base(form)
        {
            _workers = new List<ValnorenWorkerDto>(workers);
            View.OnRemove += ViewOnOnRemove;
            View.SetupForm(true);
        }

        /// <summary>
        /// After a confirmed yes, deactivates each active login of the selected workers; rows with
        /// no login id, or already inactive, are skipped. Updates are flushed once before the info
        /// message, and Refresh fires only on this path.
        /// </summary>
        private void ViewOnOnRemove(object sender, EventArgs e)
        {
            if (View.ShowConfirmYesNoMessage("Удалить логины для выбранных сотрудников РЦОИ?", "Подтверждение"))
            {
                var itemsQuery = new ExportValnorenWorkerLoginQuery()
                {
                    WorkerIds = _workers.Select(x => x.Id).ToArray()
                };

                var items = itemsQuery.Execute();
                foreach (var nkoWorkerLoginsItem in items)
                {
                    if (nkoWorkerLoginsItem.WorkerLoginPpeid.HasValue && nkoWorkerLoginsItem.IsActive == true)
                    {
                        UsrWorkerLoginPpe workerLoginPpe =
                            ActiveRecordBase<UsrWorkerLoginPpe>.Find(nkoWorkerLoginsItem.WorkerLoginPpeid.Value);
                        workerLoginPpe.IsActive = false;
                        workerLoginPpe.Update();
                    }
                }
                ServicesPresenter.SessionFactory.Session.Flush();

                View.ShowInfoMessage("Операция завершена");
                if (Refresh != null)
                {
                    Refresh(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Asks for confirmation only when Recreate is set, since that path replaces the passwords
        /// of active logins; returns false if the user declines.
        /// </summary>
        protected override bool CheckBeforeRunReport()
        {
            if (View.Recreate)
            {
                if (!View.ShowConfirmMessage("Вы уверены, что хотите переформировать все логины? После данной операции старые логины будут не актуальны."))
                {
                    return false;
                }
            }
            return true;
        }

        protected override string ReportName
        {
            get { return "ValnorenWorkerLoginsReport"; }
        }

        public event EventHandler Refresh;

        /// <summary>
        /// This is a lazy iterator: records are written, and the closing flush, dialog close and
        /// Refresh run, only as the result is enumerated to the end, which Prepare forces with
        /// ToArray. Each item takes at most one branch, and only the StationWorkerIds of handled
        /// items are yielded.
        /// </summary>
        private IEnumerable<Guid> GenerateLogins(ExportWorkerLoginDto[] items)
        {
            // All existing logins are loaded once, keyed by their text, so collisions are checked
            // in memory.
            var occupiedLogins = UsrWorkerLoginPpe.FindAll().ToDictionary(x => x.Login);

            foreach (var nkoWorkerLoginsItem in items)
            {
                if (View.NewOnly && !nkoWorkerLoginsItem.WorkerLoginPpeid.HasValue)
                {
                    string pass = PasswordHelper.GeneratePass();
                    // The base login is the transliterated first letter of the name and the
                    // surname, followed by the region code as two digits (region 5 gives 05).
                    string transliterate = StringExtension.Transliterate(string.Format("{0}{1}", nkoWorkerLoginsItem.Name.First(), nkoWorkerLoginsItem.Surname));
                    string loginZero = string.Format("{0}{1:00}", transliterate, ServicesPresenter.Key.RegionCode);

                    //Проверка логина на существующие логины
                    int i = 0;
                    // If xyz05 is taken, i=0 appends 0, giving xyz050; if that is taken too, the
                    // last character is dropped and 1 appended, giving xyz051.
                    while (occupiedLogins.ContainsKey(loginZero))
                    {
                        //удалить последний символ
                        if (i > 0) loginZero = loginZero.Substring(0, loginZero.Length - 1);
                        loginZero += i++;
                    }

                    // The login keeps only the MD5 hash; the plain generated password goes into
                    // the linked pass record created below.
                    UsrWorkerLoginPpe workerLoginPpe = new UsrWorkerLoginPpe()
                    {
                        Id = Guid.NewGuid(),
                        ValnorenWorker =
                            new RbdValnorenWorkers()
                            {
                                Id = nkoWorkerLoginsItem.StationWorkerId
                            },
                        Login = loginZero,
                        Pass = CryptoService.GetMd5Hash(pass),
                        IsActive = true,
                    };

                    workerLoginPpe.Create();

                    // Registering the new login stops later workers in the same batch from getting
                    // the same text.
                    occupiedLogins.Add(loginZero, workerLoginPpe);

                    UsrWorkerPassPpe workerPassPpe = new UsrWorkerPassPpe()
                    {
                        Id = Guid.NewGuid(),
                        Pass = pass,
                        WorkerLoginPpe = workerLoginPpe
                    };

                    workerPassPpe.Create();
                    yield return nkoWorkerLoginsItem.StationWorkerId;
                    continue;
                }

                // The reset branch needs an existing login, plus Recreate for active ones or
                // RecreateInactive for inactive ones; the login is reactivated in both cases.
                if ((View.Recreate && nkoWorkerLoginsItem.WorkerLoginPpeid.HasValue && nkoWorkerLoginsItem.IsActive == true) || (View.RecreateInactive && nkoWorkerLoginsItem.WorkerLoginPpeid.HasValue && nkoWorkerLoginsItem.IsActive == false))
                {
                    string pass = PasswordHelper.GeneratePass();
                    
                    UsrWorkerLoginPpe workerLoginPpe =
                            ActiveRecordBase<UsrWorkerLoginPpe>.Find(nkoWorkerLoginsItem.WorkerLoginPpeid.Value);
                    workerLoginPpe.Pass = CryptoService.GetMd5Hash(pass);
                    workerLoginPpe.IsActive = true;
                    workerLoginPpe.Update();

                    UsrWorkerPassPpe workerPass =
                        ActiveRecordBase<UsrWorkerPassPpe>.Find(nkoWorkerLoginsItem.WorkerPassPpeid);
                    workerPass.Pass = pass;
                    workerPass.Update();

                    yield return nkoWorkerLoginsItem.StationWorkerId;
                }
            }

            // This runs only once the loop completes, so the dialog closes before Prepare builds
            // the report.
            ServicesPresenter.SessionFactory.Session.Flush();
            CurrentView.Close();
            if (Refresh != null)
            {
                Refresh(this, EventArgs.Empty);
            }
        }


        protected override ReportingService Prepare()
        {
            var itemsQuery = new ExportValnorenWorkerLoginQuery()
            {
                WorkerIds = _workers.Select(x => x.Id).ToArray()
            };

            var items = itemsQuery.Execute();
            Guid[] workerIds = new Guid[] { };
            // With a generation flag set, the report covers only the workers whose login was
            // created or reset; for example, NewOnly over three workers where one lacks a login
            // gives one id.
            if ((View.NewOnly || View.Recreate) || View.RecreateInactive)
            {
                using (new WaitCursor())
                {
                    workerIds = GenerateLogins(items).ToArray();
                }
            }
            else
            {
                workerIds = items.Select(x => x.StationWorkerId).ToArray();
            }

            var loginsQuery =
                ValnorenWorkerLoginsReport.GetItems(workerIds);

            // Null or empty data shows the warning and returns null instead of a loaded report.
            if (loginsQuery == null || loginsQuery.Length == 0)
            {
                View.ShowWarningMessage(
                    "Выбранному фильтру не соответствует ни одна запись в базе данных. Задайте другой фильтр");
                return null;
            }
            return ServicesPresenter.ReportingSerivce
                    .AddDataSource("reportItems", loginsQuery)
                    .LoadReport(ReportName);
        }
    }
}
