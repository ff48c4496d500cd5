/*
 * Builds StationWorkerDocumentsDto objects for given station workers through BaseDtoQuery's
 * FindAll, reading the worker documents table directly with no joins.
 */
using System;
using TORNETOR.Client.Dto;

namespace RBD.Client.Domain.DtoQueries
{
    /// <summary>
    /// Класс предоставляющий коллекции объектов домена StationWorkerDocumentsDto 
    /// </summary>
    public class StationWorkerDocumentsDtoQuery : BaseDtoQuery<StationWorkerDocumentsDto>
    {
        /// <summary>
        /// Запрос
        /// </summary>
        protected override string Query
        {
            get
            {
                // The slot stands right after FROM with no WHERE, so the condition must supply the
                // keyword itself.
                return @"SELECT StationWorkerDocID as DtoID,
	                        REGION,
	                        StationWorkerID as StationWorker,
	                        DocumentName,
	                        DocumentDescription,
	                        DocumentTypeID as DocumentType,
	                        DateFrom,
	                        DateTo,
	                        CreateDate,
	                        UpdateDate
                    FROM rbd_StationWorkerDocuments
                    {0}";
            }
        }

        protected override string GetQueryWhere(FindType findType)
        {
            // Only FindType.ByWorker is supported; any other value throws NotImplementedException.
            switch (findType)
            {
                case FindType.ByWorker:
                    // The ids passed to FindAll are station worker ids.
                    return "WHERE StationWorkerID IN (:ids)";
                default:
                    throw new NotImplementedException();
            }
        }

    }
}
