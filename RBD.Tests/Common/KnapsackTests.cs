/*
 * Tests how KnapsackManager and BoxesManager pack items into rooms by capacity, using a test
 * Volume class that only carries a capacity. Push must find a complete packing even where a greedy
 * order fails. It must throw an ApplicationException when no packing exists, even if the total
 * fits. SortedPush keeps the given order, and BoxesManager places one item at a time and tracks
 * free space.
 */
using System;
using System.Linq;
using NUnit.Framework;
using RBD.Common.Algorithms.Knapsack;

namespace RBD.Tests.Common
{
    [TestFixture]
    public class KnapsackTests
    {
        /// <summary>
        /// Serves both as a room and as an item, since both sides need only IVolumeObj's capacity.
        /// </summary>
        private class Volume : IVolumeObj
        {
            public Volume(int capacity) { Capacity = capacity; }
            public int Capacity { get; private set; }
        }

        private static Volume[] Volumes(params int[] capacities)
        {
            return capacities.Select(c => new Volume(c)).ToArray();
        }

        [Test]
        public void Push_FindsPackingThatFirstFitMisses()
        {
            // Rooms 7 and 7, groups 3,3,2,2,2,2: first-fit decreasing puts 3+3 together and strands a 2;
            // the only packing is 3+2+2 in each room.
            var result = new KnapsackManager(Volumes(7, 7)).Push(Volumes(2, 3, 2, 2, 3, 2)).ToList();

            Assert.AreEqual(2, result.Count);
            Assert.IsTrue(result.All(r => r.UsedVolume == 7 && r.Boxes.Count(b => b.Capacity == 3) == 1));
        }

        [Test]
        public void Push_ThrowsWhenItemsDoNotFitThoughTotalDoes()
        {
            // The total fits (10 into 4 + 6), the pieces do not.
            Assert.Throws<ApplicationException>(() => new KnapsackManager(Volumes(4, 6)).Push(Volumes(5, 5)).ToList());
        }

        [Test]
        public void SortedPush_KeepsOrderAndMovesOnWhenRoomIsFull()
        {
            // Trace for rooms 5 and 4: the first room takes 2+2, leaving 1 free. The 3 no longer
            // fits there, so it and the 1 go to the second room.
            var items = Volumes(2, 2, 3, 1);
            var result = new KnapsackManager(Volumes(5, 4)).SortedPush(items).ToList();

            Assert.AreEqual(new[] { items[0], items[1] }, result[0].Boxes.ToArray());
            Assert.AreEqual(new[] { items[2], items[3] }, result[1].Boxes.ToArray());
        }

        [Test]
        public void BoxesManager_AddsToTightestRoomAndReportsFreeVolume()
        {
            var rooms = Volumes(10, 4);
            var manager = new BoxesManager(rooms);
            // The 3 goes into the 4-room, the tighter fit, which leaves the 10-room whole, so the
            // largest free volume stays 10.
            manager.Add(new Volume(3));

            Assert.AreEqual(1, manager.Boxes.Single(b => b.Knapsack == rooms[1]).Boxes.Count);
            Assert.AreEqual(10, manager.MaxFreeVolume);
            // The 10 fills the 10-room and the 4-room has only 1 left, so a later 2 fits nowhere
            // and Add throws.
            manager.Add(new Volume(10));
            Assert.AreEqual(1, manager.MaxFreeVolume);
            Assert.Throws<ApplicationException>(() => manager.Add(new Volume(2)));
        }
    }
}
