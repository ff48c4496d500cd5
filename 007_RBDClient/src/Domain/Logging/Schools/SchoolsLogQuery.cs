/*
 * Defines the report query that loads the archived history rows of one school. It joins each row
 * to its lookup tables so that names appear instead of keys. The audit columns HistoryDate,
 * AppName, AppLogin, ActionType, ComputerName and ComputerLogin are selected together with the
 * school fields. This gives each row the BaseLogEntity data the diff extensions rely on.
 */
using System;
using RBD.Client.Domain.QueryObject;

namespace RBD.Client.Domain.Logging.Schools
{
    public class SchoolsLogQuery : ReportBaseQuery<SchoolsLogEntity>
    {
        /// <summary>
        /// The id is stored in SchoolId. That property is marked [Parameter] and supplies the
        /// :SchoolId placeholder in the query text.
        /// </summary>
        public SchoolsLogQuery(Guid schoolId)
        {
            SchoolId = schoolId;
        }
        
        protected override string Query
        {
            get
            {
                // All joins are inner joins. A log row whose government, kind, property, area,
                // town type or township key has no matching lookup row is left out of the result
                // entirely. The selected column names correspond to the SchoolsLogEntity
                // properties, with some differences in letter case such as FIO and Fio.
                return @"SELECT g.GovernmentName,
		                s.SchoolCode,
		                s.SchoolName,
		                sk.SchoolKindName,
                        sp.SchoolPropertyName,
		                a.AreaName,
		                tt.TownTypeName,
		                s.LawAddress,
		                s.[Address],
		                s.DPosition,
		                s.FIO,
		                s.Phones,
		                s.Faxs,
		                s.Mails,
		                s.People11,
		                s.People9,
		                s.ChargeFIO,
		                s.WWW,
		                s.LicNum,
		                s.LicRegNo,
		                s.LicIssueDate,
		                s.LicFinishingDate,
		                s.AccCertNum,
		                s.AccCertRegNo,
		                s.AccCertIssueDate,
		                s.AccCertFinishingDate,
		                s.isVirtualSchool,
		                s.DeleteType,
		                s.IsTOM,
		                s.ShortName,
		                t.TownshipName,
		                s.SchoolFlags,
		                s.HistoryDate,
		                s.AppName,
		                s.AppLogin,
		                s.ActionType,
		                s.ComputerName,
		                s.ComputerLogin
                FROM rbd_Schools_Log s
                JOIN rbd_Governments g ON g.GovernmentID = s.GovernmentID
                JOIN rbdc_SchoolKinds sk ON sk.SchoolKindID = s.SchoolKindFK
                JOIN rbdc_SchoolProperties sp ON sp.SchoolPropertyID = s.SchoolPropertyFk
                JOIN rbd_Areas a ON a.AreaID = s.AreaFK
                JOIN rbdc_TownTypes tt ON tt.TownTypeID = s.TownTypeFK
                JOIN rbd_Townships t ON t.TownshipID = s.TownshipFK
                WHERE s.SchoolID = :SchoolId";
            }
        }
/// <summary>
/// ИД школы
/// </summary>
        [Parameter]
        public Guid SchoolId { get; set; }
    }
}
