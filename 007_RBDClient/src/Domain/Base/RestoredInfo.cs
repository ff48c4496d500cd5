/*
 * Pairs an IDeletableItem with the RestoreResult of restoring it, and both setters are private, so
 * instances come only from these static factories. Successful sets RestoreResult.Ok, Fail takes
 * whatever result it is given, and FailOne and SuccessfulOne wrap one such record in a new list.
 */
using System.Collections.Generic;

namespace RBD.Client.Domain.Base
{
    public class RestoredInfo
    {
        public IDeletableItem Item { get; private set; }

        public RestoreResult RestoreResult { get; private set; }

        public static RestoredInfo Successful(IDeletableItem item)
        {
            return new RestoredInfo { Item = item, RestoreResult = RestoreResult.Ok};
        }

        public static RestoredInfo Fail(IDeletableItem item, RestoreResult result)
        {
            return new RestoredInfo {Item = item, RestoreResult = result};
        }

        public static List<RestoredInfo> FailOne(IDeletableItem item, RestoreResult result)
        {
            return new List<RestoredInfo>{ Fail(item, result) };
        }

        public static List<RestoredInfo> SuccessfulOne(IDeletableItem item)
        {
            return new List<RestoredInfo>{ Successful(item) };
        }
    }
}
