using System;
using System.Collections;
using System.Collections.Generic;

namespace Lanvemex.Infrastructure.Datastructures
{
    /// <summary>
    /// This heap is as fast as a heap can get (around 1-2% of total time on test queries),
    /// without limiting the elements in the heap to inherit from a base class. It simply requires
    /// a IHeapElement interface on the element.
    /// </summary>
    public class ObjectHeap 
    {
        /// <summary>
        /// All elements in the heap must implement this interface
        /// </summary>
        public interface IHeapElement
        {
            int GetIndex();
            int CompareTo(IHeapElement element);
        }



        public delegate int Comparer(IHeapElement he1, IHeapElement he2);
        /// <summary>
        /// Create a heap with a specific element limit
        /// </summary>
        /// <param name="maxSize">Maximum number of entries</param>
        public ObjectHeap(int maxSize, Comparer comp = null)
        {
            _vertices = new IHeapElement[maxSize];
            _vertexToHeap = new int[maxSize];
            // 0 means "not in the heap", so every stored position is offset by one.
            MarshalUtility.SetMemory(_vertexToHeap, 0);
            _comp = comp;
        }

        /// <summary>
        /// Gets the current element count.
        /// </summary>
        public int Count
        {
            get { return _count; }
        }


        /// <summary>
        /// Determines if a specific element is in this heap.
        /// </summary>
        /// <param name="element">Element to check</param>
        public bool IsInHeap(IHeapElement element)
        {
            var idx = element.GetIndex();
            return (_vertexToHeap[idx] > 0);
        }

        /// <summary>
        /// Adds an element to the heap
        /// </summary>
        public void AddElement(IHeapElement element)
        {
            if (IsInHeap(element))
                return;
            _vertices[_count] = element;
            _vertexToHeap[element.GetIndex()] = _count + 1;
            ++_count;
            PushUp(_count - 1);
        }

        /// <summary>
        /// Gets the element with the smalest value. This will
        /// not remove the element from the heap.
        /// </summary>
        public IHeapElement GetSmallest()
        {
            return _vertices[0];
        }

        /// <summary>
        /// Retrieves then removes the smallest element from the heap.
        /// </summary>
        /// <returns>The smallest element</returns>
        public IHeapElement RemoveSmallest()
        {
            // No check for an empty heap: with a count of 0 this dereferences a null element or a
            // stale one.
            IHeapElement ret = _vertices[0];
            _vertexToHeap[ret.GetIndex()] = 0;
            --_count;
            if (_count > 0)
            {
                _vertices[0] = _vertices[_count];
                // Clears the vacated slot so the array no longer holds a reference to the moved
                // element.
                _vertices[_count] = null;
                _vertexToHeap[_vertices[0].GetIndex()] = 0 + 1;
                PushDown(0);
            }
            return ret;
        }
        /// <summary>
        /// Tell the heap that a specific element has been modified, in order to order the heap.
        /// This method is only applicable when the change is a decrease.
        /// </summary>
        public void ReduceValue(IHeapElement element)
        {
            // Only a decrease is handled by moving up; an increased value is never moved down.
            if (!IsInHeap(element))
                return;
            int index = _vertexToHeap[element.GetIndex()] - 1;
            PushUp(index);
        }

        private void PushDown(int index)
        {
            while (index < _count)
            {
                //Check which child is smallest. If left one, shortcut to finish, since left child must exist
                int lefttIndex = index * 2 + 1;
                if (lefttIndex >= _count) break; //No children - end of heap
                else if (lefttIndex + 1 < _count)
                {
                    int diff;
                    // An explicit comparer takes priority over the element's own CompareTo.
                    if (_comp != null)
                    {
                        diff = _comp(_vertices[lefttIndex + 1], _vertices[lefttIndex]);
                    }
                    else
                    {
                        diff = _vertices[lefttIndex + 1].CompareTo(_vertices[lefttIndex]);
                    }
                    // Picks the right child only when it is strictly smaller, so ties go left.
                    if (diff < 0)
                        lefttIndex++;
                }

                int diff2;

                //Compare this element against smallest child
                if (_comp != null)
                {
                    diff2 = _comp(_vertices[lefttIndex], _vertices[index]);
                }
                else
                {
                    diff2 = _vertices[lefttIndex].CompareTo(_vertices[index]);
                }
                // Stops on equal values, which keeps the number of swaps low for duplicates.
                if (diff2 >= 0) break; //Heap condition satisfied

                // Swap and indexes updates
                IHeapElement temp = _vertices[lefttIndex];
                _vertices[lefttIndex] = _vertices[index];
                _vertices[index] = temp;

                // Update indexes
                _vertexToHeap[_vertices[lefttIndex].GetIndex()] = lefttIndex + 1;
                _vertexToHeap[_vertices[index].GetIndex()] = index + 1;

                //Go down to next level
                index = lefttIndex;
            }
        }

        private void PushUp(int index)
        {
            while (index > 0)
            {
                //Get parent, check if break
                int parent = (index - 1) / 2;

                //Already a valid heap
                int diff;
                if (_comp != null)
                {
                    diff = _comp(_vertices[index], _vertices[parent]);
                }
                else
                {
                    diff = _vertices[index].CompareTo(_vertices[parent]);
                }
                // Equal values do not move up, so equal keys keep their relative position.
                if (diff >= 0)
                    break;

                // Swap and index updates
                IHeapElement tmp = _vertices[index];
                _vertices[index] = _vertices[parent];
                _vertices[parent] = tmp;

                _vertexToHeap[_vertices[parent].GetIndex()] = parent + 1;
                _vertexToHeap[_vertices[index].GetIndex()] = index + 1;

                //Continue checking up
                index = parent;
            }
        }

        // Any element in the heap
        private IHeapElement[] _vertices;

        // Lookup table between elements and position in the vertices array
        private int[] _vertexToHeap;
        private int _count;
        private ObjectHeap.Comparer _comp;
    }
}
