using System;

namespace Lanvemex.Infrastructure.Datastructures
{
    public class PriorityQueueFHeap<TPrio, TValue> where TPrio : IComparable<TPrio>
    {
        public class ElementID
        {
            /// <summary>
            /// Next/Pred form an insertion-order list used by FirstItem/NextItem. Left/Right form
            /// the circular sibling ring. Children points at one child in its ring.
            /// </summary>
            protected internal ElementID Next, Pred, Left, Right, Parent, Children;
            protected internal int Rank;
            protected internal bool Mark;
            protected internal TPrio Key;
            protected internal TValue Value;

            protected internal ElementID(TPrio k, TValue i, ElementID n)
            {
                Key = k;
                Value = i;
                Next = n;
                Pred = null;
                // Rank starts at 1 and Link adds 2 per child, so a node with c children has rank
                // 2c+1. A rank of 1 means no children.
                Rank = 1;
                Mark = false;
                Parent = null;
                Children = null;
                if (n != null)
                    n.Pred = this;
            }

            //make child element of it	 

            protected internal void Link(ElementID child)
            {
                // The child is first unlinked from its current ring, the root list, before it
                // joins this node's child ring.
                child.Left.Right = child.Right;
                child.Right.Left = child.Left;
                if (Children == null)
                {
                    Children = child;
                    child.Left = child;
                    child.Right = child;
                }
                else
                {
                    child.Left = Children;
                    child.Right = Children.Right;
                    Children.Right.Left = child;
                    Children.Right = child;
                }
                child.Parent = this;
                Rank += 2;
                // A node just linked under a parent starts unmarked, so later cuts begin counting
                // again.
                child.Mark = false;
            }

            //take my_ptr away
            //final situation: my_prt is root

            protected internal void Cut(ElementID m_ptr)
            {
                // A rank is 2 * children + 1: when the parent has rank 3, this is its only child,
                // so the child ring becomes empty.
                if (Parent.Rank == 3)
                {
                    Parent.Children = null;
                }
                else
                {
                    // The parent's Children pointer must not keep pointing at the node being
                    // removed.
                    if (Parent.Children == this)
                        Parent.Children = Right;
                    Left.Right = Right;
                    Right.Left = Left;
                }
                Parent.Rank -= 2;
                Parent = null;
                // The cut node is spliced into the root ring right after m_ptr, the current
                // minimum.
                Left = m_ptr;
                Right = m_ptr.Right;
                m_ptr.Right.Left = this;
                m_ptr.Right = this;
            }

        } //end class ElementId	

        public PriorityQueueFHeap()
        {
            // The rank table grows no further. MaxRank and the child counts that index it must stay
            // below 100.
            A = new ElementID[100];
        }

        public TPrio Priority(ElementID it)
        {
            return it.Key;
        }
        public TValue Value(ElementID it)
        {
            return it.Value;
        }

        // insert a new element with key k and info i	
        public ElementID Insert(TPrio k, TValue info)
        {
            // Each new element is pushed at the front of the insertion-order list, so FirstItem
            // returns the newest element.
            ElementID help = new ElementID(k, info, FirstElem);
            if (MinPtr == null)
            {
                MinPtr = help;
                help.Right = help;
                help.Left = help;
            }
            else
            {
                // New roots go into the ring right after the minimum. The minimum moves only on a
                // strictly smaller key.
                help.Left = MinPtr;
                help.Right = MinPtr.Right;
                MinPtr.Right.Left = help;
                MinPtr.Right = help;
                if (k.CompareTo(MinPtr.Key) < 0)
                    MinPtr = help;
            }
            size++;
            return help;
        }
        public ElementID FindMin()
        {
            return MinPtr;
        }


        public void DelMin()
        {
            //first handle special cases
            //remove ele_ptr from list
            //add root elements of first to list 
            //consolidate

            int rank;
            ElementID cont_ptr, ptr, l_ptr, dummy, ret_ptr;
            ElementID ele_ptr = this.MinPtr;
            if (MinPtr == null) return;
            size--; //reduce number of items
            if (size == 0)
            { MinPtr = null; FirstElem = null; return; }
            // The removed minimum's children are cleared of their parent and spliced into the root
            // ring before dummy.
            dummy = MinPtr.Right; l_ptr = MinPtr.Children;
            if (l_ptr != null)
            {
                for (ptr = l_ptr; ptr.Parent != null; ptr = ptr.Right) ptr.Parent = null;
                l_ptr.Left.Right = dummy; dummy.Left.Right = l_ptr; ret_ptr = dummy.Left;
                dummy.Left = l_ptr.Left; l_ptr.Left = ret_ptr;
            }
            // MaxRank is computed before consolidation, with size already reduced. For size 6 it
            // gives (int)(1.45*5)=7.
            for (int max = MaxRank(), i = 0; i <= max; i++) A[i] = null;
            // Der Code fuer Konsolidierung

            for (cont_ptr = MinPtr.Right, ret_ptr = cont_ptr, ptr = cont_ptr; cont_ptr != MinPtr; ptr = cont_ptr)
            {
                rank = ptr.Rank / 2;
                cont_ptr = cont_ptr.Right;
                l_ptr = A[rank];
                while (l_ptr != null)
                {
                    A[rank] = null;
                    // Roots of equal rank are linked so that the smaller key stays on top. Ties
                    // keep ptr as the parent.
                    if (ptr.Key.CompareTo(l_ptr.Key) <= 0) ptr.Link(l_ptr);
                    //neuer Insert am Root:
                    else { l_ptr.Link(ptr); ptr = l_ptr; }
                    ++rank;
                    l_ptr = A[rank];
                }
                A[rank] = ptr;
                if (ptr.Key.CompareTo(ret_ptr.Key) <= 0)
                {
                    ret_ptr = ptr;
                }
            }


            //Minpointer with new Minimum _KEY
            MinPtr.Left.Right = MinPtr.Right;
            MinPtr.Right.Left = MinPtr.Left;
            MinPtr = ret_ptr;

            // neuer FirstElem- Pointer

            cont_ptr = ele_ptr.Pred;
            dummy = ele_ptr.Next;
            if (dummy != null)
                dummy.Pred = cont_ptr;
            if (cont_ptr != null)
                cont_ptr.Next = dummy;
            else
                FirstElem = dummy;
        }

        public void DelItem(ElementID it)
        {
            // Lowering the key to the current minimum makes the item the new MinPtr, so DelMin
            // removes it.
            DecreasePriority(it, MinPtr.Key);
            DelMin();
        }

        public void Change_Value(ElementID it, TValue i)
        {
            it.Value = i;
        }

        public void DecreasePriority(ElementID it, TPrio newkey)
        {
            //handle special cases: newkey >= knf of ele_ptr -> return
            //ele_ptr is a root and newkey > _KEY of parent ->return
            //on their way to the root: cut marked elements
            //check _KEY of ele_ptr
            ElementID ele_ptr = it, cont_ptr = ele_ptr.Parent;
            int comp = newkey.CompareTo(ele_ptr.Key);
            int alsomin = newkey.CompareTo(MinPtr.Key);

            // An equal key is still processed when it equals the minimum's key. This lets DelItem
            // promote an item tied with MinPtr.
            if ((comp == 0) && (alsomin != 0)) return;
            if (comp > 0) return;

            ele_ptr.Key = newkey;
            // The node is cut when its key is at or below its parent's key, and an equal key also
            // causes a cut.
            if (cont_ptr != null && (newkey.CompareTo(cont_ptr.Key) <= 0))
            {
                ele_ptr.Cut(MinPtr);
                ele_ptr = cont_ptr;
                // Marked ancestors are cut one after another. The first unmarked ancestor, or the
                // root, is then marked.
                for (;
                    ele_ptr.Mark && ele_ptr.Parent != null;
                    ele_ptr = cont_ptr
                )
                {
                    cont_ptr = ele_ptr.Parent;
                    ele_ptr.Cut(MinPtr);
                }
                ele_ptr.Mark = (true);
            }
            // When the key is at or below the old minimum, this item becomes the minimum,
            // including on ties.
            if ((alsomin <= 0))
            {
                MinPtr = it;
            }
        }

        public int Size()
        {
            return size;
        }
        public bool Empty()
        {
            return (FindMin() == null) ? true : false;
        }

        public void Clear()
        {
            // Only the references are dropped. Existing ElementID handles stay linked to each
            // other.
            size = 0;
            MinPtr = null;
            FirstElem = null;
        }

        // Sucht das erste Elem in der Liste
        public ElementID FirstItem()
        {
            return FirstElem;
        }
        // Sicht im Pointer it  nach dem Naechsten Element
        // it muss nicht der FirstElem-Ptr sein
        public ElementID NextItem(ElementID it)
        {
            return it.Next;
        }

        private int size;
        private ElementID MinPtr, FirstElem;

        //Space for pointers of the ranklist
        private ElementID[] A;

        /*Calculates the maximum rank approx. log(size+1)/log(1.618033988749895)*/
        public int MaxRank()
        {
            // The count adds 1 per bit of size plus 2. For size 5 (3 bits), t=5 and the result is
            // (int)(1.45*5)=7.
            int t = 2;
            for (int i = size; i != 0; i = i >> 1) t += 1;
            return (int)(1.45 * t);
        }
    }
}
