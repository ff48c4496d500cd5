/*
 * Reads the property rows of station exam auditory appointments that are not marked IsDeleted as
 * StationExamAuditoryPropsDto, with the property type cast to an integer. GetQueryWhere supplies
 * the text for {0}.
 */
using System;
using TORNETOR.Client.Dto;

namespace RBD.Client.Domain.DtoQueries
{
    public class StationExamAuditoryPropsDtoQuery: BaseDtoQuery<StationExamAuditoryPropsDto>
    {
        protected override string Query
        {
            get
            {
                return @"
                SELECT 
                    seap.Region as REGION,
                    seap.StationExamAuditoryPropertyID as DtoID,
                    sea.StationExamAuditoryID as StationExamAuditory,
                    CAST(seap.PropertyType AS INTEGER) as PropertyProperty,
                    seap.PropertyValue as PropertyValue,
					seap.PropertyDate as PropertyDate,
                    seap.CreateDate,
                    seap.UpdateDate
                FROM rbd_StationExamAuditoryProps seap
	                JOIN rbd_StationExamAuditory sea ON sea.StationExamAuditoryID = seap.StationExamAuditoryID
                WHERE seap.IsDeleted = 0
                {0}";
            }
        }

        /// <summary>
        /// Only FindType.ByStationExamId is supported. It filters on seap.StationExamAuditoryID, so
        /// :ids must hold auditory appointment ids. Any other FindType throws
        /// NotImplementedException.
        /// </summary>
        protected override string GetQueryWhere( FindType findType )
        {
            switch ( findType )
            {
                case FindType.ByStationExamId:
                    return @"and seap.StationExamAuditoryID IN (:ids)";
                default:
                    throw new NotImplementedException();
            }
        }
    }
}
