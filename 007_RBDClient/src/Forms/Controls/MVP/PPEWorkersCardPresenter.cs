/*
 * Backs a paged WinForms card of station workers. It picks a data executor: a single worker, the
 * standard list for a region and government, that list narrowed to one school, or the results of
 * the search or duplicate dialogs. The pager pulls rows from that executor, and the view is filled
 * with the selected row's fields, subjects, stations and absence periods. Saving validates the
 * view, rechecks change locks, then in one TransactionScope writes the worker and syncs its
 * subjects, station bindings and holidays against stored rows. Single and group deletion check
 * delete locks, confirm, drop station bindings and mark workers deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Castle.ActiveRecord;
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.Common.Entity.StationEntities;
using RBD.Client.Domain;
using RBD.Client.Domain.Extensions;
using RBD.Client.Domain.Nested;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.MVP.RerocordCreators;
using RBD.Client.Forms.Controls.MVP.WorkerExecutor;
using RBD.Client.Forms.Controls.SearchControls;
using RBD.Client.Forms.Controls.WorkerControls;
using RBD.Client.Forms.Controls.WorkerControls.MVP;
using RBD.Client.MVP;
using RBD.Client.Services;
using RBD.Common.Enums;
using RBD.Common.EventArgs;

namespace RBD.Client.Forms.Controls.MVP
{
    /// <summary>
    /// Карточка работников ППЭ: постраничный список работников региона (МСУ, ОО места работы),
    /// поля выбранного работника, его предметы и ППЭ; добавление (удаленный двойник предлагается
    /// восстановить), правка, удаление пометкой и групповое удаление с проверкой блокировок, как
    /// у карточек сотрудников РЦОИ и экспертов.
    /// </summary>
    public class PPEWorkersCardPresenter : PresenterSborPager<IPPEWorkersCard, UserControlBase, PPEWorkerCardEntity>
    {
        /// <summary>
        /// Scope set by Initialize and reused by ClearFilter, WorkerFilterBySchool and
        /// ShowFilterDialog whenever they build a fresh executor.
        /// </summary>
        private int? regionNumber;
        private Guid? governmentId;
        /// <summary>
        /// Set only by WorkerFilterBySchool and reset by Initialize and ClearFilter. BuildList
        /// reads it to enable clearing even though the executor is then a WorkerStandart.
        /// </summary>
        private Guid? filterSchool;

        /// <summary>
        /// Private so callers go through Create, which runs Initialize after these handlers are
        /// attached. The handlers read view and presenter state at the moment each event fires.
        /// </summary>
        private PPEWorkersCardPresenter(Type form)
            : base(form)
        {
            View.ShowLocks += View_ShowLocks;
            View.Refresh += (s, e) => BuildList();
            View.OnDeleteGroup += View_OnDeleteGroup;
            // Roles are looked up per position code, so changing the position reloads the role
            // list.
            View.OnWorkerPositionChanged += (s, e) => BindWorkerRoles();
            // Duplicate search runs through ShowFilterDialog with its own dialog, so cancelling it
            // restores the previous list just like the search dialog does.
            View.OnDublicateFilter += (s, e) =>
            {
                var dialog = WinsdorContainer.GetContainer.Resolve<DublicationExDialog>();
                ShowFilterDialog(dialog, p => dialog.ShowWorker(CurrentView, p));
            };
            View.OnAccreditationClick += View_OnAccreditationClick;
            View.OnHolidaysAdd += View_OnHolidaysAdd;
        }

        /// <summary>
        /// Работники региона ключа (вызов из карточки ОО: затем WorkerFilterBySchool).
        /// </summary>
        public static PPEWorkersCardPresenter Create(Type form)
        {
            // Uses the key's region code with no government and no worker, so Initialize picks the
            // standard executor for the whole region.
            return Create(form, ServicesPresenter.Key.RegionCode, null, null);
        }

        /// <summary>
        /// Работники узла дерева; с workerId — только этот работник (как ExpertsCardPresenter с
        /// одним экспертом).
        /// </summary>
        public static PPEWorkersCardPresenter Create(Type form, int? region, Guid? moyo, Guid? workerId)
        {
            var presenter = new PPEWorkersCardPresenter(form);
            presenter.Initialize(region, moyo, workerId);
            return presenter;
        }

        /// <summary>
        /// Lets one presenter switch to another tree node: scope and executor are reset, the card
        /// returns to view mode and the pager goes to page one under the new executor.
        /// </summary>
        public void ReInitialize(int? region, Guid? moyo, Guid? workerId)
        {
            Initialize(region, moyo, workerId);
            View.SwitchToMode(ControlMode.View);
            Pager.GotoFirstPage();
        }

        private void Initialize(int? region, Guid? moyo, Guid? workerId)
        {
            // Any school filter from the previous scope is dropped here, so it cannot carry over
            // to a new node.
            regionNumber = region;
            governmentId = moyo;
            filterSchool = null;
            View.RegionNumber = region;
            View.MOYONumber = moyo;
            // With a worker id that row gets the focus; without one the focus is cleared.
            FocusedRowId = workerId;
            // For example, Create(form, r, g, id) yields a WorkerSingle prepared with just id,
            // while Create(form, r, g, null) yields WorkerStandart over region r and government g.
            Executor = workerId.HasValue
                ? (AbstractFactory<PPEWorkerCardEntity>)new WorkerSingle(region, moyo) { Prepare = new[] { workerId.Value } }
                : new WorkerStandart(region, moyo);
        }

        /// <summary>
        /// Только работники, место работы которых — данная ОО.
        /// </summary>
        public void WorkerFilterBySchool(Guid schoolId)
        {
            filterSchool = schoolId;
            // Only the executor changes here; the pager is not moved, so the narrowed list appears
            // when the list is next built.
            Executor = new WorkerStandart(regionNumber, governmentId) { Yo = schoolId };
        }

        protected override void Load()
        {
            // Lookup lists for the combo boxes are assigned before base.Load runs.
            View.DocumentTypes = RbdcDocumentTypes.FindNameEntityAll();
            View.GenderTypes = typeof(Gender).ToEnumList();
            View.WorkerPositions = RbdcSWorkerPositions.FindNameEntityAll();
            View.EducationTypes = RbdcEducationTypes.FindNameEntityAll();
            // Как карточка ППЭ прячет от ОО работников ППЭ: привязывают работника к ППЭ МСУ и РЦОИ.
            View.StationsSelectorEnabled = !Key.IsSchool;
            base.Load();
        }

        protected override IEnumerable<PPEWorkerCardEntity> GetData()
        {
            // Rows and paging come entirely from whichever executor is current, so swapping
            // Executor is how every filter in this class takes effect.
            return Executor.Get(Pager);
        }

        protected override void BuildList()
        {
            base.BuildList();
            // Clearing is offered for any non-standard executor (single worker, search results)
            // and for a standard one narrowed to a school. For example, after WorkerFilterBySchool
            // the executor is WorkerStandart but filterSchool has a value, so clearing stays
            // enabled.
            View.ClearFilterEnabled(!(Executor is WorkerStandart) || filterSchool.HasValue);
        }

        protected override void ClearFilter()
        {
            filterSchool = null;
            FocusedRowId = null;
            // The standard executor is rebuilt from the stored scope, so a card opened for a
            // single worker shows the whole region or government after clearing.
            Executor = new WorkerStandart(regionNumber, governmentId);
            Pager.GotoFirstPage();
        }

        protected override void ShowFilter()
        {
            var dialog = WinsdorContainer.GetContainer.Resolve<WorkersSearchDialog>();
            ShowFilterDialog(dialog, p => dialog.Show(CurrentView, p));
        }

        /// <summary>
        /// Как у экспертов: работники, найденные диалогом (поиска или дублей); отмена оставляет
        /// список как был.
        /// </summary>
        private void ShowFilterDialog(Form dialog, Func<TreeParams, DialogResult> show)
        {
            // Kept so a cancelled dialog can put the previous list back unchanged.
            var lastExecutor = Executor;
            Executor = new WorkerFilter(regionNumber, governmentId);
            // When the filter finds nothing, its message argument is shown as an info message.
            Executor.EmptyResult += (s, arg) => View.ShowInfoMessage(arg.Argument);
            // The new executor is handed to the dialog as its search request inside TreeParams.
            // Any result other than OK restores the previous executor.
            if (show(new TreeParams((ISearchRequest)Executor)) != DialogResult.OK)
            {
                Executor = lastExecutor;
                return;
            }
            // On OK the dialog is hidden and the pager returns to page one for the filter
            // executor.
            dialog.Hide();
            Pager.GotoFirstPage();
        }

        private void BindWorkerRoles()
        {
            // With no position selected the role list is emptied rather than left from the
            // previous position.
            View.WorkerRoles = View.SelectedWorkerPosition.HasValue
                ? RbdcSWorkerRoles.FindNameEntityAll((WorkerPositionCode)View.SelectedWorkerPosition.Value)
                : new List<INameEntity<int>>();
        }

        protected override PPEWorkerCardEntity SelectedRow
        {
            get { return View.SelectedRow; }
        }

        protected override PPEWorkerCardEntity CreateNewRow()
        {
            // New rows start with document type 1 and the card's current government.
            return new PPEWorkerCardEntity { DocumentType = 1, GovernmentId = governmentId };
        }

        #region Показ

        protected override void AfterSelectRowChange()
        {
            // The lock is queried only when a row is selected; with no selection the flag is false
            // and SelectedRow is not touched.
            View.IsStationWorkerLockedToChange = IsRowSelected && Locker.IsStationWorkerLockedToChange(SelectedRow.Id).AsBool();
        }

        protected override void PopulateInfo(ITabPageController pageController)
        {
            // Fields are filled only when the main tab page reports that it needs loading.
            if (!pageController.IsNeedLoadPage((int)PpeWorkerPages.Main)) return;
            var row = SelectedRow;
            View.StationWorkerCode = row.StationWorkerCode;
            View.Surname = row.Surname;
            View.WorkerName = row.Name;
            View.SecondName = row.SecondName;
            View.SelectedDocumentType = row.DocumentType;
            View.DocumentSeries = row.DocumentSeries;
            View.DocumentNumber = row.DocumentNumber;
            View.Sex = row.Sex;
            View.BirthYear = row.BirthYear;
            View.SelectedGovernment = row.GovernmentId;
            // The government is shown as code and name joined by a hyphen; for example, code 12
            // and name N give "12-N".
            View.GovernmentName = row.GovernmentId.HasValue
                ? new NameEntity<Guid>(row.GovernmentId.Value, string.Format("{0}-{1}", row.GovernmentCode, row.GovernmentName))
                : null;
            // The station selector and the station name view get the same id array; null becomes
            // an empty array.
            View.SelectedStation = row.WorkerOnStation ?? new Guid[0];
            View.PPEName = row.WorkerOnStation ?? new Guid[0];
            View.SelectedSchool = row.SchoolID;
            View.SchoolName = row.SchoolID.HasValue ? row.WorkPlaceCodeName : null;
            // Having a school id is what ticks the "worked in school" flag; the school's display
            // name comes from WorkPlaceCodeName.
            View.WorkedInSchool = row.SchoolID.HasValue;
            View.SchoolPosition = row.SchoolPosition;
            View.NotSchoolJob = row.NotSchoolJob;
            // A missing seniority is shown as 0.
            View.Seniority = row.Seniority ?? 0;
            View.PrecendingYear = row.PrecedingYear;
            View.SelectedWorkerPosition = row.WorkerPositionID;
            // Roles are bound after the position and before the role is set, so the saved role is
            // chosen from the list for this position. In the other order it would be set against
            // the previous position's list.
            BindWorkerRoles();
            View.SelectedWorkerRole = row.WorkerRoleId;
            View.EducationTypeSelected = row.EducationTypeID;
            View.SWorkerCategory = row.SWorkerCategory;
            // The entity's own subject list wins when present. Otherwise a new row gets none and a
            // saved row reads its stored subject codes.
            var subjects = row.StationWorkersSubjects ?? (row.IsNew
                ? new int[0]
                : RbdStationWorkersSubjects.FindAllByWorkers(row.Id).Select(x => x.Subject.SubjectCode).ToArray());
            View.SubjectsSelected = subjects;
            // "No subjects" is ticked only for saved workers with zero subjects; new rows start
            // unticked.
            View.NoSubjects = !row.IsNew && subjects.Length == 0;
            View.CertificateSubject = row.CertificateSubject;
            View.CertificateExist = !string.IsNullOrEmpty(row.CertificateSubject);
            View.TokenSerial = row.TokenSerial;
            View.CertificateStatusName = row.CertificateStatusName;
            View.IsNeedCertificate = row.IsNeedCertificate;
            View.IsGveWorker = row.IsGveWorker;
            View.Mails = row.Mails;
            View.Phones = row.Phones;
            View.Snils = row.Snils;
            // The full name is locked only for a saved, selected row that has a change lock;
            // FioEnabled is simply the opposite.
            View.IsWorkerFioLocked = IsRowSelected && !row.IsNew && Locker.IsStationWorkerLockedToChange(row.Id).AsBool();
            View.FioEnabled = !View.IsWorkerFioLocked;
            // Saved workers get their stored absence periods converted to entities; new rows start
            // with an empty list.
            View.WorkerHolidays.WorkerHolidays = row.IsNew ? new List<WorkerHolidaysEntity>()
                : RbdStationWorkerskersHolidays.FindByWorker(row.Id).Select(x => x.ToEntity()).ToList();
        }

        /// <summary>
        /// «Добавить период»: период отсутствия в список работника; записывается с работником.
        /// </summary>
        private void View_OnHolidaysAdd(object sender, EventArgs e)
        {
            using (var form = new WorkerHolidaysEditForm())
            {
                if (ShowDialog(form) != DialogResult.OK) return;
                var holidays = View.WorkerHolidays;
                // Read before the list is reassigned below and written back right after it.
                var deleted = holidays.DeletedWorkerHolidays;
                var list = holidays.WorkerHolidays ?? new List<WorkerHolidaysEntity>();
                // The fresh id is not among the stored periods, so SaveHolidays creates this
                // period when the worker is saved.
                list.Add(new WorkerHolidaysEntity { Id = Guid.NewGuid(), DateFrom = form.DateFrom, DateTo = form.DateTo, Description = form.Description });
                // Список заново: сетка показывает добавленный период; удалённые остаются удалёнными.
                holidays.WorkerHolidays = list;
                holidays.DeletedWorkerHolidays = deleted;
            }
        }

        /// <summary>
        /// «Аккредитация...»: аккредитации сохранённого работника.
        /// </summary>
        private void View_OnAccreditationClick(object sender, EventArgs e)
        {
            // Accreditations hang on the worker's database id, so an unsaved or missing row is
            // refused with a warning.
            if (!IsRowSelected || SelectedRow.IsNew)
            {
                View.ShowWarningMessage("Аккредитации вносятся сохранённому работнику");
                return;
            }
            // Opens the accreditation card modally for the selected worker's id.
            new WorkerAccreditationCardPresenter(typeof(WorkerAccreditationCard), SelectedRow.Id).ShowDialog(CurrentView);
        }

        #endregion

        #region Сохранение

        protected override bool Validate()
        {
            // Every check below adds to one list, so the user sees all problems in a single
            // warning.
            var messageList = new MessageList();
            if (string.IsNullOrEmpty(View.Surname))
                messageList.Add("Не указана Фамилия");
            if (string.IsNullOrEmpty(View.WorkerName))
                messageList.Add("Не указано имя");
            if (!View.WorkerName.IsFullNameCyrillic()
                || !View.SecondName.IsFullNameCyrillic()
                || !View.Surname.IsFullNameCyrillic())
                messageList.Add("ФИО может содержать только символы кириллицы, пробел, дефис");
            // The series and number are checked only once a document type is chosen, since the
            // check depends on the type.
            if (!View.SelectedDocumentType.HasValue)
                messageList.Add("Не указан тип документа");
            else
                messageList.AddRange(DocumentExtensions.CheckDocument(View.SelectedDocumentType, View.DocumentSeries, View.DocumentNumber));
            // Bounds move with the current year Y: 0 means not given, and a valid year lies
            // between Y-100 and Y-15 inclusive.
            if (View.BirthYear == 0)
                messageList.Add("Год рождения не указан");
            else if (View.BirthYear > DateTime.Today.Year - 15)
                messageList.Add("Год рождения должен быть не более {0}", DateTime.Today.Year - 15);
            else if (View.BirthYear < DateTime.Today.Year - 100)
                messageList.Add("Год рождения должен быть не менее {0}", DateTime.Today.Year - 100);
            if (!View.SelectedGovernment.HasValue)
                messageList.Add("Не указано МСУ");
            if (!View.SelectedWorkerPosition.HasValue)
                messageList.Add("Не указана должность в ППЭ");
            if (View.WorkedInSchool && !View.SelectedSchool.HasValue)
                messageList.Add("Не указана ОО места работы");
            if (!DataValidators.IsPhonesString(View.Phones))
                messageList.Add("Поле Телефоны заполнено неверно");
            if (!DataValidators.IsEmailsString(View.Mails))
                messageList.Add("Поле электронная почта заполнено неверно");
            // In edit mode the worker's own id is excluded, so keeping its own passport is not a
            // duplicate; in new mode every stored worker counts.
            if (RbdStationWorkers.ExistsByPassport(View.SelectedDocumentType, View.DocumentSeries, View.DocumentNumber,
                                                   IsNewMode ? (Guid?)null : SelectedRow.Id))
                messageList.Add("Работник с такими паспортными данными уже существует");
            if (messageList.HasMessages)
            {
                View.ShowWarningMessage(messageList.ToString());
                return false;
            }
            return true;
        }

        private void FillFromView(RbdStationWorkers worker)
        {
            // Name and document components are created when missing, so a worker from
            // WorkerCreator without them can still be filled.
            if (worker.Fio == null) worker.Fio = new Fio();
            if (worker.Document == null) worker.Document = new Document();
            worker.StationWorkerCode = View.StationWorkerCode;
            worker.Fio.Surname = View.Surname;
            worker.Fio.Name = View.WorkerName;
            worker.Fio.SecondName = View.SecondName;
            // Reference fields are looked up by the selected id and become null when nothing is
            // selected.
            worker.Document.DocumentType = View.SelectedDocumentType.HasValue ? RbdcDocumentTypes.Find(View.SelectedDocumentType.Value) : null;
            worker.Document.DocumentSeries = View.DocumentSeries;
            worker.Document.DocumentNumber = View.DocumentNumber;
            worker.Sex = View.Sex;
            worker.BirthYear = View.BirthYear;
            worker.Government = View.SelectedGovernment.HasValue ? RbdGovernments.Find(View.SelectedGovernment.Value) : null;
            // Как у экспертов: место работы — либо ОО с должностью, либо другое место.
            if (View.WorkedInSchool && View.SelectedSchool.HasValue)
            {
                worker.School = RbdSchools.Find(View.SelectedSchool.Value);
                worker.SchoolPosition = View.SchoolPosition;
                // Each branch clears the other's fields, so a worker never keeps both a school job
                // and another job.
                worker.NotSchoolJob = null;
            }
            else
            {
                worker.School = null;
                worker.SchoolPosition = null;
                worker.NotSchoolJob = View.NotSchoolJob;
            }
            worker.Seniority = View.Seniority;
            worker.PrecedingYear = View.PrecendingYear;
            worker.WorkerPosition = View.SelectedWorkerPosition.HasValue ? RbdcSWorkerPositions.Find(View.SelectedWorkerPosition.Value) : null;
            // The role is stored as a plain id, with no lookup.
            worker.WorkerRoleId = View.SelectedWorkerRole;
            worker.EducationType = View.EducationTypeSelected.HasValue ? RbdcEducationTypes.Find(View.EducationTypeSelected.Value) : null;
            worker.IsNeedCertificate = View.IsNeedCertificate;
            worker.IsGveWorker = View.IsGveWorker;
            worker.Mails = View.Mails;
            worker.Phones = View.Phones;
            worker.Snils = View.Snils;
        }

        /// <summary>
        /// Предметы работника — как отмечены на карточке (отметка «нет предметов» снимает все).
        /// </summary>
        private void SaveSubjects(RbdStationWorkers worker)
        {
            // "No subjects" overrides any ticked subjects and makes the target set empty.
            var selected = View.NoSubjects ? new HashSet<int>() : new HashSet<int>(View.SubjectsSelected ?? new int[0]);
            var stored = RbdStationWorkersSubjects.FindAllByWorkers(worker.Id);
            // Stored subjects outside the target set are deleted, target codes not yet stored are
            // created, and the rest are left alone. For example, stored {1,2} and selected {2,3}
            // delete 1 and create 3.
            foreach (var item in stored.Where(x => !selected.Contains(x.Subject.SubjectCode)))
            {
                item.DeleteAndFlush();
            }
            foreach (var code in selected.Except(stored.Select(x => x.Subject.SubjectCode)))
            {
                new RbdStationWorkersSubjects { Id = Guid.NewGuid(), StationWorker = worker, Subject = DatSubjects.Find(code) }.CreateAndFlush();
            }
        }

        /// <summary>
        /// ППЭ работника (привязка экзаменатора, как читает PPEWorkerCardEntity): новые ППЭ
        /// привязываются, снятые отвязываются, кроме заблокированных привязок.
        /// </summary>
        private void SaveStations(RbdStationWorkers worker)
        {
            // Target set of station ids as shown on the card.
            var selected = new HashSet<Guid>(View.SelectedStation ?? new Guid[0]);
            // Не FindByWorker: та находит привязки вида ExamStation.
            var stored = ActiveRecordBase<RbdStationWorkerOnStation>.FindAll(
                NHibernate.Criterion.Restrictions.Eq("StationWorker.Id", worker.Id),
                NHibernate.Criterion.Restrictions.Eq("WorkerType", WorkerType.Экзаменатор));
            var locked = new List<string>();
            // A removed binding is kept when it is locked, and its station code is collected for
            // the warning. For example, unticking stations A and B with B locked deletes A and
            // reports B.
            foreach (var item in stored.Where(x => !selected.Contains(x.Station.Id)))
            {
                if (Locker.IsStationWorkerOnStationLocked(worker.Id, item.Station.Id).AsBool())
                {
                    locked.Add(item.Station.StationCode.ToString());
                    continue;
                }
                item.DeleteAndFlush();
            }
            // New bindings copy the worker's current position, which is why FillFromView must run
            // before this.
            foreach (var stationId in selected.Except(stored.Select(x => x.Station.Id)))
            {
                new RbdStationWorkerOnStation
                    {
                        Id = Guid.NewGuid(),
                        Station = RbdStations.Find(stationId),
                        StationWorker = worker,
                        WorkerType = WorkerType.Экзаменатор,
                        WorkerPosition = worker.WorkerPosition
                    }.CreateAndFlush();
            }
            // The warning comes after all other changes are made, so the locked bindings are the
            // only ones left unchanged.
            if (locked.Count > 0)
                View.ShowWarningMessage("Привязка к ППЭ " + string.Join(", ", locked.ToArray()) + " заблокирована и не снята", "Наличие блокировок");
        }

        /// <summary>
        /// Периоды отсутствия, как на карточке: удалённые удаляются, новые создаются, прочие обновляются.
        /// </summary>
        private void SaveHolidays(RbdStationWorkers worker)
        {
            // Stored periods keyed by id, so card rows can be matched to database rows.
            var stored = RbdStationWorkerskersHolidays.FindByWorker(worker).ToDictionary(x => x.Id);
            RbdStationWorkerskersHolidays holiday;
            foreach (var item in View.WorkerHolidays.DeletedWorkerHolidays ?? new List<WorkerHolidaysEntity>())
            {
                // Periods deleted on the card are removed only if they were stored; ones added and
                // deleted before saving are ignored.
                if (stored.TryGetValue(item.Id, out holiday)) holiday.DeleteAndFlush();
            }
            foreach (var item in View.WorkerHolidays.WorkerHolidays ?? new List<WorkerHolidaysEntity>())
            {
                // A card id missing from the stored set means a new period; a matching id updates
                // the stored one. Both dates are expected to be set.
                var isNew = !stored.TryGetValue(item.Id, out holiday);
                if (isNew) holiday = new RbdStationWorkerskersHolidays { Id = item.Id, Worker = worker };
                holiday.DateFrom = item.DateFrom.Value;
                holiday.DateTo = item.DateTo.Value;
                // A missing description is written as an empty string.
                holiday.Description = item.Description ?? string.Empty;
                if (isNew) holiday.CreateAndFlush();
                else holiday.SaveAndFlush();
            }
        }

        /// <summary>
        /// Как у сотрудников РЦОИ: СНИЛС с неверной контрольной суммой сохраняется только с
        /// согласия пользователя.
        /// </summary>
        private bool SnilsConfirm()
        {
            // An empty SNILS skips the check; an invalid checksum asks the user, and that answer
            // decides whether saving goes on.
            if (!string.IsNullOrEmpty(View.Snils) && !CodeService.IsSnilsValid(View.Snils))
                return View.ShowConfirmMessage("Введенный СНИЛС не соответствует проверке по контрольной сумме СНИЛС.\nСохранить с указанным СНИЛС?");
            return true;
        }

        protected override bool SaveRecord()
        {
            // The SNILS question comes before the lock check, so a refusal stops saving with
            // nothing queried.
            if (!SnilsConfirm()) return false;
            var lockType = Locker.IsStationWorkerLockedToChange(SelectedRow.Id);
            // Как у карточки МСУ: блокировка проверяется еще раз при сохранении.
            if (lockType.AsBool())
            {
                View.ShowWarningMessage("Изменение невозможно!\n" + lockType.GetDescription(), "Наличие блокировок");
                return false;
            }
            // The worker is reloaded by id and then overwritten from the view.
            var worker = RbdStationWorkers.Find(SelectedRow.Id);
            // The worker is saved first so the subject, station and holiday rows reference a
            // flushed worker. All four writes share one transaction scope.
            using (new TransactionScope())
            {
                FillFromView(worker);
                worker.SaveAndFlush();
                SaveSubjects(worker);
                SaveStations(worker);
                SaveHolidays(worker);
            }
            // The grid row is rebuilt from the saved worker, then other open forms of this card
            // type are refreshed.
            View.UpdateRowGrid(PPEWorkerCardEntity.Create(worker));
            ServicesPresenter.UIService.RefreshFormsData<IPPEWorkersCard>(View);
            return true;
        }

        protected override bool InsertRecord(PPEWorkerCardEntity record)
        {
            if (!SnilsConfirm()) return false;
            // Как у сотрудников РЦОИ: удаленный работник с теми же ФИО и документом
            // предлагается восстановить.
            var worker = new WorkerCreator().Create(View);
            if (worker == null) return false;
            // An empty id marks a brand-new object; a non-empty id is a previously deleted worker
            // being restored, so it is saved rather than created.
            var isNew = worker.Id == Guid.Empty;
            // The record's id is kept when it has one, so the grid row and the database row share
            // an id.
            if (isNew) worker.Id = record.Id == Guid.Empty ? Guid.NewGuid() : record.Id;
            using (new TransactionScope())
            {
                FillFromView(worker);
                if (isNew) worker.CreateAndFlush();
                else worker.SaveAndFlush();
                SaveSubjects(worker);
                SaveStations(worker);
                SaveHolidays(worker);
            }
            // The list is rebuilt before the row is updated, so the update applies to the reloaded
            // grid.
            BuildList();
            View.UpdateRowGrid(PPEWorkerCardEntity.Create(worker));
            return true;
        }

        #endregion

        #region Удаление

        protected override bool IsDeleteAllowed
        {
            // Deletion also needs the selected worker to be free of delete locks.
            get { return base.IsDeleteAllowed && !Locker.IsStationWorkerLockedToDelete(SelectedRow.Id).AsBool(); }
        }

        protected override bool DeleteRecord()
        {
            // Locks are checked again at the moment of deletion, not just when the button state
            // was computed.
            var lockType = Locker.IsStationWorkerLockedToDelete(SelectedRow.Id);
            if (lockType.AsBool())
            {
                View.ShowWarningMessage("Работник не может быть удален из за наличия блокировок: " + lockType.GetDescription(), "Наличие блокировок");
                return false;
            }
            if (!View.ShowConfirmMessage("Вы уверены, что хотите удалить работника ППЭ?", "Подтверждение удаления"))
                return false;
            using (new TransactionScope())
            {
                // Marking runs inside one transaction scope, so the binding removal and the
                // deleted mark are written together.
                MarkDeleted(RbdStationWorkers.Find(SelectedRow.Id));
            }
            return true;
        }

        /// <summary>
        /// Удаление пометкой, как у сотрудников РЦОИ; привязки к ППЭ снимаются.
        /// </summary>
        private static void MarkDeleted(RbdStationWorkers worker)
        {
            // Bindings returned by FindByWorker are deleted outright, but the worker row stays and
            // is only marked with UserDelete.
            foreach (var onStation in RbdStationWorkerOnStation.FindByWorker(worker.Id))
            {
                onStation.DeleteAndFlush();
            }
            worker.DeleteType = DeleteType.UserDelete;
            worker.SaveAndFlush();
        }

        private void View_OnDeleteGroup(object sender, CustomEventArgs<Guid[]> e)
        {
            // Duplicate ids are dropped; an empty selection does nothing.
            var ids = e.Argument.Distinct().ToArray();
            if (ids.Length == 0) return;
            // Ids are split into locked and free. For example, 5 ids with 2 locked ask about
            // deleting 3 and note that 2 will stay.
            var locked = ids.Where(id => Locker.IsStationWorkerLockedToDelete(id).AsBool()).ToArray();
            var free = ids.Except(locked).ToArray();
            if (free.Length == 0)
            {
                View.ShowWarningMessage("Все выбранные работники заблокированы, удаление невозможно", "Наличие блокировок");
                return;
            }
            var question = string.Format("Удалить выбранных работников ППЭ ({0})?", free.Length);
            if (locked.Length > 0)
                question += string.Format("\n{0} работников заблокированы и не будут удалены", locked.Length);
            if (!View.ShowConfirmMessage(question, "Подтверждение удаления")) return;
            // A wait cursor shows during the batch, and all free workers are marked inside one
            // transaction scope.
            using (new WaitCursor())
            {
                using (new TransactionScope())
                {
                    // The free workers are loaded in one query by id list, then each is marked
                    // deleted.
                    foreach (var worker in ActiveRecordBase<RbdStationWorkers>.FindAll(NHibernate.Criterion.Restrictions.In("Id", free)))
                    {
                        MarkDeleted(worker);
                    }
                }
            }
            // The list is rebuilt so the deleted workers leave the grid.
            BuildList();
        }

        #endregion
    }
}
