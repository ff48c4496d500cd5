/*
 * Lists a region's undeleted participants page by page in two steps. A raw SQL query first fetches
 * every matching participant id in the sort order, and the count of those ids becomes the record
 * count. Only the requested page of ids is then loaded as entities, with their registration
 * schools fetched by join. Load returns the participants in the order of the ids it is given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using NHibernate.Criterion;
using RBD.Client.Domain;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Controls.MVP.ParticipantExecutor
{
    /// <summary>
    /// Неудалённые участники региона, зарегистрированные в ОО выбранного МСУ / выбранной ОО.
    /// </summary>
    public class ParticipantsStandart : ParticipantsFactory
    {
        /// <summary>
        /// {0} and {1} take the optional government and school conditions, and {2} takes the sort
        /// expression. The inner join on the registration school drops participants without one.
        /// </summary>
        private const string IdsQuery = @"
            select p.ParticipantID
            from rbd_Participants p
                join rbd_Schools s on s.SchoolID = p.SchoolRegistration
                left join rbd_Governments g on g.GovernmentID = s.GovernmentID
            where p.DeleteType = 0 and s.DeleteType = 0 and p.Region = :region {0} {1}
            order by {2}";

        public ParticipantsStandart(int? region, Guid? moyo, Guid? oy)
            : base(region, moyo, oy)
        { }

        protected override IEnumerable<RbdParticipants> Get(int pageSize, int currentPage, int recordOnPage)
        {
            var sql = string.Format(IdsQuery,
                Government.HasValue ? " and s.GovernmentID = :moyo" : string.Empty,
                Yo.HasValue ? " and s.SchoolID = :oy" : string.Empty,
                SortObject.SortFirst);
            var query = new SimpleQuery<Guid>(typeof(RbdParticipants), QueryLanguage.Sql, sql);
            // Without a region on the instance, the region code of the current key is used.
            query.SetParameter("region", Region ?? ServicesPresenter.Key.RegionCode);
            if (Government.HasValue) query.SetParameter("moyo", Government.Value);
            if (Yo.HasValue) query.SetParameter("oy", Yo.Value);
            var ids = query.Execute();
            // RecordCount counts every matching id, not just the current page.
            RecordCount = ids.Length;
            if (RecordCount == 0) RaiseEventEmptyResult();
            // currentPage counts from zero: with pageSize 20, currentPage 2 and recordOnPage 20,
            // ids 41 to 60 are loaded.
            return Load(ids.Skip(pageSize * currentPage).Take(recordOnPage).ToArray());
        }

        /// <summary>
        /// Участники в порядке переданных идентификаторов.
        /// </summary>
        internal static IEnumerable<RbdParticipants> Load(Guid[] ids)
        {
            if (ids.Length == 0) return new RbdParticipants[0];
            // GroupBy keeps one entity per id, so ToDictionary cannot fail on a repeated key.
            var participants = ActiveRecordBase<RbdParticipants>.FindAll(DetachedCriteria.For<RbdParticipants>().Add(Restrictions.In("Id", ids))
                    .SetFetchMode("SchoolRegistration", NHibernate.FetchMode.Join))
                .GroupBy(x => x.Id).ToDictionary(x => x.Key, x => x.First());
            // As FindEntityCard: the grid's school code is the school of registration's.
            foreach (var participant in participants.Values)
                participant.SchoolCodes = participant.SchoolRegistration.SchoolCode;
            // Ids with no loaded row are dropped, so the result may be shorter than ids. The order
            // follows ids, not the database.
            return ids.Where(participants.ContainsKey).Select(id => participants[id]).ToList();
        }
    }
}
