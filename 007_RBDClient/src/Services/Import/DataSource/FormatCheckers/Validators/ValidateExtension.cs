/*
 * Validates imported records of each entity kind before they are taken in, with one Validate
 * extension overload per kind. When its input is non-empty, each overload runs a series of field
 * checks (CheckInt, CheckChars32, CheckCyrillic, CheckPhone, CheckEmail and others), some of them
 * followed by hand-written rules. These checks and rules set IsCryticalFormat, IsBroken or
 * IsDangerousFormat on the entities and attach messages. The overload then counts the entities
 * marked critical and sends one warning with that count, but only if the count is above zero.
 * Every overload returns a lazy Where over IsNotBrokenHidden. Which fields are required depends on
 * the wizard sender and the key flags, both read through container-resolved properties on every
 * access.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Domain.Stations.Extensions;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource.FormatCheckers.Base;
using RBD.Client.Services.Import.ImportWizard.Base;
using RBD.Client.Services.Import.Messaging;
using RBD.Common.Enums;
using System.Text.RegularExpressions;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Services.Import.DataSource.FormatCheckers.Validators
{
    using RBD.Client.Common.Entity;

    /// <summary>
    /// Holds no state of its own apart from the three service properties below. Flags and messages
    /// are set on the entity objects themselves, so anyone holding the same objects sees them, and
    /// the critical count reads them back.
    /// </summary>
    public static class ValidateExtension
    {
        /// <summary>
        /// Resolved from WinsdorContainer.GetContainer on every read and never cached, so each
        /// Key.IsValnoren or Key.IsZoo test inside a loop resolves again.
        /// </summary>
        public static IKeyCode Key
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        /// <summary>
        /// Receives the single summary warning that each overload sends after its checks; it is
        /// resolved again on every access.
        /// </summary>
        public static WizardMessageManager MessageManager
        {
            get { return WizardManagers.GetManager.Resolve<WizardMessageManager>(); }
        }

        /// <summary>
        /// Supplies Sender and IsDownImport, which decide which fields are required and whether a
        /// missing address also breaks the record. It is resolved from WizardManagers on every
        /// access, and LoadFromKey relies on it as well.
        /// </summary>
        public static WizardSettingsManager WizardSettings
        {
            get { return WizardManagers.GetManager.Resolve<WizardSettingsManager>(); }
        }

        #region Валидируем АТЕ

        /// <summary>
        /// For areas, the code must be in 0–999 and the name is required, while the responsible
        /// FIO, phones (up to 80 chars) and mails are optional. No rule here depends on the sender
        /// or the key.
        /// </summary>
        public static IEnumerable<ImportEntity<AreasDto>> Validate(this IEnumerable<ImportEntity<AreasDto>> areas)
        {
            if (areas.Any())
            {
                // Each check gets a selector that pairs the entity's DtoId (X1) with the field
                // value (X2). After it come the bounds or the maximum length, a required flag for
                // text fields, and the field's display label.
                areas.CheckInt(c => new Tuple<Guid, int> { X1 = c.DtoId, X2 = c.Item.AreaCode }, 0, 999, "Код АТЕ");

                areas.CheckChars32(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.AreaName }, 255, true,
                                   "Наименование АТЕ");

                areas.CheckCyrillic(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.ChargeFIO }, 255, false,
                                    "ФИО ответственного за ЕГЭ");

                areas.CheckPhone(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.Phones }, 80, false,
                                 "Телефон(ы) ответственного за ЕГЭ");

                areas.CheckEmail(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.Mails }, 255, false,
                                 "Адрес(а) электронной почты ответственного за ЕГЭ");

                // Counts every entity whose IsCryticalFormat is set, whichever check set it, so an
                // entity already flagged before this call is counted too. With a count of zero no
                // message is sent.
                var countCrytical = areas.Count(c => c.IsCryticalFormat);
                if (countCrytical > 0) MessageManager.SendWarningMessage("Проверка формата АТЕ. Кол-во с ошибками в формате: " + countCrytical);
            }
            // Returned even for empty input. The Where is lazy, so IsNotBrokenHidden is read only
            // when the caller enumerates, and a flag changed after this call still affects the
            // result.
            return areas.Where(c => c.IsNotBrokenHidden);
        }
        #endregion

        #region Валидируем Аудиторий

        /// <summary>
        /// The auditorium number must be 1–9999, so zero is rejected, unlike most codes in this
        /// file. The row and seat counts allow 0–999.
        /// </summary>
        public static IEnumerable<ImportEntity<AuditoriumsDto>> Validate(this IEnumerable<ImportEntity<AuditoriumsDto>> auditoriums)
        {
            if (auditoriums.Any())
            {
                auditoriums.CheckInt(c => new Tuple<Guid, int> { X1 = c.DtoId, X2 = c.Item.AuditoriumCodeInt }, 1, 9999, "Номер аудитории");

                auditoriums.CheckChars32(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.AuditoriumName }, 255, true,
                                   "Наименование аудитории");

                auditoriums.CheckInt(c => new Tuple<Guid, int> { X1 = c.DtoId, X2 = c.Item.RowsCount }, 0, 999,
                                 "Кол-во рядов");
                auditoriums.CheckInt(c => new Tuple<Guid, int> { X1 = c.DtoId, X2 = c.Item.ColsCount }, 0, 999,
                                 "Кол-во мест в ряду");

                var countCrytical = auditoriums.Count(c => c.IsCryticalFormat);
                if (countCrytical > 0) MessageManager.SendWarningMessage("Проверка формата Аудиторий. Кол-во с ошибками в формате: " + countCrytical);
            }
            return auditoriums.Where(c => c.IsNotBrokenHidden);
        }
        #endregion

        #region Валидируем РЦОИ

        /// <summary>
        /// Returns true only when the zip code is exactly six digits: "123456" passes, while
        /// "12345", "1234567" and anything with a space or letter fail. A new Regex is built on
        /// each call. A null ZipCode makes IsMatch throw ArgumentNullException. Regions, schools
        /// and stations all use this for their addresses.
        /// </summary>
        private static bool ValidateAddress(AddressDto address)
        {
            var regex = new Regex(@"^\d{6}$");
            return regex.IsMatch(address.ZipCode);
        }

        /// <summary>
        /// Regions get the address rules only for certain keys, then contact checks whose required
        /// flag comes from isNotCheckKegDown. Phones and faxes here allow up to 255 characters, not
        /// the 80 used for areas and governments.
        /// </summary>
        public static IEnumerable<ImportEntity<CurrentRegionDto>> Validate(this IEnumerable<ImportEntity<CurrentRegionDto>> currentRegions)
        {
            if (currentRegions.Any())
            {
                // When this is true, every contact field below is checked for format only and is
                // not mandatory. That happens for a KEG import on an VALNOREN key, or for an
                // offline-union import.
                var isNotCheckKegDown = WizardSettings.Sender == ImportSenderType.FromKEG && Key.IsValnoren || WizardSettings.Sender == ImportSenderType.TabbyOfflineUnion;
                // The loop visits every region. When the key condition inside is false, each
                // iteration does nothing.
                foreach (var c in currentRegions)
                {
                    // The address rules apply only to an VALNOREN key that is not also a Zoo key.
                    // Other keys get only the contact checks below.
                    if (Key.IsValnoren && !Key.IsZoo)
                    {
                        // Address type 2 is the one reported as the legal address and type 1 as
                        // the actual address. A missing one marks the region critical and
                        // dangerous and adds a dangerous error, but does not set IsBroken.
                        if (!c.Item.CurrentRegionAddress.Any(y => y.AddressType == 2))
                        {
                            c.IsCryticalFormat = true;
                            if (Key.IsValnoren) c.IsDangerousFormat = true;
                            c.AddDangerousError("Не заполнено обязательное поле - Юридический адрес");
                        }
                        if (!c.Item.CurrentRegionAddress.Any(y => y.AddressType == 1))
                        {
                            c.IsCryticalFormat = true;
                            if (Key.IsValnoren) c.IsDangerousFormat = true;
                            c.AddDangerousError("Не заполнено обязательное поле - Фактический адрес");
                        }

                        // Checks every address the region has, of any type. An empty address list
                        // passes, since All is true on no elements. A bad zip, unlike a missing
                        // address, also sets IsBroken.
                        if (!(c.Item.CurrentRegionAddress.Select(x => x.AddressDto)).All(ValidateAddress))
                        {
                            c.IsCryticalFormat = true;
                            c.IsBroken = true;
                            c.AddWarning("Индекс должен состоять из 6 цифр");
                        }
                    }
                }
                // All seven contact checks below take the same required flag, which is computed
                // once before the loop.
                currentRegions.CheckCyrillic(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.GEKDFio }, 255, !isNotCheckKegDown,
                                   "ФИО председателя ГЭК");

                currentRegions.CheckEmail(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.RCOIEMails }, 255, !isNotCheckKegDown,
                                 "E-mail РЦОИ субъекта Российской Федерации");
                currentRegions.CheckEmail(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.GEKEMails }, 255, !isNotCheckKegDown,
                                 "E-mail ГЭК субъекта Российской Федерации");

                currentRegions.CheckPhone(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.VALNORENPhones }, 255, !isNotCheckKegDown,
                                 "Телефон(ы) РЦОИ субъекта Российской Федерации");
                currentRegions.CheckPhone(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.GEKPhones }, 255, !isNotCheckKegDown,
                                 "Телефон(ы) ГЭК субъекта Российской Федерации");

                currentRegions.CheckPhone(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.VALNORENFaxs }, 255, !isNotCheckKegDown,
                                 "Факс(ы) РЦОИ субъекта Российской Федерации");
                currentRegions.CheckPhone(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.GEKFaxs }, 255, !isNotCheckKegDown,
                                "Факс(ы) ГЭК субъекта Российской Федерации");

                var countCrytical = currentRegions.Count(c => c.IsCryticalFormat);
                if (countCrytical > 0) MessageManager.SendWarningMessage("Проверка формата РЦОИ. Кол-во с ошибками в формате: " + countCrytical);
            }
            var result = currentRegions.Where(c => c.IsNotBrokenHidden);
            return result;
        }

        #endregion

        #region Валидируем экспертов

        /// <summary>
        /// For experts, the code must be in 0–999999 and seniority in 0–99. Surname and first name
        /// are required, and the patronymic is optional.
        /// </summary>
        public static IEnumerable<ImportExpertEntity> Validate(this IEnumerable<ImportExpertEntity> experts)
        {
            if (experts.Any())
            {
                experts.CheckInt(c => new Tuple<Guid, int> { X1 = c.DtoId, X2 = c.Item.ExpertCode }, 0, 999999,
                                 "Код эксперта");
                experts.CheckFullNameCyrillic(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.Surname }, 80,
                                              true, "Фамилия эксперта");
                experts.CheckFullNameCyrillic(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.Name }, 80,
                                              true, "Имя эксперта");
                experts.CheckFullNameCyrillic(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.SecondName },
                                              80, false, "Отчество эксперта");
                // Position is required only when the sender is not KEG. NotSchoolJob is optional
                // here because the loop below enforces the work-place rule.
                experts.CheckText(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.Position }, 255, !LoadFromKey,
                                  "Должность");
                experts.CheckText(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.NotSchoolJob }, 255,
                                  false, "Основное место работы");
                experts.CheckInt(c => new Tuple<Guid, int> { X1 = c.DtoId, X2 = c.Item.Seniority }, 0, 99, "Стаж");
                // Document type, series and number go to one check in a single tuple. The trailing
                // true is passed for every sender, whereas station workers pass !LoadFromKey.
                experts.CheckDocument(c => new Tuple<Guid, int?, string, string>
                                           {
                                               X1 = c.DtoId,
                                               X2 = c.Item.DocumentTypeCode,
                                               X3 = c.Item.DocumentSeries,
                                               X4 = c.Item.DocumentNumber
                                           }, true);

                // True when the sender is KEG. Negated below, it makes the birth year required
                // only for imports that are not from KEG.
                var IsSenderNotKeg = WizardSettings.Sender == ImportSenderType.FromKEG;

                experts.CheckBirthYear(c => new Tuple<Guid, int> { X1 = c.DtoId, X2 = c.Item.BirthYearInt },
                                       !IsSenderNotKeg);

                foreach (var expert in experts)
                {
                    // Flags the expert when seniority is equal to or greater than the age, taken
                    // as the current year minus the birth year. With an age of 40, a seniority of
                    // 40 is flagged and 39 passes. This runs even when the birth year itself was
                    // already flagged.
                    if (!(expert.Item.Seniority < DateTime.Today.Year - expert.Item.BirthYearInt))
                    {
                        expert.IsCryticalFormat = true;
                        expert.AddWarning("Стаж эксперта не может быть больше его возраста");
                    }

                    // The work-place rules: with neither NotSchoolJob nor School set, the expert
                    // is critical unless the sender is KEG. With both set, the expert is critical
                    // for every sender.
                    if (string.IsNullOrEmpty(expert.Item.NotSchoolJob) && !expert.Item.School.HasValue && !LoadFromKey)
                    {
                        expert.IsCryticalFormat = true;
                        expert.AddWarning("Не заполнено обязательное поле - место работы");
                    }

                    if (!string.IsNullOrEmpty(expert.Item.NotSchoolJob) && expert.Item.School.HasValue)
                    {
                        expert.IsCryticalFormat = true;
                        expert.AddWarning("Основное место работы указано с ошибкой! Указано 2 места работы");
                    }
                }
                var countCrytical = experts.Count(c => c.IsCryticalFormat);
                if (countCrytical > 0) MessageManager.SendWarningMessage("Проверка формата экспертов. Кол-во с ошибками в формате: " + countCrytical);
            }
            var result = experts.Where(c => c.IsNotBrokenHidden);
            return result;
        }

        #endregion

        #region Валидируем МСУ

        /// <summary>
        /// For governments, the code must be in 0–999, and the full name and legal address are
        /// required. The government's own phone, e-mail and fax become optional under the exemption
        /// computed below.
        /// </summary>
        public static IEnumerable<ImportEntity<GovernmentsDto>> Validate(this IEnumerable<ImportEntity<GovernmentsDto>> governments)
        {
            if (governments.Any())
            {
                governments.CheckInt(c => new Tuple<Guid, int> { X1 = c.DtoId, X2 = c.Item.GovernmentCode }, 0, 999,
                                 "Код МСУ");
                governments.CheckChars32(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.GovernmentName },
                                         255, true, "Полное наименование");
                governments.CheckChars32(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.LawAddress }, 255,
                                         true, "Юридический адрес");
                governments.CheckChars32(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.Address }, 255,
                                         false, "Фактический адрес");
                governments.CheckText(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.ChargePosition }, 150,
                                      false, "Должность руководителя МСУ");
                governments.CheckCyrillic(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.ChargeFIO }, 150,
                                      false, "ФИО руководителя МСУ");
                // Unlike VALNOREN and PPOI, the KEG exemption here also covers a Moyo key.
                var isNotCheckKegDown = WizardSettings.Sender == ImportSenderType.FromKEG && (Key.IsValnoren || Key.IsMoyo) || WizardSettings.Sender == ImportSenderType.TabbyOfflineUnion;

                governments.CheckPhone(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.Phones }, 80, !isNotCheckKegDown,
                                 "Телефон(ы) МСУ");
                governments.CheckEmail(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.Mails }, 255, !isNotCheckKegDown,
                                 "Email(ы) МСУ");
                governments.CheckPhone(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.Faxes }, 80, !isNotCheckKegDown,
                                 "Факс(ы) МСУ");
                // The specialist's FIO, mails and phones are optional for every sender. Mails are
                // capped at 80 characters and phones at 255, the reverse of the government's own
                // phones and mails.
                governments.CheckCyrillic(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.SpecialistFIO },
                                      150, false, "ФИО ответственного за ЕГЭ");
                governments.CheckEmail(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.SpecialistMails }, 80,
                                 false, "Email ответственного за ЕГЭ");
                governments.CheckPhone(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.SpecialistPhones },
                                 255, false, "Телефон(ы) ответственного за ЕГЭ");
                governments.CheckChars32(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.WWW }, 255,
                                         false, "Адрес WWW");
                var countCrytical = governments.Count(c => c.IsCryticalFormat);
                if (countCrytical > 0) MessageManager.SendWarningMessage("Проверка формата МСУ. Кол-во с ошибками в формате: " + countCrytical);
                governments = governments.Where(c => c.IsNotBrokenHidden);
            }
            return governments.Where(c => c.IsNotBrokenHidden);
        }

        #endregion

        #region Валидируем участников

        /// <summary>
        /// Participants have no rules that depend on the sender or the key. Unlike most overloads,
        /// a code that breaks the format rule sets IsBroken directly.
        /// </summary>
        public static IEnumerable<ImportParticipantEntity> Validate(this IEnumerable<ImportParticipantEntity> participants)
        {
            if (participants.Any())
            {
                participants.CheckText(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.ParticipantCode }, 16,
                                 false, "Код участника");
                // Matches digits only, and it also matches the empty string, which is why empty
                // codes are excluded first. For example, "00123" passes, while "12A4" and "12 3"
                // are flagged. The code stays optional, so a blank one gets no message here.
                var numeric = new Regex(@"^\d*$");
                var errorFormat = participants.Where(
                    c => !string.IsNullOrEmpty(c.Item.ParticipantCode) &&
                         !numeric.IsMatch(c.Item.ParticipantCode));
                // errorFormat is a lazy query that is evaluated here. Its filter reads only
                // ParticipantCode, so setting flags inside the loop does not change which items it
                // yields.
                foreach (var p in errorFormat)
                {
                    p.IsCryticalFormat = true;
                    p.IsBroken = true;
                    p.AddInfo("Код участника должен содержать только цифры");
                }

                participants.CheckFullNameCyrillic(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.Surname }, 80, true, "Фамилия участника");
                participants.CheckFullNameCyrillic(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.Name }, 80, true, "Имя участника");
                participants.CheckFullNameCyrillic(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.SecondName }, 80, false, "Отчество участника");
                participants.CheckDocument(c => new Tuple<Guid, int?, string, string>
                    {
                        X1 = c.DtoId,
                        X2 = c.Item.DocumentTypeCode,
                        X3 = c.Item.DocumentSeries,
                        X4 = c.Item.DocumentNumber
                    }, true);
                participants.CheckChars32(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.PClass }, 50, true, "Класс");
                // The year is taken from the BirthDay date, and the false flag keeps it optional.
                participants.CheckBirthYear(c => new Tuple<Guid, int> { X1 = c.DtoId, X2 = c.Item.BirthDay.Year }, false);

                var countCrytical = participants.Count(c => c.IsCryticalFormat);
                if (countCrytical > 0) MessageManager.SendWarningMessage("Проверка формата участников. Кол-во с ошибками в формате: " + countCrytical);
            }

            return participants.Where(c => c.IsNotBrokenHidden);
        }

        #endregion

        #region Валидируем ППОИ

        /// <summary>
        /// For PCenters, the code must be in 0–999, and the name, address and responsible FIO are
        /// required. Phone and e-mail are capped at 80 characters.
        /// </summary>
        public static IEnumerable<ImportEntity<PCentersDto>> Validate(this IEnumerable<ImportEntity<PCentersDto>> pCenters)
        {
            if (pCenters.Any())
            {
                pCenters.CheckInt(c => new Tuple<Guid, int> { X1 = c.DtoId, X2 = c.Item.PCenterCode }, 0, 999, "Код ППОИ");

                pCenters.CheckChars32(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.PCenterName }, 255, true,
                                         "Наименование ППОИ");

                pCenters.CheckChars32(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.PCenterAddress }, 255, true,
                                         "Адрес ППОИ");
                pCenters.CheckCyrillic(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.ChargeFIO }, 150, true,
                                   "ФИО ответственного лица");

                // Phone and email become optional for a KEG import on an VALNOREN key, or for any
                // offline-union import.
                var isNotCheckKegDown = WizardSettings.Sender == ImportSenderType.FromKEG && Key.IsValnoren || WizardSettings.Sender == ImportSenderType.TabbyOfflineUnion;
                pCenters.CheckPhone(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.Phones }, 80, !isNotCheckKegDown,
                                 "Телефон(ы) ответственного лица");
                pCenters.CheckEmail(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.Mails }, 80, !isNotCheckKegDown,
                                 "Адрес(а) электронной почты, ответственного лица");
                var countCrytical = pCenters.Count(c => c.IsCryticalFormat);
                if (countCrytical > 0) MessageManager.SendWarningMessage("Проверка формата ППОИ. Кол-во с ошибками в формате: " + countCrytical);
            }

            return pCenters.Where(c => c.IsNotBrokenHidden);

        }
        #endregion

        #region валидируем ОО

        /// <summary>
        /// Schools first get presence rules for the address and the responsible contacts. Then come
        /// format checks that split most contact fields by the IsCountry flag: required for
        /// non-country schools and optional for country schools.
        /// </summary>
        public static IEnumerable<ImportSchoolEntity> Validate(this IEnumerable<ImportSchoolEntity> schools)
        {
            if (schools.Any())
            {
                // Deleted schools are skipped only in this loop; the format checks after it run
                // over every school. Neither break condition depends on the school, so when either
                // holds the loop ends before any school is checked. KEG imports and Zoo keys
                // therefore get no address or contact presence checks.
                foreach (var c in schools.Where(x => !x.IsDeleted))
                {
                    if (LoadFromKey)
                    {
                        break;
                    }
                    if (Key.IsZoo)
                    {
                        break;
                    }
                    // Addresses come from the data source by DtoId, not from the entity, and they
                    // are fetched again for the zip check below. A missing legal address (type 2)
                    // breaks the school only outside a down import, and marks it dangerous only
                    // for a school key.
                    if (!FormatCheckerBase.DataSourceManager.DataSource.GetSchoolAddress(c.DtoId).Any(y => y.AddressType == 2))
                    {
                        c.IsCryticalFormat = true;
                        if (!WizardSettings.IsDownImport) c.IsBroken = true;
                        if (Key.IsSchool) c.IsDangerousFormat = true;
                        c.AddDangerousError("Не заполнено обязательное поле - Юридический адрес");
                    }
                    // A school with no addresses passes this check, because All is true on an
                    // empty set. The missing legal address is reported by the check above.
                    if (!(FormatCheckerBase.DataSourceManager.DataSource.GetSchoolAddress(c.DtoId).Select(x => x.AddressDto)).All(ValidateAddress))
                    {
                        c.IsCryticalFormat = true;
                        c.IsBroken = true;
                        c.AddWarning("Индекс должен состоять из 6 цифр");
                    }
                    // With the SchoolChargeMailsPhones module on, non-country schools must have
                    // both the responsible phones and mails filled. A missing one follows the same
                    // broken and dangerous rules as the legal address. Their format is checked
                    // later, in the module block.
                    if (RBD.Client.Services.Modules.SchoolChargeMailsPhones && !c.Item.SchoolFlags.ContainsFlag(SchoolFlags.IsCountry))
                    {
                        if (string.IsNullOrEmpty(c.Item.ChargePhones))
                        {
                            c.IsCryticalFormat = true;
                            if (!WizardSettings.IsDownImport) c.IsBroken = true;
                            if (Key.IsSchool) c.IsDangerousFormat = true;
                            c.AddDangerousError("Не заполнено обязательное поле - Телефон(ы) ответственного за проведения ГИА");
                        }
                        if (string.IsNullOrEmpty(c.Item.ChargeMails))
                        {
                            c.IsCryticalFormat = true;
                            if (!WizardSettings.IsDownImport) c.IsBroken = true;
                            if (Key.IsSchool) c.IsDangerousFormat = true;
                            c.AddDangerousError("Не заполнено обязательное поле - Email(ы) ответственного за проведения ГИА");
                        }
                    }
                }

                schools.CheckInt(c => new Tuple<Guid, int> { X1 = c.DtoId, X2 = c.Item.SchoolCode }, 0, 999999,
                                 "Код ОО");

                schools.CheckChars32(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.SchoolName },
                    1024, true, "Полное наименование ОО");

                // Always true. It is the required flag for non-country schools, while the mirrored
                // calls for country schools pass false. Each pair splits the set with
                // complementary Where filters, so every school is checked once per field.
                var checkCyrillionDPosition = true;

                schools.Where(x => !x.Item.SchoolFlags.ContainsFlag(SchoolFlags.IsCountry)).CheckChars32(
                    c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.DPosition }, 150, checkCyrillionDPosition, "Должность руководителя ОО");
                schools.Where(x => x.Item.SchoolFlags.ContainsFlag(SchoolFlags.IsCountry)).CheckChars32(
                  c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.DPosition }, 150, false, "Должность руководителя ОО");

                schools.Where(x => !x.Item.SchoolFlags.ContainsFlag(SchoolFlags.IsCountry)).CheckCyrillic(
                   c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.ChargeFIO }, 150, checkCyrillionDPosition, "ФИО руководителя ОО");
                schools.Where(x => x.Item.SchoolFlags.ContainsFlag(SchoolFlags.IsCountry)).CheckCyrillic(
                   c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.ChargeFIO }, 150, false, "ФИО руководителя ОО");

                schools.Where(x => !x.Item.SchoolFlags.ContainsFlag(SchoolFlags.IsCountry)).CheckCyrillic(
                  c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.FIO }, 150, checkCyrillionDPosition, "ФИО ответственного за ЕГЭ");

                schools.Where(x => x.Item.SchoolFlags.ContainsFlag(SchoolFlags.IsCountry)).CheckCyrillic(
                 c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.FIO }, 150, false, "ФИО ответственного за ЕГЭ");

                // True for KEG and offline-union imports, which makes school phone and e-mail
                // optional for non-country schools. For country schools they are optional for
                // every sender, and faxes are optional for all schools.
                var checkPhoneSchool = WizardSettings.Sender == ImportSenderType.FromKEG || WizardSettings.Sender == ImportSenderType.TabbyOfflineUnion;

                schools.Where(x => !x.Item.SchoolFlags.ContainsFlag(SchoolFlags.IsCountry)).CheckPhone(
                    c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.Phones }, 80, !checkPhoneSchool, "Телефон(ы) ОО");
                schools.Where(x => x.Item.SchoolFlags.ContainsFlag(SchoolFlags.IsCountry)).CheckPhone(
                  c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.Phones }, 80, false, "Телефон(ы) ОО");
                schools.CheckPhone(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.Faxs }, 80, false,
                                 "Факс(ы) ОО");
                schools.Where(x => !x.Item.SchoolFlags.ContainsFlag(SchoolFlags.IsCountry)).CheckEmail(
                                                 c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.Mails }, 255, !checkPhoneSchool,
                                                 "Email(ы) ОО");

                // Checks only the format here, with required set to false, because empty values of
                // these two fields are already reported in the loop above.
                if (RBD.Client.Services.Modules.SchoolChargeMailsPhones)
                {
                    schools.Where(x => !x.Item.SchoolFlags.ContainsFlag(SchoolFlags.IsCountry)).CheckPhone(
                        c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.ChargePhones }, 80, false,
                                 "Телефон(ы) ответственного за проведения ГИА");
                    schools.Where(x => !x.Item.SchoolFlags.ContainsFlag(SchoolFlags.IsCountry)).CheckEmail(
                        c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.ChargeMails }, 255, false,
                                 "Email(ы) ответственного за проведения ГИА");
                }

                schools.Where(x => x.Item.SchoolFlags.ContainsFlag(SchoolFlags.IsCountry)).CheckEmail(
                                 c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.Mails }, 255, false,
                                 "Email(ы) ОО");
                schools.CheckChars32(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.WWW }, 255,
                                     false, "WWW");
                schools.CheckText(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.LicRegNo }, 80, false,
                                  "Рег. номер лицензии");
                // The short name is required unless the sender is KEG.
                schools.CheckChars32(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.ShortName }, 255, !LoadFromKey, "Краткое наименование ОО");
                // The date checks take no required flag or bounds; CheckDateTime alone decides
                // what it accepts.
                schools.CheckDateTime(c => new Tuple<Guid, DateTime?> { X1 = c.DtoId, X2 = c.Item.LicIssueDate },
                                      "Дата выдачи лицензии");
                schools.CheckDateTime(c => new Tuple<Guid, DateTime?> { X1 = c.DtoId, X2 = c.Item.LicFinishingDate },
                                      "Дата окончания лицензии");
                schools.CheckDateTime(c => new Tuple<Guid, DateTime?> { X1 = c.DtoId, X2 = c.Item.AccCertIssueDate },
                                      "Дата выдачи свидетельства о гос. аккредитации");
                schools.CheckDateTime(c => new Tuple<Guid, DateTime?> { X1 = c.DtoId, X2 = c.Item.AccCertFinishingDate },
                                      "Дата окончания действия свидетельства о гос. аккредитации");
                schools.CheckText(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.AccCertRegNo }, 80, false,
                                  "Рег. номер свидетельства о гос. аккредитации");
                // Student counts allow 0–9999.
                schools.CheckInt(c => new Tuple<Guid, int> { X1 = c.DtoId, X2 = c.Item.People11 }, 0, 9999,
                                 "Кол-во обучающихся в выпускных классах");
                schools.CheckInt(c => new Tuple<Guid, int> { X1 = c.DtoId, X2 = c.Item.People9 }, 0, 9999,
                                 "Кол-во обучающихся в предвыпускных классах");
                var countCrytical = schools.Count(c => c.IsCryticalFormat);
                if (countCrytical > 0) MessageManager.SendWarningMessage("Проверка формата школ. Кол-во с ошибками в формате: " + countCrytical);
            }

            return schools.Where(c => c.IsNotBrokenHidden);
        }

        #endregion

        #region Валидируем ППЭ

        /// <summary>
        /// For stations, the code must be in 0–9999 and the name is required. Then come the address
        /// presence and zip rules, capacity and auditorium counts in 0–9999, and the contact
        /// fields.
        /// </summary>
        public static IEnumerable<ImportStationEntity> Validate(this IEnumerable<ImportStationEntity> stations)
        {
            if (stations.Any())
            {
                stations.CheckInt(c => new Tuple<Guid, int> { X1 = c.DtoId, X2 = c.Item.StationCode }, 0, 9999 ,"Код ППЭ");

                stations.CheckChars32(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.StationName }, 255, true,
                                   "Наименование ППЭ");

                // As in the school loop, neither break condition depends on the station, so
                // offline-union imports and Zoo keys skip all address checks. Deleted stations are
                // skipped only here.
                foreach (var c in stations.Where(x => !x.IsDeleted))
                {
                    if (WizardSettings.Sender == ImportSenderType.TabbyOfflineUnion)
                    {
                        break;
                    }
                    if (Key.IsZoo)
                    {
                        break;
                    }
                    // A missing address breaks the station only outside a down import, and marks
                    // it dangerous only for a school key. The zip check below runs only when an
                    // address exists, so a null address never reaches ValidateAddress.
                    if (c.Item.AddressDto == null)
                    {
                        c.IsCryticalFormat = true;
                        if (!WizardSettings.IsDownImport) c.IsBroken = true;
                        if (Key.IsSchool) c.IsDangerousFormat = true;
                        c.AddDangerousError("Не заполнено обязательное поле - Адрес ППЭ");
                    }
                    if (c.Item.AddressDto != null && !ValidateAddress(c.Item.AddressDto))
                    {
                        c.IsCryticalFormat = true;
                        c.IsBroken = true;
                        c.AddWarning("Индекс должен состоять из 6 цифр");
                    }

                }

                stations.CheckInt(c => new Tuple<Guid, int> { X1 = c.DtoId, X2 = c.Item.sVolume }, 0, 9999, "Вместимость");
                stations.CheckPhone(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.Phones }, 80, false,
                                 "Телефон(ы) ППЭ");
                // True for KEG and offline-union imports, which makes e-mail optional. Stations
                // with IsHomePPE set are left out of the e-mail check entirely, and the phone is
                // optional for all stations.
                var checkMailStation = WizardSettings.Sender == ImportSenderType.FromKEG || WizardSettings.Sender == ImportSenderType.TabbyOfflineUnion;
                stations.Where(x => !x.Item.IsHomePPE).CheckEmail(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.Mails }, 255, !checkMailStation,
                                 "Email ППЭ");
                stations.CheckInt(c => new Tuple<Guid, int> { X1 = c.DtoId, X2 = c.Item.AuditoriumsCountNeeded }, 0, 9999,
                                  "Количество аудиторий ППЭ");
                var countCrytical = stations.Count(c => c.IsCryticalFormat);
                if (countCrytical > 0) MessageManager.SendWarningMessage("Проверка формата ППЭ. Кол-во с ошибками в формате: " + countCrytical);
            }

            return stations.Where(c => c.IsNotBrokenHidden);
        }

        #endregion

        /// <summary>
        /// Read afresh through WizardSettings each time, so it reflects the sender at the moment of
        /// each check. Experts, schools and station workers use it to relax required fields for KEG
        /// imports.
        /// </summary>
        private static bool LoadFromKey { get { return WizardSettings.Sender == ImportSenderType.FromKEG; } }

        #region Валидируем работников ППЭ

        /// <summary>
        /// workerProperties supplies the SNILS values, matched to each worker through the
        /// property's StationWorker field. It is read only when the WorkerSnils module is on and
        /// the sender is not KEG.
        /// </summary>
        public static IEnumerable<ImportStationWorkerEntity> Validate(this IEnumerable<ImportStationWorkerEntity> stationWorkers, IEnumerable<ImportEntity<StationWorkerPropertyDto>> workerProperties)
        {
            if (stationWorkers.Any())
            {

                // The worker code is nullable, so it goes through CheckNullableInt with bounds
                // 0–999999.
                stationWorkers.CheckNullableInt(c => new Tuple<Guid, int?> { X1 = c.DtoId, X2 = c.Item.StationWorkerCode }, 0, 999999,
                                                                "Код работника");
                stationWorkers.CheckFullNameCyrillic(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.Surname }, 80, true,
                                              "Фамилия работника");
                stationWorkers.CheckFullNameCyrillic(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.Name }, 80, true,
                                              "Имя работника");
                stationWorkers.CheckFullNameCyrillic(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.SecondName }, 80, false,
                                              "Отчество работника");

                // BirthYear goes through two checks, an optional birth-year check and a plain
                // 0–9999 range, so one bad value may be reported by both.
                stationWorkers.CheckBirthYear(c => new Tuple<Guid, int> { X1 = c.DtoId, X2 = c.Item.BirthYear }, false);
                stationWorkers.CheckInt(c => new Tuple<Guid, int> { X1 = c.DtoId, X2 = c.Item.BirthYear }, 0, 9999, "Год рождения");
                // PrecedingYear is limited to 0 or 1 and Seniority to 0–99, and both are nullable.
                stationWorkers.CheckNullableInt(c => new Tuple<Guid, int?> { X1 = c.DtoId, X2 = c.Item.PrecedingYear }, 0, 1, "Участвовал в ЕГЭ ранее");
                stationWorkers.CheckNullableInt(c => new Tuple<Guid, int?> { X1 = c.DtoId, X2 = c.Item.Seniority }, 0, 99, "Общий преподавательский стаж работы");
                // Offline-union imports skip the school position, phone, e-mail and document
                // checks. Position and document are required only for senders other than KEG.
                if (WizardSettings.Sender != ImportSenderType.TabbyOfflineUnion) stationWorkers.CheckChars32(
                    c => new Tuple<Guid, string>
                        {
                            X1 = c.DtoId,
                            X2 = c.Item.SchoolPosition
                        }, 255, !LoadFromKey, "Должность по основному месту работы");
                if (WizardSettings.Sender != ImportSenderType.TabbyOfflineUnion) stationWorkers.CheckPhone(
                    c => new Tuple<Guid, string>
                        {
                            X1 = c.DtoId,
                            X2 = c.Item.Phones
                        }, 255, false, "Телефон");
                if (WizardSettings.Sender != ImportSenderType.TabbyOfflineUnion) stationWorkers.CheckEmail(
                    c => new Tuple<Guid, string>
                        {
                            X1 = c.DtoId,
                            X2 = c.Item.Mails
                        }, 255, false, "Адрес(а) электронной почты");
                // Only the format of NotSchoolJob is checked here; whether any work place is given
                // is enforced in the loop below.
                stationWorkers.CheckChars32(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.NotSchoolJob }, 255,
                                 false, "Основное место работы ");
                if (WizardSettings.Sender != ImportSenderType.TabbyOfflineUnion)
                {

                    stationWorkers.CheckDocument(c =>
                        new Tuple<Guid, int?, string, string>
                        {
                            X1 = c.DtoId,
                            X2 = c.Item.DocumentType,
                            X3 = c.Item.DocumentSeries,
                            X4 = c.Item.DocumentNumber
                        }, !LoadFromKey);
                }

                // Runs for every sender, including offline union.
                stationWorkers.CheckWorkerPosition(c => new Tuple<Guid, int?>
                                                            { X1 = c.DtoId, X2 = c.Item.WorkerPositionCode });

                foreach (var worker in stationWorkers)
                {

                    // The same work-place rule as for experts: NotSchoolJob or School must be set
                    // unless the sender is KEG, and setting both is critical for every sender.
                    if (string.IsNullOrEmpty(worker.Item.NotSchoolJob) && !worker.Item.School.HasValue && !LoadFromKey)
                    {
                        worker.IsCryticalFormat = true;
                        worker.AddWarning("Не заполнено обязательное поле - основное место работы");
                    }

                    if (!string.IsNullOrEmpty(worker.Item.NotSchoolJob) && worker.Item.School.HasValue)
                    {
                        worker.IsCryticalFormat = true;
                        worker.AddWarning("Основное место работы указано с ошибкой! Указано 2 места работы");
                    }

                    // Reads WorkerPosition, which is separate from the WorkerPositionCode checked
                    // above. With no position, the phone and mail requirements below cannot apply.
                    if (!worker.Item.WorkerPosition.HasValue && !LoadFromKey)
                    {
                        worker.IsCryticalFormat = true;
                        worker.AddWarning("Не заполнено обязательное поле - должность по ППЭ");
                    }

                    // IsPhoneRequired and IsMailsRequired decide for each position whether that
                    // contact is mandatory. These misses are added as info rather than as
                    // warnings, but they still mark the worker critical.
                    if (worker.Item.WorkerPosition.HasValue &&
                        worker.Item.WorkerPosition.Value.IsPhoneRequired() &&
                        string.IsNullOrEmpty(worker.Item.Phones) && !LoadFromKey)
                    {
                        worker.IsCryticalFormat = true;
                        worker.AddInfo("Не заполнено поле телефон, обязательно к заполнению для данной возможной должности работника ППЭ");
                    }

                    if (worker.Item.WorkerPosition.HasValue &&
                        worker.Item.WorkerPosition.Value.IsMailsRequired() &&
                        string.IsNullOrEmpty(worker.Item.Mails) && !LoadFromKey)
                    {
                        worker.IsCryticalFormat = true;
                        worker.AddInfo("Не заполнено поле адрес электронной почты, обязательно к заполнению для данной возможной должности работника ППЭ");
                    }

                    if (RBD.Client.Services.Modules.WorkerSnils && !LoadFromKey)
                    {
                        // Takes the first SNILS property whose StationWorker equals the worker's
                        // DtoID, which scans workerProperties once per worker. A missing property
                        // and an empty value are treated alike.
                        var snils = workerProperties.Where(x => x.Item.StationWorker == worker.Item.DtoID).FirstOrDefault(x => x.Item.PropertyType == WorkerPropopertyType.Snils);
                        if (snils == null || string.IsNullOrEmpty(snils.Item.PropertyValue))
                        {
                            worker.IsCryticalFormat = true;
                            worker.AddWarning("Не заполнено обязательное поле - СНИЛС");
                        }
                    }

                }

                var countCrytical = stationWorkers.Count(c => c.IsCryticalFormat);
                if (countCrytical > 0) MessageManager.SendWarningMessage("Проверка формата работников ППЭ. Кол-во с ошибками в формате: " + countCrytical);
            }

            return stationWorkers.Where(c => c.IsNotBrokenHidden);
        }

        #endregion

        #region Валидируем Сведения об аккредитации общественных наблюдателей
        
        /// <summary>
        /// For accreditations, the registration place is optional, the document number is required,
        /// and the family flag is limited to 0 or 1. No rule here depends on the sender or the key.
        /// </summary>
        public static IEnumerable<ImportEntity<StationWorkersAccreditationDto>> Validate(this IEnumerable<ImportEntity<StationWorkersAccreditationDto>> accreditations)
        {
            if (accreditations.Any())
            {
                accreditations.CheckChars32(
                    c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.NotGovernmentAccreditation }, 255, false,
                    "Место регистрации");

                accreditations.CheckChars32(c => new Tuple<Guid, string> { X1 = c.DtoId, X2 = c.Item.DocumentNumber }, 255, true,
                                 "Номер удостоверения");

                accreditations.CheckInt(c => new Tuple<Guid, int> { X1 = c.DtoId, X2 = c.Item.IsFamilyInt }, 0, 1,
                               "Признак наличия близких родственников");

                var countCrytical = accreditations.Count(c => c.IsCryticalFormat);
                if (countCrytical > 0) MessageManager.SendWarningMessage("Проверка формата cведения об аккредитации общественных наблюдателей. Кол-во с ошибками в формате: " + countCrytical);
            }

            return accreditations.Where(c => c.IsNotBrokenHidden);

        }

        #endregion
    }
}
