using System;
using System.Collections.Generic;
using System.Linq;

namespace RBD.Common.Algorithms.Knapsack
{
    /// <summary>
    /// Раскладка всех объектов по рюкзакам (задача упаковки в контейнеры).
    /// Результат — только непустые рюкзаки; если разложить все объекты нельзя —
    /// ApplicationException.
    /// </summary>
    public class KnapsackManager
    {
        /// <summary>
        /// Предел числа шагов перебора в Push.
        /// </summary>
        private const int SearchLimit = 2000000;

        private readonly List<IVolumeObj> _knapsacks;

        public KnapsackManager(IEnumerable<IVolumeObj> knapsacks)
        {
            _knapsacks = knapsacks.ToList();
        }

        /// <summary>
        /// Раскладывает объекты в любом порядке: объекты по убыванию объёма, перебор с возвратом
        /// (рюкзаки с одинаковым свободным объёмом для объекта не различаются).
        /// </summary>
        public IEnumerable<BoxesInKnapsack> Push(IEnumerable<IVolumeObj> boxes)
        {
            var items = boxes.OrderByDescending(x => x.Capacity).ToList();
            var knapsacks = _knapsacks.OrderByDescending(x => x.Capacity).Select(x => new BoxesInKnapsack(x)).ToList();

            if (items.Sum(x => x.Capacity) > knapsacks.Sum(x => Math.Max(0, x.Knapsack.Capacity)))
                throw new ApplicationException("Недостаточно места для размещения всех объектов");

            var steps = 0;
            if (!Place(items, 0, knapsacks, ref steps))
                throw new ApplicationException("Не удалось разместить все объекты");

            return knapsacks.Where(x => !x.IsEmpty).ToList();
        }

        /// <summary>
        /// Раскладывает объекты в заданном порядке, не разрывая их последовательность: рюкзаки
        /// (по убыванию объёма) заполняются по очереди, следующий начинается, когда очередной
        /// объект не помещается в текущий.
        /// </summary>
        public IEnumerable<BoxesInKnapsack> SortedPush(IEnumerable<IVolumeObj> boxes)
        {
            var knapsacks = _knapsacks.OrderByDescending(x => x.Capacity).Select(x => new BoxesInKnapsack(x)).ToList();
            var index = 0;
            foreach (var box in boxes)
            {
                while (index < knapsacks.Count && !knapsacks[index].CanAdd(box))
                    index++;
                if (index == knapsacks.Count)
                    throw new ApplicationException("Не удалось разместить все объекты по порядку");
                knapsacks[index].Add(box);
            }
            return knapsacks.Where(x => !x.IsEmpty).ToList();
        }

        private static bool Place(IList<IVolumeObj> items, int index, IList<BoxesInKnapsack> knapsacks, ref int steps)
        {
            if (index == items.Count)
                return true;
            if (++steps > SearchLimit)
                return false;

            var item = items[index];
            var tried = new HashSet<int>();
            foreach (var knapsack in knapsacks.OrderBy(x => x.FreeVolume))
            {
                if (!knapsack.CanAdd(item) || !tried.Add(knapsack.FreeVolume))
                    continue;
                knapsack.Add(item);
                if (Place(items, index + 1, knapsacks, ref steps))
                    return true;
                knapsack.RemoveLast();
            }
            return false;
        }
    }
}
