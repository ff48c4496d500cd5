/*
 * Builds ExpertsSubjectsDto objects for given experts through BaseDtoQuery's FindAll. Only
 * FindType.ByExpert has a condition; any other type throws NotImplementedException.
 */
using System;
using TORNETOR.Client.Dto;

namespace RBD.Client.Domain.DtoQueries
{
    /// <summary>
    /// Класс предоставляющий коллекции объектов домена ExpertsSubjectsDto 
    /// </summary>
    public class ExpertsSubjectsDtoQuery : BaseDtoQuery<ExpertsSubjectsDto>
    {
        /// <summary>
        /// Запрос
        /// </summary>
        protected override string Query
        {
            get
            {
                // The LEFT JOIN keeps subjects that have no category row. COALESCE then reports
                // both the category id and the code as 1 when they are null, so the DTO never gets
                // a null category.
                return @"SELECT 
                    ID as DtoID,
                    ExpertID as Expert,                    
                    SubjectCode as SubjectCode,
                    REGION as Region,
                    COALESCE(es.ExpertCategoryID , 1) as ExpertCategoryId,
                    COALESCE(ec.ExpertCategoryCode , 1) as ExpertCategoryCode,
                    CAST(ThirdVerifyAcc AS INTEGER) as ThirdVerifyAccProperty,
                    CheckForm as CheckFormInt
			    FROM rbd_ExpertsSubjects es
                LEFT join rbdc_ExpertCategories ec ON es.ExpertCategoryID = ec.ExpertCategoryID
                WHERE {0}";
            }
        }

        protected override string GetQueryWhere(FindType findType)
        {
            switch (findType)
            {
                case FindType.ByExpert:
                    // The ids passed to FindAll are expert ids.
                    return "ExpertID IN (:ids)";
                default:
                    throw new NotImplementedException();
            }
        }

    }
}
