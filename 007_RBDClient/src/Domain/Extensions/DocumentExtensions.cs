/*
 * Checks an identity document's series and number by choosing a validator for its type code. The
 * static constructor fills a map from document type to validator once, and several types share one
 * validator class: the four foreign-passport kinds, and the two military documents. Every
 * CheckDocument overload ends in the four-argument one. That overload rejects a missing type only
 * when the type is required, and otherwise hands series and number to the validator that
 * GetValidator picks. GetValidator falls back to a common validator for unknown codes.
 * DocumentEntity only carries the three values into that path.
 */
using System.Collections.Generic;
using RBD.Client.Domain.Extensions.Document;
using RBD.Client.Domain.Nested;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Extensions
{
    public static class DocumentExtensions
    {
        /// <summary>
        /// Filled only in the static constructor; Dictionary.Add throws on a repeated key, so
        /// registering the same type twice would make the whole class fail to initialise.
        /// </summary>
        private static readonly Dictionary<DocumentTypes, IDocumentValidator> Validators = new Dictionary<DocumentTypes, IDocumentValidator>();

        static DocumentExtensions()
        {
            Validators.Add(DocumentTypes.Passport, new PassportDocumentValidator());
            Validators.Add(DocumentTypes.VremennoeUdostoverenie, new VremennoeUdostoverenieDocumentValidator());
            // Each of these four types gets its own ZagranDocumentValidator instance rather than a
            // shared one.
            Validators.Add(DocumentTypes.ZagranpasportRF, new ZagranDocumentValidator());
            Validators.Add(DocumentTypes.ZagranpasportBolee14RF, new ZagranDocumentValidator());
            Validators.Add(DocumentTypes.ZagranpasportMenee14RF, new ZagranDocumentValidator());
            Validators.Add(DocumentTypes.ZagranpasportMenee16RF, new ZagranDocumentValidator());
            Validators.Add(DocumentTypes.VoennyyBilet, new VoennikDocumentValidator());
            Validators.Add(DocumentTypes.BiletPrizyva, new VoennikDocumentValidator());
            Validators.Add(DocumentTypes.VidNaZhitelstvo, new VremennoeProzhivanieDocumentValidator());
            Validators.Add(DocumentTypes.Bezhenec, new BezhenecDocumentValidator());
            Validators.Add(DocumentTypes.VremennoeUbezhische, new VremennoeUbezhisheDocumentValidator());
            Validators.Add(DocumentTypes.ServiceCard, new IdentityCardDocumentValidator());
            Validators.Add(DocumentTypes.PassportForenCitizen, new PassportInostrannogoDocumentValidator());
        }

        public static IEnumerable<string> CheckDocument(this DocumentEntity document)
        {
            // Routes through the three-argument overload, so for an entity the document type is
            // always treated as required.
            return CheckDocument(document.DocumentType, document.DocumentSeries, document.DocumentNumber);
        }

        public static IEnumerable<string> CheckDocument(this int? documentType, string documentSeries, string documentNumber)
        {
            // Passes documentTypeRequired as true, so a null type yields the "not specified"
            // message.
            return CheckDocument(documentType, documentSeries, documentNumber, true);
        }

        public static IEnumerable<string> CheckDocument(this RBD.Client.Domain.Nested.Document document, bool documentTypeRequired)
        {
            // A missing DocumentType object becomes a null code, which with documentTypeRequired
            // false produces an empty result and skips series and number checks.
            var documentType = document.DocumentType == null ? new int?() : document.DocumentType.DocumentTypeCode;
            return CheckDocument(documentType, document.DocumentSeries, document.DocumentNumber, documentTypeRequired);
        }

        /// <summary>
        /// Mapped types return the shared instance from the map; a null code or one with no entry
        /// gets a new CommonDocumentValidator on each call. The cast does not check that the number
        /// is a defined enum value, so an unknown code simply misses the map and falls through.
        /// </summary>
        public static IDocumentValidator GetValidator(int? documentTypeInt)
        {
            if (documentTypeInt != null)
            {
                var documentType = (DocumentTypes)documentTypeInt;
                if (Validators.ContainsKey(documentType))
                    return Validators[documentType];
            }
            return new CommonDocumentValidator();
        }

        public static IEnumerable<string> CheckDocument(this int? documentType, string documentSeries, string documentNumber, bool documentTypeRequired)
        {
            // The type is checked before any validator runs, so with a null type the series and
            // number are never examined.
            if (documentType == null)
            {
                if (documentTypeRequired)
                {
                    return new[] { "Не указан тип документа" };
                }
                return new string[0];
            }
            var validator = GetValidator(documentType);
            return validator.Validate(documentSeries, documentNumber);
        }
    }

    public class DocumentEntity
    {
        public int? DocumentType { get; private set; }
        public string DocumentSeries { get; private set; }
        public string DocumentNumber { get; private set; }

        public DocumentEntity(int? documentType, string documentSeries, string documentNumber)
        {
            DocumentType = documentType;
            DocumentSeries = documentSeries;
            DocumentNumber = documentNumber;
        }
    }
}
