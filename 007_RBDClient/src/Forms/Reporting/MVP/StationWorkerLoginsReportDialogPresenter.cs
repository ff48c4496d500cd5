/*
 * Creates, regenerates or deactivates login/password pairs for exam-station workers and exports
 * the resulting logins to Excel. ExportReport drives the flow: when a generation option is
 * checked, it fully enumerates the lazy GenerateLogins iterator, which writes login and password
 * records and yields the affected worker ids. Those ids, together with the dialog's government,
 * area and school filters, select the report rows. The rows are exported as one file or as one
 * file per group into a chosen folder. Workers passed to the constructor narrow every query, and
 * the remove action deactivates their active logins. Refresh is raised after changes are flushed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Castle.ActiveRecord;
using RBD.Client.Common.Entity;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Client.Domain.Reporting;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.Helpers;
using RBD.Client.MVP;
using RBD.Client.Reporting;
using RBD.Client.Services;
using RBD.Client.Services.Reporting;
using RBD.Common.Enums;
using DevExpress.Utils;

namespace RBD.Client.Forms.Reporting.MVP
{
    public class StationWorkerLoginsReportDialogPresenter : ReportPresenter<IStationWorkerLoginsReport, Form>
    {
        /// <summary>
        /// Holds its own copy of the worker sequence given to the constructor; it stays empty when
        /// the dialog is opened without workers.
        /// </summary>
        private readonly List<PPEWorkerCardEntity> _workers;

        /// <summary>
        /// Raised after a removal or after a full generation pass has flushed, so a subscriber can
        /// reload its data.
        /// </summary>
        public event EventHandler Refresh;

        public StationWorkerLoginsReportDialogPresenter(Type form) : base(form)
        {
            _workers = new List<PPEWorkerCardEntity>();
            View.SetupForm(false);
        }

        public StationWorkerLoginsReportDialogPresenter(Type form, IEnumerable<PPEWorkerCardEntity> workers) : base(form)
        {
            _workers = new List<PPEWorkerCardEntity>(workers);
            View.OnRemove += ViewOnOnRemove;
            View.SetupForm(true);
        }

        private void ViewOnOnRemove(object sender, EventArgs e)
        {
            // Nothing is deleted: each worker's login row found by the query has IsActive set to
            // false, and rows with no login or not currently active are left alone.
            if (View.ShowConfirmYesNoMessage("Удалить логины ЛК ППЭ для выбранных работников ППЭ?", "Подтверждение"))
            {
                var query = new ExportWorkerLoginQuery{ WorkerIds = _workers.Select(x=>x.Id).ToArray()};
                var result = query.Execute();

                foreach (var item in result)
                {
                    if (item.WorkerLoginPpeid.HasValue && item.IsActive == true)
                    {
                        var login = ActiveRecordBase<UsrWorkerLoginPpe>.Find(item.WorkerLoginPpeid.Value);
                        login.IsActive = false;
                        login.Update();
                    }
                }

                // Flushing before the message and Refresh pushes the pending updates to the
                // database before listeners react.
                ServicesPresenter.SessionFactory.Session.Flush();

                ((IShowMessage)View).ShowInfoMessage("Операция завершена");
                if (Refresh != null)
                {
                    Refresh(this, EventArgs.Empty);
                }
            }
        }

        protected override bool CheckBeforeRunReport()
        {
            if (View.Recreate)
            {
                // Only Recreate asks for this extra confirmation, because it replaces passwords on
                // active logins; declining makes the check return false.
                if (!((IShowMessage)View).ShowConfirmMessage("Вы уверены, что хотите переформировать все логины ЛК ППЭ? После данной операции старые логины ЛК ППЭ будут не актуальны."))
                {
                    return false;
                }
            }
            return true;
        }

        protected override string ReportName
        {
            get
            {
                // The same report template is loaded for the single-file export and for every
                // split file.
                return "StationWorkerLoginsReport";
            }
        }

        /// <summary>
        /// Being an iterator, nothing here runs until the result is enumerated, and the flush,
        /// Close and Refresh at the end run only after full enumeration, which ExportReport forces
        /// with ToArray.
        /// </summary>
        IEnumerable<Guid> GenerateLogins()
        {
            var enrolleeDtos = new ExportWorkerLoginQuery
            {
               
                GovernmentIds = View.GovernmentIds,
                AreaIds = View.AreaIds,
                SchoolIds = View.SchoolIds,

                WorkerIds = _workers.Select(x => x.Id).ToArray()
            }.Execute();

            // Every existing login, keyed by login text, for uniqueness checks; ToDictionary
            // throws if two stored rows already share a login.
            var logins = UsrWorkerLoginPpe.FindAll().ToDictionary(x => x.Login);

            foreach (var enrolleeDto in enrolleeDtos)
            {
                // Takes priority over the regenerate branch, but only applies to workers who have
                // no login yet.
                if (View.NewOnly && !enrolleeDto.WorkerLoginPpeid.HasValue)
                {
                    var plainPass = PasswordHelper.GeneratePass();
                    // Uses the first letter of the name followed by the surname, transliterated.
                    var t = StringExtension.Transliterate(String.Format("{0}{1}", enrolleeDto.Name.First(), enrolleeDto.Surname));

                    // Example: if the transliterated part is "ipetrov", region code 5 and
                    // government code 12 give "ipetrov05012"; a missing government code becomes
                    // 000.
                    var loginStr = String.Format("{0}{1:00}{2:000}", t, ServicesPresenter.Key.RegionCode, enrolleeDto.GovernmentCode.GetValueOrDefault());
                    var baseLogin = loginStr;

                    var index = 0;

                    // On a collision the counter is appended to the base, not to the last attempt:
                    // "ipetrov05012" taken gives "ipetrov050120", then "ipetrov050121".
                    while (logins.ContainsKey(loginStr))
                    {
                        loginStr = baseLogin + index++;
                    }

                    // The login row stores only the MD5 hash of the generated password.
                    var login = new UsrWorkerLoginPpe
                    {
                        Id = Guid.NewGuid(),
                        StationWorker = new RbdStationWorkers()
                        {
                            Id = enrolleeDto.StationWorkerId
                        },
                        Login = loginStr,
                        Pass = CryptoService.GetMd5Hash(plainPass),
                        IsActive = true
                    };

                    login.Create();

                    // Registering the new login keeps later workers in this same pass from
                    // receiving it.
                    logins.Add(loginStr, login);

                    // The plain password is kept in a separate record linked to the login.
                    var pass = new UsrWorkerPassPpe {Id = Guid.NewGuid(), Pass = plainPass, WorkerLoginPpe = login};

                    pass.Create();

                    yield return enrolleeDto.StationWorkerId;
                }
                else if (View.Recreate && enrolleeDto.WorkerLoginPpeid.HasValue && enrolleeDto.IsActive == true ||
                    View.RecreateInactive && enrolleeDto.WorkerLoginPpeid.HasValue && enrolleeDto.IsActive == false)
                {
                    var plainPass = PasswordHelper.GeneratePass();

                    var login = ActiveRecordBase<UsrWorkerLoginPpe>.Find(enrolleeDto.WorkerLoginPpeid.Value);
                    login.Pass = CryptoService.GetMd5Hash(plainPass);
                    login.IsActive = true;
                    login.Update();

                    var pass = ActiveRecordBase<UsrWorkerPassPpe>.Find(enrolleeDto.WorkerPassPpeid);
                    pass.Pass = plainPass;
                    pass.Update();
                    
                    yield return enrolleeDto.StationWorkerId;
                }

            }
            // Runs only after the last worker is processed; the dialog is then closed before
            // subscribers are notified.
            ServicesPresenter.SessionFactory.Session.Flush();

            CurrentView.Close();
            if (Refresh != null)
            {
                Refresh(this, EventArgs.Empty);
            }
        }

        protected override void ExportReport()
        {
            // Stays null when no generation option is checked and the dialog has no workers, so
            // only the area filters apply.
            Guid[] ids = null;
            if (View.NewOnly || View.Recreate || View.RecreateInactive)
            {
                using (new WaitCursor())
                {
                    // ToArray runs the whole generator under the wait cursor, performing all
                    // writes before the report query.
                    ids = GenerateLogins().ToArray();
                }
            }
            else if (_workers.Any())
            {
                ids = _workers.Select(x => x.Id).ToArray();
            }

            // After generation, ids holds only the workers whose logins were created or
            // regenerated in this pass.
            var logins = StationWorkerLoginsReport.GetItems(View.GovernmentIds, View.AreaIds, View.SchoolIds, ids);

            if (logins == null || logins.Length == 0)
            {
                ((IShowMessage)View).ShowWarningMessage("Выбранному фильтру не соответствует ни одна запись в базе данных. Задайте другой фильтр");
                return;
            }

            // With a ReportSplit value other than Msu or School, neither branch below matches and
            // no file is written.
            if (View.SplitFiles)
            {
                var dialog = new FolderBrowserDialog
                {
                    Description = "Выберите директорию"
                };
                var dialogResult = dialog.ShowDialog(CurrentView);
                if (dialogResult == DialogResult.OK)
                {
                    var info = new DirectoryInfo(dialog.SelectedPath);
                    if (!info.Exists)
                    {
                        ((IShowMessage)View).ShowWarningMessage("Директория не существует");
                    }
                    else
                    {
                        using (new WaitCursor())
                        {
                            if (View.ReportSplit == ReportDataType.Msu)
                            {
                                // One file per MSU code, padded to three digits (code 7 gives
                                // "007") and stamped with month, day, hour and minute.
                                foreach (var grouping in logins.GroupBy(x => x.MsuCode))
                                {
                                    ServicesPresenter.ReportingSerivce.AddParam("__split", View.ReportSplit.ToString("d"))
                                        .AddDataSource("reportItems", grouping.ToArray())
                                        .LoadReport(ReportName)
                                        .ExportReportSilence(
                                            Path.Combine(info.FullName,
                                                         String.Format("Логины_ЛК_ППЭ_Работники_MCY_{0:D3}_{1:MM-dd-HH-mm}.xls",
                                                                       grouping.Key, DateTime.Now)),
                                            ReportExportType.Excel);
                                }
                            }
                            else if (View.ReportSplit == ReportDataType.School)
                            {
                                // Groups on the MSU and school code pair, so equal school codes
                                // under different MSUs produce separate files.
                                foreach (var grouping in logins.GroupBy(x => new { x.MsuCode, x.SchoolCode }))
                                {
                                    ServicesPresenter.ReportingSerivce.AddParam("__split", View.ReportSplit.ToString("d"))
                                        .AddDataSource("reportItems", grouping.ToArray())
                                        .LoadReport(ReportName)
                                        .ExportReportSilence(
                                            Path.Combine(info.FullName,
                                                         String.Format(
                                                             "Логины_ЛК_ППЭ_Работники_MCY_{0:D3}_OO_{1:D6}_{2:MM-dd-HH-mm}.xls",
                                                             grouping.Key.MsuCode, grouping.Key.SchoolCode, DateTime.Now)),
                                            ReportExportType.Excel);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // The unsplit path exports all rows at once through ExportReport, passing the
                // timestamped name.
                using (new WaitCursor())
                {
                    ServicesPresenter.ReportingSerivce.AddParam("__split", View.ReportSplit.ToString("d"))
                        .AddDataSource("reportItems", logins)
                        .LoadReport(ReportName)
                        .ExportReport(String.Format("Логины_ЛК_ППЭ_Работники___{0:MM-dd-HH-mm}.xls", DateTime.Now));
                }
            }
        }
    }
}
