/*
 * Holds one row of a school list: the school's id, code and name, a selection flag and whether it
 * is the priority school.
 */
using System;

using Castle.ActiveRecord;

using RBD.Client.Domain;

namespace RBD.Client.Common.Entity
{
    public class AllRegPlaceEntity
    {
        #region Свойства

        public Guid SchoolId { get; set; }

        public bool Choose { get; set; }

        public bool IsPrioritySchool { get; set; }

        public int SchoolCode { get; set; }

        public string SchoolName { get; set; }

        #endregion
    }
}
