/*
 * Drives the worker card: it lists workers through a list query, fills the card from the selected
 * row's DTO, validates input, and writes edits to the ActiveRecord entity on save, insert or
 * delete. Lock checks from Locker decide whether the selected row can be edited or deleted. The
 * grid reloads on the view's Refresh event and on the messages service's certificate-loaded event,
 * which is subscribed on Load and removed when the view is disposed. Certificate issuance for a
 * set of worker ids is handed to a service, and its errors are shown to the user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Castle.ActiveRecord;
using RBD.Client.Common.Entity;
using RBD.Client.Components;
using RBD.Client.Domain;
using RBD.Client.Domain.Certificates;
using RBD.Client.Domain.ValnorenWorkers;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;
using RBD.Client.Common;
using RBD.Client.Forms.Controls.MVP.RerocordCreators;
using RBD.Common.Enums;
using RBD.Client.Forms.Controls.Certificates;
using RBD.Common.EventArgs;
using RBD.Client.Services;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Extensions;
using RBD.Client.Services.Lockers;

namespace RBD.Client.Forms.Controls.MVP
{
    public class ValnorenWorkersPresenter : PresenterSbor<IValnorenWorkerCard, UserControlBase, ValnorenWorkerDto>
    {
        public ValnorenWorkersPresenter(Type form)
            : base(form)
        {
            View.ShowLocks += new EventHandler(View_ShowLocks);
            View.Load += new EventHandler(View_Load);
            View.OnCertificatesIssuance += new EventHandler<CustomEventArgs<Guid[]>>(View_OnCertificatesIssuance);
            // Disposal pairs with the subscription made in View_Load, so the messages service
            // stops calling into this presenter once the view is gone.
            CurrentView.Disposed += new EventHandler(CurrentView_Disposed);
            View.Refresh += new EventHandler(View_Refresh);
        }

        void View_Refresh(object sender, EventArgs e)
        {
            BuildList();
        }

        protected override IEnumerable<ValnorenWorkerDto> GetData()
        {
            return new ValnorenWorkersListQuery().Execute();
        }

        void View_OnCertificatesIssuance(object sender, CustomEventArgs<Guid[]> e)
        {
            var guids = e.Argument;
            var ur = new CertificatesIssuanceService(guids);
            // A CertificateIssuanceException is only shown to the user; any other exception is
            // shown and also logged.
            try
            {
                ur.Issuance();
            }
            catch (CertificateIssuanceException r)
            {
                View.ShowErrorMessage(r.Message);
            }
            catch (Exception r)
            {
                View.ShowErrorMessage(r.Message);
                Logger.GetLogger().Error(r);
            }
        }

        void View_Load(object sender, EventArgs e)
        {
            // Keeps the grid in step with worker certificates that the messages service reports as
            // loaded.
            ServicesPresenter.MessagesService.OnWorkerCertificatesLoaded += new EventHandler(MessagesService_OnWorkerCertificatesLoaded);
        }

        void CurrentView_Disposed(object sender, EventArgs e)
        {
            // A new delegate instance still removes the earlier one, because delegates to the same
            // method on the same instance compare equal.
            ServicesPresenter.MessagesService.OnWorkerCertificatesLoaded -= new EventHandler(MessagesService_OnWorkerCertificatesLoaded);
        }

        void MessagesService_OnWorkerCertificatesLoaded(object sender, EventArgs e)
        {
            BuildList();
        }

        protected override void Load()
        {
            // The document-type and gender lookups are placed in the view before base.Load
            // continues loading.
            var l = RbdcBaseParallelDictionary<RbdcDocumentTypes>.FindNameEntityAll();
            View.DocumentTypes = l;
            View.GenderTypes = typeof(Gender).ToEnumList();
            base.Load();
        }

        protected override void AfterSelectRowChange()
        {
            // The lock check runs only when a row is selected; with no selection the flag is false
            // and SelectedRow is never read.
            View.IsStationWorkerLockedToChange = IsRowSelected && Locker.IsValnorenWorkerLockedToChange(SelectedRow.Id).AsBool();
        }

        protected override bool IsDeleteAllowed
        {
            get
            {
                // Delete needs both the base permission and no delete lock on the selected row;
                // the lock query runs only when the base allows deletion.
                return base.IsDeleteAllowed
                    && !Locker.IsValnorenWorkerLockedToDelete(SelectedRow.Id).AsBool();
            }
        }

        ValnorenWorkerDto GetEntity(Guid id)
        {
            // Rebuilds a grid DTO from the stored entity after a save or insert; the token and
            // certificate fields of the DTO are not set here.
            var w = RbdValnorenWorkers.Find(id);
            return new ValnorenWorkerDto()
            {
                Id = w.Id,
                BirthYear = w.BirthYear,
                DocumentNumber = w.Document.DocumentNumber,
                DocumentSeries = w.Document.DocumentSeries,
                DocumentTypeCode = w.Document.DocumentType.CodeField,
                Surname = w.Fio.Surname,
                Name = w.Fio.Name,
                SecondName = w.Fio.SecondName,
                Sex = w.Sex,
                Mails = w.Mails,
                Phones = w.Phones,
                Snils = w.Snils,
                ValnorenPosition = w.ValnorenPosition
            };
        }

        protected override void PopulateInfo(ITabPageController pageController)
        {
            if (SelectedRow.IsNew)
            {
                // A new row starts with document type code 1, so the card opens with that type
                // selected.
                SelectedRow.DocumentTypeCode = 1;
            }

            View.Surname = SelectedRow.Surname;
            View.Name = SelectedRow.Name;
            View.SecondName = SelectedRow.SecondName;
            View.BirthYear = SelectedRow.BirthYear;
            View.SelectedDocumentType = SelectedRow.DocumentTypeCode;
            View.DocumentNumber = SelectedRow.DocumentNumber;
            View.DocumentSeries = SelectedRow.DocumentSeries;
            View.Sex = SelectedRow.Sex;
            View.Mails = SelectedRow.Mails;
            View.Phones = SelectedRow.Phones;
            View.Snils = SelectedRow.Snils;
            View.ValnorenPosition = SelectedRow.ValnorenPosition;
            View.TokenSerial = SelectedRow.TokenSerial;
            View.CertificateStatusName = SelectedRow.CertificateStatusName;
            View.CertificateSubject = SelectedRow.CertificateSubject;
            // Certificate presence comes from a non-empty subject: a null or empty subject gives
            // false.
            View.CertificateExist = !String.IsNullOrEmpty(SelectedRow.CertificateSubject);

            // Login status is shown only for an VALNOREN key; a worker with no login record reads "Не
            // выдан", an inactive one "Не активен".
            if (ServicesPresenter.Key.IsValnoren)
            {
                // Only the first login record linked to this worker's id is considered.
                var usr = UsrWorkerLoginPpe.FindAllByProperty("ValnorenWorker.Id", SelectedRow.Id).FirstOrDefault();
                if (usr != null && usr.IsActive)
                {
                    View.LoginStatus = "Выдан";
                }
                else if (usr != null && !usr.IsActive)
                {
                    View.LoginStatus = "Не активен";
                }
                else
                {
                    View.LoginStatus = "Не выдан";
                }
            }
        }

        void FillStationWorker(RbdValnorenWorkers worker, bool isCreate)
        {
            worker.Fio.Surname = View.Surname;
            worker.Fio.Name = View.Name;
            worker.Fio.SecondName = View.SecondName;
            worker.BirthYear = View.BirthYear;
            // When no type is selected, the document type is cleared to null and no lookup is
            // made.
            worker.Document.DocumentType = View.SelectedDocumentType.HasValue ? RbdcDocumentTypes.Find(View.SelectedDocumentType.Value) : null;
            worker.Document.DocumentNumber = View.DocumentNumber;
            worker.Document.DocumentSeries = View.DocumentSeries;
            worker.Sex = View.Sex;
            worker.ValnorenPosition = View.ValnorenPosition;

            // When isCreate is true, the entity is created and flushed after the core fields are
            // set but before mails, phones and SNILS are set, so those three are persisted only by
            // the caller's later save.
            if (isCreate)
                worker.CreateAndFlush();

            worker.Mails = View.Mails;
            worker.Phones = View.Phones;
            worker.Snils = View.Snils;
        }

        bool SnilsConfirm()
        {
            // An empty SNILS skips the check. A non-empty one that fails the checksum asks the
            // user, and a refusal cancels the save or insert.
            if (!String.IsNullOrEmpty(View.Snils) && !CodeService.IsSnilsValid(View.Snils))
            {
                string message = "Введенный СНИЛС не соответствует проверке по контрольной сумме СНИЛС.\nСохранить с указанным СНИЛС?";
                return View.ShowConfirmMessage(message);
            }

            return true;
        }

        protected override bool SaveRecord()
        {
            if (!SnilsConfirm()) return false;

            // The stored entity is loaded by the selected row's id and overwritten inside a
            // transaction. The grid row is then replaced with data read back from the entity.
            var worker = RbdValnorenWorkers.Find(SelectedRow.Id);
            using (new TransactionScope())
            {
                FillStationWorker(worker, false);
                worker.SaveAndFlush();
            }

            View.UpdateRowGrid(GetEntity(worker.Id));

            // Other open worker-card forms are refreshed so they show this edit.
            ServicesPresenter.UIService.RefreshFormsData<IValnorenWorkerCard>(View);
            return true;
        }

        protected override bool InsertRecord(ValnorenWorkerDto record)
        {
            if (!SnilsConfirm()) return false;

            // A null result from the creator abandons the insert without changes.
            var worker = new ValnorenWorkerCreator().Create(View);
            if (worker == null)
            {
                return false;
            }

            using (new SessionScope())
            {
                // Passing IsNew means FillStationWorker creates only a new entity;
                // CreateOrSaveAndFlush then persists the remaining fields either way.
                FillStationWorker(worker, worker.IsNew);
                worker.CreateOrSaveAndFlush();
            }
            // The grid is reloaded, and the inserted worker's row is then refreshed from the
            // stored entity.
            BuildList();
            View.UpdateRowGrid(GetEntity(worker.Id));
            return true;
        }

        protected override bool DeleteRecord()
        {
            // A worker with any delete lock is refused with the lock description before the user
            // is asked to confirm.
            LockType lockType = Locker.IsValnorenWorkerLockedToDelete(SelectedRow.Id);
            if (lockType.AsBool())
            {
                ((IShowMessage)View).ShowWarningMessage("Работник не может быть удален из за наличия блокировок: " + lockType.GetDescription(), "Наличие блокировок");
                return false;
            }

            if (!View.ShowConfirmMessage("Вы уверены, что хотите удалить сотрудника РЦОИ?", "Подтверждение удаления"))
            {
                return false;
            }


            // Deletion only marks the worker with DeleteType.UserDelete, the same type the
            // deleted-workers list uses, and deactivates the worker's login if one exists; both
            // changes share one transaction.
            using (new TransactionScope())
            {
                var w = RbdValnorenWorkers.Find(SelectedRow.Id);
                w.DeleteType = DeleteType.UserDelete;
                w.Save();

                UsrWorkerLoginPpe usr = UsrWorkerLoginPpe.FindAllByProperty("ValnorenWorker.Id", SelectedRow.Id).FirstOrDefault();
                if (usr != null)
                {
                    usr.IsActive = false;
                    usr.Update();
                }
            }
            return true;
        }
        /// <summary>
        /// Проверяет данные на заполнение и корректность.
        /// </summary>
        /// <returns>Результат проверки.</returns>
        protected override bool Validate()
        {
            // Every check adds to one message list, so the user sees all problems together in a
            // single warning.
            var messageList = new MessageList();
            if (string.IsNullOrEmpty(View.Surname))
            {
                messageList.Add("Не указана Фамилия");
            }
            if (String.IsNullOrEmpty(View.Name))
            {
                messageList.Add("Не указано имя");
            }
            // All three name parts must pass the Cyrillic check; one message covers any failure.
            if (!View.Name.IsFullNameCyrillic()
                || !View.SecondName.IsFullNameCyrillic()
                || !View.Surname.IsFullNameCyrillic())
            {
            	messageList.Add("ФИО может содержать только символы кириллицы, пробел, дефис");
            }
            if (!View.SelectedDocumentType.HasValue)
            {
                messageList.Add("Не указан тип документа");
            }
            if (View.SelectedDocumentType.HasValue)
            {
                // Series and number rules depend on the selected document type, so they run only
                // when a type is chosen.
                messageList.AddRange(DocumentExtensions.CheckDocument(View.SelectedDocumentType, View.DocumentSeries, View.DocumentNumber));
            }

            // With Y as the current year, 0 means not set and a valid year lies from Y-100 to
            // Y-15; for example Y-14 is rejected as too late and Y-101 as too early.
            if (View.BirthYear == 0)
            {
                messageList.Add("Год рождения не указан");
            }
            else if (View.BirthYear > DateTime.Today.Year - 15)
            {
                messageList.Add("Год рождения должен быть не более {0}", DateTime.Today.Year - 15);
            } else if (View.BirthYear < DateTime.Today.Year - 100) 
            {
                 messageList.Add("Год рождения должен быть не менее {0}", DateTime.Today.Year - 100);   
            }

            if (String.IsNullOrEmpty(View.ValnorenPosition))
            {
                messageList.Add("Необходимо ввести должность");
            }

            // The 11-digit format check applies only when the WorkerSnils module is on; the
            // checksum is left to SnilsConfirm.
            if (Modules.WorkerSnils && !String.IsNullOrEmpty(View.Snils) && !DataValidators.IsSnils(View.Snils))
            {
                messageList.Add("Номер СНИЛС должен состоять из 11-ти цифр");
            }

            // The duplicate passport lookup needs a document type and a series or number. Outside
            // Add mode the current row's id is passed, so the worker does not match itself; in Add
            // mode null is passed.
            bool existsWorker = View.SelectedDocumentType != null && (!string.IsNullOrEmpty(View.DocumentSeries) || !string.IsNullOrEmpty(View.DocumentNumber))
                && RbdValnorenWorkers.ExistsByPassport(
                                      View.SelectedDocumentType.Value,
                                      View.DocumentSeries,
                                      View.DocumentNumber,
                                      View.CurrentMode != ControlMode.Add
                                          ? SelectedRow.Id
                                          : (Guid?) null);

            if (existsWorker)
            {
                messageList.Add(
                    "Работник с такими паспортными данными уже существует");
            }

            if (messageList.HasMessages)
            {
                // A checksum failure is added only alongside other errors; on its own it does not
                // fail validation and is handled by SnilsConfirm.
                if (!String.IsNullOrEmpty(View.Snils)) 
                { 
                    if(!CodeService.IsSnilsValid(View.Snils))
                    {
                        messageList.Add("Введенный СНИЛС не соответствует проверке по контрольной сумме СНИЛС.");
                    }
                }

                View.ShowWarningMessage(messageList.ToString());
                return false;
            }
            return true;
        }

        protected override ValnorenWorkerDto SelectedRow
        {
            get { return View.SelectedRow; }
        }

        protected override ValnorenWorkerDto CreateNewRow()
        {
            return new ValnorenWorkerDto();
        }

        protected override bool IsDataRowChanged()
        {
            // Mails, phones and SNILS treat a null in the row as empty, so an untouched empty
            // field does not count as a change; the other fields are compared directly.
            bool p = View.Surname != SelectedRow.Surname
               || View.Name != SelectedRow.Name
               || View.SecondName != SelectedRow.SecondName
               || View.BirthYear != SelectedRow.BirthYear
               || View.SelectedDocumentType != SelectedRow.DocumentTypeCode
               || View.DocumentNumber != SelectedRow.DocumentNumber
               || View.DocumentSeries != SelectedRow.DocumentSeries
               || View.ValnorenPosition != SelectedRow.ValnorenPosition
               || !string.Equals(View.Mails, SelectedRow.Mails ?? string.Empty)
               || !string.Equals(View.Phones, SelectedRow.Phones ?? string.Empty)
               || !string.Equals(View.Snils, SelectedRow.Snils ?? string.Empty)
               || View.Sex != SelectedRow.Sex;

            return p;
        }
    }
}
