/*
 * Lists the worker position codes whose enum member carries the WorkInAllExamsInDate attribute,
 * found by reflection on the first call and then cached in a static array. The id and
 * extension-method variants both read that cached array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Common.Attributes;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Helpers
{
    public static class WorkerPositionHelper
    {
        /// <summary>
        /// This stays null until the first call fills it, and it is never reset afterwards.
        /// </summary>
        private static WorkerPositionCode[] _workerPositionCodes;

        public static WorkerPositionCode[] GetPositionsWorkInAllExamsInDate()
        {
            if (_workerPositionCodes == null)
            {
                var positionCodes = new List<WorkerPositionCode>();
                var enumvalues = Enum.GetValues(typeof(WorkerPositionCode));
                foreach (var value in enumvalues)
                {
                    // The enum value's name is used to look up its member, because attributes are
                    // attached to members, not to values.
                    var memInfo = typeof(WorkerPositionCode).GetMember(value.ToString());
                    var attributes = memInfo[0].GetCustomAttributes(typeof(WorkInAllExamsInDate), false);
                    if (attributes.Any())
                        positionCodes.Add((WorkerPositionCode)value);
                }
                // The same array instance is returned to every caller, so callers must not modify
                // it.
                _workerPositionCodes = positionCodes.ToArray();
            }

            return _workerPositionCodes;
        }

        public static int[] GetPositionsWorkInAllExamsInDateIds()
        {
            // Cast<int> unboxes each value, which works only while the enum's underlying type is
            // int.
            return GetPositionsWorkInAllExamsInDate().Cast<int>().ToArray();
        }

        public static bool WorkInAllExamsInDate(this WorkerPositionCode position)
        {
            // This is a linear search over the cached array; the first use triggers the reflection
            // scan.
            return GetPositionsWorkInAllExamsInDate().Contains(position);
        }
    }
}
