/*
 * Backs a card for editing RbdGovernments records of the current key's region. It loads the list,
 * copies the selected row into the view, validates input, and saves, inserts or deletes inside
 * Castle ActiveRecord transactions, by overriding hooks of PresenterSbor. SelectedRow is read from
 * the view every time, so each method works on whatever row the view currently has selected.
 * Saving and deletion ask Locker first and stop with a warning when the authority is locked.
 * Deletion marks or unlinks the dependent schools, participants, seatings, workers, experts and
 * stations, then clears the main tree and the NHibernate session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using NHibernate.Criterion;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;
using RBD.Client.Services;
using RBD.Common.Enums;
using RBD.Common.Interfaces;
using RBD.Client.Services.Lockers;

namespace RBD.Client.Forms.Controls.MVP
{
    public class MOYOCardPresenter : PresenterSbor<IMOYOCard, UserControlBase, RbdGovernments>, IRegionDependesPresenter
    {
        /// <summary>
        /// Backing field for RegionNumber; it stays null unless the second constructor or the
        /// setter assigns it.
        /// </summary>
        private int? regionNumber;

        public MOYOCardPresenter(Type form) : base(form) {}

        /// <summary>
        /// Refuses a null region, so a presenter built through this constructor always has one; the
        /// one-argument constructor leaves it null.
        /// </summary>
        public MOYOCardPresenter(Type form, int? regionNumber) : this(form)
		{
			if (!regionNumber.HasValue)
				throw new Exception("Регион не определен");
			RegionNumber = regionNumber;
		}

        /// <summary>
        /// Editing is allowed only when the base class allows it and Locker reports no change lock
        /// for the selected authority. This reads SelectedRow.Id, so a row must be selected.
        /// </summary>
        protected override bool IsUpdateExceptCodeAllowed
        {
            get { return base.IsUpdateExceptCodeAllowed && !Locker.IsGovernmentLockedToChange(SelectedRow.Id).AsBool(); }
        }

        /// <summary>
        /// Same rule as for editing, but it checks the delete lock.
        /// </summary>
        protected override bool IsDeleteAllowed
        {
            get { return base.IsDeleteAllowed && !Locker.IsGovernmentLockedToDelete(SelectedRow.Id).AsBool(); }
        }

        /// <summary>
        /// Copies the entity into the view; the inverse of FillFromView. The same field pairs
        /// appear in IsDataRowChanged, so a new field has to be added in all three places or its
        /// edits go unsaved or undetected.
        /// </summary>
        protected override void PopulateInfo(ITabPageController pageController)
        {
            View.UrAdress = SelectedRow.LawAddress;
            View.Adress = SelectedRow.Address;
            View.MoyoName = SelectedRow.GovernmentName;
            View.Code = SelectedRow.GovernmentCode;
            View.Mails = SelectedRow.Mails;
            View.Www = SelectedRow.WWW;
            View.Faxes = SelectedRow.Faxes;
            View.Phones = SelectedRow.Phones;
            View.SpecialistEmail = SelectedRow.SpecialistMails;
            View.SpecialistPhones = SelectedRow.SpecialistPhones;
            View.SpecialistFIO = SelectedRow.SpecialistFIO;
            View.ChargePosition = SelectedRow.ChargePosition;
            View.ChargeFIO = SelectedRow.ChargeFIO;
        }

        /// <summary>
        /// The getter is private, so outside code can only assign the region.
        /// </summary>
        public int? RegionNumber
        {
            private get { return regionNumber; }
            set { regionNumber = value; }
        }

        /// <summary>
        /// Loads only authorities of MOYOType.Standart for the key's region, passed through
        /// ToSerialize before the base class receives them.
        /// </summary>
        protected override IEnumerable<RbdGovernments> GetData()
        {
            return RbdGovernments.FindAll(ServicesPresenter.Key.Region, MOYOType.Standart).ToSerialize();
        }

        /// <summary>
        /// Writes every view field into the given entity and sets its type from the caller.
        /// SaveRecord passes the stored type and InsertRecord passes default(MOYOType).
        /// </summary>
        private void FillFromView(RbdGovernments moyo, MOYOType moyoType)
        {
            moyo.LawAddress = View.UrAdress;
            moyo.Address = View.Adress;
            moyo.GovernmentName = View.MoyoName;
            moyo.GovernmentCode = View.Code;
            moyo.GType = moyoType;
            moyo.Mails = View.Mails;
            moyo.WWW = View.Www;
            moyo.Faxes = View.Faxes;
            moyo.Phones = View.Phones;
            moyo.SpecialistMails = View.SpecialistEmail;
            moyo.SpecialistPhones = View.SpecialistPhones;
            moyo.SpecialistFIO = View.SpecialistFIO;
            moyo.ChargePosition = View.ChargePosition;
            moyo.ChargeFIO = View.ChargeFIO;
        }

        /// <summary>
        /// The change lock is checked before any transaction opens, so a locked authority is
        /// refused without writing anything; GetDescription names the kind of lock in the warning.
        /// </summary>
        protected override bool SaveRecord()
        {
            var lockType = Locker.IsGovernmentLockedToChange(SelectedRow.Id);
            if (lockType.AsBool())
            {
                View.ShowWarningMessage("Изменение невозможно!\n" +
                                        "В МСУ содержатся заблокированные к изменениям участники: " +
                                        lockType.GetDescription(), "Наличие блокировок");
                return false;
            }
            int oldCode;
            using (new TransactionScope())
            {
                // The old code is captured before FillFromView overwrites it. For example,
                // changing the code from 12 to 15 makes the comparison below fire
                // CallMainTreeUpdate, while an unchanged code leaves the tree alone.
                oldCode = SelectedRow.GovernmentCode;
				// The head's position is kept only together with the head's name, and the
				// specialist's email and phones only with the specialist's name. They are blanked
				// in the view before copying, as the warnings at the end of Validate announce.
				if (string.IsNullOrEmpty(View.ChargeFIO))
				{
					View.ChargePosition = string.Empty;
				}
				if (string.IsNullOrEmpty(View.SpecialistFIO))
				{
					View.SpecialistEmail = string.Empty;
					View.SpecialistPhones = string.Empty;
				}
                // Keeps the stored GType, so editing never changes the record's type.
                FillFromView(SelectedRow, SelectedRow.GType);
                SelectedRow.Update();
                if (oldCode != SelectedRow.GovernmentCode)
                {
                    ServicesPresenter.MessagesService.CallMainTreeUpdate(SelectedRow);
                }
            }
            // The grid row is refreshed after the transaction scope has been disposed.
            View.UpdateRowGrid(SelectedRow);
            return true;
        }

        protected override bool InsertRecord(RbdGovernments record)
        {
            // Only VALNOREN or MOYO keys actually create the record; for other keys only the grid row
            // is refreshed.
            if (ServicesPresenter.Key.IsValnoren || ServicesPresenter.Key.IsMoyo)
            {
                // The region entity is looked up by the key's region code before the transaction
                // opens and is attached to the new row below.
                var region = RbdCurrentRegion.FindByRegionCode(ServicesPresenter.Key.RegionCode);
                using (new TransactionScope())
                {
                    // The identifier is generated here as a new Guid before CreateAndFlush writes
                    // the row.
                    SelectedRow.Id = Guid.NewGuid();
                    SelectedRow.CurrentRegion = region;
					// Same blanking of dependent fields as in SaveRecord, applied to the new row.
					if (string.IsNullOrEmpty(View.ChargeFIO))
					{
						View.ChargePosition = string.Empty;
					}
					if (string.IsNullOrEmpty(View.SpecialistFIO))
					{
						View.SpecialistEmail = string.Empty;
						View.SpecialistPhones = string.Empty;
					}
                    FillFromView(SelectedRow, default(MOYOType));
                    SelectedRow.CreateAndFlush();
                }
                // The tree builder is cleared only when a record was actually created.
                ServicesPresenter.MainTreeBuilder.Clear();
            }
            View.UpdateRowGrid(SelectedRow);
            return true;
        }

        protected override bool DeleteRecord()
        {
            // Joins station exams to their Station and matches the station's Government to the
            // selected row. Any match blocks deletion, and the warning shows the count, for
            // example "3" when three stations are used on exams.
            var stationsCriteria = DetachedCriteria.For<RbdStationsExams>("RbdStationsExams")
                .CreateCriteria("Station")
                .Add(Restrictions.Eq("Government", SelectedRow));
            var stations = RbdStationsExams.FindAll(stationsCriteria);
            if (stations.Length > 0)
            {
                View.ShowWarningMessage(
                    string.Format("{0} ППЭ данного МСУ используются на экзаменах. Удаление невозможно", stations.Length),
                    "Внимание");
                return false;
            }
            // The first confirmation comes only after the exam check, so a blocked deletion never
            // asks the user.
            if(!View.ShowConfirmMessage(
                    "Вы уверены, что хотите удалить МСУ?",
                    "Подтверждение удаления") )
                return false;

            // Collects one line per kind of dependent data that will be deleted or unlinked. If
            // every count is zero, txt stays empty and the second confirmation is skipped.
            var txt = string.Empty;
            if (SelectedRow.SchoolCount > 0)
            {
                txt += "Будет удалено " + SelectedRow.SchoolCount + " подчиненных ОО\n";
            }
            int countParticipants = RbdParticipants.CountByMoyo(SelectedRow.Id);
            if (countParticipants > 0)
            {
                txt += "Будет удалено " + countParticipants + " участников\n\n";
            }
            int countStation = RbdStations.FindByGovernmentRelation(SelectedRow.Id).Count();
            if (countStation > 0)
            {
                txt += "Будет удалено " + countStation + " подчиненных ППЭ\n";
            }

            int countStationWorkers = RbdStationWorkers.Count(SelectedRow.Id);
            if (countStationWorkers > 0)
            {
                txt += countStationWorkers + " работников ППЭ будут отвязаны от МСУ\n";
            }

            int countExperts = RbdExperts.CountByMoyo(SelectedRow.Id);
            if (countExperts > 0)
            {
                txt += countExperts + " экспертов будут отвязаны от МСУ\n";
            }

            if (txt.Length > 0)
            {
                if (
                    !View.ShowConfirmMessage(
                            "Внимание!\n\n" + txt + "\nПродолжить?",
                            "Подтверждение удаления"))
                    return false;
            }
            // The delete lock is checked after both confirmations and before the transaction, so a
            // locked authority is refused without changes.
            var lockType = Locker.IsGovernmentLockedToDelete(SelectedRow.Id);
            if (lockType.AsBool())
            {
                View.ShowWarningMessage("Удаление невозможно!\n" +
                                        "В МСУ содержатся заблокированные к изменениям участники: " +
                                        lockType.GetDescription(), "Наличие блокировок");
                return false;
            }
            // TransactionMode.New runs the cascade in its own transaction rather than joining an
            // outer one.
            using (var transaction = new TransactionScope(TransactionMode.New))
            {

                // The authority itself is marked with DeleteType.Governments and flushed first.
                // Its schools and participants are then marked through calls keyed by its id.
                SelectedRow.DeleteType = DeleteType.Governments;
                SelectedRow.SaveAndFlush();

                RbdSchools.DeleteMOYO(SelectedRow.Id, DeleteType.Governments);
                RbdParticipants.SetDeleteTypeGoverment(SelectedRow.Id, DeleteType.Governments);

                // Walks seating → participant exam → participant → school registration and matches
                // the registration's Government.Id. The matching seatings are removed by id.
                var studentCriteria =
                    DetachedCriteria.For<RbdParticipantsExamsOnStation>("RbdParticipantsExamsOnStation")
                        .CreateCriteria("ParticipantExam")
                        .CreateCriteria("Participant")
                        .CreateCriteria("SchoolRegistration")
                        .Add(Restrictions.Eq("Government.Id", SelectedRow.Id));
                var studentExamOnStation = RbdParticipantsExamsOnStation.FindAll(studentCriteria);
                RbdParticipantsExamsOnStation.DeleteAll(studentExamOnStation.Select(x => x.Id));

                // Only workers not already deleted (DeleteType.None) are unlinked; each one loses
                // both Government and School and is flushed separately.
                var workerCriteria = DetachedCriteria.For<RbdStationWorkers>()
                    .Add(Restrictions.Eq("Government", SelectedRow))
                    .Add(Restrictions.Eq("DeleteType", DeleteType.None));
                var stationWorkers = RbdStationWorkers.FindAll(workerCriteria);
                foreach (var worker in stationWorkers)
                {
                    worker.Government = null;
                    worker.School = null;
                    worker.SaveAndFlush();
                }
                // Experts are unlinked from the school and from the deleted authority.
                var experts = RbdExperts.FindByMoyo(SelectedRow.Id);
                foreach (var expert in experts)
                {
                    // Government is cleared only when it points to this authority, but School is
                    // cleared for every expert the query returns.
                    if (expert.Government != null && expert.Government.Id == SelectedRow.Id)
                        expert.Government = null;
                    expert.School = null;
                    expert.SaveAndFlush();
                }
                var governmentStations = RbdStations.FindByGovernmentRelation(SelectedRow.Id);
                foreach (var station in governmentStations)
                {
                    // Stations already deleted under another DeleteType keep that value; only live
                    // stations are marked.
                    if (station.DeleteType == DeleteType.None)
                    {
                        station.DeleteType = DeleteType.Governments;
                        station.SaveAndFlush();
                    }
                }
                // Runs after the stations are marked: auditory relations are cleared first, then
                // station exam relations.
                RbdStationExamAuditory.DeleteAllEmptyRelations();
                RbdStationsExams.DeleteAllEmptyRelations();
            }
            ServicesPresenter.MainTreeBuilder.Clear();
            ServicesPresenter.MessagesService.CallMainTreeDelete(SelectedRow);
            // Clearing the session drops entities cached before the deletion, so later reads come
            // from the database.
            ServicesPresenter.SessionFactory.Session.Clear();
            return true;
        }

        /// <summary>
        /// Works in two phases. Errors are collected into sb and, if any exist, shown as one
        /// warning with false returned. Otherwise the same empty builder collects notes about
        /// fields that will not be saved, and the user's yes/no answer becomes the result.
        /// </summary>
        protected override bool Validate()
        {
            var sb = new System.Text.StringBuilder();
			if (string.IsNullOrEmpty(View.MoyoName))
			{
				sb.Append("Название МСУ не заполнено\n");
			}
			else if (View.MoyoName.Contains("#") || !View.MoyoName.IsAllCharsGt32())
			{
				sb.Append("Поле наименовние заполнено неверно\n");
			}
            if (View.Code <= 0)
            {
                sb.Append("Код МСУ должен быть больше нуля\n");
            }
            // Uniqueness of the code is queried only when the code differs from the stored one.
            // For example, editing a row with code 7 and keeping 7 skips the Exists call.
            if (SelectedRow.GovernmentCode != View.Code)
            {
                if (RbdGovernments.Exists(View.Code, ServicesPresenter.Key.RegionCode))
                    sb.Append("МСУ с таким кодом уже существует\r\n");
            }
            // Names are compared case-insensitively to the stored name, and the duplicate lookup
            // is skipped when the stored name is null.
            if (SelectedRow.GovernmentName != null &&
                SelectedRow.GovernmentName.ToLower() != View.MoyoName.ToLower() && RbdGovernments.Exists(View.MoyoName, ServicesPresenter.Key.RegionCode))
            {
                sb.Append("МСУ с таким наименованием уже существует\r\n");
            }
			// Because && binds tighter than ||, either name being filled and failing IsCyrillic
			// produces the single message; empty names pass.
			if (!string.IsNullOrEmpty(View.ChargeFIO) && !View.ChargeFIO.IsCyrillic()
				|| !string.IsNullOrEmpty(View.SpecialistFIO) && !View.SpecialistFIO.IsCyrillic())
			{
				sb.Append("Поле ФИО заполнено неверно\n");
			}
			// The address is optional but checked when present, whereas the legal address below is
			// required.
			if (!string.IsNullOrEmpty(View.Adress) && (View.Adress.Contains("#") || !View.Adress.IsAllCharsGt32()))
            {
                sb.Append("Поле адрес заполнено неверно\n");
            }
			if (string.IsNullOrEmpty(View.UrAdress))
			{
				sb.Append("Поле юр. адрес не заполнено\n");
			}
			else if (View.UrAdress.Contains("#") || !View.UrAdress.IsAllCharsGt32())
			{
				sb.Append("Поле юр. адрес заполнено неверно\n");
			}
			if (string.IsNullOrEmpty(View.Phones))
			{
				sb.Append("Поле Телефоны не заполнено\n");
			}
			else if(!DataValidators.IsPhonesString(View.Phones))
			{
				sb.Append("Поле Телефоны заполнено неверно\n");
			}
			if (!DataValidators.IsPhonesString(View.Faxes))
			{
				sb.Append("Поле факсы заполнено неверно\n");
			}
			if (string.IsNullOrEmpty(View.Mails))
			{
				sb.Append("Поле электронная почта не заполнено\n");
			}
			else if (!DataValidators.IsEmailsString(View.Mails))
			{
				sb.Append("Поле электронная почта заполнено неверно\n");
			}
			if (!DataValidators.IsUrl(View.Www))
			{
				sb.Append("Поле www заполнено неверно\n");
			}
			// The specialist's email is required only when the specialist's name is filled. In
			// every other case the value still goes through IsEmailsString.
			if (!string.IsNullOrEmpty(View.SpecialistFIO) && string.IsNullOrEmpty(View.SpecialistEmail))
            {
				sb.Append(string.Format("Поле электронная почта ответственного за проведение {0} не заполнено\n",
                    ServicesPresenter.Resource.AplicationShortName));
            }
			else if (!DataValidators.IsEmailsString(View.SpecialistEmail))
			{
				sb.Append(string.Format("Поле электронная почта ответственного за проведение {0} заполнено неверно\n",
					ServicesPresenter.Resource.AplicationShortName));
			}
			// The head's position is required only when the head's name is filled.
			if (!string.IsNullOrEmpty(View.ChargeFIO) && string.IsNullOrEmpty(View.ChargePosition) )
            {
                sb.Append("Поле должность руководителя ОИВ не заполнено\n");
            }
            if (string.IsNullOrEmpty(View.Faxes))
            {
                sb.Append("Поле факсы не заполнено\n");
            }
			// The specialist's phones are checked for presence and format only when the
			// specialist's name is filled.
			if (!string.IsNullOrEmpty(View.SpecialistFIO) && string.IsNullOrEmpty(View.SpecialistPhones))
            {
				sb.Append(string.Format("Поле телефоны ответственного за проведение {0} не заполнено\n",
                    ServicesPresenter.Resource.AplicationShortName));
            }
			else if (!string.IsNullOrEmpty(View.SpecialistFIO) && !DataValidators.IsPhonesString(View.SpecialistPhones))
			{
				sb.Append(string.Format("Поле телефоны ответственного за проведение {0} заполнено неверно\n",
					ServicesPresenter.Resource.AplicationShortName));
			}
			// From here on sb is known to be empty and is reused for the non-blocking notes.
			if (!string.IsNullOrEmpty(sb.ToString()))
			{
				View.ShowWarningMessage(sb.ToString());
				return false;
			}
			// These notes mirror the blanking done in SaveRecord and InsertRecord.
			if (string.IsNullOrEmpty(View.ChargeFIO) && !string.IsNullOrEmpty(View.ChargePosition))
			{
				sb.Append("Поле должность руководителя не будет сохранено, т.к. ФИО руководителя не заполнено.\n");
			}
			if (string.IsNullOrEmpty(View.SpecialistFIO) && !string.IsNullOrEmpty(View.SpecialistEmail))
			{
				sb.Append("Поле электронная почта ответственного за проведение не будет сохранено, т.к. ФИО ответственного не заполнено.\n");
			}
			if (string.IsNullOrEmpty(View.SpecialistFIO) && !string.IsNullOrEmpty(View.SpecialistPhones))
			{
				sb.Append("Поле телефоны ответственного за проведение не будет сохранено, т.к. ФИО ответственного не заполнено.\n");
			}
	        if (!string.IsNullOrEmpty(sb.ToString()))
	        {
		        // Appends the save question and returns the user's answer, so "No" cancels the
		        // save.
		        return View.ShowConfirmYesNoMessage(sb.Append("Сохранить изменения?").ToString(), "Внимание");
	        }
            return true;
        }

        /// <summary>
        /// Not cached: every access reads the view's current selection.
        /// </summary>
        protected override RbdGovernments SelectedRow
        {
            get { return View.SelectedRow; }
        }

        protected override RbdGovernments CreateNewRow()
        {
            return new RbdGovernments();
        }

        /// <summary>
        /// Compares each field with !=, so strings compare by value and an empty string against a
        /// stored null counts as a change ("" != null is true).
        /// </summary>
        protected override bool IsDataRowChanged()
        {
            return View.UrAdress != SelectedRow.LawAddress ||
                View.Adress != SelectedRow.Address ||
                View.MoyoName != SelectedRow.GovernmentName ||
                View.Code != SelectedRow.GovernmentCode ||
                View.Mails != SelectedRow.Mails ||
                View.Www != SelectedRow.WWW ||
                View.Faxes != SelectedRow.Faxes ||
                View.Phones != SelectedRow.Phones ||
                View.SpecialistEmail != SelectedRow.SpecialistMails ||
                View.SpecialistPhones != SelectedRow.SpecialistPhones ||
                View.SpecialistFIO != SelectedRow.SpecialistFIO ||
                View.ChargePosition != SelectedRow.ChargePosition ||
                View.ChargeFIO != SelectedRow.ChargeFIO;
        }
    }
}
