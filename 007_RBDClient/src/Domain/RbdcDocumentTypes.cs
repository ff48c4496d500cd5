using System;
using RBD.Client.Domain.Base;
using Castle.ActiveRecord;

namespace RBD.Client.Domain
{
    /// <summary>
    /// Тип документа
    /// </summary>
    /// <example>Документ, удостоверяющий личность</example>
    [ActiveRecord("rbdc_DocumentTypes", Lazy = true, Cache = CacheEnum.ReadWrite), Serializable]
    public partial class RbdcDocumentTypes : RbdcDictionary<RbdcDocumentTypes>
    {
        #region Properties

        /// <summary>
        /// код типа документа
        /// </summary>
        /// <example>1</example>
        [PrimaryKey(PrimaryKeyType.Assigned)]
        public virtual int DocumentTypeCode { get; set; }

        /// <summary>
        /// название типа документа
        /// </summary>
        [Property]
        public virtual string DocumentTypeName { get; set; }

        /// <summary>
        /// код типа докьмента
        /// </summary>
        public override int CodeField
        {
            // The document type code serves both as the dictionary code and as the primary key.
            get { return DocumentTypeCode; }
        }

        /// <summary>
        /// название типа документа
        /// </summary>
        public override string NameField
        {
            get { return DocumentTypeName; }
        }

        /// <summary>
        /// Ключ
        /// </summary>
        public override int PrimaryKey
        {
            // The same value as CodeField, because the code is also the key of the table.
            get { return DocumentTypeCode; }
        }

        #endregion
    }
}
