/*
 * Loads the region's non-deleted participants of non-deleted schools, with their school, area,
 * government, study and citizenship details, optionally narrowed to one government and one area.
 * GetItems forwards to GetParticipants. GetParticipants builds the SQL with string.Format and
 * inserts each optional filter only when its Guid has a value. It then binds the named parameters
 * under the same checks, so the text and the bindings have to stay in step. Rows are mapped onto
 * NotParticipantItem by column alias.
 */
using System;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Client.Components;
using Castle.ActiveRecord.Queries;
using NHibernate.Transform;
using NHibernate;
using System.Linq;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Reporting
{
    public class NotParticipantEGEReport
    {
        #region Fields

        /// <summary>
        /// Resolved from the container on each access; supplies the code bound to :region.
        /// </summary>
        private static IKeyCode Key => WinsdorContainer.GetContainer.Resolve<IKeyCode>();
        
        #endregion Fields

        #region Methods

        private static NotParticipantItem[] GetParticipants(Guid? governmentId, Guid? areaId)
        {
            // The inner joins to study and citizenship drop participants without a matching lookup
            // row. The helper's condition is appended after the final "and" before formatting
            // takes place.
            var Query = new SimpleQuery<NotParticipantItem>(typeof(RbdStations), Castle.ActiveRecord.Queries.QueryLanguage.Sql, string.Format(
            @"
            select
                distinct
                G.GovernmentID as GovernmentId,
                G.GovernmentCode,
                G.GovernmentName,
                
                A.AreaID as AreaId,
                A.AreaCode,
                A.AreaName,

                S.SchoolID as SchoolId,
                S.SchoolCode,
                S.SchoolName,
                
                P.ParticipantID as ParticipantId,
                P.Surname,
                P.Name,
                P.SecondName,
                P.BirthDay,
                P.DocumentSeries,
                P.DocumentNumber,
                
                cast(P.Sex as int) as Sex,
                P.pClass,
                c.CitizenshipName,
                st.Name as StudyName,
                P.Gia
            from
                rbd_Schools S
                inner join rbd_Governments G on G.GovernmentID = S.GovernmentID
                inner join rbd_Areas A on A.AreaID = S.AreaFK
                inner join rbd_Participants P on P.SchoolRegistration = s.SchoolID
                JOIN rbdc_Study st ON p.Study = st.Code
                JOIN rbdc_Citizenship c ON c.CitizenshipID = p.CitizenshipID
            where
                P.DeleteType = 0 
                and S.DeleteType = 0 
                and S.REGION = :region
                {0} 
                {1} and " + SqlHelper.OnlyFalseParticipants("P")
                , governmentId.HasValue ? " and S.GovernmentID = :governmentId " : string.Empty, areaId.HasValue ? " and S.AreaFK = :areaId " : string.Empty));

            Query.SetParameter("region", Key.RegionCode);
            if (governmentId.HasValue)
                Query.SetParameter("governmentId", governmentId.Value);

            if (areaId.HasValue)
                Query.SetParameter("areaId", areaId.Value);    

            // AliasToBean sets each NotParticipantItem property whose name matches a column alias,
            // so aliases such as GovernmentId must keep that spelling.
            Query.SetResultTransformer(Transformers.AliasToBean(typeof(NotParticipantItem)));

            return Query.Execute();
        }

        public static NotParticipantItem[] GetItems(Guid? governmentId, Guid? areaId)
        {
            return GetParticipants(governmentId, areaId);
        }

        #endregion Methods
    }
}
