/*
 * Runs the ОО card for one region, optionally narrowed to one МСУ and one АТЕ. The region, МСУ and
 * АТЕ values are shared state set together by SetNumbers. They are read by the grid query, by the
 * defaults of a blank card and by the code uniqueness check. The selected grid row drives
 * PopulateInfo, which fills the view from the stored RbdSchools entity. Validate guards
 * FillFromView, which copies the view back before a save or insert inside a TransactionScope.
 * Deletion only marks the ОО and its participants with a DeleteType, and then clears the main tree
 * builder and the session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Castle.ActiveRecord;
using NHibernate.Criterion;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.MVP.RerocordCreators;
using RBD.Client.MVP;
using RBD.Client.Services;
using RBD.Common.Enums;
using RBD.Common.Interfaces;

namespace RBD.Client.Forms.Controls.MVP
{
    /// <summary>
    /// Карточка ОО: ОО региона (МСУ, АТЕ узла дерева), поля выбранной ОО, ее ППЭ; добавление
    /// (удаленная ОО с тем же кодом предлагается восстановить), правка, удаление пометкой, как у
    /// карточки МСУ, с блокировками ОО.
    /// </summary>
    public class YOCardPresenter : PresenterSbor<IYOCard, UserControlBase, SchoolGridClass>, IRegionDependesPresenter
    {
        /// <summary>
        /// These are assigned only by SetNumbers. A null regionNumber falls back to Key.RegionCode
        /// where it is read, and a null moyoNumber or ateNumber applies no filter on that column.
        /// </summary>
        private int? regionNumber;
        private Guid? moyoNumber;
        private Guid? ateNumber;

        /// <summary>
        /// The card rebuilds its list when the global RefreshSchoolCard event fires. The handler is
        /// removed on Disposed, so the service stops calling into a disposed card.
        /// </summary>
        public YOCardPresenter(Type form) : base(form)
        {
            View.OnRefresh += (s, e) => BuildList();
            View.OnSchoolTypesChange += (s, e) => BindSchoolKinds();
            View.OnShowFilter += (s, e) => ShowFilterRow(true);
            View.ClearFilter += (s, e) => ShowFilterRow(false);
            ServicesPresenter.UIService.RefreshSchoolCard += UIService_RefreshSchoolCard;
            CurrentView.Disposed += (s, e) => ServicesPresenter.UIService.RefreshSchoolCard -= UIService_RefreshSchoolCard;
        }

        /// <summary>
        /// Как у карточки МСУ: без региона карточка не строится. Узлы ОО передают МСУ, узлы ППЭ —
        /// АТЕ.
        /// </summary>
        public YOCardPresenter(Type form, int? regionNumber, Guid? moyoNumber, Guid? ateNumber = null) : this(form)
        {
            // Only the region is required. A null МСУ or АТЕ leaves that filter off.
            if (!regionNumber.HasValue)
                throw new Exception("Регион не определен");
            SetNumbers(regionNumber, moyoNumber, ateNumber);
        }

        /// <summary>
        /// Reuses the card for another tree node: it stores the new filters, returns to View mode
        /// and rebuilds the list with them. Unlike the constructor, it accepts a null region, and
        /// GetData then uses Key.RegionCode.
        /// </summary>
        public void ReInitialize(int? regionNumber, Guid? moyoNumber, Guid? ateNumber = null)
        {
            SetNumbers(regionNumber, moyoNumber, ateNumber);
            View.SwitchToMode(ControlMode.View);
            BuildList();
        }

        /// <summary>
        /// The presenter fields and the view's copies are written together, so both describe the
        /// same node after each call.
        /// </summary>
        private void SetNumbers(int? region, Guid? moyo, Guid? ate)
        {
            regionNumber = region;
            moyoNumber = moyo;
            ateNumber = ate;
            View.RegionNumber = region;
            View.MOYONumber = moyo;
            View.ATENumber = ate;
        }

        private void UIService_RefreshSchoolCard()
        {
            BuildList();
        }

        protected override void Load()
        {
            View.SetupRegionAttributes(Key);
            // The kinds list starts unfiltered here. BindSchoolKinds narrows it later to the
            // chosen school type.
            View.RbdcSchoolPropertiesList = RbdcSchoolProperties.FindNameEntityAll();
            View.RbdcTownTypesList = RbdcTownTypes.FindNameEntityAll();
            View.RbdcSchoolTypesList = RbdcSchoolTypes.FindNameEntityAll();
            View.RbdcSchoolKindsList = RbdcSchoolKinds.FindNameEntityAll();
            base.Load();
        }

        private void BindSchoolKinds()
        {
            // With a school type chosen, only kinds of that type are offered. Clearing the type
            // brings back every kind.
            View.RbdcSchoolKindsList = View.RbdcSchoolTypesSelected.HasValue
                ? RbdcSchoolKinds.FindNameEntityAll(View.RbdcSchoolTypesSelected.Value)
                : RbdcSchoolKinds.FindNameEntityAll();
        }

        protected override IEnumerable<SchoolGridClass> GetData()
        {
            // Only rows with DeleteType.None are listed, so an ОО marked by DeleteRecord drops
            // out. Example: a null regionNumber with Key.RegionCode 50 queries region 50.
            var criteria = DetachedCriteria.For<RbdSchools>()
                .Add(Restrictions.Eq("DeleteType", DeleteType.None))
                .Add(Restrictions.Eq("Region", regionNumber ?? Key.RegionCode));
            if (moyoNumber.HasValue)
                criteria.Add(Restrictions.Eq("Government.Id", moyoNumber.Value));
            if (ateNumber.HasValue)
                criteria.Add(Restrictions.Eq("Area.Id", ateNumber.Value));
            // ToList runs the query and maps the rows at this point, not when the grid enumerates
            // them.
            return ActiveRecordBase<RbdSchools>.FindAll(criteria).Select(ToGridRow).ToList();
        }

        /// <summary>
        /// Строка таблицы из ОО (поля, которые SchoolGridClass берет из SchoolCard).
        /// </summary>
        private static SchoolGridClass ToGridRow(RbdSchools school)
        {
            // A missing Area gives code 0, and a missing Government, Township or TownType gives
            // empty text, instead of throwing.
            return new SchoolGridClass
                       {
                           X1 = school,
                           X3 = school.GovernmentCode,
                           X4 = school.Area != null ? school.Area.AreaCode : 0,
                           Id = school.Id,
                           SchoolCode = school.SchoolCode,
                           SchoolName = school.SchoolName,
                           ShortName = school.ShortName,
                           GovernmentName = school.Government != null ? school.Government.GovernmentName : string.Empty,
                           FIO = school.FIO,
                           Phones = school.Phones,
                           LawAddress = school.LawAddress,
                           Township = school.Township != null ? school.Township.TownshipName : string.Empty,
                           Towntype = school.TownType != null ? school.TownType.TownTypeName : string.Empty,
                           Mails = school.Mails
                       };
        }

        protected override SchoolGridClass SelectedRow
        {
            get { return View.SelectedRow; }
        }

        protected override SchoolGridClass CreateNewRow()
        {
            // Its Id is Guid.Empty, the value that PopulateInfo and InsertRecord treat as not yet
            // stored.
            return new SchoolGridClass();
        }

        #region Показ

        protected override void PopulateInfo(ITabPageController pageController)
        {
            // Only page 0 of the tab controller is filled here, and only when the controller
            // reports that it needs loading.
            if (!pageController.IsNeedLoadPage(0)) return;
            // With no selection, or an unsaved row with an empty Id, the blank form for a new ОО
            // is shown.
            var school = SelectedRow.IsNull || SelectedRow.Id == Guid.Empty ? null : RbdSchools.Find(SelectedRow.Id);
            if (school == null)
            {
                PopulateNew();
                return;
            }
            View.SchoolCode = school.SchoolCode;
            View.SchoolName = school.SchoolName;
            View.ShortName = school.ShortName;
            View.SelectedGovernment = school.Government != null ? school.Government.Id : (Guid?)null;
            // The selector text joins code and name. For example, code 12 and name X give "12-X".
            View.GovernmentName = school.Government != null
                ? new NameEntity<Guid>(school.Government.Id, string.Format("{0}-{1}", school.Government.GovernmentCode, school.Government.GovernmentName))
                : null;
            View.SelectedArea = school.Area != null ? school.Area.Id : (Guid?)null;
            View.AreaName = school.Area != null
                ? new NameEntity<Guid>(school.Area.Id, string.Format("{0}-{1}", school.Area.AreaCode, school.Area.AreaName))
                : null;
            View.RbdcSchoolPropertiesSelected = school.SchoolProperty != null ? school.SchoolProperty.SchoolPropertyID : (short?)null;
            View.RbdcTownTypesSelected = school.TownType != null ? school.TownType.TownTypeID : (int?)null;
            View.RbdcSchoolTypesSelected = school.SchoolKind != null ? school.SchoolKind.SchoolTypeID : (int?)null;
            // The kinds are rebound after the type is set and before the kind is selected, so the
            // school's kind is in the list when it is chosen.
            BindSchoolKinds();
            View.RbdcSchoolKindsSelected = school.SchoolKind != null ? school.SchoolKind.SchoolKindID : (short?)null;
            View.People11 = school.People11;
            View.People9 = school.People9;
            View.FactAddress = school.Address;
            View.LawAddress = school.LawAddress;
            View.PhonesEGE = school.Phones;
            View.Faxs = school.Faxs;
            View.Mails = school.Mails;
            View.WWW = school.WWW;
            View.ChargeFIO = school.ChargeFIO;
            View.DPosition = school.DPosition;
            View.FIOEGE = school.FIO;
            View.ChargePhones = school.ChargePhones;
            View.ChargeMails = school.ChargeMails;
            View.LicRegNo = school.LicRegNo;
            View.LicIssueDate = school.LicIssueDate;
            View.LicFinishingDate = school.LicFinishingDate;
            View.RegNoAcc = school.AccCertRegNo;
            View.AccCertIssueDate = school.AccCertIssueDate;
            View.AccCertFinishingDate = school.AccCertFinishingDate;
            View.IsTOM = school.IsTOM;
            View.IsRegistrationSpecialPoint = school.IsVirtualSchool;
            // The lock results decide whether the virtual flag and the code can be edited. While
            // the flag is disabled, FillFromView keeps the stored IsVirtualSchool.
            View.IsVirtualSchoolDisabled = Locker.IsVirtualSchoolLockedToChange(school.Id).AsBool();
            View.LockCode = Locker.IsSchoolLockedToDelete(school.Id).AsBool();
            View.SetStationsCode(RbdStations.FindBySchoolRelation(school.Id));
        }

        /// <summary>
        /// Новая ОО: МСУ и АТЕ узла дерева, пустые поля.
        /// </summary>
        private void PopulateNew()
        {
            // Code 0 fails Validate until a positive code is entered.
            View.SchoolCode = 0;
            View.SchoolName = string.Empty;
            View.ShortName = string.Empty;
            View.SelectedGovernment = moyoNumber;
            View.GovernmentName = null;
            // The МСУ is preselected from the tree node. Its display text is set only if that
            // government is found.
            if (moyoNumber.HasValue)
            {
                var government = RbdGovernments.Find(moyoNumber.Value);
                if (government != null)
                    View.GovernmentName = new NameEntity<Guid>(government.Id, string.Format("{0}-{1}", government.GovernmentCode, government.GovernmentName));
            }
            View.SelectedArea = ateNumber;
            var area = ateNumber.HasValue ? RbdAreas.Find(ateNumber.Value) : null;
            View.AreaName = area != null ? new NameEntity<Guid>(area.Id, string.Format("{0}-{1}", area.AreaCode, area.AreaName)) : null;
            View.RbdcTownTypesSelected = View.RbdcSchoolTypesSelected = null;
            View.RbdcSchoolPropertiesSelected = View.RbdcSchoolKindsSelected = null;
            View.People11 = View.People9 = null;
            View.FactAddress = View.LawAddress = View.PhonesEGE = View.Faxs = View.Mails = View.WWW = string.Empty;
            View.ChargeFIO = View.DPosition = View.FIOEGE = View.ChargePhones = View.ChargeMails = string.Empty;
            View.LicRegNo = View.RegNoAcc = string.Empty;
            View.LicIssueDate = View.LicFinishingDate = View.AccCertIssueDate = View.AccCertFinishingDate = null;
            View.IsTOM = false;
            View.IsRegistrationSpecialPoint = false;
            // The lock flags are reset so that every field of a new ОО is editable.
            View.IsVirtualSchoolDisabled = false;
            View.LockCode = false;
            View.SetStationsCode(new RbdStations[0]);
        }

        #endregion

        #region Сохранение

        protected override bool Validate()
        {
            // Every failed rule is collected into one message that is shown once. The method
            // returns true only when nothing failed.
            var sb = new StringBuilder();
            // Uniqueness is checked only for a positive code. The row being edited is excluded by
            // its Id (Guid.Empty when adding), so saving an unchanged code does not report a
            // duplicate.
            if (View.SchoolCode <= 0)
                sb.Append("Код ОО должен быть больше нуля\n");
            else if (RbdSchools.Exists(View.SchoolCode, regionNumber ?? Key.RegionCode, IsNewMode ? Guid.Empty : SelectedRow.Id))
                sb.Append("ОО с таким кодом уже существует\n");
            if (string.IsNullOrEmpty(View.SchoolName))
                sb.Append("Полное наименование ОО не заполнено\n");
            if (!View.SelectedGovernment.HasValue)
                sb.Append("МСУ не выбрано\n");
            if (!View.SelectedArea.HasValue)
                sb.Append("АТЕ не выбрано\n");
            if (!View.RbdcSchoolKindsSelected.HasValue)
                sb.Append("Вид ОО не выбран\n");
            if (!View.RbdcSchoolPropertiesSelected.HasValue)
                sb.Append("Организационно-правовая форма не выбрана\n");
            if (!View.RbdcTownTypesSelected.HasValue)
                sb.Append("Тип населённого пункта не выбран\n");
            // Both phone fields share one message, and so do both e-mail fields.
            if (!DataValidators.IsPhonesString(View.PhonesEGE) || !DataValidators.IsPhonesString(View.ChargePhones))
                sb.Append("Поле Телефоны заполнено неверно\n");
            if (!DataValidators.IsPhonesString(View.Faxs))
                sb.Append("Поле факсы заполнено неверно\n");
            if (!DataValidators.IsEmailsString(View.Mails) || !DataValidators.IsEmailsString(View.ChargeMails))
                sb.Append("Поле электронная почта заполнено неверно\n");
            if (!DataValidators.IsUrl(View.WWW))
                sb.Append("Поле www заполнено неверно\n");
            if (sb.Length == 0) return true;
            View.ShowWarningMessage(sb.ToString());
            return false;
        }

        /// <summary>
        /// Copies the view onto the entity. The .Value reads rely on Validate having passed; a null
        /// selection here would throw InvalidOperationException.
        /// </summary>
        private void FillFromView(RbdSchools school)
        {
            school.SchoolCode = View.SchoolCode;
            school.SchoolName = View.SchoolName;
            school.ShortName = View.ShortName;
            school.Government = RbdGovernments.Find(View.SelectedGovernment.Value);
            school.Area = RbdAreas.Find(View.SelectedArea.Value);
            school.SchoolProperty = RbdcSchoolProperties.Find(View.RbdcSchoolPropertiesSelected.Value);
            school.TownType = RbdcTownTypes.Find(View.RbdcTownTypesSelected.Value);
            school.SchoolKind = RbdcSchoolKinds.Find(View.RbdcSchoolKindsSelected.Value);
            // Empty pupil counts are stored as 0.
            school.People11 = View.People11 ?? 0;
            school.People9 = View.People9 ?? 0;
            school.Address = View.FactAddress;
            school.LawAddress = View.LawAddress;
            school.Phones = View.PhonesEGE;
            school.Faxs = View.Faxs;
            school.Mails = View.Mails;
            school.WWW = View.WWW;
            school.ChargeFIO = View.ChargeFIO;
            school.DPosition = View.DPosition;
            school.FIO = View.FIOEGE;
            school.ChargePhones = View.ChargePhones;
            school.ChargeMails = View.ChargeMails;
            school.LicRegNo = View.LicRegNo;
            school.LicIssueDate = View.LicIssueDate;
            school.LicFinishingDate = View.LicFinishingDate;
            school.AccCertRegNo = View.RegNoAcc;
            school.AccCertIssueDate = View.AccCertIssueDate;
            school.AccCertFinishingDate = View.AccCertFinishingDate;
            school.IsTOM = View.IsTOM;
            // While the virtual flag is locked, the stored IsVirtualSchool is kept, whatever the
            // view shows.
            if (!View.IsVirtualSchoolDisabled)
                school.IsVirtualSchool = View.IsRegistrationSpecialPoint;
        }

        protected override bool SaveRecord()
        {
            // The selected entity is reloaded, and its code is kept before the view overwrites it.
            var school = RbdSchools.Find(SelectedRow.Id);
            var oldCode = school.SchoolCode;
            using (new TransactionScope())
            {
                FillFromView(school);
                school.SaveAndFlush();
            }
            // The main tree is told to update only when the code changed, for example from 101 to
            // 102. Other edits only rebuild the list.
            if (oldCode != school.SchoolCode)
                ServicesPresenter.MessagesService.CallMainTreeUpdate(school);
            FocusedRowId = school.Id;
            BuildList();
            return true;
        }

        protected override bool InsertRecord(SchoolGridClass record)
        {
            // Как у ППЭ: удаленная ОО с тем же кодом предлагается восстановить.
            var school = new SchoolCreator().Create(View);
            // SchoolCreator returns either a fresh entity with an empty Id or an existing one to
            // reuse. isNew decides between CreateAndFlush and SaveAndFlush.
            var isNew = school.Id == Guid.Empty;
            // A new ОО takes the grid row's Id when that Id is set. Otherwise it gets a fresh
            // Guid.
            if (isNew) school.Id = record.Id == Guid.Empty ? Guid.NewGuid() : record.Id;
            using (new TransactionScope())
            {
                FillFromView(school);
                if (isNew) school.CreateAndFlush();
                else school.SaveAndFlush();
            }
            // Unlike SaveRecord, an insert always clears the main tree builder, whether or not the
            // code changed.
            ServicesPresenter.MainTreeBuilder.Clear();
            FocusedRowId = school.Id;
            BuildList();
            return true;
        }

        #endregion

        #region Удаление

        protected override bool IsDeleteAllowed
        {
            // Deletion is offered only when the base allows it and the selected ОО has no delete
            // lock.
            get { return base.IsDeleteAllowed && !Locker.IsSchoolLockedToDelete(SelectedRow.Id).AsBool(); }
        }

        protected override bool DeleteRecord()
        {
            // The lock is read again here so that its description can go into the warning.
            var lockType = Locker.IsSchoolLockedToDelete(SelectedRow.Id);
            if (lockType.AsBool())
            {
                View.ShowWarningMessage("Удаление невозможно!\n" + lockType.GetDescription(), "Наличие блокировок");
                return false;
            }
            // The order is lock check, confirmation, then a second confirmation only when
            // participants would be marked. A count of 0 skips the second prompt.
            if (!View.ShowConfirmMessage("Вы уверены, что хотите удалить ОО?", "Подтверждение удаления"))
                return false;
            // Как у МСУ: перед удалением сообщается, что будет помечено вместе с ОО.
            var count = RbdSchools.ParticipantsCountInSchool(SelectedRow.Id);
            if (count > 0 && !View.ShowConfirmMessage(
                    string.Format("Внимание!\n\nБудет удалено {0} участников\n\nПродолжить?", count), "Подтверждение удаления"))
                return false;
            // TransactionMode.New runs the marking in its own transaction. The ОО row is kept and
            // only marked DeleteType.Schools, and its participants get the same mark.
            using (new TransactionScope(TransactionMode.New))
            {
                var school = RbdSchools.Find(SelectedRow.Id);
                school.DeleteType = DeleteType.Schools;
                school.SaveAndFlush();
                RbdParticipants.DeleteSchool(school.Id, DeleteType.Schools);
            }
            ServicesPresenter.MainTreeBuilder.Clear();
            // Clearing the NHibernate session detaches the entities loaded earlier, so later reads
            // fetch the marked state from the database.
            ServicesPresenter.SessionFactory.Session.Clear();
            return true;
        }

        #endregion
    }
}
