using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord.Queries;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.SearchControls;

namespace RBD.Client.Forms.Controls.MVP.ParticipantExecutor
{
    /// <summary>
    /// Какой диалог строит запрос фильтра участников.
    /// </summary>
    public enum FilterType
    {
        /// <summary>Поиск по параметрам</summary>
        Search,
        /// <summary>Поиск дублей</summary>
        Doubles,
        /// <summary>Поиск участников по CSV-файлу</summary>
        Participant
    }

    /// <summary>
    /// Участники, найденные запросом диалога поиска (первый столбец строки — ParticipantID),
    /// постранично в порядке, который дал запрос.
    /// </summary>
    public class ParticipantsFilter : ParticipantsFactory, ISearchRequest
    {
        public ParticipantsFilter(int? region, Guid? moyo, Guid? oy, FilterType filterType)
            : base(region, moyo, oy)
        {
            FilterType = filterType;
        }

        public FilterType FilterType { get; private set; }

        public SimpleQuery<RBD.Client.Common.Entity.Tuple<Guid, string, string, string, int>> Query { get; set; }

        protected override IEnumerable<RbdParticipants> Get(int pageSize, int currentPage, int recordOnPage)
        {
            var ids = Query == null
                ? new Guid[0]
                : Query.Execute().Select(x => x.X1).Distinct().ToArray();
            RecordCount = ids.Length;
            if (RecordCount == 0) RaiseEventEmptyResult();
            return ParticipantsStandart.Load(ids.Skip(pageSize * currentPage).Take(recordOnPage).ToArray());
        }
    }
}
