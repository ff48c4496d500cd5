/*
 * Builds StationsExamsPropertiesDto objects for the exam properties of stations through
 * BaseDtoQuery's FindAll. Properties are selected by station-exam link, by station or by the
 * station's region.
 */
using System;
using TORNETOR.Client.Dto;
using RBD.Common.Enums;

namespace RBD.Client.Domain.DtoQueries
{
    /// <summary>    
    /// Класс предоставляющий коллекции объектов домена StationsExamsPropertiesDto 
    /// </summary>
    public class StationsExamsPropertiesDtoQuery : BaseDtoQuery<StationsExamsPropertiesDto>
    {
        /// <summary>
        /// Запрос
        /// </summary>
        protected override string Query
        {
            get
            {
                // The fixed WHERE already drops rows with PropertyType 0, and the {0} slot is
                // appended after it. That is why each condition returned by GetQueryWhere starts
                // with "and".
                return @"SELECT 
                    pp.StationsExamsPropertyID  as DtoID,
                    se.StationID as Station,
                    se.ExamGlobalID AS Exam,
                    CAST(pp.PropertyType  AS INTEGER) as PropertyType,
                    pp.PropertyValue as PropertyValue,
                    pp.PropertyDate as PropertyDate,
                    pp.CreateDate as CreateDate,
                    pp.UpdateDate as UpdateDate,
                    pp.Region as REGION  ,
                    CAST(pp.IsDeleted AS INTEGER) as IsDeletedProperty                                      
                FROM rbd_StationsExamsProperties pp	                
                JOIN rbd_StationsExams se ON pp.StationsExamsID = se.StationsExamsID
                JOIN rbd_Stations s ON se.StationID = s.StationID
                WHERE pp.PropertyType != " + 0 + @"
                {0}";
            }
        }

        /// <summary>
        /// Each case narrows by a different kind of id: StationsExamsID on the property, StationID
        /// on the exam link, or GovernmentID on the station. Any other FindType throws
        /// NotImplementedException.
        /// </summary>
        protected override string GetQueryWhere(FindType findType)
        {
            switch (findType)
            {
                case FindType.ByStationExamId:
                    return "and pp.StationsExamsID IN (:ids)";
                case FindType.ByStationId:
                    return "and se.StationID IN (:ids)";
                case FindType.ByGovernmentId:
                    return "and s.GovernmentID IN (:ids)";
                default:
                    throw new NotImplementedException();
            }
        }
    }   
}
