using System;
using System.Collections.Generic;
using System.Linq;

namespace RBD.Common.Algorithms.Knapsack
{
    /// <summary>
    /// Укладка объектов по одному: каждый объект кладётся в рюкзак, где он помещается с
    /// наименьшим остатком свободного объёма.
    /// </summary>
    public class BoxesManager
    {
        private readonly List<BoxesInKnapsack> _boxes;

        public BoxesManager(IEnumerable<IVolumeObj> knapsacks)
        {
            _boxes = knapsacks.Select(x => new BoxesInKnapsack(x)).ToList();
        }

        public IEnumerable<BoxesInKnapsack> Boxes
        {
            get { return _boxes; }
        }

        /// <summary>
        /// Наибольший свободный объём среди рюкзаков (0, если рюкзаков нет).
        /// </summary>
        public int MaxFreeVolume
        {
            get { return _boxes.Count == 0 ? 0 : Math.Max(0, _boxes.Max(x => x.FreeVolume)); }
        }

        /// <summary>
        /// Свободного объёма не осталось ни в одном рюкзаке.
        /// </summary>
        public bool IsFull
        {
            get { return MaxFreeVolume <= 0; }
        }

        /// <summary>
        /// Кладёт объект в рюкзак, где после укладки останется меньше всего свободного места.
        /// Если объект не помещается ни в один рюкзак — ApplicationException.
        /// </summary>
        public void Add(IVolumeObj box)
        {
            var target = _boxes.Where(x => x.CanAdd(box)).OrderBy(x => x.FreeVolume).FirstOrDefault();
            if (target == null)
                throw new ApplicationException("Нет места для этого объекта");
            target.Add(box);
        }
    }
}
