/*
 * Works out, per school, how many registered exam participants have not yet been distributed, by
 * subtracting distributed counts from registered counts under the same exam and area filters.
 */
namespace RBD.Client.Reporting.SharedData
{
    using RBD.Client.Common.Entity.Reporting;
    using System;
    using System.Collections.Generic;
    using RBD.Client.Common.Entity.Reporting.SharedData;
    using Castle.ActiveRecord;
    using RBD.Client.Domain;
    using NHibernate.Transform;
    using System.Linq;
    using RBD.Client.Interfaces;
    using TORNETOR.Client.Dto.Interfaces;

    public static class NotDistributed
    {
        static IKeyCode Key
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        public static NotDistributedItem[] GetAll(int exam, Guid? moyo, Guid? ate)
        {
            var registered = RegisteredBySchool.GetAll(exam, moyo, ate);
            var distributed = DistributedBySchool.GetAll(exam, moyo, ate);

            var ret = new List<NotDistributedItem>();
            foreach (var item in registered)
            {
                var i = new NotDistributedItem();
                i.SchoolId = item.SchoolId;
                // Sums every distributed row with this school's id, giving 0 when none match; e.g.
                // 30 registered and rows of 12 and 5 give 13. Schools present only in the
                // distributed data produce no item.
                i.NotDistributed =
                    item.PeopleRegistered -
                    distributed.Where(x => x.SchoolId == item.SchoolId).Sum(y => y.PeopleDistributed);

                ret.Add(i);
            }
            return ret.ToArray();
        }
    }
}
