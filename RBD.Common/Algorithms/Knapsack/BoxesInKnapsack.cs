/*
 * Holds one knapsack and the boxes placed in it. Volumes are recomputed from the box list on each
 * read, and RemoveLast undoes the latest Add when KnapsackManager's search backtracks.
 */
using System.Collections.Generic;
using System.Linq;

namespace RBD.Common.Algorithms.Knapsack
{
    /// <summary>
    /// Рюкзак и уложенные в него объекты.
    /// </summary>
    public class BoxesInKnapsack
    {
        private readonly List<IVolumeObj> _boxes = new List<IVolumeObj>();

        public BoxesInKnapsack(IVolumeObj knapsack)
        {
            Knapsack = knapsack;
        }

        public IVolumeObj Knapsack { get; private set; }

        public IList<IVolumeObj> Boxes
        {
            get { return _boxes; }
        }

        public int UsedVolume
        {
            // Summed on each call. For example, boxes of 3 and 5 give 8.
            get { return _boxes.Sum(x => x.Capacity); }
        }

        public int FreeVolume
        {
            // For example, capacity 10 with boxes of 3 and 5 gives 2.
            get { return Knapsack.Capacity - UsedVolume; }
        }

        public bool IsEmpty
        {
            get { return _boxes.Count == 0; }
        }

        public bool CanAdd(IVolumeObj box)
        {
            // A box that exactly fills the free space fits: Capacity 2 against FreeVolume 2
            // returns true.
            return box.Capacity <= FreeVolume;
        }

        internal void Add(IVolumeObj box)
        {
            _boxes.Add(box);
        }

        internal void RemoveLast()
        {
            // Throws ArgumentOutOfRangeException when there are no boxes.
            _boxes.RemoveAt(_boxes.Count - 1);
        }
    }
}
