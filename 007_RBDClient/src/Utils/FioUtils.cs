/*
 * Compares two full names word by word after splitting on spaces and lowering case, and returns
 * false when either is null or empty.
 */
using System;
using System.Linq;

namespace RBD.Client.Utils
{
    class FioUtils
    {
        public static bool CompareFio(string fio1, string fio2)
        {

            if (string.IsNullOrEmpty(fio1) || string.IsNullOrEmpty(fio2))
                return false;

            // RemoveEmptyEntries drops the gaps from repeated spaces, so "Alpha  Beta" becomes
            // [alpha, beta]. ToLower uses the current culture.
            var arr1 = fio1.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.ToLower()).ToArray();
            var arr2 = fio2.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.ToLower()).ToArray();

            return arr1.IsCollectionsEquals(arr2);
        }
    }
}
