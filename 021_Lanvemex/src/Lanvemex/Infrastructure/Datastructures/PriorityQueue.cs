using System;
using System.Collections.Generic;

namespace Lanvemex.Infrastructure.Datastructures
{
    /// <summary>
    /// This priority queue is implemented as an array (or tree). It is suitable
    /// when the elements are often added, but rarely removed.
    /// </summary>
    ///
    public class PriorityQueue<T> where T : IComparable
    {
        private const int leftChild = -1;

        private const int parent = 0;

        private const int rightChild = 1;

        private const int compareParent = -1;

        private List<T> array;

        private Comparison<T> comparison;

        /// <summary>
        /// C onstructor for the priority queue. The constructed priority will use the
        /// {IComparable.CompareTo} method.
        /// </summary>

        public PriorityQueue()
        {
            this.array = new List<T>();
        }

        /// <summary>
        /// Constructor for the priority queue.
        /// </summary>
        /// <param name="comparison">The comparison function.</param>

        public PriorityQueue(Comparison<T> comparison) : this()
        {
            this.comparison = comparison;
        }

        /// <summary>
        /// Read-only access by storage index. Index 0 is the root, other positions follow heap
        /// layout, not sorted order.
        /// </summary>
        public T this[int position]
        {
            get
            {
                return array[position];
            }
        }

        /// <summary>
        /// Gets the number of elements in the queue.
        /// </summary>

        public int Count 
        {
            get
            {
                return arraySize();
            }
        }
    
        /// <summary>
        /// Finds the parent element of an element.
        /// </summary>
        /// <param name="position">The position of the element.</param>
        /// <returns>The position of its parent.</returns>

        public int ParentOf(int position)
        {
            int parent = 0;

            if ( position > 0 )
            {
                // Integer division gives the parent for both children. Positions 3 and 4 both
                // yield 1. Position 0 is its own parent.
                parent = (position - 1) / 2;
            }  // end of if ()
	    return parent;
        }  // end of ParentOf ()

        /// <summary>
        /// Finds the position of the left child of an element.
        /// </summary>
        /// <param name="position">Position of the element.</param>
        /// <returns>The left child.</returns>

        public int Left(int position)
        {
            // Children of position p are at 2p+1 and 2p+2. For p=1 they are 3 and 4, and any index
            // at or past Count becomes 0.
            int left = position * 2 + 1;
            left = boundedPosition(left);

            return left;
        }  // end of Left ()

        /// <summary>
        /// Finds the position of the right child of an element.
        /// </summary>
        /// <param name="position">Position of the element.</param>
        /// <returns>The right child.</returns>

        public int Right(int position)
        {
           int rightChild = Left(position);

		// A left child of 0 means none exists, so it is not advanced to 1.
		if ( rightChild != 0 )
			rightChild++;

          rightChild = boundedPosition(rightChild);
          return rightChild;
        }  // end of Right ()

        /// <summary>
        /// Retrieves the element at the top of the queue without removing it.
       /// </summary>
        /// <returns>The element at the top.</returns>

        public T Root
        {
            get
            {
                if ( arraySize() == 0 )
                    throw new InvalidOperationException(nameof(Root) + LanvemexResources.NotEF);

                return array[0];
            }
        }

        /// <summary>
        /// Retrieves the element at the top of the queue.
        /// </summary>
        /// <returns>The element at the top.</returns>

        public T Pop()
        {
            T theRoot = Root;
            // Index of the last element. The bound only matters on an empty list, and Root has
            // already thrown in that case.
            int last = boundedPosition(arraySize() - 1);

            if (arraySize() > 1)
            {
                // The last element moves into the root slot before its own slot is removed. With
                // one element, the root itself is removed.
                array[0] = array[last];
            } 

            array.RemoveAt(last);
            // A step of -1 makes adjustDown walk every index from Count back to 0, so each element
            // is compared with its children again.
            adjustDown(-1);

            return theRoot;
        }

        /// <summary>
        /// Adds an element to the queue. This element is inserted at its
        /// appropriate position.
        /// </summary>
        /// <param name="value">The element to add.</param>
        public void Push(T value)
        {
            array.Add(value);
            // The new element sits at the end, and a full backward pass moves larger values toward
            // the root.
            adjustDown(-1);
        }

        /// <summary>
        /// Add the basic SToString method.
        /// </summary>

        public override string ToString()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            builder.Append("[");

            foreach (T element in array)
            {
                builder.Append(element.ToString());
            }  // end of foreach ()

            builder.Append("]");

            return builder.ToString();
        }  // end of SToString ()

        /// <summary>
        /// Gets the size of the array (hence the number of elements in the priority
        /// queue).
        /// </summary>
        /// <returns></returns>

        private int arraySize()
        {
            return array.Count;
        }  // end of ArraySize ()

        /// <summary>
        /// The bounded position is the given position, or zero if that position
        /// falls outside the array.
        /// </summary>
        /// <param name="pos">An index of the array, or past it.</param>
        /// <returns>The index, or 0.</returns>

        private int boundedPosition(int pos)
        {
            // Positions at or past the end collapse to 0, the root, which callers read as "no such
            // element".
            if (pos >= arraySize())
                pos = 0;

            return pos;
        }  // end of BoundedPosition ()

        /// <summary>
        /// init is the step of the walk. A value of 1 scans forward from 0, and any other value
        /// scans backward from Count down to 0. At each index a child that compares greater than
        /// its parent is swapped up. Left and Right return 0 for a missing child, so that case is
        /// skipped.
        /// </summary>
        private void adjustDown (int init) 
        {
            // On the backward walk the start is Count, one past the last index. Left(Count) and
            // Right(Count) are out of range, bounded to 0 and skipped.
            int last = (init == 1) ? 0 : arraySize();

            //
            // Search from the last up to the first, in steps of 'parent'
            //
            int end = (init == 1) ? arraySize() : -1;

            for (int i = last; i != end; i += init)
            {
                int left = Left(i);
                int right = Right(i);

                // A child index of 0 means "no child", because boundedPosition maps out-of-range
                // positions to 0.
                if ( left != 0 )
                {
                    if (compare(i, left) < 0)
                    {
                        swap(i, left);
                    }  // end of if ()
                }  // end of if ()

                if ( right != 0 )
                {
                    if (compare(i, right) < 0)
                    {
                        swap(i, right);
                    }  // end of if ()
                }  // end of if ()
            }  // end of for ()
        }  // end of AdjustDown ()

        private int compare(int indexA, int indexB)
        {
            // With no Comparison supplied, the elements' own CompareTo decides the order. Larger
            // values rise toward the root.
            if (comparison == null)
            {
                T left  = array[indexA];
                T right = array[indexB];
                return left.CompareTo(right);
            }
            else
                return comparison(array[indexA], array[indexB]);
        }  // end of compare ()

        private void swap(int fromPos, int toPos)
        {
            //
            // Let's do it this easy way
            //
            T oldFrom     = array[fromPos];
            array[fromPos] = array[toPos];
            array[toPos]   = oldFrom;
        }  // end of swap ()
    }  // end of class PriorityQueue<T>
}
