using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Lanvemex.Infrastructure.Datastructures
{
    // SkipListFinger2a
    public class SortedSequenceSkipList<TKey, TValue>
        where TKey : IComparable<TKey>
    {
        #region "Constructors"
        // constructs empty sequence with given comparison function 
        // comp or "less than" if comp = null 
        public SortedSequenceSkipList(IComparer<TKey> comp)
        {
            random = (uint)G_Random.Next();
            // Bits are consumed two at a time, so 31 bits of Random.Next() give 15 draws before a
            // refill is needed.
            random_left = G_Random_Len;
            level = 0;
            count = 0;
            // Both sentinels carry the full tower of G_Number_Levels pointers, so any node level
            // up to 31 can link to them without bounds checks.
            header = new ElementID(G_Number_Levels - 1);
            stop = new ElementID(G_Number_Levels - 1);
            stop.Backward = header;
            stop.Pred = header;
            for (int i = 0; i < G_Number_Levels; i += 1)
            {
                // Every track starts pointing at stop; Loc ends a track when it reaches a node
                // whose Level differs from the track, and stop's Level is 31.
                header.Forward[i] = stop;
                header.NumSkipped[i] = 0;
            }
            header.Backward = null;
            header.Pred = null;
            this.comp = comp;
        }
        #endregion


        // addresses of items stored in sequence
        public class ElementID
        {
            protected internal static uint IdCount = 0;
            protected internal uint Id;
            protected internal TKey Key;
            protected internal TValue Value;
            protected internal ElementID Pred, Backward;
            protected internal int[] NumSkipped;
            protected internal int Level;
            protected internal ElementID[] Forward;
            protected internal ElementID(int numForwards)
            {
                Forward = new ElementID[numForwards + 1];
                NumSkipped = new int[numForwards + 1];
                Level = numForwards;
            }
            public override string ToString()
            {
                string item = String.Empty;
                if (Key != null)
                {
                    item = item + Key.ToString() + " ";
                }
                else // dummy item
                {
                    item = item + "(dummy)" + " ";
                }
                return item;
            }

            protected internal UInt32 ID_Number(ElementID p)
            {
                return p.Id;
            }
        }

        // returns key stored in the item given by it
        public TKey Key(ElementID it)
        {
            return it.Key;
        }

        // returns value stored in the item given by it
        public TValue Value(ElementID it)
        {
            return it.Value;
        }

        // returns the ID of the item in the sequence whose 
        // key is equal to key; returns null if no such 
        // item exists
        public ElementID Lookup(TKey key)
        {
            int l;
            ElementID N = Loc(key, out l);
            if (l >= 0)
            {
                return N;
            }
            else
            {
                return null;
            }
        }

        // inserts the key/value pair into the sequence, preserving
        // the property that items are stored in sequence by 
        // increasing key; returns an ID to the new item
        public ElementID Insert(TKey key, TValue value)
        {
            int l;
            ElementID it = Loc(key, out l);
            // When every key is smaller than the new one, Loc returns stop, so the new item goes
            // after the last real item.
            if (it == stop)
            {
                it = it.Pred;
            }
            return InsertAt(it, key, value);
        }

        // Inserts the item after it; this will permit
        // duplicates. variant of Insert() with 
        // known location
        public ElementID InsertAt(ElementID it, TKey key, TValue value)
        {
            ElementID p;
            ElementID pp = it;
            if (it != header) // header = -infty
            {
                // check to see if the item already exists--update if so
                int cmp;
                if (comp == null)
                {
                    cmp = key.CompareTo(pp.Key);
                }
                else
                {
                    cmp = comp.Compare(key, pp.Key);
                }
                if (cmp == 0)
                {
                    pp.Value = value;
                    return pp;
                }
                // Loc returned the first key not smaller than key, so a greater key means the new
                // item belongs before it, after its predecessor.
                if (cmp < 0)
                {
                    pp = pp.Pred;
                }
            }
            int level = Random_Level();
            // A new level is only allowed one above the current top, which keeps level no higher
            // than one more than the tallest node so far.
            if (level > this.level)
            {
                level = ++this.level;
                // The header skip count on the new track is set to span every item, including the
                // one being inserted, up to stop.
                header.NumSkipped[level] = count + 1;
            }

            p = new ElementID(level);

            p.Key = key;
            p.Value = value;
            p.Id = ElementID.IdCount++;
            ++count;
            Insert_Aux(p, pp);
            return p;
        }

        // Returns the ID of the first item whose key is
        // not less than key; null if no such item exits
        public ElementID LocateSucc(TKey key)
        {
            int l;
            ElementID p = Loc(key, out l);
            if (p != stop)
            {
                return p;
            }
            else
            {
                return null;
            }
        }

        // returns the ID of the last item whose key is
        // not greater than key; null if no such item exits
        public ElementID LocatePred(TKey key)
        {
            int l;
            ElementID p = Loc(key, out l);
            // No key is at least key, so the largest item, if any, is the last one not greater
            // than key.
            if (p == stop)
            {
                return Max();
            }
            int cmp;
            if (comp == null)
            {
                cmp = key.CompareTo(p.Key);
            }
            else
            {
                cmp = comp.Compare(key, p.Key);
            }
            // Loc returned the first key not smaller than key; unless it is equal, the answer is
            // the item before it.
            if (cmp != 0)
            {
                p = p.Pred;
            }
            if (p != header)
            {
                return p;
            }
            else
            {
                return null;
            }
        }

        public ElementID Locate(TKey key)
        {
            return LocateSucc(key);
        }

        // returns the successor of it
        public ElementID Succ(ElementID it)
        {
            ElementID p = it.Forward[0];
            if (p != stop)
            {
                return p;
            }
            else
            {
                return null;
            }
        }

        // returns the predecessor of it
        public ElementID Pred(ElementID it)
        {
            ElementID p = it.Pred;
            if (p != header)
            {
                return p;
            }
            else
            {
                return null;
            }
        }

        // returns the smallest item in the sequence
        public ElementID Min()
        {
            ElementID p = header.Forward[0];
            if (p != stop)
            {
                return p;
            }
            else
            {
                return null;
            }
        }

        // returns the largest item in the sequence
        public ElementID Max()
        {
            ElementID p = stop.Pred;
            if (p != header)
            {
                return p;
            }
            else
            {
                return null;
            }
        }

        // deletes the item for a given key. if the key is
        // not in the sequence, then nothing is done
        public void Del(TKey key)
        {
            int l;
            ElementID x = Loc(key, out l);
            if (l != -1)
            { // key exists in Sequence
                DelItem(x);
            }
        }

        // deletes the item whose ID is item
        public void DelItem(ElementID it)
        {
            Del_Aux(it);
            // Drops empty top tracks after a removal so Loc and ElementWithIndex never start on a
            // track holding only the header.
            while (header.Forward[level] == stop)
            {
                if (level == 0)
                { // avoid overflows
                    break; // all items have been deleted
                }
                --level;
            }
            --count;
        }

        // changes the value of the item for key
        public void ChangeValue(ElementID it, TValue v)
        {
            it.Value = v;
        }

        // reverses the sequence items between a and b, inclusive,
        // provided that b can be reached from a
        public void ReverseItems(ElementID a, ElementID b)
        {
            ElementID p2, p1 = a, p3 = b;
            while (p1 != p3)
            {
                // Each node from a up to but not including b is unlinked and relinked just after
                // b, so a ends up directly after b in the reversed run.
                p2 = p1;
                p1 = p1.Forward[0];
                Del_Aux(p2);
                Insert_Aux(p2, p3);
            }
        }

        // deletes all of the elements from the sequence
        public void Clear()
        {
            level = 0;
            for (int i = 0; i < G_Number_Levels; i += 1)
            {
                header.Forward[i] = stop;
                header.NumSkipped[i] = 0;
            }
            stop.Pred = header;
            count = 0;
        }

        // returns the number of items in the sequence
        public int Size()
        {
            return count;
        }

        public bool IsEmpty()
        {
            return (Size() == 0);
        }

        // returns the first item in the sequence
        public ElementID FirstItem()
        {
            ElementID i = header.Forward[0];
            // check if we've reached the end of the sequence
            if (i != stop)
            {
                return i;
            }
            else
            {
                return null;
            }
        }

        // returns the next item in the sequence, given the 
        // item ID it
        public ElementID NextItem(ElementID it)
        {
            ElementID i = it.Forward[0];
            // check if we've reached the end of the sequence
            if (i != stop)
            {
                return i;
            }
            else
            {
                return null;
            }
        }

        public override string ToString()
        {
            ElementID i = FirstItem();
            string v = String.Empty;
            while (i != null)
            {
                v += i.Key.ToString() + Environment.NewLine;
                i = NextItem(i);
            }
            return v;
        }

        // find the index of an element in a single pass
        public int IndexOfElement(ElementID searchItem)
        {
            int index = 0;
            var current = searchItem;
            for (var elem = current.Backward; elem != null; elem = elem.Backward)
            {
                // Each Backward hop adds the skip count on the track where the previous node was
                // linked, summing positions from the header; the header itself counts as one,
                // hence the final minus one.
                index += elem.NumSkipped[current.Level];
                current = elem;
            }
            return index - 1; 
        }

        // a few iterators to simplify user's code
        public IEnumerable<ElementID> All()
        {
            ElementID p = header.Forward[0];
            while (p != stop)
            {
                yield return p;
                p = p.Forward[0];
            }
        }

        public IEnumerable<ElementID> Range(ElementID a, ElementID b)
        {
            for (var p = a; p != b; p = p.Forward[0])
                yield return p;
        }

        // provide random access to elements in O(log^2 n)
        public ElementID ElementWithIndex(int index)
        {
            if (index > count)
            {
                return null;
            }
            ElementID p = header;

            // Position 0 is the header, so the first real item has position 1 in the skip counts.
            index += 1;  // since there are dummy header elements
            for (int l = level; l >= 0; --l)
            {
                // Follows a track while its skip does not pass the remaining index; the index left
                // after each track is carried down to the lower ones.
                while (index >= p.NumSkipped[l])
                {
                    index -= p.NumSkipped[l];
                    p = p.Forward[l];
                }
            }
            return p;
        }

        // for debugging purposes only: for checking the integrity of the skip counts
        public bool CheckSkipCounts()
        {
            bool error = false;
            int order = 0;
            int[] order_check = new int[G_Number_Levels];
            ElementID p = header;

            while (p != stop)
            {
                for (int i = 0; i <= p.Level; ++i)
                {
                    // Each node must be reached at exactly the running position summed from the
                    // skip counts of the nodes before it on every track it stands on.
                    if (order_check[i] != order)
                    {
                        error = true;
                    }
                }
                for (int i = 0; i <= p.Level; ++i)
                {
                    order_check[i] = order_check[i] + p.NumSkipped[i];
                }
                p = p.Forward[0];
                order = order + 1;
            }
            return error;
        }

        private ElementID Loc(TKey a, out int idx)
        {
            ElementID p = header;
            ElementID c = null;
            int i;
            int comp_value = 1;
            for (i = level; i >= 0; --i)
            {
                c = p.Forward[i]; // current element
                // This loop searches along the track at 
                // level i until it reaches the end of the track 
                // or an element that is not smaller than a
                while (i == c.Level)
                {
                    if (comp == null)
                    {
                        comp_value = a.CompareTo(c.Key);
                    }
                    else
                    {
                        comp_value = this.comp.Compare(a, c.Key);
                    }
                    if (comp_value > 0)
                    {
                        p = c;
                        c = p.Forward[i];
                    }
                    else
                    {
                        break;
                    }
                }
                // An exact match found on an upper track ends the descent early, so idx is the
                // track index where it was found, or -1 when the loop ran out.
                if (comp_value == 0)
                {
                    break;
                }
            }
            // Callers read idx >= 0 as "key found"; with no match the loop leaves i at -1 and c is
            // the first node whose key is not smaller than a, or stop.
            idx = i;
            return c;
        }

        private void Insert_Aux(ElementID a, ElementID p)
        {
            // insert new element a after p
            a.Pred = p;  // give new element pointer to its predecessor
            // Pred of the node after p is updated before the tower loop changes p by climbing
            // through Backward.
            p.Forward[0].Pred = a;
            int i, order = 1;
            for (i = 0; i <= a.Level; i += 1)
            { // for all levels in the new element...
                // p is too short for track i, so climb Backward to the nearest taller node, adding
                // up the items skipped on the way so order stays the distance from p to a.
                while (i > p.Level)
                { // whole 'tower'
                    int k = p.Level;
                    p = p.Backward;
                    order += p.NumSkipped[k];
                }
                //now p is a 'pillar'
                ElementID x = p.Forward[i];
                a.Forward[i] = x;
                // The old skip from p is split in two: p now reaches a after order steps, and a
                // covers the rest.
                a.NumSkipped[i] = p.NumSkipped[i] - order;
                p.Forward[i] = a;
                p.NumSkipped[i] = order + 1;
                if (x.Level == i)
                {
                    x.Backward = a;
                }
            } // end for (i = 0; i <= level[a]; ++i)
            a.Backward = p;
            // Tracks above a's tower pass over a without stopping, so the nearest covering node on
            // each one just spans one more item.
            for (i = a.Level + 1; i <= level; ++i)
            {
                while (i > p.Level)
                {
                    p = p.Backward;
                }
                p.NumSkipped[i] = p.NumSkipped[i] + 1;
            }
        }
        private void Del_Aux(ElementID a)
        {
            ElementID p = null;
            ElementID x = a;
            ElementID y = x.Backward; // y is also at level 0
            int i;
            if (x.Pred.Forward[0] != x)
            {
                Debugger.Break();
            }
            if (y.Forward[x.Level] != x)
            {
                Debugger.Break();
            }

            // Tracks above x's tower skip over x; their covering nodes lose one item from their
            // span.
            for (i = x.Level + 1; i <= level; ++i)
            {
                while (i > y.Level)
                {
                    y = y.Backward;
                }
                y.NumSkipped[i] = y.NumSkipped[i] - 1;
            }

            //we haven't updated the skip counts for y yet

            int count_check = count;
            // find entry point in row 0
            y = x.Backward;
            for (i = x.Level; i >= 0; --i)
            {
                int j = 0;
                // Walks along track i from the last known node to the one pointing at x; dropping
                // a track keeps y further along, so the walk never restarts from the header.
                while (y.Forward[i] != x)
                {
                    y = y.Forward[i];
                    ++j;

                    if (j > count_check)
                    {
                        Debugger.Break();
                    }
                }
                p = x.Forward[i];
                y.Forward[i] = p;
                // y now jumps over x directly, so it takes x's span plus its own, minus the one
                // place x occupied.
                y.NumSkipped[i] = x.NumSkipped[i] + y.NumSkipped[i] - 1;
                if (p.Level == i)
                {
                    p.Backward = y;
                }
            }
            // p holds x.Forward[0] after the loop ends on track 0, so this relinks the level-0
            // predecessor.
            p.Pred = y; // must have been set somewhere in the previous loop
        }

        private int Random_Level()
        {
            int level = 0;
            uint bits = 0u;
            // Each pair of zero bits raises the level by one, so a node reaches level k with
            // probability (1/4)^k; for example level 2 is drawn about once in 16 inserts.
            while (bits == 0u)
            {
                bits = random & 3u;
                random = (random >> 2);
                random_left -= 2;
                if (bits == 0u)
                {
                    level += 1;
                }
                // Fewer than two unused bits remain, so a fresh value is drawn before the next
                // pair is read.
                if (random_left < 2)
                {
                    random = (uint)G_Random.Next();
                    random_left = G_Random_Len;
                }
            }
            return level;
        }

        protected int level, count;
        protected ElementID header, stop;
        protected IComparer<TKey> comp;
        private const int G_Random_Len = 31;
        private static readonly Random G_Random = new Random();
        private uint random;
        private int random_left;
        private const int G_Number_Levels = 32;
    }
}
