/*
 * Presents the list of ATE records (RbdAreas) of one region and edits a single card of that list.
 * The overridden hooks cover loading, showing, validating, saving, inserting and deleting, with
 * the view's selected row as the record being worked on. Locker checks block edits and deletes of
 * locked records. Deletion first asks the user to confirm, then soft-deletes the area and cascades
 * in one transaction scope to its stations, schools, participants and expert links. After
 * structural changes it clears MainTreeBuilder and sends main-tree notifications through
 * MessagesService.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate.Criterion;
using Castle.ActiveRecord.Queries;
using Castle.ActiveRecord;

using RBD.Client.Common;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Services;

using RBD.Common.Enums;
using RBD.Client.BL;
using RBD.Client.MVP;
using RBD.Client.Services.Lockers;
namespace RBD.Client.Forms.Controls.MVP
{
    using Domain;
    using MVP;

    /// <summary>
    /// Binds the IATECard view and ATECardControl to RbdAreas records of the region held in
    /// RegionNumber.
    /// </summary>
    public class ATECardPresenter : PresenterSbor<IATECard, ATECardControl, RbdAreas>, RBD.Common.Interfaces.IRegionDependesPresenter
    {
        #region Конструкторы

        /// <summary>
        /// RegionNumber stays null with this constructor, so it must be assigned through its setter
        /// before GetData or InsertRecord, since both read RegionNumber.Value.
        /// </summary>
        public ATECardPresenter(Type form)
            : base(form)
        {
        }
        /// <summary>
        /// Конструктор создает представление карточки АТЕ, и дает указание в КАКОМ регионе работать (интересующий код региона).
        /// </summary>
        /// <param name="form">Тип создаваемого представления</param>
        /// <param name="regionNumber">Задаем номер интересующего региона</param>
        public ATECardPresenter(Type form, int? regionNumber)
            : this(form)
        {
            // A null region is rejected here so that later reads of RegionNumber.Value have a
            // number to use.
            if (regionNumber == null)
                throw new Exception("Регион не определен");

            RegionNumber = regionNumber.Value;
        }

        #endregion

        #region Операции с записью АТЕ

        /// <summary>
        /// Отображение подробных данных выбранного АТЕ в представлении
        /// </summary>
        /// <param name="pageController">представление</param>
        protected override void PopulateInfo(ITabPageController pageController)
        {
            // Only these five fields reach the card; LawAddress is not shown or edited.
            View.AreaName = SelectedRow.AreaName;
            View.Code = SelectedRow.AreaCode;
            View.Mails = SelectedRow.Mails;
            View.Phones = SelectedRow.Phones;
            View.ChargeFIO = SelectedRow.ChargeFIO;
        }

        /// <summary>
        /// Проверяет на заблокированность АТЕ для редактирования данных
        /// </summary>
        protected override bool IsUpdateAllowed
        {
            // Editing is allowed only when the base check passes and Locker reports no change lock
            // for the selected record's Id; AsBool turns the returned LockType into a flag.
            get { return base.IsUpdateAllowed && !Locker.IsAreaLockedToChange(SelectedRow.Id).AsBool(); }
        }

        /// <summary>
        /// Проверяет на заблокированность АТЕ для удаления данных
        /// </summary>
        protected override bool IsDeleteAllowed
        {
            // Same rule as IsUpdateAllowed, but with the delete lock.
            get { return base.IsDeleteAllowed && !Locker.IsAreaLockedToDelete(SelectedRow.Id).AsBool(); }
        }

        /// <summary>
        /// Регион для которого задается выдача АТЕ
        /// </summary>
        public int? RegionNumber
        {
            // The private getter means outside code can assign the region but cannot read it back.
            private get;
            set;
        }

        /// <summary>
        /// Загружает список записей раздела в базе
        /// </summary>
        /// <returns>Список записей</returns>
        protected override IEnumerable<RbdAreas> GetData()
        {
            // Loads every area of the configured region; this throws if RegionNumber was never
            // set.
            return RbdAreas.FindAll(RegionNumber.Value).ToSerialize();
        }
        /// <summary>
        /// Удаление записи АТЕ
        /// </summary>
        private bool Delete()
        {
            // The lock is looked up only when a row is selected; otherwise it counts as NotLocked
            // and the deletion goes ahead.
            var lockType = IsRowSelected ? Locker.IsAreaLockedToDelete(View.SelectedRow.Id) : LockType.NotLocked;
            if (IsRowSelected && lockType.AsBool())
            {
                View.ShowWarningMessage("Изменение невозможно!\n" +
                                        "АТЕ заблокировано к удалению: " + lockType.GetDescription());
                return false;
            }
            // All writes below, including the raw SQL update and the station-exam deletions, run
            // inside one ActiveRecord transaction scope.
            using (var transaction = new TransactionScope())
            {
                // The area is soft-deleted by setting IsDeleted, not removed from the table.
                SelectedRow.IsDeleted = true;
                SelectedRow.SaveAndFlush();

                //удаляем из обработки пункты проведения экзамена
                var stations = RbdStations.FindByATERelation(View.SelectedRow.Id);
                foreach (var st in stations)
                {
                    // Only stations that are not yet deleted get SystemDelete, so stations that
                    // already carry another DeleteType keep it.
                    if (st.DeleteType == DeleteType.None)
                    {
                        st.DeleteType = DeleteType.SystemDelete;
                        st.SaveAndFlush();
                    }
                }

                //Удаляем все ОО этого АТЕ
                var schools = RbdSchools.FindByArea(View.SelectedRow);
                // Collects the distinct government Ids of the affected schools, so each government
                // is refreshed and announced once after the loop. For example, five schools under
                // two governments give two updates.
                var governments = new HashSet<Guid>();
                foreach (var sch in schools)
                {
                    // Schools that are already deleted are skipped entirely, so their workers,
                    // experts and participants are left untouched.
                    if (sch.DeleteType == DeleteType.None)
                    {
                        // Every station worker linked to this school loses the link before the
                        // school is marked deleted.
                        var workers = RbdStationWorkers.FindBySchoolRelation(sch.Id);
                        if (workers != null)
                            workers.ToList().ForEach(x => x.School = null);

                        sch.DeleteType = DeleteType.SystemDelete;
                        sch.SaveAndFlush();

                        //Отвязка экспертов к удаляемой ОО
                        var dccSchools = DetachedCriteria.For<RbdExperts>()
                            .CreateCriteria("School")
                            .Add(Restrictions.Eq(Projections.Id(), sch.Id));
                        var experts = RbdExperts.FindAll(dccSchools);
                        foreach (var expert in experts)
                        {
                            expert.School = null;
                            expert.SaveAndFlush();
                        }

                        if (!governments.Contains(sch.Government.Id))
                        {
                            governments.Add(sch.Government.Id);
                        }

                        // Despite its name, this text runs as native SQL (QueryLanguage.Sql). It
                        // marks, in one statement, every participant joined to this school through
                        // rbd_SchoolParticipant with SystemDelete.
                        const string hql = @"UPDATE rbd_Participants
									SET DeleteType = :del
									WHERE ParticipantID IN
									(
										SELECT sp.ParticipantID
										  FROM rbd_Schools s 
										  JOIN rbd_SchoolParticipant sp ON s.SchoolID = sp.SchoolID
										  WHERE s.SchoolID = :SchoolID
									)";

                        var sq = new SimpleQuery<object>(typeof(RbdParticipants), QueryLanguage.Sql, hql);
                        sq.SetParameter("SchoolID", sch.Id);
                        sq.SetParameter("del", DeleteType.SystemDelete);
                        sq.Execute();

                        // Removes the school's node from the main tree.
                        MessagesService.CallMainTreeDelete(sch);
                    }
                }

                foreach (var id in governments)
                {
                    // Find and Refresh reload each government from the database, so the tree
                    // update shows its state after its schools were marked.
                    var government = RbdGovernments.Find(id);
                    government.Refresh();

                    MessagesService.CallMainTreeUpdate(government);
                }

                // The cached tree is cleared before the area's own deletion is announced.
                MainTreeBuilder.Clear();
                MessagesService.CallMainTreeDelete(View.SelectedRow);

                //Удаляем все станции без экзаменов и ру в этом АТЕ
                var sqSe = new SimpleQuery<RbdStationsExams>(typeof(RbdStationsExams),
                                                            @"select se from RbdStationsExams se
                                        left join se.ParticipantsExamsOnStation pes
                                        left join se.RbdStationWorkersOnExam  w
                                        where se.IsAutoAppoint = 1 and pes.Id is null and w.Id is null");
                var stationsExams = sqSe.Execute();

                // Each matching station-exam record is deleted one by one.
                stationsExams.Do(x => x.Delete());
            }
            // The only false result comes from the lock check above; a failure inside the scope
            // surfaces as an exception.
            return true;
        }
        /// <summary>
        /// Проверяет может ли быть удалено АТЕ
        /// </summary>
        /// <returns></returns>
        private bool CanBeDeleted()
        {
            // Количество занятых для экзаменов ППЭ
            int busyStationsCount = RbdStationsExams.CountByArea(View.SelectedRow.Id);
            // Any station of this area used on an exam blocks deletion outright, before the user
            // is asked anything.
            if (busyStationsCount > 0)
            {
                string strMessage = string.Format("{0} ППЭ данного АТЕ используются на экзаменах. " +
                    "Удаление невозможно", busyStationsCount);
                View.ShowWarningMessage(strMessage);
                return false;
            }

            // Запрос подтверждения
            if (!View.ShowConfirmMessage("Вы уверены, что хотите удалить АТЕ?", "Подтверждение удаления"))
            {
                return false;
            }

            // Дополнительный запрос для подтверждения, если требуется удалить подчиненные записи
            string subordinateMessage = string.Empty;

            // Количество подчиненных ОО
            long schoolCount = RbdAreas.SchoolCount(View.SelectedRow);
            if (schoolCount > 0)
            {
                subordinateMessage += string.Format("Будет удалено {0} подчиненных ОО\n", schoolCount);
            }

            // Количество подчиненных участников
            int participantCount = RbdParticipants.CountByArea(View.SelectedRow.Id);
            if (participantCount > 0)
            {
                subordinateMessage += string.Format("Будет удалено {0} участников\n\n", participantCount);
            }

            // Количество подчиненных ППЭ
            int stationCount = RbdStations.CountByArea(View.SelectedRow.Id);
            if (stationCount > 0)
            {
                subordinateMessage += string.Format("Будет удалено {0} подчиненных ППЭ\n", stationCount);
            }

            // Количество работников ППЭ, приписанных к данной АТЕ
            int stationWorkerCount = RbdStationWorkers.CountByArea(View.SelectedRow.Id);
            if (stationWorkerCount > 0)
            {
                subordinateMessage += string.Format("{0} работников ППЭ будут отвязаны от АТЕ\n", stationWorkerCount);
            }

            // Количество экспертов, приписанных к АТЕ
            int expertCount = RbdExperts.CountByArea(View.SelectedRow.Id);
            if (expertCount > 0)
            {
                subordinateMessage += string.Format("{0} экспертов будут отвязаны от АТЕ\n", expertCount);
            }

            // The second confirmation appears only when at least one count was positive.
            if (subordinateMessage.Length > 0)
            {
                if (!View.ShowConfirmMessage("Внимание!\n\n" + subordinateMessage + "\nПродолжить?", "Подтверждение удаления"))
                {
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Проверяет введенные данные
        /// </summary>
        /// <returns>Истина если данные прошли проверку</returns>
        protected override bool Validate()
        {
            // Errors are collected rather than returned at the first failure, so the user sees
            // every problem in one warning.
            var ml = new MessageList();

            if (string.IsNullOrEmpty(View.AreaName))
                ml.Add("Название АТЕ не заполнено");
            else
                if (View.AreaName.Contains("#") || !View.AreaName.IsAllCharsGt32())
                ml.Add("Поле наименовние заполнено неверно");
            if (View.Code <= 0)
                ml.Add("Код АТЕ должен быть числом больше нуля");

            // Uniqueness of the code is checked only when it differs from the stored code, so an
            // unchanged record does not clash with itself. The lookup uses
            // ServicesPresenter.Key.RegionCode, not RegionNumber.
            if (View.SelectedRow.AreaCode != View.Code &&
                RbdAreas.Exists(View.Code, ServicesPresenter.Key.RegionCode))
                ml.Add("АТЕ с таким кодом уже существует");

            // Names are compared case-insensitively. When the stored name is null, as for a new
            // record, the name is always checked for duplicates.
            if ((View.SelectedRow.AreaName == null || View.SelectedRow.AreaName.ToLower() != View.AreaName.ToLower()) &&
                RbdAreas.Exists(View.AreaName, ServicesPresenter.Key.RegionCode))
                ml.Add("АТЕ с таким наименованием уже существует");

            // Names of the person in charge, phones and e-mails are checked by shared helper
            // validators.
            if (!View.ChargeFIO.IsCyrillic())
                ml.Add("ФИО может содержать только символы кириллицы, пробел, дефис");
            if (!DataValidators.IsPhonesString(View.Phones))
                ml.Add("Поле Телефоны заполнено неверно");
            if (!DataValidators.IsEmailsString(View.Mails))
                ml.Add("Поле электронная почта заполнено неверно");

            if (ml.HasMessages)
            {
                View.ShowWarningMessage(ml.ToString());
                return false;
            }

            return true;
        }
        /// <summary>
        /// Сохраняет запись в базу
        /// </summary>
        protected override bool SaveRecord()
        {
            // The change lock is checked again at save time, because it may have been set after
            // the card was opened.
            var isLockTypeArea = Locker.IsAreaLockedToChange(this.SelectedRow.Id);
            if (isLockTypeArea.AsBool())
            {
                View.ShowWarningMessage("Изменение невозможно!\n" +
                                        "АТЕ заблокировано к изменениям: " + isLockTypeArea.GetDescription());
                return false;
            }

            // The old code is kept so that the tree is rebuilt only when the code changes; a
            // changed name alone does not refresh the tree.
            var oldCode = SelectedRow.AreaCode;

            using (new TransactionScope())
            {
                SelectedRow.AreaCode = View.Code;
                SelectedRow.AreaName = View.AreaName;
                SelectedRow.Mails = View.Mails;
                SelectedRow.Phones = View.Phones;
                SelectedRow.ChargeFIO = View.ChargeFIO;
                SelectedRow.Update();
            }

            if (oldCode != SelectedRow.AreaCode)
            {
                MainTreeBuilder.Clear();
                MessagesService.CallMainTreeUpdateAll();
            }

            // Refreshes the grid row so it shows the saved values.
            View.UpdateRowGrid(SelectedRow);

            return true;
        }

        /// <summary>
        /// Создание новой АТЕ в выбранном регионе
        /// </summary>
        /// <param name="record">АТЕ</param>
        protected override bool InsertRecord(RbdAreas record)
        {
            using (var transact = new TransactionScope())
            {
                // The region must exist in the database, otherwise the insert stops with an
                // exception inside the scope.
                var region = RbdRegions.Find(RegionNumber.Value);

                if (region == null)
                {
                    throw new Exception("Регион должен быть определен");
                }

                // The Id is generated on the client before the record is created.
                SelectedRow.Id = Guid.NewGuid();
                SelectedRow.AreaName = View.AreaName;
                SelectedRow.AreaCode = View.Code;
                // LawAddress has no field on the card, so it is stored as an empty string.
                SelectedRow.LawAddress = string.Empty;
                SelectedRow.Mails = View.Mails;
                SelectedRow.Phones = View.Phones;
                SelectedRow.ChargeFIO = View.ChargeFIO;

                SelectedRow.CreateAndFlush();
            }

            // The cached tree is cleared and a new node is announced for the inserted area.
            MainTreeBuilder.Clear();
            MessagesService.CallMainTreeInsert(SelectedRow);
            View.UpdateRowGrid(SelectedRow);

            return true;
        }
        /// <summary>
        /// Удаляет запись
        /// </summary>
        protected override bool DeleteRecord()
        {
            // User confirmation and the exam check come first; Delete runs only after both pass.
            if (!CanBeDeleted())
            {
                return false;
            }

            return Delete();
        }
        /// <summary>
        /// Возвращает удаляемую / обновляемую запись
        /// </summary>
        protected override RbdAreas SelectedRow
        {
            // Always the view's current selection, so every read and write acts on the row the
            // grid shows.
            get { return View.SelectedRow; }
        }
        /// <summary>
        /// Создает новую запись с значениями по-умолчанию
        /// </summary>
        protected override RbdAreas CreateNewRow()
        {
            return new RbdAreas();
        }
        /// <summary>
        /// Проверяет, была ли изменена запись
        /// </summary>
        /// <returns>Истина если данные были изменены</returns>
        protected override bool IsDataRowChanged()
        {
            // Uses plain string inequality, so a change of letter case in the name counts as a
            // change, while Validate compares names ignoring case.
            return View.AreaName != SelectedRow.AreaName ||
                View.Code != SelectedRow.AreaCode ||
                View.Mails != SelectedRow.Mails ||
                View.Phones != SelectedRow.Phones || 
                View.ChargeFIO != SelectedRow.ChargeFIO;
        }

        #endregion

    }
}
