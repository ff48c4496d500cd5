/*
 * Checks the text fields of imported DTOs and records a message for each field that breaks a rule.
 * The visitor has one bool-returning Visit overload per DTO type. Many overloads return true with
 * no checks. The others call the extension helpers in a fixed order and stop at the first helper
 * that returns false, so a DTO collects at most one message per visit. The helpers append their
 * messages to the DTO's own Errors list, which ties the two classes together. The two-argument
 * helper overloads treat a field as required.
 */
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;
using System;

namespace RBD.Client.Services.Import.Bulk.Visitors
{
    public partial class DtoFormatValidator : IDtoProcessVisitor<bool>
    {
        /// <summary>
        /// This consolidation DTO passes with no field checks, as do the other overloads below that
        /// only return true. The visitor reports them as well-formed whatever their content.
        /// </summary>
        public bool Visit(TORNETOR.Client.Dto.Consolidation.AltsDto dto)
        {
            return true;
        }

        public bool Visit(TORNETOR.Client.Dto.Consolidation.SheetsCDto dto)
        {
            return true;
        }

        public bool Visit(TORNETOR.Client.Dto.Consolidation.MarksCDto dto)
        {
            return true;
        }

        public bool Visit(TORNETOR.Client.Dto.Consolidation.FinalMarksCDto dto)
        {
            return true;
        }

        public bool Visit(TORNETOR.Client.Dto.Consolidation.ComplectsDto dto)
        {
            return true;
        }

        public bool Visit(TORNETOR.Client.Dto.Consolidation.AnswersDto dto)
        {
            return true;
        }

        public bool Visit(TORNETOR.Client.Dto.Consolidation.AppealsDto dto)
        {
            return true;
        }

        public bool Visit(TORNETOR.Client.Dto.Consolidation.AppealTasksDto dto)
        {
            return true;
        }

        public bool Visit(TORNETOR.Client.Dto.Consolidation.HumanTestsDto dto)
        {
            return true;
        }

        public bool Visit(TORNETOR.Client.Dto.Consolidation.MarksDto dto)
        {
            return true;
        }

        public bool Visit(TORNETOR.Client.Dto.Consolidation.PrnfCertificatePrintMainDto dto)
        {
            return true;
        }

        public bool Visit(CurrentRegionDto dto)
        {
            // Name uses the two-argument form, so an empty or null name fails as required.
            if (!dto.ValidateCharsGt32(dto.Name, "Наименование")) return false;

            return true;
        }

        public bool Visit(AreasDto dto)
        {
            // Only AreaName is required here. The other fields are Nullable, so empty values pass,
            // but non-empty values still go through the same character rule.
            if (!dto.ValidateCharsGt32(dto.AreaName, "Наименование")) return false;
            if (!dto.ValidateCharsGt32(dto.LawAddress, "Юридический адрес ОУО", FieldType.Nullable)) return false;
            if (!dto.ValidateCharsGt32(dto.Address, "Фактический адрес ОУО", FieldType.Nullable)) return false;
            if (!dto.ValidateCharsGt32(dto.ChargeFIO, "ФИО руководителя ОИВ", FieldType.Nullable)) return false;
            if (!dto.ValidateCharsGt32(dto.Phones, "Телефон ОИВ", FieldType.Nullable)) return false;
            if (!dto.ValidateCharsGt32(dto.Mails, "E-mail ОИВ", FieldType.Nullable)) return false;
            if (!dto.ValidateCharsGt32(dto.WWW, "Сайт ОИВ", FieldType.Nullable)) return false;

            return true;
        }

        public bool Visit(ExpertsDto dto)
        {
            // The checks run in order and the first failure returns. For example, an invalid
            // Surname adds one message, and Name and the document fields are never examined in
            // that visit.
            if (!dto.ValidateCyrillic(dto.Surname, "Фамилия")) return false;
            if (!dto.ValidateCyrillic(dto.Name, "Имя")) return false;
            // The patronymic is optional, since some people have none, but if present it must pass
            // the full-name character rule.
            if (!dto.ValidateFullNameCyrillic(dto.SecondName, "Отчество", FieldType.Nullable)) return false;
            // The document series may be empty, but the document number uses the required
            // two-argument form.
            if (!dto.ValidateDocument(dto.DocumentSeries, "Серия документа", FieldType.Nullable)) return false;
            if (!dto.ValidateDocument(dto.DocumentNumber, "Номер документа")) return false;
            if (!dto.ValidateCharsGt32(dto.Position, "Должность")) return false;
            if (!dto.ValidateCharsGt32(dto.Qualification, "Описание квалификации", FieldType.Nullable)) return false;
            if (!dto.ValidateCharsGt32(dto.NotSchoolJob, "Основное место работы", FieldType.Nullable)) return false;

            return true;
        }

        public bool Visit(GovernmentsDto dto)
        {
            // Unlike AreasDto, LawAddress here has no FieldType argument, so it is required as
            // well as the name.
            if (!dto.ValidateCharsGt32(dto.GovernmentName, "Наименование")) return false;
            if (!dto.ValidateCharsGt32(dto.LawAddress, "Юридический адрес")) return false;
            if (!dto.ValidateCharsGt32(dto.Address, "Фактический адрес", FieldType.Nullable)) return false;
            if (!dto.ValidateCharsGt32(dto.ChargeFIO, "ФИО руководителя ОИВ", FieldType.Nullable)) return false;
            if (!dto.ValidateCharsGt32(dto.Phones, "Телефон ОИВ", FieldType.Nullable)) return false;
            if (!dto.ValidateCharsGt32(dto.Mails, "E-mail ОИВ", FieldType.Nullable)) return false;
            if (!dto.ValidateCharsGt32(dto.WWW, "Сайт ОИВ", FieldType.Nullable)) return false;
            if (!dto.ValidateCharsGt32(dto.ChargePosition, "Должность руководителя ОИВ", FieldType.Nullable)) return false;
            if (!dto.ValidateCharsGt32(dto.Faxes, "Факс(ы) ОИВ", FieldType.Nullable)) return false;
            if (!dto.ValidateCharsGt32(dto.SpecialistFIO, "ФИО специалиста ОИВ, ответственного за подготовку и проведение ГИА-9", FieldType.Nullable)) return false;
            if (!dto.ValidateCharsGt32(dto.SpecialistMails, "Почты специалиста ОИВ, ответственного за подготовку и проведение ГИА-9", FieldType.Nullable)) return false;
            if (!dto.ValidateCharsGt32(dto.SpecialistPhones, "Телефон(ы) специалиста ОИВ, ответственного за подготовку и проведение ГИА-9", FieldType.Nullable)) return false;

            return true;
        }

        public bool Visit(ParticipantsDto dto)
        {
            // Participants use the same name and document rules as experts, without the job and
            // qualification fields.
            if (!dto.ValidateCyrillic(dto.Surname, "Фамилия")) return false;
            if (!dto.ValidateCyrillic(dto.Name, "Имя")) return false;
            if (!dto.ValidateFullNameCyrillic(dto.SecondName, "Отчество", FieldType.Nullable)) return false;
            if (!dto.ValidateDocument(dto.DocumentSeries, "Серия документа", FieldType.Nullable)) return false;
            if (!dto.ValidateDocument(dto.DocumentNumber, "Номер документа")) return false;

            return true;
        }

        public bool Visit(SchoolsDto dto)
        {
            // The full school name is optional here, while LawAddress, DPosition, FIO, Phones and
            // ChargeFIO use the required default.
            if (!dto.ValidateCharsGt32(dto.SchoolName, "Полное наименование", FieldType.Nullable)) return false;
            if (!dto.ValidateCharsGt32(dto.LawAddress, "Юридический адрес")) return false;
            if (!dto.ValidateCharsGt32(dto.Address, "Фактический адрес", FieldType.Nullable)) return false;
            if (!dto.ValidateCharsGt32(dto.ShortName, "Краткое наименование", FieldType.Nullable)) return false;
            if (!dto.ValidateCharsGt32(dto.DPosition, "Должность руководителя ОО")) return false;
            if (!dto.ValidateCharsGt32(dto.FIO, "ФИО руководителя ОО")) return false;
            if (!dto.ValidateCharsGt32(dto.Phones, "Телефоны ОО")) return false;
            if (!dto.ValidateCharsGt32(dto.Faxs, "Факсы ОО", FieldType.Nullable)) return false;
            if (!dto.ValidateCharsGt32(dto.Mails, "E-mail ОО", FieldType.Nullable)) return false;
            if (!dto.ValidateCharsGt32(dto.ChargeFIO, "ФИО работника, отвечающего за подготовку и проведение ГИА-9 ОО")) return false;

            return true;
        }

        public bool Visit(StationsDto dto)
        {
            // StationName, StationAddress and Mails are required. Only Phones is Nullable.
            if (!dto.ValidateCharsGt32(dto.StationName, "Наименование")) return false;
            if (!dto.ValidateCharsGt32(dto.StationAddress, "Адрес")) return false;
            if (!dto.ValidateCharsGt32(dto.Mails, "Адрес(а) электронной почты ППЭ")) return false;
            if (!dto.ValidateCharsGt32(dto.Phones, "Телефон ОИВ", FieldType.Nullable)) return false;

            return true;
        }

        /// <summary>
        /// Assignment and link DTOs from here on are accepted without any format checks.
        /// </summary>
        public bool Visit(ParticipantsExamPlacesOnStationDto dto)
        {
            return true;
        }

        public bool Visit(ParticipantsVerbalExamPlacesOnStationDto dto)
        {
            return true;
        }

        public bool Visit(ExpertsExamsDto dto)
        {
            return true;
        }

        public bool Visit(ExpertsSubjectsDto dto)
        {
            return true;
        }

        public bool Visit(StationWorkersSubjectsDto dto)
        {
            return true;
        }

        public bool Visit(ParticipantsExamsDto dto)
        {
            return true;
        }

        public bool Visit(ParticipantPropertiesDto dto)
        {
            return true;
        }

        public bool Visit(PCentersDto dto)
        {
            // FieldType.Required is spelled out here, which behaves the same as the two-argument
            // overloads used elsewhere.
            if (!dto.ValidateCharsGt32(dto.PCenterName, "Полное наименование ППОИ", FieldType.Required)) return false;
            if (!dto.ValidateCharsGt32(dto.PCenterAddress, "Фактический адрес ППОИ", FieldType.Required)) return false;
            // ChargeFIO goes through the Cyrillic rule here, whereas the same-named fields on
            // AreasDto, GovernmentsDto and SchoolsDto use ValidateCharsGt32.
            if (!dto.ValidateCyrillic(dto.ChargeFIO, "ФИО работника, отвечающего за подготовку и проведение ГИА-9", FieldType.Required)) return false;
            if (!dto.ValidateCharsGt32(dto.Phones, "Телефоны ОО", FieldType.Required)) return false;
            if (!dto.ValidateCharsGt32(dto.Mails, "E-mail ОО", FieldType.Required)) return false;

            return true;
        }

        public bool Visit(PlacesDto dto)
        {
            return true;
        }

        public bool Visit(StationsExamsDto dto)
        {
            return true;
        }

        public bool Visit(StationWorkerOnStationDto dto)
        {
            return true;
        }

        public bool Visit(StationExamAuditoryDto dto)
        {
            return true;
        }

        public bool Visit(AuditoriumsDto dto)
        {
            return true;
        }

        public bool Visit(ParticipantsExamsOnStationDto dto)
        {
            return true;
        }

        public bool Visit(StationWorkerOnExamDto dto)
        {
            return true;
        }

        public bool Visit(StationWorkersDto dto)
        {
            // Station workers get the same name and document checks as ParticipantsDto and
            // ExpertsDto.
            if (!dto.ValidateCyrillic(dto.Surname, "Фамилия")) return false;
            if (!dto.ValidateCyrillic(dto.Name, "Имя")) return false;
            if (!dto.ValidateFullNameCyrillic(dto.SecondName, "Отчество", FieldType.Nullable)) return false;
            if (!dto.ValidateDocument(dto.DocumentSeries, "Серия документа", FieldType.Nullable)) return false;
            if (!dto.ValidateDocument(dto.DocumentNumber, "Номер документа")) return false;

            return true;
        }

        public bool Visit(AddressDto dto)
        {
            // All four address parts are required, and the order of the checks decides which
            // missing part is reported when several are empty.
            if (!dto.ValidateCharsGt32(dto.ZipCode, "Индекс", FieldType.Required)) return false;
            if (!dto.ValidateCharsGt32(dto.LocalityName, "Наименование населенного пункта", FieldType.Required)) return false;
            if (!dto.ValidateCharsGt32(dto.StreetName, "Наименование улицы", FieldType.Required)) return false;
            if (!dto.ValidateCharsGt32(dto.BuildingNumber, "Номер здания", FieldType.Required)) return false;

            return true;
        }

        public bool Visit(CurrentRegionAddressDto dto)
        {
            // These address DTOs return true without running any checks.
            return true;
        }

        public bool Visit(SchoolAddressDto dto)
        {
            return true;
        }

        /// <summary>
        /// The remaining consolidation DTOs are accepted without checks.
        /// </summary>
        public bool Visit(TORNETOR.Client.Dto.Consolidation.DatsBordersDto dto)
        {
            return true;
        }

        public bool Visit(TORNETOR.Client.Dto.Consolidation.DatsGroupsDto dto)
        {
            return true;
        }

        public bool Visit(AuditoriumsSubjectsDto dto)
        {
            return true;
        }

        public bool Visit(TORNETOR.Client.Dto.Consolidation.SubComplectsDto dto)
        {
            return true;
        }

        public bool Visit(TORNETOR.Client.Dto.Consolidation.SubTestsDto dto)
        {
            return true;
        }

        public bool Visit(TORNETOR.Client.Dto.Consolidation.FinalMarksDDto dto)
        {
            return true;
        }

        public bool Visit(TORNETOR.Client.Dto.Consolidation.MarksDDto dto)
        {
            return true;
        }

        public bool Visit(TORNETOR.Client.Dto.Consolidation.SheetsDDto dto)
        {
            return true;
        }
    }

    public static partial class FormatValidationExtensions
    {
        /// <summary>
        /// Runs the emptiness rule first and then the caller's predicate, so each call adds at most
        /// one message. For example, a Required field that is null adds only the "cannot be empty"
        /// message. A Nullable field "abc" whose predicate returns false adds the
        /// invalid-characters message. The result is false in both cases.
        /// </summary>
        public static bool ValidateChars(this DtoBase dto, string field, string name, FieldType fieldType, Func<bool> validate)
        {
            if (!ValidateNotEmpty(dto, field, name, fieldType)) return false;

            // The predicate is skipped for null or empty values. An empty Required field has
            // already returned false, and an empty Nullable field counts as valid without being
            // examined.
            if (!string.IsNullOrEmpty(field) && !validate())
            {
                // The message names the field by its display name, so it tells the user which
                // column to correct.
                dto.Errors.Add(string.Format("Поле '{0}' содержит недопустимые символы", name));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Only FieldType.Required with a null or "" value fails. A value made only of spaces is
        /// not empty for IsNullOrEmpty and passes, and any FieldType other than Required always
        /// passes here.
        /// </summary>
        public static bool ValidateNotEmpty(this DtoBase dto, string field, string name, FieldType fieldType)
        {
            if (fieldType == FieldType.Required && string.IsNullOrEmpty(field))
            {
                dto.Errors.Add(string.Format("Поле '{0}' не может быть пустым", name));
                return false;
            }
            return true;
        }

        public static bool ValidateCharsGt32(this DtoBase dto, string field, string name)
        {
            // The short form defaults to Required, so a call site must pass FieldType.Nullable
            // explicitly to make a field optional.
            return ValidateCharsGt32(dto, field, name, FieldType.Required);
        }

        /// <summary>
        /// This two-argument form routes to the Cyrillic rule with Required, so Surname and Name
        /// are mandatory and checked with the Cyrillic character rule.
        /// </summary>
        public static bool ValidateCyrillic(this DtoBase dto, string field, string name)
        {
            return ValidateCyrillic(dto, field, name, FieldType.Required);
        }

        public static bool ValidateDocument(this DtoBase dto, string field, string name)
        {
            // Document fields checked through this overload, such as DocumentNumber, are therefore
            // mandatory.
            return ValidateDocument(dto, field, name, FieldType.Required);
        }
    }
}
