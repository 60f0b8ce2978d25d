namespace Lanvemex.Infrastructure.Datastructures
{
    /// <summary>
    /// This class uses a more generic class, with template arguments.
    /// It's still a bit slower than the VertexHeap.
    /// </summary>
    public partial class GenericHeap<T> where T : GenericHeap<T>.IHeapElement
    {
        public interface IHeapElement
        {
            int GetIndex();
            int CompareTo(T element);
        }

        /// <summary>
        /// Empty initialisation with specific size
        /// </summary>
        /// <param name="maxSize">the maximum size of the heap</param>
        public GenericHeap(int maxSize)
        {
            // Positions are stored as index + 1 so that 0 can mean "not in the heap".
            _count = 0;
            _vertices = new T[maxSize];
            _vertexToHeap = new uint[maxSize];
            MarshalUtility.SetMemory(_vertexToHeap, (uint)0);
        }

        /// <summary>
        /// Return the element count of the heap
        /// </summary>
        public uint Count
        {
            get { return _count; }
        }

        /// <summary>
        /// Determines if a specific element is in the heap
        /// </summary>
        public bool IsInHeap(T element)
        {
            // GetIndex must be unique per element and smaller than maxSize, or lookups collide or
            // throw.
            return (_vertexToHeap[element.GetIndex()] > 0);
        }

        /// <summary>
        /// Add an element to the heap
        /// </summary>
        public void AddElement(T element)
        {
            if (IsInHeap(element))
                return;
            _vertices[_count] = element;
            // Stores the position plus one; the element then moves up to its place in the heap.
            _vertexToHeap[element.GetIndex()] = _count + 1;
            ++_count;
            PushUp(_count - 1);
            _maxHeapCount = MathUtility.Max(_maxHeapCount, _count);
        }

        /// <summary>
        /// Retrieve the current smallest element
        /// </summary>
        public T GetSmallest()
        {
            // With no elements this returns the default value, or a stale element left in the
            // array.
            return _vertices[0];
        }

        /// <summary>
        /// Remove the smallest element
        /// </summary>
        public T RemoveSmallest()
        {
            // An empty heap returns default(T) rather than throwing.
            if (_count == 0)
                return default(T);
            T ret = _vertices[0];
            _vertexToHeap[ret.GetIndex()] = 0;
            --_count;
            if (_count > 0)
            {
                // The last element fills the root and then sinks; its old slot keeps a reference
                // to it.
                _vertices[0] = _vertices[_count];
                _vertexToHeap[_vertices[0].GetIndex()] = 0 + 1;
                PushDown(0);
            }
            return ret;
        }

        /// <summary>
        /// Notify this heap that an element has been reduced in value, so the heap can be updated.
        /// </summary>
        public void ReduceValue(T element)
        {
            // Only a decrease is handled by moving up; an increase would leave the heap order
            // broken.
            if (!IsInHeap(element))
                return;
            uint index = _vertexToHeap[element.GetIndex()] - 1;
            PushUp(index);
        }

        private T[] _vertices;
        private uint[] _vertexToHeap;
        private uint _count;
        private uint _maxHeapCount;
    }
}
