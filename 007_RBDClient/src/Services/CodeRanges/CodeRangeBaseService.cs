/*
 * Issues blank codes for one level and carves sub-ranges for lower levels, both from the same
 * StartCode-ordered list. GetNextBlankCode advances each range from CurrentCode, jumping past
 * child ranges and saving each jump. The counting methods subtract child codes before or after
 * CurrentCode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate.Criterion;
using RBD.Client.Domain;
using RBD.Client.Domain.CodeRanges;

namespace RBD.Client.Services.CodeRanges
{
    /// <summary>
    /// Коды бланков уровня (РЦОИ, МСУ, ОО): диапазоны выбираются по RangeCriterion,
    /// коды выдаются по порядку из MyRanges, вложенные диапазоны для нижних уровней
    /// выделяются с конца своих диапазонов.
    /// </summary>
    public abstract class CodeRangeBaseService : ICodeRangeService
    {
        private RbdCodeRanges[] _ranges;

        protected abstract CodeRangeType CodeRangeType { get; }

        protected abstract ICriterion[] RangeCriterion();

        protected abstract string ConstructBlankNumber(long variableNumber);

        public abstract RbdCodeRanges[] GetRangeForPrintingHouse();

        /// <summary>
        /// Диапазоны уровня по возрастанию начального кода; перечитываются после выделения.
        /// </summary>
        protected RbdCodeRanges[] Ranges
        {
            // Loaded once per service instance; the list is reread only after CreateChildRange
            // resets _ranges.
            get { return _ranges ?? (_ranges = RbdCodeRanges.FindAll(new[] { Order.Asc("StartCode") }, RangeCriterion())); }
        }

        protected virtual IEnumerable<RbdCodeRanges> MyRanges
        {
            get { return Ranges; }
        }

        /// <summary>
        /// Диапазоны, выделенные из range нижним уровням: их коды уровень сам не выдаёт.
        /// </summary>
        private static RbdCodeRanges[] Children(RbdCodeRanges range)
        {
            return RbdCodeRanges.FindAll(Restrictions.Eq("ParentCodeRange", range));
        }

        /// <summary>
        /// Child codes before CurrentCode: with CurrentCode 150, a child 100–119 adds 20, and a
        /// child 140–160 adds 140–149, i.e. 10.
        /// </summary>
        private static long ChildCodesBelow(RbdCodeRanges range, RbdCodeRanges[] children)
        {
            return children.Where(c => c.StartCode < range.CurrentCode)
                .Sum(c => Math.Min(c.EndCode, range.CurrentCode - 1) - c.StartCode + 1);
        }

        /// <summary>
        /// Child codes from CurrentCode on: with CurrentCode 150, the child 140–160 adds 150–160,
        /// i.e. 11; the child 100–119 is skipped.
        /// </summary>
        private static long ChildCodesFrom(RbdCodeRanges range, RbdCodeRanges[] children)
        {
            return children.Where(c => c.EndCode >= range.CurrentCode)
                .Sum(c => c.EndCode - Math.Max(c.StartCode, range.CurrentCode) + 1);
        }

        public string GetNextBlankCode()
        {
            foreach (var range in MyRanges)
            {
                var children = Children(range);
                while (!range.IsFull && range.CurrentCode <= range.EndCode)
                {
                    // A code inside a child range belongs to the lower level, so CurrentCode jumps
                    // past that child and is saved. For example, CurrentCode 10 with child 10–19
                    // becomes 20. The loop then checks again, since another child may start right
                    // there.
                    var child = children.FirstOrDefault(x => x.StartCode <= range.CurrentCode && range.CurrentCode <= x.EndCode);
                    if (child == null)
                    {
                        return ConstructBlankNumber(range.GetNext());
                    }
                    range.CurrentCode = child.EndCode + 1;
                    range.Save();
                }
            }
            throw new ApplicationException("Свободные коды бланков закончились");
        }

        public long GetRemainingCodes()
        {
            // Max clamps each range at 0, so a range whose remaining codes all lie in children
            // never lowers the total.
            return MyRanges.Sum(x => Math.Max(0, x.Remaining - ChildCodesFrom(x, Children(x))));
        }

        public long GetUsedCodesCount()
        {
            return MyRanges.Sum(x => x.Used - ChildCodesBelow(x, Children(x)));
        }

        /// <summary>
        /// Вложенный диапазон длиной length из первого своего диапазона, где есть место.
        /// </summary>
        protected RbdCodeRanges CreateChildRange(long length, CodeRangeOwner owner, RbdGovernments government, RbdSchools school)
        {
            foreach (var parent in MyRanges)
            {
                RbdCodeRanges range;
                try
                {
                    range = CodeRangesRepo.CreateChildRangeAdvanced(parent, length, RangeAllocationType.Final);
                }
                catch (NotFindRangeException)
                {
                    // This parent has no room for the requested length, so the next range in
                    // StartCode order is tried.
                    continue;
                }
                range.CodeRangeType = CodeRangeType;
                range.CodeRangeOwner = owner;
                range.CurrentRegion = parent.CurrentRegion;
                range.Government = government;
                range.School = school;
                range.SaveAndFlush();
                _ranges = null;
                return range;
            }
            throw new NotFindRangeException("Нельзя выделить диапазон, нет места");
        }
    }
}
