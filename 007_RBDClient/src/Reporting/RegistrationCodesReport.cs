/*
 * Lists the region's participants with their ParticipantCode as the registration code, plus class,
 * school, area and government. One SQL statement takes up to four optional filters: government,
 * school, area and exam wave. Each filter is inserted only when its argument has a value and is
 * bound under the same check. Rows are mapped onto RegistrationCodesItem by alias.
 */
using System;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using Castle.ActiveRecord.Queries;
using TORNETOR.Client.Dto.Interfaces;
using NHibernate.Transform;

namespace RBD.Client.Reporting
{
    class RegistrationCodesReport
    {
        #region Fields

        private static IKeyCode Key => WinsdorContainer.GetContainer.Resolve<IKeyCode>();

        #endregion Fields

        #region Methods

        public static RegistrationCodesItem[] GetItems(int? wave, Guid? moyo, Guid? ate, Guid? oy)
        {
            // Joining rbd_ParticipantsExams keeps only participants with at least one exam and
            // yields one row per exam. Since no exam column is selected, distinct folds these rows
            // back, so a participant with three exams appears once. The format arguments moyo, oy,
            // ate and wave fill {0} to {3} in that order.
            var Query = new SimpleQuery<RegistrationCodesItem>(typeof(RbdParticipants), Castle.ActiveRecord.Queries.QueryLanguage.Sql, string.Format(
                @"
            select distinct
                SB.GovernmentID as GovernmentId,
                cast((select GN.GovernmentCode from rbd_Governments GN where GN.GovernmentID = SB.GovernmentID) as varchar(100)) as GovernmentCode,
                (select GN.GovernmentName from rbd_Governments GN where GN.GovernmentID = SB.GovernmentID) as GovernmentName,
                SB.AreaFK as AreaId,
                cast((select AR.AreaCode from rbd_Areas AR where AR.AreaID = SB.AreaFK) as varchar(100)) AreaCode,
                (select AR.AreaName from rbd_Areas AR where AR.AreaID = SB.AreaFK) AreaName,
                cast(SB.SchoolCode as varchar(100)) as SchoolCode,
                SB.SchoolID as SchoolId,
                SB.SchoolName as SchoolName,
                P.pClass as RoomName,

                P.Surname,
                P.Name,
                P.SecondName,
                P.ParticipantCode AS RegistrationCode

            from 
                rbd_Participants P
                inner join rbd_Schools SB on SB.SchoolID = P.SchoolRegistration
                INNER JOIN rbd_ParticipantsExams pe ON pe.ParticipantID = p.ParticipantID
                INNER JOIN dat_Exams e ON e.ExamGlobalID = pe.ExamGlobalID
            where 
                P.Region = :region 
                and P.DeleteType = 0 
                and SB.DeleteType = 0
                {0}
                {1}
                {2}
                {3}
            ",
            moyo.HasValue ? " and SB.GovernmentID = :gid " :string.Empty,
            oy.HasValue ? " and SB.SchoolID = :sid " :string.Empty,
            ate.HasValue ? " and SB.AreaFK = :aid " :string.Empty,
            wave.HasValue ? " and e.WaveCode = :wave " : string.Empty));

            // Each optional parameter is bound only when its text was added, since the bound names
            // must match the placeholders present in the SQL.
            if (moyo.HasValue)
                Query.SetParameter("gid", moyo.Value);
            if (oy.HasValue)
                Query.SetParameter("sid", oy.Value);
            if (ate.HasValue)
                Query.SetParameter("aid", ate.Value);
            if (wave.HasValue)
                Query.SetParameter("wave", wave.Value);
                        
            // Always bound, because :region is in the text unconditionally.
            Query.SetParameter("region", Key.RegionCode);

            Query.SetResultTransformer(Transformers.AliasToBean(typeof(RegistrationCodesItem)));

            return Query.Execute();
        }

        #endregion Methods
    }
}
