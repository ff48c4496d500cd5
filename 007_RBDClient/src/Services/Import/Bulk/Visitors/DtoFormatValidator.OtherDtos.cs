using System;
using RBD.Common.Extensions;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Services.Import.Bulk.Visitors
{
    /// <summary>
    /// The rest of the format validator: the kinds of records that carry only references, codes
    /// and flags pass as they are (as in DtoFormatValidator.cs); the text they carry is checked as
    /// DtoFormatValidator.cs checks text.
    /// </summary>
    public partial class DtoFormatValidator
    {
        public bool Visit(AuditoriumBunchDto dto)
        {
            return true;
        }

        public bool Visit(AuditoriumInBunchDto dto)
        {
            return true;
        }

        public bool Visit(CertificateKeysDto dto)
        {
            return true;
        }

        /// <summary>A document's name is required and its description optional, both without control characters.</summary>
        public bool Visit(ParticipantDocumentsDto dto)
        {
            if (!dto.ValidateCharsGt32(dto.DocumentName, "Наименование документа")) return false;
            if (!dto.ValidateCharsGt32(dto.DocumentDescription, "Описание документа", FieldType.Nullable)) return false;

            return true;
        }

        public bool Visit(ParticipantsExamsOnSchoolDto dto)
        {
            return true;
        }

        public bool Visit(ParticipantsProfilingSubjectDto dto)
        {
            return true;
        }

        public bool Visit(ReportJournalDto dto)
        {
            if (!dto.ValidateCharsGt32(dto.WorkerName, "Работник", FieldType.Nullable)) return false;

            return true;
        }

        public bool Visit(SchoolParticipantDto dto)
        {
            return true;
        }

        public bool Visit(StationPropertiesDto dto)
        {
            return true;
        }

        /// <summary>A document's name is required and its description optional, both without control characters.</summary>
        public bool Visit(StationWorkerDocumentsDto dto)
        {
            if (!dto.ValidateCharsGt32(dto.DocumentName, "Наименование документа")) return false;
            if (!dto.ValidateCharsGt32(dto.DocumentDescription, "Описание документа", FieldType.Nullable)) return false;

            return true;
        }

        public bool Visit(StationWorkerPropertyDto dto)
        {
            return true;
        }

        public bool Visit(StationWorkersAccreditationDto dto)
        {
            return true;
        }

        public bool Visit(StationsExamsPropertiesDto dto)
        {
            return true;
        }
    }

    public static partial class FormatValidationExtensions
    {
        /// <summary>Text without control characters (every character code 32 or more).</summary>
        public static bool ValidateCharsGt32(this DtoBase dto, string field, string name, FieldType fieldType)
        {
            return ValidateChars(dto, field, name, fieldType, () => field.IsAllCharsGt32());
        }

        /// <summary>A part of a person's name: Russian letters, space and hyphen only.</summary>
        public static bool ValidateFullNameCyrillic(this DtoBase dto, string field, string name, FieldType fieldType)
        {
            return ValidateChars(dto, field, name, fieldType, () => field.IsFullNameCyrillic());
        }

        /// <summary>The Cyrillic rule of the two-argument form, for a field that may be optional.</summary>
        public static bool ValidateCyrillic(this DtoBase dto, string field, string name, FieldType fieldType)
        {
            return ValidateChars(dto, field, name, fieldType, () => field.IsCyrillic());
        }

        /// <summary>A document's series or number: the characters a document series may hold.</summary>
        public static bool ValidateDocument(this DtoBase dto, string field, string name, FieldType fieldType)
        {
            return ValidateChars(dto, field, name, fieldType, () => field.IsDocSeries());
        }
    }
}
