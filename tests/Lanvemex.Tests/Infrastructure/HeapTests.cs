/*
 * Checks four priority structures. GenericHeap and ObjectHeap hold elements that report their own
 * index and compare themselves. PriorityQueue hands out the greatest value first.
 * PriorityQueueFHeap is checked against a dictionary of live keys under random operations. Item
 * serves both element interfaces: it compares by Value, which the tests change, while Index stays
 * the slot given at creation.
 */
using System;
using System.Collections.Generic;
using Lanvemex.Infrastructure.Datastructures;
using Xunit;

namespace Lanvemex.Tests.Infrastructure
{
    public class HeapTests
    {
        private sealed class Item : GenericHeap<Item>.IHeapElement, ObjectHeap.IHeapElement
        {
            public Item(int index, int value) { Index = index; Value = value; }
            public int Index;
            public int Value;
            public int GetIndex() => Index;
            public int CompareTo(Item element) => Value.CompareTo(element.Value);
            public int CompareTo(ObjectHeap.IHeapElement element) => Value.CompareTo(((Item)element).Value);
        }

        private static List<Item> Items(params int[] values)
        {
            var items = new List<Item>();
            for (int i = 0; i < values.Length; i++)
                items.Add(new Item(i, values[i]));
            return items;
        }

        [Fact]
        public void TheGenericHeapHandsOutItsElementsSmallestFirstAndFollowsAReducedValue()
        {
            var items = Items(5, 3, 8, 1, 9, 4);
            var heap = new GenericHeap<Item>(items.Count);
            foreach (var item in items)
                heap.AddElement(item);
            // Adding an element that is already in the heap doesn't grow it: the count stays 6.
            heap.AddElement(items[0]);
            Assert.Equal(6u, heap.Count);

            // Value is changed in place first; ReduceValue then restores heap order for that
            // element, so 9 becomes 0 and comes out first.
            items[4].Value = 0;
            heap.ReduceValue(items[4]);

            var order = new List<int>();
            while (heap.Count > 0)
                order.Add(heap.RemoveSmallest().Value);
            Assert.Equal(new[] { 0, 1, 3, 4, 5, 8 }, order);
            // A removed element is no longer in the heap, and removing from an empty heap returns
            // null instead of throwing.
            Assert.False(heap.IsInHeap(items[0]));
            Assert.Null(heap.RemoveSmallest());
        }

        [Fact]
        public void TheObjectHeapOrdersByItsComparerWhenGivenOne()
        {
            var items = Items(5, 3, 8, 1);
            // The comparer compares b with a, reversing the order, so RemoveSmallest hands out the
            // largest Value first.
            var heap = new ObjectHeap(items.Count, (a, b) => ((Item)b).Value.CompareTo(((Item)a).Value));
            foreach (var item in items)
                heap.AddElement(item);

            var order = new List<int>();
            while (heap.Count > 0)
                order.Add(((Item)heap.RemoveSmallest()).Value);
            Assert.Equal(new[] { 8, 5, 3, 1 }, order);
        }

        [Fact]
        public void ThePriorityQueuePopsTheGreatestFirstAndRefusesTheRootOfAnEmptyQueue()
        {
            var queue = new PriorityQueue<int>();
            foreach (var value in new[] { 4, 9, 1, 7 })
                queue.Push(value);

            var order = new List<int>();
            while (queue.Count > 0)
                order.Add(queue.Pop());

            Assert.Equal(new[] { 9, 7, 4, 1 }, order);
            // Reading Root of an empty queue throws, with a message that starts with "Root".
            var e = Assert.Throws<InvalidOperationException>(() => queue.Root);
            Assert.StartsWith("Root", e.Message);
        }

        // The polygon sweep's event queue: through insertions, deletions and lowered keys it keeps
        // handing out its smallest key.
        [Fact]
        public void TheFibonacciHeapKeepsItsSmallestKeyThroughDeletionsAndLoweredKeys()
        {
            // The fixed seed makes every run repeat the same 50 trials of 100 random steps.
            var random = new Random(5);
            for (int trial = 0; trial < 50; trial++)
            {
                var heap = new PriorityQueueFHeap<int, int>();
                // live mirrors the heap: each element id maps to its current key, so the true
                // minimum can be found by scanning.
                var live = new Dictionary<PriorityQueueFHeap<int, int>.ElementID, int>();
                for (int step = 0; step < 100; step++)
                {
                    int operation = random.Next(3);
                    // An empty mirror always gets an insert, so FindMin, DelMin and
                    // DecreasePriority never run on an empty heap.
                    if (live.Count == 0 || operation == 0)
                    {
                        int key = random.Next(1000);
                        live[heap.Insert(key, step)] = key;
                    }
                    else if (operation == 1)
                    {
                        // FindMin is read before DelMin removes that same element, so the mirror
                        // drops the element the heap drops.
                        live.Remove(heap.FindMin());
                        heap.DelMin();
                    }
                    else
                    {
                        // Picks a random live element and lowers its key by 1 to 299; keys can go
                        // below zero.
                        var item = new List<PriorityQueueFHeap<int, int>.ElementID>(live.Keys)[random.Next(live.Count)];
                        live[item] -= random.Next(1, 300);
                        heap.DecreasePriority(item, live[item]);
                    }

                    // After every step the heap's minimum priority must equal the smallest key in
                    // the mirror.
                    if (live.Count > 0)
                    {
                        int smallest = int.MaxValue;
                        foreach (int key in live.Values)
                            smallest = Math.Min(smallest, key);
                        Assert.Equal(smallest, heap.Priority(heap.FindMin()));
                    }
                }
            }
        }
    }
}
