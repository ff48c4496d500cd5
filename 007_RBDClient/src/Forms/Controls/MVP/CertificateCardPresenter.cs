/*
 * Drives a certificate card and its grid. Each certificate moves through a chain of statuses, and
 * the presenter holds the issued record, which stores the token holder, an optional scanned file
 * and the current status. Single-row buttons step the selected certificate forward, back or in and
 * out of the blocked state. Bulk buttons take the rows ticked with Choose, keep only those in the
 * single status the action allows, and move them together in one transaction scope. Every path
 * ends in ChangeStatus, which writes the issued record and copies the new status code and name
 * back into the grid DTO so that the grid and the buttons can refresh without reloading.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Castle.ActiveRecord;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Certificates;
using RBD.Client.Domain.Dictionaries;
using RBD.Client.Forms.Controls.Certificates;
using RBD.Client.Forms.Controls.Certificates.MVP;
using RBD.Client.MVP;
using RBD.Client.Services.Reporting;

namespace RBD.Client.Forms.Controls.MVP
{
    /// <summary>
    /// Card presenter for CertificateDto rows. It updates existing certificates only: inserting and
    /// deleting rows throw.
    /// </summary>
    public class CertificateCardPresenter : PresenterSbor<ICertificateCard, ControlCommon.UserControlBase, CertificateDto>
    {
        public CertificateCardPresenter(Type form) : base(form)
        {
        }

        /// <summary>
        /// Steps the selected certificate back one status after confirmation. A row with no status
        /// code is ignored.
        /// </summary>
        private void View_OnPreviousStatus(object sender, EventArgs e)
        {
            if (SelectedRow.CertificateStatusId != null)
            {
                var statusFrom = (CertificateStatus) SelectedRow.CertificateStatusId.Value;

                // StatusBussiness chooses the previous status, so the order of the chain is not
                // kept here.
                var status = StatusBussiness.GetPreviousStatus(statusFrom);
                if (!ConfirmChangeStatus(statusFrom, status)) return;
                switch (status)
                {
                    // Going back to Arrival clears the holder, the VALNOREN name and the station
                    // worker, in the stored record, in the card and in the DTO, so a certificate
                    // in Arrival is never left linked to anyone.
                    case CertificateStatus.Arrival:
                        var certIssued = RbdCertificatesIssued.TryFindBycertificateId(SelectedRow.Id);
                        certIssued.ValnorenWorkerFio = null;
                        certIssued.StationWorker = null;
                        View.StationWorker = null;
                        View.ValnorenWorkerFio = String.Empty;
                        
                        SelectedRow.WorkerSurname = String.Empty;
                        SelectedRow.WorkerName = String.Empty;
                        SelectedRow.WorkerSecondName = String.Empty;
                        SelectedRow.ValnorenWorkerFio = String.Empty;
                        certIssued.SaveAndFlush();
                        break;     
                }
                
                // ChangeStatus is passed a null file, so stepping back also removes any scanned
                // file attached to the issued record.
                using (new TransactionScope())
                {
                    ChangeStatus(SelectedRow, status, null);
                }
                View.StatusSelected = SelectedRow.CertificateStatusId.Value;
                // The name is cleared after the status change, so RefreshPrevNextButtons sees an
                // empty file name and turns off VedomostExist.
                SelectedRow.FileName = String.Empty; 
                RefreshPrevNextButtons();
                View.RefreshGrid();
            }
        }


        /// <summary>
        /// Returns false only when the user turns down a prompt. The checks run in order, so
        /// leaving IsBad is asked about before any other rule and wins whatever the target is.
        /// </summary>
        private bool ConfirmChangeStatus(CertificateStatus statusFrom, CertificateStatus status)
        {
            if (statusFrom == CertificateStatus.IsBad)
            {
                return View.ShowConfirmMessage("Снять отметку о блокировке токена с сертификатом?");
            }
            if (status == CertificateStatus.IsBad)
            {
                return View.ShowConfirmMessage("Установить отметку о блокировке токена с сертификатом?");
            }
            // The remaining prompts depend on the exact pair. For example, Issued to Arrival asks
            // to confirm that the token has come back, while Issued to ListPrinted asks to remove
            // the issue mark.
            if (statusFrom == CertificateStatus.Issued && status == CertificateStatus.ListPrinted)
            {
                return View.ShowConfirmMessage("Снять отметку о выдаче сертификата?");
            }
            if (statusFrom == CertificateStatus.Issued && status == CertificateStatus.Arrival)
            {
                return View.ShowConfirmMessage("Подтвердить возврат токена с сертификатом?");
            }
            if (statusFrom == CertificateStatus.Loaded && status == CertificateStatus.Arrival)
            {
                return View.ShowConfirmMessage("Поставить отметку о фактическом получении токена с сертификатом РЦОИ?");
            }
            if (statusFrom == CertificateStatus.ListPrinted && status == CertificateStatus.Attached)
            {
                return View.ShowConfirmMessage("Исключить сертификат из ведомости выдачи?");
            }
            if (statusFrom == CertificateStatus.ListPrinted && status == CertificateStatus.Issued)
            {
                return View.ShowConfirmMessage("Загрузить отсканированную ведомость с подписью о выдаче токена с сертификатом?");
            }
            if (statusFrom == CertificateStatus.Attached && status == CertificateStatus.ListPrinted)
            {
                return View.ShowConfirmMessage("Добавить сертификат в ведомость выдачи?");
            }
            if (statusFrom == CertificateStatus.Attached && status == CertificateStatus.Arrival)
            {
                return View.ShowConfirmMessage("Отвязать сертификат?");
            }
            if (statusFrom == CertificateStatus.Arrival && status == CertificateStatus.Loaded)
            {
                return View.ShowConfirmMessage("Снять отметку о фактическом получении токена с сертификатом РЦОИ? ");
            }
            // Any pair not listed above goes ahead without a prompt.
            return true;
        }

        /// <summary>
        /// Moves the selected certificate forward one status. Each target may first need its own
        /// input, and when that input is missing or turned down the method returns before anything
        /// is saved.
        /// </summary>
        private void View_OnNextStatus(object sender, EventArgs e)
        {
            RbdRegionFiles file = null;

            // A row with no status code is treated as code 1 and moved on from there.
            var statusCode = (CertificateStatus)(SelectedRow.CertificateStatusId ?? 1);
            var status = StatusBussiness.GetNextStatus(statusCode);

            if (!ConfirmChangeStatus(statusCode, status)) return;

            switch (status)
            {
                case CertificateStatus.Attached:
                    var certAttachPresenter = new CertificateAttachPresenter(typeof(CertificateAttachControl));
                    // A null result means the selection window was dismissed. An empty selection
                    // is when neither a station worker with a non-empty ID nor an VALNOREN name was
                    // chosen, and both cases abort with no status change.
                    SelecteWorkerResult result = certAttachPresenter.SelectWorker(View.StationWorker, View.ValnorenWorkerFio,CurrentView); // вывести окно с выбором сотрудника РЦОИ
                    if (result == null)
                        return;
                    if ((result.SelectedWorker == null || result.SelectedWorker.ID == Guid.Empty) &&
                        String.IsNullOrEmpty(result.ValnorenEmployee)) 
                        return;

                    // Starts with the VALNOREN wording. The station worker branch below swaps it
                    // for the worker's name.
                    var message = string.Format("Привязать сертификат к сотруднику РЦОИ {0}?", result.ValnorenEmployee);
                    // When no VALNOREN name was given, a station worker was chosen. Each station
                    // worker may hold at most one certificate, so any existing issued record that
                    // points to that worker blocks the link.
                    if (String.IsNullOrEmpty(result.ValnorenEmployee) && result.SelectedWorker != null)
                    {
                        var stationWorkerId = result.SelectedWorker.ID;
                        var stationWorker = RbdStationWorkers.Find(stationWorkerId);
                        var certs = RbdCertificatesIssued.FindAllByProperty("StationWorker", stationWorker);
                        if (certs.Any())
                        {
                            View.ShowWarningMessage("Невозможно прикрепить к работнику более одного сертификата");
                            return;
                        }
                        message = string.Format("Привязать сертификат к работнику ППЭ {0}?", result.SelectedWorker.Name);   
                    }

                    message += "\n\nВнимание! \nПривязка токенов членам ГЭК и сотрудникам РЦОИ должна быть выполнена\nне позднее 4-5 рабочих дней до проведения первого экзамена соответствующего этапа ЕГЭ.";
                    if (!View.ShowConfirmMessage(message))
                        return;
                    // Exactly one kind of holder is kept. Choosing an employee clears the VALNOREN
                    // name, and choosing an VALNOREN employee replaces the station worker with an
                    // empty entity.
                    View.StationWorker = result.WorkerType == SelectWorkerType.StationWorker
                        ? result.SelectedWorker
                        : new NameEntity();
                    // When an VALNOREN employee is chosen, the empty NameEntity gives the DTO an
                    // empty surname.
                    SelectedRow.WorkerSurname = View.StationWorker.Name;

                    View.ValnorenWorkerFio = result.WorkerType == SelectWorkerType.ValnorenEmployee
                        ? result.ValnorenEmployee
                        : String.Empty;
                    SelectedRow.ValnorenWorkerFio = View.ValnorenWorkerFio;
                    
                    // Only the holder fields are written here. The status is written further down
                    // by ChangeStatus.
                    var cert = RbdCertificatesIssued.TryFindBycertificateId(SelectedRow.Id);
                    cert.ValnorenWorkerFio = result.ValnorenEmployee;
                    // A station worker is saved only when its ID is not empty. Otherwise the
                    // stored reference is set to null.
                    cert.StationWorker = View.StationWorker != null && View.StationWorker.ID != Guid.Empty
                        ? RbdStationWorkers.Find(View.StationWorker.ID)
                        : null;
                    cert.SaveAndFlush();
                    break;
                case CertificateStatus.ListPrinted:
                    // Loads this one row again through the list query and shows the issue list
                    // report for just that row.
                    var crtItem = new CertificateListQuery {CertificateIssuedId = SelectedRow.Id}.ExecuteScalar();
                    CertificateListShow(new[]{crtItem});
                    break;
                case CertificateStatus.Issued:
                    // The Issued step needs a scanned list. If the dialog returns no path, nothing
                    // changes.
                    var path = View.OpenFileDialogShow();
                    if (String.IsNullOrEmpty(path)) 
                        return; 

                    var fileInfo = new FileInfo(path);
                    if (!fileInfo.Exists)
                    {
                        View.ShowErrorMessage("Файл не найден");
                        return;
                    }
                    // Reads the whole file into memory and stores it as a region file record. That
                    // record is passed to ChangeStatus below and attached to the issued record.
                    byte[] data = File.ReadAllBytes(path);
                    file = RbdRegionFiles.CreateFile(fileInfo.Name, data);
                    SelectedRow.FileName = fileInfo.Name;
                    break;
                case CertificateStatus.Arrival:
                    // FindOrCreate is used here, not TryFind, so a certificate that has no issued
                    // record yet gets one before its holder is cleared.
                    var certIssued = FindOrCreateCertificatesIssued(SelectedRow.Id);
                    certIssued.ValnorenWorkerFio = null;
                    certIssued.StationWorker = null;
                    // Save does not flush here. The write goes out with the status change in the
                    // scope below.
                    certIssued.Save(); 
                    View.StationWorker = null;
                    View.ValnorenWorkerFio = String.Empty;
                    SelectedRow.FileName = String.Empty; 
                    SelectedRow.WorkerSurname = String.Empty;
                    SelectedRow.WorkerName = String.Empty;
                    SelectedRow.WorkerSecondName = String.Empty;
                    SelectedRow.ValnorenWorkerFio = String.Empty;
                    break;
            }

            // The file is non-null only after the Issued branch. Every other forward step sets the
            // issued record's file to null.
            using (new TransactionScope())
            {
                ChangeStatus(SelectedRow, status, file);
            }

            // Reads the code that ChangeStatus has just copied into the DTO, so the status combo
            // matches the stored status.
            View.StatusSelected = SelectedRow.CertificateStatusId.Value;
           
                RefreshPrevNextButtons(); 
            View.RefreshGrid();
        }

        /// <summary>
        /// Returns the issued record for a certificate ID. An existing record is reloaded from the
        /// database so later edits start from stored values. A missing one is created with status
        /// code 1 and current timestamps.
        /// </summary>
        private RbdCertificatesIssued FindOrCreateCertificatesIssued(Guid certificateId)
        {
            var certificate = RbdCertificatesIssued.TryFindBycertificateId(certificateId);
            if (certificate != null)
            {
                certificate.Refresh();
                return certificate;
            }
            // The new record points at the source certificate that has the same ID.
            var tornetorCertificate = TornetorCertificate.Find(certificateId);
            certificate = new RbdCertificatesIssued
            {
                Certificate = tornetorCertificate,
                Status = RbdcDictionary<RbdcCertificateStatuses>.Find(1),
                StatusDate = DateTimeService.Now,
                CreateDate = DateTimeService.Now,
                UpdateDate = DateTimeService.Now
            };

            // The new record is flushed at once, so it exists in the database even when the caller
            // later abandons its own changes.
            certificate.CreateAndFlush();
            return certificate;
        }

        /// <summary>
        /// Sets the status of one certificate in both the issued record and the DTO. Callers wrap
        /// it in a transaction scope.
        /// </summary>
        private void ChangeStatus(CertificateDto cert, CertificateStatus nextStatus, RbdRegionFiles file)
        {
            var certIssued = FindOrCreateCertificatesIssued(cert.Id);
            // The status dictionary is looked up by the enum's integer value, so every
            // CertificateStatus value must have a dictionary entry with the same code.
            var certStatus = RbdcDictionary<RbdcCertificateStatuses>.Find((int)nextStatus);
            // Arrival always starts with no holder and no file name, whichever handler led here.
            if (nextStatus == CertificateStatus.Arrival)
            {
                certIssued.ValnorenWorkerFio = string.Empty;
                certIssued.StationWorker = null;
                cert.WorkerName = string.Empty;
                cert.WorkerSurname = string.Empty;
                cert.WorkerSecondName = string.Empty;
                cert.StationWorkerId = null;
                cert.ValnorenWorkerFio = string.Empty;
                cert.FileName = string.Empty;
            }
            // The file is assigned even when it is null, so a status change without a file removes
            // the one stored before.
            certIssued.File = file;
            certIssued.Status = certStatus;
            certIssued.StatusDate = DateTimeService.Now; 
            certIssued.Save(); 
            // Copies the dictionary's code and name back into the DTO, so the grid shows the new
            // status without reloading.
            cert.CertificateStatusId = certStatus.Code;
            cert.CertificateStatusName = certStatus.Name;
        }

        /// <summary>
        /// Keeps the step and block buttons in step with each newly selected row.
        /// </summary>
        protected override void AfterSelectRowChange()
        {
            base.AfterSelectRowChange();
            RefreshPrevNextButtons();
        }

        /// <summary>
        /// Enables the card buttons for the selected row. A row that is not new and has no status
        /// code leaves the buttons as they were.
        /// </summary>
        private void RefreshPrevNextButtons()
        {
            if (SelectedRow.IsNew)
            {
                View.PreviousEnabled = false;
                View.NextEnabled = false;
                View.BlockCertButtonEnabled = false;
                View.VedomostExist = false;
            }
            else if (SelectedRow.CertificateStatusId != null)
            {
                // The block button is available for any saved row that has a status.
                View.BlockCertButtonEnabled = true;
                // Both flags come straight from the StatusBussiness helpers for the current
                // status.
                View.PreviousEnabled = StatusBussiness.IsStartStatus((CertificateStatus)SelectedRow.CertificateStatusId.Value);
                View.NextEnabled = StatusBussiness.IsEndStatus((CertificateStatus)SelectedRow.CertificateStatusId.Value);
                // Captions follow the raw code: code 6 shows "Разблокировать" instead of
                // "Заблокировать", and code 5 shows "Вернуть" instead of "Далее".
                View.BlockCertButtonCaption = SelectedRow.CertificateStatusId.Value == 6 ? "Разблокировать" : "Заблокировать";
                View.NextButtonCaption = SelectedRow.CertificateStatusId.Value == 5 ? "Вернуть" : "Далее";  
                View.VedomostExist = !String.IsNullOrEmpty(SelectedRow.FileName);
            }
        }

        /// <summary>
        /// Binds the status list before the handlers are attached, so the combo has entries before
        /// any status is shown.
        /// </summary>
        protected override void Load()
        {
            base.Load();
            var statusList = RbdcDictionary<RbdcCertificateStatuses>.FindNameEntityAll();
            View.BindStatusList(statusList);


            // Every card and bulk button reaches this presenter through these subscriptions.
            View.OnPrintRegisterList += View_OnPrintRegisterList;
            View.OnVedomostLoad += ViewOnVedomostLoad;
            View.OnReceivedValnoren += View_OnReceivedValnoren;
            View.OnNextStatus += View_OnNextStatus;
            View.OnPreviousStatus += View_OnPreviousStatus;
            View.OnMarkBad += View_OnMarkBad;
            View.OnDownload += View_OnDownload;
            View.OnFirstReceivedValnoren += View_OnFirstReceivedValnoren;
            
            RefreshPrevNextButtons();
        }

        /// <summary>
        /// Bulk action that moves ticked rows from code 1 to Arrival, which records that the token
        /// has reached the VALNOREN.
        /// </summary>
        private void View_OnFirstReceivedValnoren(object sender, EventArgs e)
        {
            var selected = View.GetSource<CertificateDto>().Where(x => x.Choose).ToArray();
            // Only rows at code 1 are moved. Every other ticked row, including one with a null
            // code, is counted as excluded.
            var oklist = selected.Where(x => x.CertificateStatusId == 1 && x.CertificateStatusId != null).ToArray();
            var badlist = selected.Where(x => x.CertificateStatusId != 1 || x.CertificateStatusId == null).ToArray();
            // If no ticked row qualifies, a warning is shown and nothing changes.
            if (!oklist.Any())
            {
                var s = String.Format("Отметка о получении токена РЦОИ может быть установлена только для сертификатов в статусе '{0}'",
                    CertificateStatus.Loaded.GetDescription());
                View.ShowWarningMessage(s);
                return;
            }
            // If some rows are excluded, the prompt gives their count. For example, with 5 ticked
            // rows and 3 at code 1, it reports 2, and on Yes only the 3 are moved.
            if (badlist.Any())
            {
                bool ok =
                    View.ShowConfirmYesNoMessage(String.Format("Отметка о получении токена РЦОИ будет установлена только для сертификатов в статусе '{0}'" +
                            "\nСертификатам не будет установлена отметка о получении РЦОИ: {1}." +
                            "\nПродолжить?", CertificateStatus.Loaded.GetDescription(), badlist.Length)
                        , "Подтверждение");

                if (!ok) return;
            }
            ChangeStatusForChoosedRows(oklist, CertificateStatus.Arrival, null);
        }

        /// <summary>
        /// Saves the issued record's stored file to a path the user picks, using the row's file
        /// name and extension as defaults.
        /// </summary>
        private void View_OnDownload(object sender, EventArgs e)
        {
            
            var fileInfo = new FileInfo(SelectedRow.FileName);
            var sfd = new SaveFileDialog
            {
                FileName = SelectedRow.FileName,
                DefaultExt = fileInfo.Extension,
                AddExtension = true
            };
            
            var result = sfd.ShowDialog();

            if (result == DialogResult.OK)
            {
                var certIssued = RbdCertificatesIssued.TryFindBycertificateId(SelectedRow.Id);

                // Writes the bytes held in the database record. The original file on disk is not
                // used.
                File.WriteAllBytes(sfd.FileName, certIssued.File.FileData);
            }
        }

        /// <summary>
        /// Toggles the block mark. A blocked certificate goes back to Arrival, and any other status
        /// goes to IsBad.
        /// </summary>
        private void View_OnMarkBad(object sender, EventArgs e)
        {
            var statusCode = (CertificateStatus)(SelectedRow.CertificateStatusId ?? 1);
            // A null status code is treated as code 1, so it is blocked.
            var status = statusCode == CertificateStatus.IsBad ? CertificateStatus.Arrival : CertificateStatus.IsBad;
            if (!ConfirmChangeStatus(statusCode, status)) return;
            
            // Both directions drop the holder and the file name before the status is changed.
            var certIssued = FindOrCreateCertificatesIssued(SelectedRow.Id);
            SelectedRow.FileName = String.Empty;
            SelectedRow.WorkerSurname = string.Empty;  
                SelectedRow.WorkerName = string.Empty;
                SelectedRow.WorkerSecondName = string.Empty;
                SelectedRow.ValnorenWorkerFio = string.Empty;
            certIssued.ValnorenWorkerFio = null;
            certIssued.StationWorker = null;
            View.StationWorker = null;
            View.ValnorenWorkerFio = String.Empty;
            // This flush runs outside the transaction scope below, so the cleared holder stays
            // saved even if the status change fails.
            certIssued.SaveAndFlush();
            using (new TransactionScope())
            {
                ChangeStatus(SelectedRow, status, null);
            }
            View.StatusSelected =   SelectedRow.CertificateStatusId.Value;
            RefreshPrevNextButtons();
            View.RefreshGrid();
        }

        /// <summary>
        /// Bulk action that attaches one scanned list to every ticked row at code 4 and moves those
        /// rows to Issued.
        /// </summary>
        private void ViewOnVedomostLoad(object sender, EventArgs e)
        {
            var selected = View.GetSource<CertificateDto>().Where(x => x.Choose).ToArray();
            // Rows at any other code, or with none, are left out and counted in the confirmation
            // prompt.
            var oklist = selected.Where(x => x.CertificateStatusId == 4 && x.CertificateStatusId != null).ToArray();
            var badlist = selected.Where(x => x.CertificateStatusId != 4 || x.CertificateStatusId == null).ToArray();
            if (!oklist.Any())
            {
                var s = String.Format("Загрузка ведомости возможна только для сертификатов в статусе '{0}'",
                    CertificateStatus.ListPrinted.GetDescription());
                View.ShowWarningMessage(s);
                return;
            }


            if (badlist.Any())
            {
                var ok =
                    View.ShowConfirmYesNoMessage(String.Format("Ведомость будет загружена только для сертификатов в статусе '{0}'" +
                            "\nВедомость не будет загружена к сертификатам: {1}." +
                            "\nПродолжить?", CertificateStatus.ListPrinted.GetDescription(), badlist.Length)
                        , "Подтверждение");

                if (!ok) return;
            }


            // The file is chosen only after the row filter and confirmation, so cancelling here
            // leaves every row unchanged.
            var openFileDialog = new OpenFileDialog();
            if (!(openFileDialog.ShowDialog(CurrentView) == DialogResult.OK))
            {
                return;
            }

            string path = openFileDialog.FileName;
            var fileInfo = new FileInfo(path);
            if (!fileInfo.Exists)
            {
                View.ShowErrorMessage("Файл не найден");
            }
            else
            {
                byte[] data = File.ReadAllBytes(path);
                // A single region file record is shared by all qualifying rows rather than copied
                // for each one.
                RbdRegionFiles file = RbdRegionFiles.CreateFile(fileInfo.Name, data);
                ChangeStatusForChoosedRows(oklist, CertificateStatus.Issued, file);
            }
        }

        /// <summary>
        /// Bulk return of tokens: ticked rows at code 5 go back to Arrival, and ChangeStatus clears
        /// their holders and files.
        /// </summary>
        private void View_OnReceivedValnoren(object sender, EventArgs e)
        {
            var selected = View.GetSource<CertificateDto>().Where(x => x.Choose).ToArray();
            // Same filter pattern as the other bulk actions: one allowed code, and everything else
            // is counted and skipped.
            var oklist = selected.Where(x => x.CertificateStatusId == 5 && x.CertificateStatusId != null).ToArray();
            var badlist = selected.Where(x => x.CertificateStatusId != 5 || x.CertificateStatusId == null).ToArray();
            if (!oklist.Any())
            {
                var s = String.Format("Возврат токенов возможен только из статуса '{0}'",
                    CertificateStatus.Issued.GetDescription());
                View.ShowWarningMessage(s);
                return;
            }
            if (badlist.Any())
            {
                bool ok =
                    View.ShowConfirmYesNoMessage(String.Format("Возврат токенов будет произведен только для сертификатов в статусе '{0}'" +
                            "\nБудет исключено сертификатов: {1}." +
                            "\nПродолжить?", CertificateStatus.Issued.GetDescription(), badlist.Length)
                        , "Подтверждение");

                if (!ok) return;
            }
            ChangeStatusForChoosedRows(oklist, CertificateStatus.Arrival, null);
        }

        /// <summary>
        /// Bulk action that prints the issue list for ticked rows at code 3 and then moves them to
        /// ListPrinted.
        /// </summary>
        private void View_OnPrintRegisterList(object sender, EventArgs e)
        {
            var selected = View.GetSource<CertificateDto>().Where(x => x.Choose).ToArray();
            var oklist = selected.Where(x => x.CertificateStatusId == 3 && x.CertificateStatusId != null).ToArray();
            var badlist = selected.Where(x => x.CertificateStatusId != 3 || x.CertificateStatusId == null).ToArray();
            if (!oklist.Any())
            {
                var s = String.Format("Формирование ведомости возможно только для сертификатов в статусе '{0}'",
                    CertificateStatus.Attached.GetDescription());
                View.ShowWarningMessage(s);
                return;
            }
            if (badlist.Any())
            {
                var ok =
                    View.ShowConfirmYesNoMessage(String.Format("Ведомость будет сформирована только для сертификатов в статусе '{0}'" +
                            "\nСертификатов не будет добавлено в ведомость: {1}." +
                            "\nПродолжить?", CertificateStatus.Attached.GetDescription(), badlist.Length)
                        , "Подтверждение");

                if (!ok) return;
            }

           
            // The report is built from the DTOs before their status changes, so it shows them at
            // their old status.
            CertificateListShow(oklist);
            ChangeStatusForChoosedRows(oklist, CertificateStatus.ListPrinted, null);
        }


        /// <summary>
        /// Moves every given row to one status with an optional shared file, then refreshes the
        /// grid and the page.
        /// </summary>
        private void ChangeStatusForChoosedRows(IEnumerable<CertificateDto> items, CertificateStatus statusCode,
            RbdRegionFiles file)
        {
            // All rows are saved in one transaction scope, so the batch is saved as a whole.
            using (new TransactionScope())
            {
                foreach (var cert in items)
                {
                    ChangeStatus(cert, statusCode, file);
                    if (file != null)
                    {
                        cert.FileName = file.FileName;
                    }
                }
            }
            // Sets every DTO's code and name again from one dictionary lookup, after the scope has
            // closed.
            var status = RbdcDictionary<RbdcCertificateStatuses>.Find((int)statusCode);
            items.Do(x =>
            {
                x.CertificateStatusId = status.Code;
                x.CertificateStatusName = status.Name;
            });
            View.RefreshGrid();
            // Repopulates the page controller so the card shows the updated selected row.
            PageController.Populate();
        }

        /// <summary>
        /// Loads every certificate row from the list query with no filter set.
        /// </summary>
        protected override IEnumerable<CertificateDto> GetData()
        {
            var items = new CertificateListQuery().Execute();
            return items;
        }

        /// <summary>
        /// The card edits only the description. The row is then read back from the list query by
        /// certificate ID and replaced in the grid, so derived columns show stored values.
        /// </summary>
        protected override bool SaveRecord()
        {
            var cert = FindOrCreateCertificatesIssued(SelectedRow.Id);
            cert.Description = View.Description;
            cert.SaveAndFlush();
            // The query is keyed by the certificate's ID, which is the same ID used to find the
            // issued record.
            var updatedCert = new CertificateListQuery {CertificateIssuedId = cert.Certificate.Id}.ExecuteScalar();
            View.UpdateRowGrid(updatedCert);
            return true;
        }

        /// <summary>
        /// Fills the card from the DTO. No other data is loaded here.
        /// </summary>
        protected override void PopulateInfo(ITabPageController pageController)
        {
            View.SubjectName = SelectedRow.SubjectName;
            View.TokenSerial = SelectedRow.TokenSerial;
            // A row with no status is shown as code 1, which is the same default the step handlers
            // use.
            View.StatusSelected = SelectedRow.CertificateStatusId != null ? SelectedRow.CertificateStatusId.Value : 1;
            View.Description = SelectedRow.Description;
            View.ValnorenWorkerFio = SelectedRow.ValnorenWorkerFio;
            // Without a station worker, an entity with an empty Guid is built. The step handlers
            // treat that empty ID as no worker.
            View.StationWorker = new NameEntity<Guid>(SelectedRow.StationWorkerId ?? Guid.Empty,
                SelectedRow.WorkerFio);
        }

        /// <summary>
        /// Certificates come from the query and cannot be added from this card.
        /// </summary>
        protected override bool InsertRecord(CertificateDto record)
        {
            throw new NotSupportedException();
        }

        protected override bool DeleteRecord()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Nothing on the card needs checking before SaveRecord runs.
        /// </summary>
        protected override bool Validate()
        {
            return true;
        }

        /// <summary>
        /// The selected row is always the view's current grid row. The presenter keeps no copy of
        /// it.
        /// </summary>
        protected override CertificateDto SelectedRow
        {
            get { return View.SelectedRow; }
        }

        protected override CertificateDto CreateNewRow()
        {
            return new CertificateDto();
        }

        protected override bool IsDataRowChanged()
        {
            // A change in the VALNOREN name, the status or the description marks the row as edited.
            // The station worker is not compared.
            return View.ValnorenWorkerFio != SelectedRow.ValnorenWorkerFio || View.StatusSelected != SelectedRow.CertificateStatusId ||
                View.Description != SelectedRow.Description;
        }

        /// <summary>
        /// Shows the "CertificateList" report with the given rows as the "obj" data source and the
        /// region name, in upper case, as a parameter.
        /// </summary>
        private void CertificateListShow(CertificateDto[] choosedRows)
        {
            var service = new ReportingService();

            service = service.AddDataSource("obj", choosedRows);
            // The region is found by Key.RegionCode. Its name is the only parameter the report
            // receives.
            service = service.AddParam("RegionName", RbdRegions.Find(Key.RegionCode).RegionName.ToUpper());

            service.ShowReport("CertificateList", OwnerForm);
        }
    }

   
}
