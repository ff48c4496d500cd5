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
            get { return _ranges ?? (_ranges = RbdCodeRanges.FindAll(new[] { Order.Asc("StartCode") }, RangeCriterion())); }
        }

        protected virtual IEnumerable<RbdCodeRanges> MyRanges
        {
            get { return Ranges; }
        }

        public string GetNextBlankCode()
        {
            var range = MyRanges.FirstOrDefault(x => !x.IsFull);
            if (range == null)
            {
                throw new ApplicationException("Свободные коды бланков закончились");
            }
            return ConstructBlankNumber(range.GetNext());
        }

        public long GetRemainingCodes()
        {
            return MyRanges.Sum(x => x.Remaining);
        }

        public long GetUsedCodesCount()
        {
            return MyRanges.Sum(x => x.Used);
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
