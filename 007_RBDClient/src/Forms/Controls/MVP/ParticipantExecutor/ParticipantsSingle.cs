/*
 * Loads exactly the participants whose ids are in Prepare as one unpaged list, in Prepare's order.
 * The paging arguments are ignored, and RecordCount is the number of participants actually found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain;

namespace RBD.Client.Forms.Controls.MVP.ParticipantExecutor
{
    /// <summary>
    /// Только участники из Prepare, одной страницей (карточка, открытая на одном участнике).
    /// </summary>
    public class ParticipantsSingle : ParticipantsFactory
    {
        public ParticipantsSingle(int? region, Guid? moyo, Guid? oy)
            : base(region, moyo, oy)
        { }

        protected override IEnumerable<RbdParticipants> Get(int pageSize, int currentPage, int recordOnPage)
        {
            // A null Prepare gives an empty list, and Load then runs no query.
            var src = ParticipantsStandart.Load(Prepare ?? new Guid[0]).ToList();
            RecordCount = src.Count;
            return src;
        }
    }
}
