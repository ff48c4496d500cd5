/*
 * One participant's marks in one subject; either mark may be null, which PResultItem shows as an
 * empty cell.
 */
using System;

namespace RBD.Client.Common.Entity.Reporting
{
    public class PResultPeopleSubjectItem
    {
        #region Public

        public Guid ParticipantId { get; set; }
        public int SubjectCode { get; set; }
        public int? PrimaryMark { get; set; }
        public int? TestMark { get; set; }

        #endregion
    }
}
