/*
 * Backs the station card. The constructor wires view events to handlers. Load fills the lookup
 * lists before the base load runs, GetData supplies the grid rows, and PopulateInfo fills the tabs
 * for the row chosen in the grid. The region and municipality kept by SetNumbers steer the list
 * query, the processing-center lookup and the defaults of a new station. Saves and inserts write
 * the station, its auditoriums and their places inside one transaction scope. Deletes only set a
 * DeleteType mark. Locker results gate editing, deleting and saving, and handlers that change data
 * call BuildList afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using RBD.Client.Common.Entity;
using RBD.Client.Common.Entity.StationEntities;
using RBD.Client.Domain;
using RBD.Client.Domain.Dictionaries;
using RBD.Client.Domain.Stations.StationsQueries;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.MVP.RerocordCreators;
using RBD.Client.Forms.Controls.Planning.WorkersAppointmentControls;
using RBD.Client.MVP;
using RBD.Client.Services;
using RBD.Common.Enums;
using RBD.Common.EventArgs;
using RBD.Common.Extensions;
using RBD.Common.Interfaces;

namespace RBD.Client.Forms.Controls.MVP
{
    /// <summary>
    /// Карточка ППЭ: список ППЭ региона (или МСУ), параметры выбранного ППЭ, его аудитории с
    /// местами и участники; добавление, правка, удаление (пометкой) и групповое удаление, как у
    /// карточки МСУ, с проверкой блокировок ППЭ.
    /// </summary>
    public class PPECardPresenter : PresenterSbor<IPPECard, UserControlBase, StationsEntity>, IRegionDependesPresenter
    {
        /// <summary>
        /// Region of the current tree node. Load uses it for the processing-center list and falls
        /// back to Key.RegionCode when it is null.
        /// </summary>
        private int? regionNumber;
        /// <summary>
        /// Municipality node id, or null at region level. GetData passes it to the list query, and
        /// PopulateNew uses it to preset the government of a new station.
        /// </summary>
        private Guid? moyoNumber;
        /// <summary>
        /// Set only when an address is picked through the school, and cleared on every
        /// PopulateStation. FillFromView replaces station.Address only after such a pick; otherwise
        /// only the typed address text is copied.
        /// </summary>
        private Guid? chosenAddressId;
        /// <summary>
        /// Read by GetData on every rebuild, so the value must be set before BuildList is called.
        /// </summary>
        private bool showBlockedByDate;

        /// <summary>
        /// The handlers read the fields when their events fire rather than capturing values here,
        /// so SetNumbers may run after this constructor.
        /// </summary>
        public PPECardPresenter(Type form) : base(form)
        {
            View.ShowLocks += View_ShowLocks;
            // Argument is a station id. A failed Find passes null, and PopulateAuditoriums then
            // shows an empty auditorium list.
            View.OnRefreshAuditoriums += (s, e) => PopulateAuditoriums(RbdStations.Find(e.Argument));
            View.OnSchoolAddressChoose += View_OnSchoolAddressChoose;
            View.OnDeleteGroup += View_OnDeleteGroup;
            // Поиск ППЭ: список ППЭ не постраничный, ищут строкой автофильтра его таблицы;
            // сброс фильтра снимает условия и прячет строку.
            View.OnShowFilter += (s, e) => ShowFilterRow(true);
            View.ClearFilter += (s, e) => ShowFilterRow(false);
            // Работники ППЭ и работники на экзаменах, как в назначении работников (WorkersAppointmentExamPresenter).
            View.OnUnappointWorkers += View_OnUnappointWorkers;
            // The shared logic receives the current exam-worker list, and the list it returns
            // replaces the one in the view.
            View.OnUnappointWorkersOnExamCommon += e => View.StationWorkersOnExam =
                WorkersAppointmentLogic.Instance.UnappointWorkersOnExamCommon(CurrentView, e, View.StationWorkersOnExam);
            // «Добавить на основе ОО»: новый ППЭ, который карточка затем заполняет из выбранной ОО.
            View.OnAddStationOu += (s, e) => AddNewRecord();
            // Looks for stations blocked by date whose lock was lifted, returns them to work and
            // reports them.
            View.OnCheckUnblockedStations += (s, e) => CheckUnblockedStations();
            // Receives station ids and the chosen dates from the view.
            View.OnCancelExport += View_OnCancelExport;
            // «Показать заблокированные по срокам»: список перечитывается с ними или без них.
            View.OnShowBlockedByDate += show =>
            {
                // The field is set before BuildList, so the rebuilt list already honours the new
                // choice.
                showBlockedByDate = show;
                BuildList();
            };
        }

        /// <summary>
        /// Как у карточки МСУ: без региона карточка не строится.
        /// </summary>
        public PPECardPresenter(Type form, int? regionNumber, Guid? moyoNumber) : this(form)
        {
            // Only the region is required; a null municipality means a region-level node.
            if (!regionNumber.HasValue)
                throw new Exception("Регион не определен");
            // Stores both numbers and pushes them to the view; unlike ReInitialize, BuildList is
            // not called here.
            SetNumbers(regionNumber, moyoNumber);
        }

        /// <summary>
        /// Переход к другому узлу дерева: тот же вид, другой регион или МСУ.
        /// </summary>
        public void ReInitialize(int? regionNumber, Guid? moyoNumber)
        {
            // Numbers go first because GetData reads moyoNumber while BuildList runs.
            SetNumbers(regionNumber, moyoNumber);
            BuildList();
        }

        /// <summary>
        /// Keeps the fields and the view's copies in step; every caller goes through here.
        /// </summary>
        private void SetNumbers(int? region, Guid? moyo)
        {
            regionNumber = region;
            moyoNumber = moyo;
            View.RegionNumber = region;
            View.MOYONumber = moyo;
        }

        protected override void Load()
        {
            View.SetupRegionAttributes(Key);
            // Processing centers come from the node's region, or from the key's region code when
            // no region is set.
            View.PCentersList = RbdPCenters.FindNameEntityAll(regionNumber ?? Key.RegionCode);
            // Time zones are wrapped as Id/Name pairs, because the view list takes
            // INameEntity<int>.
            View.TimeZoneList = RbdcTimeZones.FindAll()
                .Select(x => (INameEntity<int>)new NameEntity<int>(x.Id, x.Name))
                .ToList();
            View.WavesList = DatWaves.FindNameEntityAll();
            // The lookup lists are assigned before base.Load, so they are already in place when it
            // runs.
            base.Load();
        }

        /// <summary>
        /// ППЭ региона (или МСУ) не удалённые, при включённом переключателе — и заблокированные по
        /// срокам внесения, с состоянием их блокировки (rbd_Locks).
        /// </summary>
        protected override IEnumerable<StationsEntity> GetData()
        {
            // The second query argument is passed as null, and only the municipality filters the
            // list.
            return new StationGridEntitiesQuery(moyoNumber, null) { ShowBlockedByDate = showBlockedByDate }.Execute();
        }

        protected override StationsEntity SelectedRow
        {
            // The grid's current row; the base class uses it for the new/edit checks and for
            // locks.
            get { return View.SelectedRow; }
        }

        protected override StationsEntity CreateNewRow()
        {
            // A row with Guid.Empty as its Id, or one marked IsNull, is shown through PopulateNew.
            return new StationsEntity();
        }

        #region Показ

        /// <summary>
        /// Параметры, адрес, аудитории, участники и аудитория штаба показывают одну запись ППЭ и
        /// загружаются вместе; работники ППЭ и работники на экзаменах — каждые на своей вкладке.
        /// </summary>
        protected override void PopulateInfo(ITabPageController pageController)
        {
            // These five tabs all show one station record, so any one of them needing a load
            // reloads the whole station.
            var stationPages = new[] { PPECardTabPages.Params, PPECardTabPages.Address, PPECardTabPages.Auditoriums,
                PPECardTabPages.StationParticipant, PPECardTabPages.StaffAuditory };
            // Count, не Any: спрошена каждая вкладка, и при загрузке всех каждая отмечена загруженной
            // (смена вкладки при правке не затирает набранное).
            if (stationPages.Count(x => pageController.IsNeedLoadPage((int)x)) > 0)
                PopulateStation();
            // Workers are reread by station id only when their own tab asks for it.
            if (pageController.IsNeedLoadPage((int)PPECardTabPages.WorkerAppointments))
                View.StationWorkers = RbdStationWorkers.FindEntityOnStation(SelectedRow.Id);
            // Exam appointments depend on the exam picked in the view and load only for their tab.
            if (pageController.IsNeedLoadPage((int)PPECardTabPages.ExamAppointments))
                PopulateExamAppointments();
        }

        private void PopulateStation()
        {
            // Cleared first, so an address pick made on another station never carries over to this
            // one.
            chosenAddressId = null;
            // New rows skip the database lookup. A station that is no longer found also falls back
            // to the empty form.
            var station = SelectedRow.IsNull || SelectedRow.Id == Guid.Empty ? null : RbdStations.Find(SelectedRow.Id);
            if (station == null)
            {
                PopulateNew();
                return;
            }
            View.StationId = station.Id;
            View.StationCode = station.StationCode;
            View.StationName = station.StationName;
            View.SelectedGovernment = station.Government.Id;
            // Display text is "code-name"; for example, government code 12 named North gives
            // "12-North". The area and school texts below follow the same pattern.
            View.GovernmentName = new NameEntity<Guid>(station.Government.Id,
                string.Format("{0}-{1}", station.Government.GovernmentCode, station.Government.GovernmentName));
            View.SelectedArea = station.Area.Id;
            View.AreaName = new NameEntity<Guid>(station.Area.Id, string.Format("{0}-{1}", station.Area.AreaCode, station.Area.AreaName));
            // School, processing center and time zone are optional and map to null when unset.
            View.SelectedSchool = station.School == null ? (Guid?)null : station.School.Id;
            View.SchoolName = station.School == null ? null
                : new NameEntity<Guid>(station.School.Id, string.Format("{0}-{1}", station.School.SchoolCode, station.School.SchoolName));
            View.SelectedPCenter = station.PCenter == null ? (Guid?)null : station.PCenter.Id;
            View.SelectedTimeZone = station.TimeZone == null ? (int?)null : station.TimeZone.Id;
            View.StationAddress = station.StationAddress;
            View.Phones = station.Phones;
            View.Mails = station.Mails;
            View.IsTOM = station.IsTOM;
            View.VideoControl = station.VideoControl;
            View.IsNCP = station.IsNCP;
            View.IsHomePPE = station.IsHomePPE;
            View.IsFarawayPPE = station.IsFarawayPPE;
            View.IsBackingPPe = station.IsBackingPPE;
            View.IsJailPpe = station.IsJailPpe;
            View.IsHospitalPpe = station.IsHospitalPpe;
            View.CanPrintEvvetia = station.CanPrintEvvetia;
            View.CanScan = station.CanScanInPPE;
            View.CanUseEge = station.CanUseEge;
            View.CanUseGve = station.CanUseGve;
            View.CanUseNationalLanguageAndLiterature = station.CanUseNationalLanguageAndLiterature;
            // The two check boxes come from counts: any count above zero shows as checked.
            View.IsStandardVerbal = station.StandardVerbalCount > 0;
            View.IsLab = station.LabCount > 0;
            // The staff auditorium code is read from RbdStations itself, not from this station.
            View.StaffAuditoryCode = RbdStations.StaffAuditoryCode;
            View.StaffAuditoryName = station.StaffAuditoryName;
            View.IsOfflineStaffAuditory = station.IsOfflineStaffAuditory;
            // Two separate lock checks: one for the code alone and one for any change to the
            // station.
            View.LockCode = Locker.IsStationCodeLockedToChange(station.Id).AsBool();
            View.LockedToChange = Locker.IsStationLockedToChange(station.Id).AsBool();
            // Fills the auditorium list and recalculates its totals before the volume fields are
            // shown.
            PopulateAuditoriums(station);
            View.Volume = station.sVolume;
            View.AuditoriumsCountNeeded = station.AuditoriumsCountNeeded;
            View.StationParticipants = RbdStations.FindStationParticipant(station.Id);
        }

        /// <summary>
        /// Работники ППЭ, назначенные на выбранный экзамен; дата заблокирована — назначать нельзя.
        /// </summary>
        private void PopulateExamAppointments()
        {
            // With no exam chosen the list is emptied and LockExamDate is left unchanged.
            var exam = View.ExamSelected;
            View.StationWorkersOnExam = exam == null ? new List<PPEWorkerEntity>()
                : RbdStationWorkers.FindEntityOnStationAppointedOnExam(exam, SelectedRow.Id).ToList();
            // Appointing is locked when the exam date is locked globally or this station's exam is
            // locked.
            if (exam != null)
                View.LockExamDate = Locker.IsDateLocked(exam.ExamDate) || Locker.IsStationExamLocked(SelectedRow.Id, exam.ExamGlobalID, exam.ExamDate).AsBool();
        }

        private void View_OnUnappointWorkers(StationsEntity station)
        {
            // Unappoints the workers selected in the view, then rereads the station's list so it
            // shows the result.
            WorkersAppointmentLogic.Instance.UnappointWorkers(CurrentView, station.Id, View.SelectedStationWorkers);
            View.StationWorkers = RbdStationWorkers.FindEntityOnStation(station.Id);
        }

        /// <summary>
        /// Новый ППЭ: МСУ узла дерева, пустые поля и аудитории.
        /// </summary>
        private void PopulateNew()
        {
            // Guid.Empty marks the form as a new station; the code starts at 0, which Validate
            // rejects.
            View.StationId = Guid.Empty;
            View.StationCode = 0;
            View.StationName = string.Empty;
            View.StationAddress = string.Empty;
            View.Phones = string.Empty;
            View.Mails = string.Empty;
            View.SelectedSchool = null;
            View.SelectedPCenter = null;
            View.SelectedTimeZone = null;
            // The government is preset only at a municipality node, and only if that government is
            // found.
            if (moyoNumber.HasValue)
            {
                var government = RbdGovernments.Find(moyoNumber.Value);
                if (government != null)
                {
                    View.SelectedGovernment = government.Id;
                    View.GovernmentName = new NameEntity<Guid>(government.Id,
                        string.Format("{0}-{1}", government.GovernmentCode, government.GovernmentName));
                }
            }
            View.LockCode = false;
            View.LockedToChange = false;
            // An empty list is assigned first and the totals are then recalculated from it.
            View.AuditoriumsList = new List<AuditoryEntity>();
            View.RecalcAuditoriumsData();
            // An empty array, so the participants tab shows no rows.
            View.StationParticipants = new StationParticipantEntity[0];
        }

        private void PopulateAuditoriums(RbdStations station)
        {
            // Only auditoriums not marked deleted are shown, ordered by code and converted by
            // ToEntity. A null station gives an empty list.
            View.AuditoriumsList = station == null
                ? new List<AuditoryEntity>()
                : RbdAuditoriums.FindAllByProperty("Station", station).Where(x => x.DeleteType == DeleteType.None)
                    .OrderBy(x => x.AuditoriumCode).Select(ToEntity).ToList();
            View.RecalcAuditoriumsData();
            // Counts the auditoriums whose LimitPotencial is Special, taken from the freshly built
            // list.
            View.LimitPotencialAuditoriumsCountNeeded = View.AuditoriumsList.Count(x => x.LimitPotencial == LimitPotencial.Special);
        }

        /// <summary>
        /// Copies one stored auditorium and all of its places into view entities that keep the
        /// database ids. SaveAuditoriums and SavePlaces later match the entities back by those ids.
        /// </summary>
        internal static AuditoryEntity ToEntity(RbdAuditoriums auditorium)
        {
            var entity = new AuditoryEntity
                             {
                                 AuditoriumID = auditorium.Id,
                                 Station = auditorium.Station.Id,
                                 AuditoriumCode = auditorium.AuditoriumCode,
                                 AuditoriumName = auditorium.AuditoriumName,
                                 RowsCount = auditorium.RowsCount,
                                 ColsCount = auditorium.ColsCount,
                                 OrganizerOrder = auditorium.OrganizerOrder,
                                 VideoControl = auditorium.VideoControl,
                                 IsLab = auditorium.IsLab,
                                 ExamForm = auditorium.ExamForm,
                                 LimitPotencial = auditorium.LimitPotencial
                             };
            // Every stored place is copied, with no filtering by type or state.
            foreach (var place in auditorium.Places)
            {
                entity.Places.Add(new AuditoryPlacesEntity
                                      {
                                          PlacesID = place.Id,
                                          Auditorium = auditorium.Id,
                                          Row = place.Row,
                                          Col = place.Col,
                                          IsBad = place.IsBad,
                                          PlaceType = place.PlaceType
                                      });
            }
            return entity;
        }

        private void View_OnSchoolAddressChoose(object sender, CustomEventArgs<Guid> e)
        {
            // An unknown id leaves both the address text and chosenAddressId unchanged.
            var address = RbdAddress.TryFind(e.Argument);
            if (address == null) return;
            chosenAddressId = address.Id;
            View.StationAddress = address.FullAddress;
        }

        #endregion

        #region Блокировки

        /// <summary>
        /// Как у участников: ППЭ, заблокированные по срокам внесения, блокировку которых сняли
        /// (rbd_Locks), снова в работе; о найденных сообщается.
        /// </summary>
        private void CheckUnblockedStations()
        {
            // Selects stations marked BlockedByDate that have a lock row for the station object
            // type with status Unlocked.
            const string sql = @"SELECT s.StationID
                        FROM rbd_Locks lk
                        JOIN rbd_Stations s ON lk.ObjectId = s.StationID
                        WHERE s.DeleteType = :deleteTypeBlocked
                            AND lk.ObjectTypeCode = :objectType
                            AND lk.LockStatusCode = :lockStatusUnbloked";
            var query = new SimpleQuery<Guid>(typeof(RbdStations), QueryLanguage.Sql, sql);
            query.SetParameter("deleteTypeBlocked", DeleteType.BlockedByDate);
            query.SetParameter("objectType", ObjectTypeCode.Station);
            query.SetParameter("lockStatusUnbloked", LockStatusType.Unlocked);
            // Distinct, because one station can have several matching lock rows and the query
            // would repeat its id.
            var stations = RbdStations.FindAllByIds(query.Execute().Distinct().ToArray());
            if (stations.Length == 0)
            {
                View.ShowInfoMessage("Новых разблокированных ППЭ не найдено.");
                return;
            }
            // The list of stations, each shown as "code - name", appears before they are changed.
            CurrentView.ShowScrollMessage("Принято решение о снятии блокировки с ППЭ, заблокированных ранее по срокам:",
                stations.Select(x => string.Format("{0} - {1}", x.StationCode, x.StationName)), "Внимание");
            // All matched stations are unmarked in one scope.
            using (new TransactionScope())
            {
                foreach (var station in stations)
                {
                    // DeleteType.None puts the station back among the undeleted stations that
                    // GetData lists.
                    station.DeleteType = DeleteType.None;
                    station.SaveAndFlush();
                }
            }
            BuildList();
        }

        /// <summary>
        /// «Отменить блокировку»: выгрузка в ППЭ на выбранные даты снимается, как в окне экспорта
        /// (RbdStationsExams.BreakLock). Без дат (окно дат закрыто) ничего не снимается: BreakLock
        /// без дат сняла бы все даты.
        /// </summary>
        private void View_OnCancelExport(Guid[] stations, HashSet<DateTime> dates)
        {
            // Returns at once when no dates came back, so no lock is broken.
            if (dates == null || dates.Count == 0) return;
            // Dates are turned into exam date strings before being passed to BreakLock.
            var examDates = dates.Select(x => x.ToExamDateString()).ToArray();
            foreach (var id in stations)
                RbdStationsExams.BreakLock(id, examDates);
            // Locker is cleared before BuildList, so the rebuilt list and later lock checks start
            // from a cleared Locker.
            Locker.Clear();
            BuildList();
        }

        #endregion

        #region Сохранение

        /// <summary>
        /// Collects every problem into one message, so the user sees all of them in a single
        /// warning.
        /// </summary>
        protected override bool Validate()
        {
            var sb = new StringBuilder();
            // The uniqueness check runs only for a positive code. In new mode Guid.Empty excludes
            // no row; in edit mode the station's own id is excluded, so keeping the same code
            // passes.
            if (View.StationCode <= 0)
                sb.Append("Код ППЭ должен быть больше нуля\n");
            else if (RbdStations.Exists(IsNewMode ? Guid.Empty : SelectedRow.Id, View.StationCode))
                sb.Append("ППЭ с таким кодом уже существует\n");
            if (string.IsNullOrEmpty(View.StationName))
                sb.Append("Наименование ППЭ не заполнено\n");
            if (View.SelectedGovernment == Guid.Empty)
                sb.Append("МСУ не выбрано\n");
            if (View.SelectedArea == Guid.Empty)
                sb.Append("АТЕ не выбрано\n");
            if (string.IsNullOrEmpty(View.StationAddress))
                sb.Append("Адрес ППЭ не заполнен\n");
            if (!DataValidators.IsPhonesString(View.Phones))
                sb.Append("Поле Телефоны заполнено неверно\n");
            // An empty mail field and a malformed one get different messages.
            if (string.IsNullOrEmpty(View.Mails))
                sb.Append("Поле электронная почта не заполнено\n");
            else if (!DataValidators.IsEmailsString(View.Mails))
                sb.Append("Поле электронная почта заполнено неверно\n");
            // Returns true only when no message was added.
            if (sb.Length == 0) return true;
            View.ShowWarningMessage(sb.ToString());
            return false;
        }

        /// <summary>
        /// References are reloaded by the ids chosen in the view; optional ones become null when
        /// nothing is chosen.
        /// </summary>
        private void FillFromView(RbdStations station)
        {
            station.StationCode = View.StationCode;
            station.StationName = View.StationName;
            station.Government = RbdGovernments.Find(View.SelectedGovernment);
            station.Area = RbdAreas.Find(View.SelectedArea);
            station.School = View.SelectedSchool.HasValue ? RbdSchools.Find(View.SelectedSchool.Value) : null;
            station.PCenter = View.SelectedPCenter.HasValue ? RbdPCenters.Find(View.SelectedPCenter.Value) : null;
            station.TimeZone = View.SelectedTimeZone.HasValue ? RbdcTimeZones.Find(View.SelectedTimeZone.Value) : null;
            station.StationAddress = View.StationAddress;
            // Only an address picked through the school replaces the stored address reference.
            if (chosenAddressId.HasValue)
                station.Address = RbdAddress.Find(chosenAddressId.Value);
            station.Phones = View.Phones;
            station.Mails = View.Mails;
            station.sVolume = View.Volume;
            station.AuditoriumsCountNeeded = View.AuditoriumsCountNeeded;
            station.IsTOM = View.IsTOM;
            station.VideoControl = View.VideoControl;
            station.IsNCP = View.IsNCP;
            station.IsHomePPE = View.IsHomePPE;
            station.IsFarawayPPE = View.IsFarawayPPE;
            station.IsBackingPPE = View.IsBackingPPe;
            station.IsJailPpe = View.IsJailPpe;
            station.IsHospitalPpe = View.IsHospitalPpe;
            station.CanPrintEvvetia = View.CanPrintEvvetia;
            station.CanScanInPPE = View.CanScan;
            station.CanUseEge = View.CanUseEge;
            station.CanUseGve = View.CanUseGve;
            station.CanUseNationalLanguageAndLiterature = View.CanUseNationalLanguageAndLiterature;
            station.StaffAuditoryName = View.StaffAuditoryName;
            station.IsOfflineStaffAuditory = View.IsOfflineStaffAuditory;
        }

        protected override bool SaveRecord()
        {
            // Как у карточки МСУ: блокировка проверяется еще раз при сохранении.
            var lockType = Locker.IsStationLockedToChange(SelectedRow.Id);
            // Locker is asked again at save time; a locked station is not written.
            if (lockType.AsBool())
            {
                View.ShowWarningMessage("Изменение невозможно!\n" + lockType.GetDescription(), "Наличие блокировок");
                return false;
            }
            // The old code is read before FillFromView, so a changed code can be detected after
            // the save.
            var station = RbdStations.Find(SelectedRow.Id);
            var oldCode = station.StationCode;
            // The station and its auditoriums are written in one scope.
            using (new TransactionScope())
            {
                FillFromView(station);
                station.SaveAndFlush();
                SaveAuditoriums(station);
            }
            if (oldCode != station.StationCode)
            {
                // The main tree is asked to update only when the station code changed.
                ServicesPresenter.MessagesService.CallMainTreeUpdate(station);
            }
            // The grid row is replaced with an entity rebuilt from the saved station.
            View.UpdateRowGrid(StationsEntity.Create(station));
            return true;
        }

        protected override bool InsertRecord(StationsEntity record)
        {
            // Как у карточки работников РЦОИ: удаленный ППЭ с тем же кодом предлагается
            // восстановить вместо создания нового.
            var station = new StationCreator().Create(View);
            // StationCreator hands back a station with an empty id when it is new; a restored
            // station keeps its id.
            var isNew = station.Id == Guid.Empty;
            // A new station takes the id of the grid record when it has one, otherwise a fresh
            // Guid.
            if (isNew) station.Id = record.Id == Guid.Empty ? Guid.NewGuid() : record.Id;
            using (new TransactionScope())
            {
                FillFromView(station);
                // IsActive is set on both paths, the created station and the restored one.
                station.IsActive = true;
                // Create for new rows and Save for restored rows, so each path issues the matching
                // database operation.
                if (isNew) station.CreateAndFlush();
                else station.SaveAndFlush();
                SaveAuditoriums(station);
            }
            View.UpdateRowGrid(StationsEntity.Create(station));
            return true;
        }

        /// <summary>
        /// Аудитории карточки в базу: новые создаются, измененные обновляются, убранные с карточки
        /// помечаются удаленными (DeleteType.Auditorium); места аудитории — так же, кроме мест,
        /// уже занятых рассадкой.
        /// </summary>
        private void SaveAuditoriums(RbdStations station)
        {
            // Stored auditoriums not marked deleted are keyed by id. For example, with A and B
            // stored and the card holding an edited A plus a new C, A is updated and removed from
            // the dictionary, C is created, and B is left over and marked deleted.
            var list = View.AuditoriumsList;
            var stored = RbdAuditoriums.FindAllByProperty("Station", station)
                .Where(x => x.DeleteType == DeleteType.None)
                .ToDictionary(x => x.Id);
            foreach (var entity in list)
            {
                RbdAuditoriums auditorium;
                // An entity counts as new when it says so or when its id is not among the live
                // stored auditoriums.
                var isNew = entity.IsNew || !stored.TryGetValue(entity.AuditoriumID, out auditorium);
                if (isNew)
                {
                    auditorium = new RbdAuditoriums { Id = Guid.NewGuid(), Station = station };
                }
                else
                {
                    auditorium = stored[entity.AuditoriumID];
                    stored.Remove(entity.AuditoriumID);
                }
                auditorium.AuditoriumCode = entity.AuditoriumCode;
                auditorium.AuditoriumName = entity.AuditoriumName;
                auditorium.RowsCount = entity.RowsCount;
                auditorium.ColsCount = entity.ColsCount;
                auditorium.OrganizerOrder = entity.OrganizerOrder;
                auditorium.VideoControl = entity.VideoControl;
                auditorium.IsLab = entity.IsLab;
                auditorium.ExamForm = entity.ExamForm;
                auditorium.LimitPotencial = entity.LimitPotencial;
                // Reset on every saved auditorium, so one kept on the card is always live.
                auditorium.DeleteType = DeleteType.None;
                if (isNew) auditorium.CreateAndFlush();
                else auditorium.SaveAndFlush();
                // Ids are written back into the view entities, so a second save updates these rows
                // instead of creating them again.
                entity.AuditoriumID = auditorium.Id;
                entity.Station = station.Id;
                SavePlaces(auditorium, entity);
            }
            // What is left in the dictionary was removed from the card.
            foreach (var removed in stored.Values)
            {
                removed.DeleteType = DeleteType.Auditorium;
                removed.SaveAndFlush();
            }
        }

        /// <summary>
        /// Same matching as for auditoriums, but removed places are deleted outright rather than
        /// marked.
        /// </summary>
        private static void SavePlaces(RbdAuditoriums auditorium, AuditoryEntity entity)
        {
            var stored = auditorium.Places.ToDictionary(x => x.Id);
            foreach (var item in entity.Places)
            {
                RbdcPlaces place;
                // An empty id or an id not among the auditorium's places makes a new place.
                var isNew = item.PlacesID == Guid.Empty || !stored.TryGetValue(item.PlacesID, out place);
                if (isNew)
                {
                    place = new RbdcPlaces { Id = Guid.NewGuid(), Auditorium = auditorium };
                }
                else
                {
                    place = stored[item.PlacesID];
                    stored.Remove(item.PlacesID);
                }
                place.Row = item.Row;
                place.Col = item.Col;
                place.IsBad = item.IsBad;
                place.PlaceType = item.PlaceType;
                if (isNew) place.CreateAndFlush();
                else place.SaveAndFlush();
                item.PlacesID = place.Id;
                item.Auditorium = auditorium.Id;
            }
            // Places used in seating are never deleted, even when removed from the card; they stay
            // as stored.
            foreach (var removed in stored.Values.Where(x => !RbdcPlaces.IsPlaceInSeating(x.Id)))
            {
                removed.DeleteAndFlush();
            }
        }

        #endregion

        #region Удаление

        /// <summary>
        /// Editing needs the base permission and no change lock on the station.
        /// </summary>
        protected override bool IsUpdateExceptCodeAllowed
        {
            get { return base.IsUpdateExceptCodeAllowed && !Locker.IsStationLockedToChange(SelectedRow.Id).AsBool(); }
        }

        /// <summary>
        /// Deleting uses the broader station lock check, not the change lock used for editing.
        /// </summary>
        protected override bool IsDeleteAllowed
        {
            get { return base.IsDeleteAllowed && !Locker.IsStationLocked(SelectedRow.Id).AsBool(); }
        }

        protected override bool DeleteRecord()
        {
            // The lock check comes first, so a locked station never reaches the confirmation.
            var lockType = Locker.IsStationLocked(SelectedRow.Id);
            if (lockType.AsBool())
            {
                View.ShowWarningMessage("Удаление невозможно!\n" + lockType.GetDescription(), "Наличие блокировок");
                return false;
            }
            // The user may still cancel after the lock check has passed.
            if (!ConfirmDelete()) return false;
            // TransactionMode.New runs the marking in its own transaction.
            using (new TransactionScope(TransactionMode.New))
            {
                MarkDeleted(RbdStations.Find(SelectedRow.Id));
            }
            // Clearing the session evicts loaded objects, so later reads come from the database.
            ServicesPresenter.SessionFactory.Session.Clear();
            return true;
        }

        /// <summary>
        /// Удаление пометкой, как у МСУ: ППЭ получает DeleteType.RbdStations, его аудитории —
        /// DeleteRestore (их предлагает восстановить StationCreator при восстановлении ППЭ).
        /// </summary>
        private static void MarkDeleted(RbdStations station)
        {
            // The auditoriums are marked first, then the station; no row is removed.
            foreach (var auditorium in station.Auditoriums)
            {
                auditorium.DeleteType = DeleteType.DeleteRestore;
                auditorium.SaveAndFlush();
            }
            station.DeleteType = DeleteType.RbdStations;
            station.SaveAndFlush();
        }

        /// <summary>
        /// Групповое удаление: удаляются отмеченные ППЭ без блокировок, о заблокированных
        /// сообщается.
        /// </summary>
        private void View_OnDeleteGroup(object sender, CustomEventArgs<Guid[]> e)
        {
            // Duplicate ids are dropped, and an empty selection ends the handler with no message.
            var ids = e.Argument.Distinct().ToArray();
            if (ids.Length == 0) return;
            // Each id is checked separately; only the unlocked ones go on to deletion.
            var locked = ids.Where(id => Locker.IsStationLocked(id).AsBool()).ToArray();
            var free = ids.Except(locked).ToArray();
            if (free.Length == 0)
            {
                View.ShowWarningMessage("Все выбранные ППЭ заблокированы, удаление невозможно", "Наличие блокировок");
                return;
            }
            // For example, five selected stations with two locked ask to delete 3 and add a line
            // saying 2 will not be deleted.
            var question = string.Format("Удалить выбранные ППЭ ({0})?", free.Length);
            if (locked.Length > 0)
                question += string.Format("\n{0} ППЭ заблокированы и не будут удалены", locked.Length);
            if (!View.ShowConfirmMessage(question, "Подтверждение удаления")) return;
            using (new WaitCursor())
            {
                using (new TransactionScope(TransactionMode.New))
                {
                    // Free stations are loaded in one call and each is marked inside the same
                    // scope.
                    foreach (var station in RbdStations.FindAllByIds(free))
                    {
                        MarkDeleted(station);
                    }
                }
                ServicesPresenter.SessionFactory.Session.Clear();
            }
            // Called after the wait cursor scope has closed.
            BuildList();
        }

        #endregion
    }
}
