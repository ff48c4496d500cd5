using System;
using Castle.ActiveRecord;
using RBD.Client.Domain.Extensions;

namespace RBD.Client.Domain.Nested
{
    /// <summary>
    /// Документ, удостоверяющий личность (вложенный компонент: DocumentTypeCode, DocumentSeries,
    /// DocumentNumber)
    /// </summary>
    [Serializable]
    public class Document
    {
        public Document()
        {
        }

        public Document(RbdcDocumentTypes documentType, string documentSeries, string documentNumber)
        {
            DocumentType = documentType;
            DocumentSeries = documentSeries;
            DocumentNumber = documentNumber;
        }

        [BelongsTo("DocumentTypeCode")]
        public virtual RbdcDocumentTypes DocumentType { get; set; }

        [Property]
        public virtual string DocumentSeries { get; set; }

        [Property(NotNull = true)]
        public virtual string DocumentNumber { get; set; }

        /// <summary>
        /// Подготовка к записи: серия и номер без пробелов по краям; для вида документа с
        /// постоянной серией пустая серия получает её.
        /// </summary>
        public virtual void PreSaveModifications()
        {
            DocumentSeries = DocumentSeries == null ? null : DocumentSeries.Trim();
            DocumentNumber = DocumentNumber == null ? null : DocumentNumber.Trim();
            if (DocumentType != null && string.IsNullOrEmpty(DocumentSeries))
            {
                var fixedSeries = DocumentExtensions.GetValidator(DocumentType.DocumentTypeCode).FixedSeries;
                if (fixedSeries != null)
                {
                    DocumentSeries = fixedSeries;
                }
            }
        }

        /// <summary>
        /// «Серия Номер»
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} {1}", DocumentSeries, DocumentNumber).Trim();
        }
    }
}
