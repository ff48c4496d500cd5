/*
 * Edits the region card's three tabs: RCOI details, GEK details, and the regional education
 * authority together with the act texts. Load reads the region and its MOSU-level government for
 * the region number, then fills every tab. Each Save gathers all validation messages into one
 * StringBuilder; if any exist they are shown together and nothing is written. Otherwise the view's
 * values are copied onto the entity inside a transaction scope. Each Cancel refills its tab from
 * the entity the view holds, which after a save is the saved record.
 */
using System;
using System.Text;
using Castle.ActiveRecord;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;
using RBD.Client.Services;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.MVP
{
    /// <summary>
    /// Карточка региона: реквизиты РЦОИ и ГЭК (RbdCurrentRegion), орган управления образованием
    /// субъекта (RbdGovernments уровня MOSU) и тексты актов (RbdRegionRequisites). Каждая вкладка
    /// сохраняется и отменяется отдельно.
    /// </summary>
    public class RegionCardPresenter : Presenter<IRegionCard, UserControlBase>
    {
        /// <summary>
        /// Nullable in type only: the constructor rejects a missing value, so later .Value reads
        /// always have one.
        /// </summary>
        private readonly int? regionNumber;

        public RegionCardPresenter(Type form, int? regionNumber) : base(form)
        {
            if (!regionNumber.HasValue)
                throw new Exception("Регион не определен");
            this.regionNumber = regionNumber;

            View.Load += (s, e) => Load();
            View.OnVALNORENSave += (s, e) => SaveRcoi();
            View.OnVALNORENCancel += (s, e) => PopulateRcoi();
            View.OnGEKSave += (s, e) => SaveGek();
            View.OnGEKCancel += (s, e) => PopulateGek();
            View.OnOYOSave += (s, e) => SaveOyo();
            View.OnOYOCancel += (s, e) => PopulateOyo();
        }

        private void Load()
        {
            // Either record can be null when nothing is stored. The fill methods then show empty
            // fields, and RCOI and GEK saves refuse.
            View.SelectedCurentRegion = RbdCurrentRegion.FindByRegionCode(regionNumber.Value);
            View.SelectedOYO = RbdGovernments.Find(MOYOType.MOSU, regionNumber.Value);
            View.SetupRegionAttributes(Key);
            // Region 77 with a stored name shows as "77 - name"; without a stored region it shows
            // just "77".
            View.RegionName = View.SelectedCurentRegion != null
                                  ? string.Format("{0} - {1}", regionNumber, View.SelectedCurentRegion.Name)
                                  : regionNumber.ToString();
            PopulateRcoi();
            PopulateGek();
            PopulateOyo();
            View.SetSelectedTab(RegionTab.Rcoi);
        }

        #region РЦОИ

        private void PopulateRcoi()
        {
            // An empty entity stands in when the region is missing, so the fields are cleared
            // rather than left with old values.
            var region = View.SelectedCurentRegion ?? new RbdCurrentRegion();
            View.ValnorenName = region.VALNORENName;
            View.OPF = region.VALNORENProperty;
            View.LawAddress = region.VALNORENLawAddress;
            View.FactAddress = region.VALNORENAddress;
            View.GovPhones = region.VALNORENPhones;
            View.GovFax = region.VALNORENFaxs;
            View.GovMail = region.RCOIEMails;
        }

        private void SaveRcoi()
        {
            var region = View.SelectedCurentRegion;
            // Only an existing region is updated here; unlike the authority tab, no record is
            // created.
            if (region == null)
            {
                View.ShowWarningMessage("Регион не найден в базе данных", "Внимание");
                return;
            }
            var sb = new StringBuilder();
            // Both addresses are required; the contact fields may be left empty.
            if (string.IsNullOrEmpty(View.LawAddress))
                sb.Append("Поле юр. адрес не заполнено\n");
            if (string.IsNullOrEmpty(View.FactAddress))
                sb.Append("Поле фактический адрес не заполнено\n");
            // No URL is passed for RCOI, so the www check gets null.
            CheckContacts(sb, View.GovPhones, View.GovFax, View.GovMail, null);
            if (!Confirm(sb)) return;
            using (new TransactionScope())
            {
                region.VALNORENName = View.ValnorenName;
                region.VALNORENProperty = View.OPF;
                region.VALNORENLawAddress = View.LawAddress;
                region.VALNORENAddress = View.FactAddress;
                region.VALNORENPhones = View.GovPhones;
                region.VALNORENFaxs = View.GovFax;
                region.RCOIEMails = View.GovMail;
                // The view's values reach the entity only after every check has passed.
                region.SaveAndFlush();
            }
            View.ShowInfoMessage("Реквизиты РЦОИ сохранены", "Сохранение");
        }

        #endregion

        #region ГЭК

        private void PopulateGek()
        {
            var region = View.SelectedCurentRegion ?? new RbdCurrentRegion();
            View.GekFIO = region.GEKDFio;
            View.GovFIO = region.RCOIDFio;
            View.GovPosition = region.RCOIDPosition;
            View.GekPhone = region.GEKPhones;
            View.GekFax = region.GEKFaxs;
            View.GekMail = region.GEKEMails;
            View.URL = region.EGEWWW;
        }

        private void SaveGek()
        {
            var region = View.SelectedCurentRegion;
            if (region == null)
            {
                View.ShowWarningMessage("Регион не найден в базе данных", "Внимание");
                return;
            }
            var sb = new StringBuilder();
            // Here && binds tighter than ||, so each name is checked on its own: an empty name
            // passes, a filled one must be Cyrillic.
            if (!string.IsNullOrEmpty(View.GekFIO) && !View.GekFIO.IsCyrillic()
                || !string.IsNullOrEmpty(View.GovFIO) && !View.GovFIO.IsCyrillic())
                sb.Append("Поле ФИО заполнено неверно\n");
            // Unlike RCOI, the GEK web address is checked as well.
            CheckContacts(sb, View.GekPhone, View.GekFax, View.GekMail, View.URL);
            if (!Confirm(sb)) return;
            using (new TransactionScope())
            {
                region.GEKDFio = View.GekFIO;
                region.RCOIDFio = View.GovFIO;
                region.RCOIDPosition = View.GovPosition;
                region.GEKPhones = View.GekPhone;
                region.GEKFaxs = View.GekFax;
                region.GEKEMails = View.GekMail;
                region.EGEWWW = View.URL;
                region.SaveAndFlush();
            }
            View.ShowInfoMessage("Реквизиты ГЭК сохранены", "Сохранение");
        }

        #endregion

        #region ОИВ

        private void PopulateOyo()
        {
            var oyo = View.SelectedOYO ?? new RbdGovernments();
            View.UrAdress = oyo.LawAddress;
            View.Adress = oyo.Address;
            View.MoyoName = oyo.GovernmentName;
            View.Code = oyo.GovernmentCode;
            View.Mails = oyo.Mails;
            View.Www = oyo.WWW;
            View.Faxes = oyo.Faxes;
            View.Phones = oyo.Phones;
            View.SpecialistEmail = oyo.SpecialistMails;
            View.SpecialistPhones = oyo.SpecialistPhones;
            View.SpecialistFIO = oyo.SpecialistFIO;
            View.ChargePosition = oyo.ChargePosition;
            View.ChargeFIO = oyo.ChargeFIO;
            // The act texts come from RbdRegionRequisites rather than the government record, so
            // they are filled even when no authority is stored.
            View.PpeAct = RbdRegionRequisites.PpeAct;
            View.WorkersAct = RbdRegionRequisites.WorkersAct;
            View.GiaResultDetails = RbdRegionRequisites.GiaResultDetails;
        }

        private void SaveOyo()
        {
            var sb = new StringBuilder();
            if (string.IsNullOrEmpty(View.MoyoName))
                sb.Append("Название ОИВ не заполнено\n");
            // A code must be positive, so 0 or a negative number is rejected.
            if (View.Code <= 0)
                sb.Append("Код ОИВ должен быть больше нуля\n");
            var oyo = View.SelectedOYO;
            // Как на карточке МСУ: код проверяется на уникальность, только если он изменился.
            if ((oyo == null || oyo.GovernmentCode != View.Code)
                && RbdGovernments.Exists(View.Code, regionNumber.Value))
                sb.Append("МСУ с таким кодом уже существует\n");
            if (!string.IsNullOrEmpty(View.ChargeFIO) && !View.ChargeFIO.IsCyrillic()
                || !string.IsNullOrEmpty(View.SpecialistFIO) && !View.SpecialistFIO.IsCyrillic())
                sb.Append("Поле ФИО заполнено неверно\n");
            CheckContacts(sb, View.Phones, View.Faxes, View.Mails, View.Www);
            // The responsible person's phones and e-mails are checked separately and get their own
            // message.
            if (!DataValidators.IsPhonesString(View.SpecialistPhones) || !DataValidators.IsEmailsString(View.SpecialistEmail))
                sb.Append("Контакты ответственного заполнены неверно\n");
            if (!Confirm(sb)) return;
            // Taken before the transaction, because oyo is replaced inside it when new.
            var isNew = oyo == null;
            using (new TransactionScope())
            {
                if (isNew)
                {
                    // A new authority gets a fresh Guid, the loaded region and the type chosen in
                    // the view.
                    oyo = new RbdGovernments
                              {
                                  Id = Guid.NewGuid(),
                                  CurrentRegion = View.SelectedCurentRegion,
                                  GType = View.MoyoTypeSelected
                              };
                }
                oyo.LawAddress = View.UrAdress;
                oyo.Address = View.Adress;
                oyo.GovernmentName = View.MoyoName;
                oyo.GovernmentCode = View.Code;
                oyo.Mails = View.Mails;
                oyo.WWW = View.Www;
                oyo.Faxes = View.Faxes;
                oyo.Phones = View.Phones;
                oyo.SpecialistMails = View.SpecialistEmail;
                oyo.SpecialistPhones = View.SpecialistPhones;
                oyo.SpecialistFIO = View.SpecialistFIO;
                oyo.ChargePosition = View.ChargePosition;
                oyo.ChargeFIO = View.ChargeFIO;
                // A new record is inserted and an existing one is updated, each flushed at once.
                if (isNew) oyo.CreateAndFlush();
                else oyo.SaveAndFlush();

                // The act texts are assigned inside the same transaction scope, whether the
                // authority was created or updated.
                RbdRegionRequisites.PpeAct = View.PpeAct;
                RbdRegionRequisites.WorkersAct = View.WorkersAct;
                RbdRegionRequisites.GiaResultDetails = View.GiaResultDetails;
            }
            // Keeping the saved record means the next save updates it instead of creating another.
            // It also means Cancel and the code-change check compare against what was saved.
            View.SelectedOYO = oyo;
            View.ShowInfoMessage("Реквизиты ОИВ сохранены", "Сохранение");
        }

        #endregion

        /// <summary>
        /// Проверки контактов, как на карточке МСУ (пустое поле допустимо).
        /// </summary>
        private static void CheckContacts(StringBuilder sb, string phones, string faxes, string mails, string www)
        {
            // Each failed check appends its own line, so every contact error is reported at once.
            if (!DataValidators.IsPhonesString(phones))
                sb.Append("Поле Телефоны заполнено неверно\n");
            if (!DataValidators.IsPhonesString(faxes))
                sb.Append("Поле факсы заполнено неверно\n");
            if (!DataValidators.IsEmailsString(mails))
                sb.Append("Поле электронная почта заполнено неверно\n");
            if (!DataValidators.IsUrl(www))
                sb.Append("Поле www заполнено неверно\n");
        }

        private bool Confirm(StringBuilder sb)
        {
            // An empty builder means every check passed.
            if (sb.Length == 0) return true;
            View.ShowWarningMessage(sb.ToString());
            return false;
        }
    }
}
