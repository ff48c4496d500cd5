using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate.Criterion;
using RBD.Client.Domain;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Services
{
    /// <summary>
    /// Генератор кодов экспертов: следующий свободный код в диапазоне [MinCode, MaxCode] среди действующих экспертов региона
    /// (как у кодов участников: за наибольшим занятым, а когда он достиг конца диапазона — первый пропуск).
    /// </summary>
    public abstract class ExpertCodeGenerator
    {
        /// <summary>
        /// Получает минимальное допустимое значение кода
        /// </summary>
        protected abstract int MinCode { get; }

        /// <summary>
        /// Получает максимальное допустимое значение кода
        /// </summary>
        protected abstract int MaxCode { get; }

        public int NextFreeCode()
        {
            var used = new HashSet<int>(UsedCodes());
            if (used.Count == 0)
                return MinCode;

            var max = used.Max();
            if (max < MaxCode)
                return max + 1;

            for (var code = MinCode; code <= MaxCode; code++)
                if (!used.Contains(code))
                    return code;

            throw new ApplicationException(string.Format("Нет свободных кодов экспертов в диапазоне {0}-{1}", MinCode, MaxCode));
        }

        /// <summary>
        /// Коды действующих экспертов региона в диапазоне генератора (удалённый эксперт код не занимает, как и в RbdExperts.Exists).
        /// </summary>
        protected virtual IEnumerable<int> UsedCodes()
        {
            var regionCode = WinsdorContainer.GetContainer.Resolve<IKeyCode>().RegionCode;
            return RbdExperts.FindAll(
                    Restrictions.Eq("IsDeleted", false),
                    Restrictions.Eq("Region", regionCode),
                    Restrictions.Between("ExpertCode", MinCode, MaxCode))
                .Select(x => x.ExpertCode);
        }
    }
}
