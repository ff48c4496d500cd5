/*
 * Builds ParticipantDocumentsDto objects through BaseDtoQuery's FindAll, either for given
 * participants or for every participant of given schools.
 */
using System;
using TORNETOR.Client.Dto;

namespace RBD.Client.Domain.DtoQueries
{
    /// <summary>
    /// Класс предоставляющий коллекции объектов домена ParticipantDocumentsDto 
    /// </summary>
    public class ParticipantDocumentsDtoQuery : BaseDtoQuery<ParticipantDocumentsDto>
    {
        /// <summary>
        /// Запрос
        /// </summary>
        protected override string Query
        {
            get
            {
                // The {0} slot has no WHERE keyword in front of it, so each condition below brings
                // its own. The inner join to participants is what makes the school filter
                // possible.
                return @"SELECT pd.ParticipantDocID as DtoID,
	                        pd.REGION,
	                        pd.ParticipantID as Participant,
	                        pd.DocumentName,
	                        pd.DocumentDescription,
	                        pd.DocumentTypeID as DocumentType,
	                        pd.DateFrom,
	                        pd.DateTo,
	                        pd.CreateDate,
	                        pd.UpdateDate
                    FROM rbd_ParticipantDocuments pd
                    JOIN rbd_Participants p ON pd.ParticipantID = p.ParticipantID
                    {0}";
            }
        }

        protected override string GetQueryWhere(FindType findType)
        {
            switch (findType)
            {
                case FindType.ByParticipant:
                    return "WHERE pd.ParticipantID IN (:ids)";
                case FindType.BySchoolId:
                    // Here the ids are school ids compared with the participant's
                    // SchoolRegistration, not participant ids.
                    return "WHERE p.SchoolRegistration IN (:ids)";
                default:
                    // Any other FindType throws NotImplementedException.
                    throw new NotImplementedException();
            }
        }

    }
}
