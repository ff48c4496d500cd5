/*
 * Serves GVE blank code ranges for the level of the current key and builds blank numbers through
 * GveBlanksCodeGenerator. RangeCriterion picks the rows by key: for a regional key, those with no
 * government and no school; for a municipality key, its government's rows with no school;
 * otherwise, the key's school's rows.
 */
using System.Linq;
using NHibernate.Criterion;
using RBD.Client.Domain;
using RBD.Client.Services.BlankCodeGenerators;
using static RBD.Client.MVP.ServicesPresenter;

namespace RBD.Client.Services.CodeRanges
{
    /// <summary>
    /// Коды бланков ГВЭ уровня ключа: РЦОИ (диапазоны без МСУ и ОО), МСУ или ОО.
    /// </summary>
    public class GveCodeRangeService : CodeRangeBaseService
    {
        public static ICodeRangeService Create()
        {
            return new GveCodeRangeService();
        }

        protected override CodeRangeType CodeRangeType => CodeRangeType.Gve;

        protected override ICriterion[] RangeCriterion()
        {
            var type = Restrictions.Eq("CodeRangeType", CodeRangeType);
            // The checks run in this order, so the regional test wins over the municipality test.
            if (Key.IsValnoren)
            {
                return new ICriterion[] { Restrictions.IsNull("Government"), Restrictions.IsNull("School"), type };
            }
            if (Key.IsMoyo)
            {
                return new ICriterion[] { Restrictions.Eq("Government.Id", Key.MOYOId), Restrictions.IsNull("School"), type };
            }
            // Any key that is neither regional nor municipality falls through to this filter on
            // OYId.
            return new ICriterion[] { Restrictions.Eq("School.Id", Key.OYId), type };
        }

        public override RbdCodeRanges[] GetRangeForPrintingHouse()
        {
            return MyRanges.ToArray();
        }

        protected override string ConstructBlankNumber(long variableNumber)
        {
            return GveBlanksCodeGenerator.ConstructBlankNumber(variableNumber);
        }
    }
}
