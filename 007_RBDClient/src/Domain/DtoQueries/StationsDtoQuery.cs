/*
 * Supplies the SQL that loads station rows from rbd_Stations as StationsDto, with each column
 * aliased to a DTO member name, and picks a WHERE clause by lookup kind. Query ends in a {0}
 * placeholder meant for a clause such as one GetQueryWhere returns, and every such clause filters
 * one key column by the :ids list.
 */
namespace RBD.Client.Domain.DtoQueries {
    using TORNETOR.Client.Dto;

    public class StationsDtoQuery : BaseDtoQuery<StationsDto> {
        protected override string Query {
            get {
                // Bit columns are cast to INTEGER under names ending in Property or Int. ExamForm
                // is selected twice, once cast as ExamFormInt and once raw as ExamForm.
                return @"SELECT StationID as DtoID, 
	                    REGION as Region,
	                    AreaID as Area,
	                    StationCode as StationCode,
	                    StationName as StationName,
	                    StationAddress as StationAddress,
	                    SchoolFK as School,
	                    GovernmentID as Government,
	                    sVolume as sVolume,
	                    CAST(IsActive AS INTEGER) as IsActiveProperty,
	                    CAST(VideoControl AS INTEGER) as VideoControlProperty,
	                    CAST(ExamForm AS INTEGER) as ExamFormInt,
	                    Phones as Phones,
	                    Mails,
	                    PCenterID as PCenter,
	                    CAST(IsTOM AS INTEGER) as IsTOMProperty,
	                    CAST(DeleteType AS INTEGER) as DeleteTypeProperty,
	                    AuditoriumsCount as AuditoriumsCountNeeded,
	                    TimeZoneId as TimeZoneId,
	                    StationFlags as StationFlags,
	                    ExamForm as ExamForm,
	                    AddressID as ADDRESS,
	                    CreateDate,
	                    UpdateDate
                    FROM rbd_Stations
                    {0}";
            }
        }

        protected override string GetQueryWhere(FindType findType) {
            switch (findType) {
                case FindType.ById:
                    return "WHERE StationID IN (:ids)";
                case FindType.BySchoolId:
                    return "WHERE SchoolFK IN (:ids)";
                case FindType.ByGovernmentId:
                    return "WHERE GovernmentID IN (:ids)";
                case FindType.ByAreaId:
                    return "WHERE AreaID IN (:ids)";
                // Any other FindType yields an empty clause, so the query then has no WHERE and
                // reads every station row.
                default:
                    return string.Empty;
            }
        }
    }
}
