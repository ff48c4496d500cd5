/*
 * Hands out unused numeric expert codes for the current region, within a range set by the level
 * the resolved key reports. Free codes are computed from non-deleted expert rows and cached in a
 * static list shared by both public entry points. NextFreeCode takes the smallest cached code,
 * while GetFreeCodes returns the whole cache and empties it. Candidates come first from the
 * numbers above the highest used code, and only when the top of the range is taken do they come
 * from gaps between used codes. A separate holder keeps an authorizer that Init must set before
 * the field is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using RBD;
using RBD.Client.Domain;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Services
{
    internal static class AbbyyAuthService
    {
        internal static RBD.AbbyyAuthorizer.IAuthorizer Authorizer;

        /// <summary>
        /// Replaces the shared authorizer; until this runs the static field stays null.
        /// </summary>
        internal static void Init(string serverName, string dbName)
        {
            Authorizer = RBD.AbbyyAuthorizer.AuthorizerFactory.Create(serverName, dbName);
        }
    }

    public static class ExpertCodeGeneration
    {
        private const int OOCodeLength = 6;

        private const string Str0 = "000000000000000000000";
        private const string Str9 = "999999999999999999999";
        private const int CntMax = 15;
        /// <summary>
        /// Cache of codes found free but not yet handed out; it is refilled only when empty.
        /// </summary>
        private static readonly List<int> FreeCodesArray = new List<int>();

        /// <summary>
        /// Inclusive lower bound of the range. For example, with GovernmentCode "12" it is
        /// int.Parse("11200000") + 1 = 11200001, and MaxValue is 11299999.
        /// </summary>
        private static int MinValue
        {
            get
            {
                if (Key.IsValnoren)
                {
                    return 1;
                }

                if (Key.IsMoyo)
                {
                    return int.Parse("1" + Key.MOYO.GovernmentCode + Str0.Substring(0, 5)) + 1;
                }

                if (Key.IsSchool)
                {
                    return int.Parse("1" + Key.OY.SchoolCode + Str0.Substring(0, 3)) + 1;
                }
                throw new ApplicationException("эксперт заводится не на регинальном или не муниципальном или не образовательном уровнях");
            }
        }

        private static int MaxValue
        {
            get
            {
                if (Key.IsValnoren)
                {
                    return int.Parse(Str9.Substring(0, 8));
                }

                if (Key.IsMoyo)
                {
                    return int.Parse("1" + Key.MOYO.GovernmentCode + Str9.Substring(0, 5));
                }

                if (Key.IsSchool)
                {
                    return int.Parse("1" + Key.OY.SchoolCode + Str9.Substring(0, 3));
                }
                throw new ApplicationException("эксперт заводится не на регинальном или не муниципальном или не образовательном уровнях");
            }
        }

        /// <summary>
        /// Resolved from the container on every access, so the range and region follow whatever key
        /// is registered at call time.
        /// </summary>
        private static IKeyCode Key
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        public static int NextFreeCode
        {
            get
            {
                FillFreeCodeArray(CntMax);
                if (FreeCodesArray.Count == 0)
                {
                    throw new ApplicationException("закончились свободные коды для экспертов в данном диапазоне");
                }

                // Taking the minimum hands out codes in ascending order even when the cache was
                // filled from several gaps.
                var minValue = FreeCodesArray.Min();
                FreeCodesArray.Remove(minValue);
                return minValue;
            }
        }

        private static void FillFreeCodeArray(int neededCount_)
        {
            // A non-empty cache blocks any refill, whatever neededCount_ asks for.
            if (FreeCodesArray.Any())
                return;
            // Returns MinValue - 1 when the range holds no used code, so the loop below starts
            // exactly at MinValue.
            var max = GetMaxUsedCode();
            
            if (max < MaxValue)
            {
                for (var i = max + 1; i <= MaxValue && FreeCodesArray.Count < neededCount_; i++)
                {
                    FreeCodesArray.Add(i);
                }
            }
            else if (FreeCodesArray.Count < neededCount_ && FreeCodeCount > 0)
            {
                // This branch runs only when the highest used code equals MaxValue, so usedCodes
                // has at least one element.
                var usedCodes = GetUsedCodes();
                var i = 1;

                // The gap starts at MinValue - 1 so that MinValue itself can be returned. Each
                // later gap lies between two consecutive used codes.
                FreeCodesArray.AddRange(GetNaturalNumbersAtRange(MinValue - 1, usedCodes[0], neededCount_));

                while (FreeCodesArray.Count < neededCount_ && i < usedCodes.Count())
                {
                    FreeCodesArray.AddRange(GetNaturalNumbersAtRange(usedCodes[i - 1], usedCodes[i], neededCount_));
                    i++;
                }
            }
        }

        private static IEnumerable<int> GetNaturalNumbersAtRange(int v1, int v2, int neededCount_)
        {
            var li = new List<int>();
            // Both ends are excluded: v1 = 5 and v2 = 9 give 6, 7 and 8, while adjacent values
            // give nothing.
            if (v2 - v1 <= 1)
                return li;

            for (var i = v1 + 1; i < v2 && li.Count < neededCount_; i++)
            {
                li.Add(i);
            }
            return li;
        }

        private static int GetMaxUsedCode()
        {
            // Only non-deleted rows of the current region inside the range count as used.
            var query =
                new ScalarQuery<int>(typeof(RbdExperts), QueryLanguage.Sql,
                                     @"select coalesce(max(distinct e.ExpertCode), :codemin - 1)
                    from rbd_Experts e
                    where e.ExpertCode between :codemin and :codemax
                        and e.REGION = :region
	                    and e.IsDeleted = 0
                    order by 1	");

            query.SetParameter("region", Key.RegionCode);
            query.SetParameter("codemin", MinValue);
            query.SetParameter("codemax", MaxValue);

            return query.Execute();
        }

        private static int FreeCodeCount
        {
            get
            {
                var query =
                    new ScalarQuery<int>(typeof(RbdExperts), QueryLanguage.Sql,
                                         @"select count(distinct e.ExpertCode)
                        from rbd_Experts e
                        where e.ExpertCode between :codemin and :codemax
                            and e.REGION = :region
	                        and e.IsDeleted = 0");

                query.SetParameter("region", Key.RegionCode);
                query.SetParameter("codemin", MinValue);
                query.SetParameter("codemax", MaxValue);

                // Range size minus distinct used codes. For example, 11299999 - 11200001 + 1 =
                // 99999 codes, and three used codes leave 99996.
                return MaxValue - MinValue - query.Execute() + 1;
            }
        }

        private static int[] GetUsedCodes()
        {
            var query =
                new SimpleQuery<int>(typeof(RbdExperts), QueryLanguage.Sql,
                                     @"select distinct e.ExpertCode
                    from rbd_Experts e
                    where e.ExpertCode between :codemin and :codemax
                        and e.REGION = :region
	                    and e.IsDeleted = 0
                        order by 1");

            query.SetParameter("region", Key.RegionCode);
            query.SetParameter("codemin", MinValue);
            query.SetParameter("codemax", MaxValue);

            // The ascending order is what lets the gap scan pair each code with the one before it.
            return query.Execute();
        }

        public static IEnumerable<int> GetFreeCodes(int neededCount)
        {
            FillFreeCodeArray(neededCount);

            var result = FreeCodesArray.ToList();
            // Clearing makes the next call query the database again, so handed-out codes are not
            // reused from the cache.
            FreeCodesArray.Clear();

            return result;
        }
    }
}
