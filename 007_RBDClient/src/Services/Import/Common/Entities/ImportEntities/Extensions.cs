/*
 * Five extension methods turn experts, participants and station workers into flat document records
 * keyed by their DtoId or DtoID. Each source comes either as import entities, whose fields sit
 * under Item, or as DTOs, which carry the fields directly. Every method uses LINQ Select, so the
 * projection is deferred: the source is read only when the result is enumerated, and read again on
 * each enumeration.
 */
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.DataSource.FormatCheckers.Base;
namespace RBD.Client.Services.Import.Common.Entities.ImportEntities
{
    public static class Extensions
    {
        public static IEnumerable<DocumentEntity> ToDocumentEntity(this IEnumerable<ImportExpertEntity> items)
        {
            // Both expert overloads take the birth year from BirthYearInt, so imported and DTO
            // experts map to the same BirthYear field.
            return items.Select(c => new DocumentEntity
            {
                Id = c.DtoId,
                DocumentNumber = c.Item.DocumentNumber,
                DocumentSeries = c.Item.DocumentSeries,
                DocumentTypeCode = c.Item.DocumentTypeCode,
                BirthYear = c.Item.BirthYearInt,
            });
        }

        public static IEnumerable<DocumentEntity> ToDocumentEntity(this IEnumerable<ExpertsDto> items)
        {
            return items.Select(c => new DocumentEntity
            {
                Id = c.DtoID,
                DocumentNumber = c.DocumentNumber,
                DocumentSeries = c.DocumentSeries,
                DocumentTypeCode = c.DocumentTypeCode,
                BirthYear = c.BirthYearInt,
            });
        }

        public static IEnumerable<FioDocumentEntity> ToFioDocumentEntity(this IEnumerable<ImportParticipantEntity> items)
        {
            // Participants keep the full name and the whole birth date rather than a year.
            // BirthDay.Date drops the time of day, so two values on the same day at different
            // times map to equal dates.
            return items.Select(c => new FioDocumentEntity
            {
                Id = c.DtoId,
                Fio = c.Item.FIO,
                DocumentNumber = c.Item.DocumentNumber,
                DocumentSeries = c.Item.DocumentSeries,
                DocumentTypeCode = c.Item.DocumentTypeCode,
                BirthDate = c.Item.BirthDay.Date
            });
        }

        public static IEnumerable<DocumentEntity> ToDocumentEntity(this IEnumerable<ImportStationWorkerEntity> items)
        {
            // Workers whose DocumentType is null are filtered out before projection, so the later
            // .Value read always finds a value. Such workers are left out of the result entirely
            // rather than mapped with an empty code.
            return items.Where(c => c.Item.DocumentType != null).Select(c => new DocumentEntity
            {
                Id = c.DtoId,
                DocumentNumber = c.Item.DocumentNumber,
                DocumentSeries = c.Item.DocumentSeries,
                DocumentTypeCode = c.Item.DocumentType.Value,
                BirthYear = c.Item.BirthYear
            });
        }

        public static IEnumerable<DocumentEntity> ToDocumentEntity(this IEnumerable<StationWorkersDto> items)
        {
            // This applies the same filter as the import-entity overload, so the result can hold
            // fewer records than the input.
            return items.Where(c => c.DocumentType != null).Select(c => new DocumentEntity
            {
                Id = c.DtoID,
                DocumentNumber = c.DocumentNumber,
                DocumentSeries = c.DocumentSeries,
                DocumentTypeCode = c.DocumentType.Value,
                BirthYear = c.BirthYear
            });
        }
    }
}
