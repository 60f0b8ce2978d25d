/*
 * Restores the order of the array-based binary heap after an element's key moves, keeping the
 * smallest element by CompareTo at index 0. Each swap also updates _vertexToHeap, which maps an
 * element's GetIndex value to its heap position plus one.
 */
namespace Lanvemex.Infrastructure.Datastructures
{
    /// <summary>
    /// The moves that keep the heap ordered, as ObjectHeap makes them.
    /// </summary>
    public partial class GenericHeap<T>
    {
        private void PushDown(uint index)
        {
            while (index < _count)
            {
                // The children of index i sit at 2i+1 and 2i+2; the smaller child is chosen, so
                // the one moved up is never larger than its sibling.
                uint leftIndex = index * 2 + 1;
                if (leftIndex >= _count) break;
                if (leftIndex + 1 < _count && _vertices[leftIndex + 1].CompareTo(_vertices[leftIndex]) < 0)
                    leftIndex++;

                if (_vertices[leftIndex].CompareTo(_vertices[index]) >= 0) break;

                T temp = _vertices[leftIndex];
                _vertices[leftIndex] = _vertices[index];
                _vertices[index] = temp;

                _vertexToHeap[_vertices[leftIndex].GetIndex()] = leftIndex + 1;
                _vertexToHeap[_vertices[index].GetIndex()] = index + 1;

                index = leftIndex;
            }
        }

        private void PushUp(uint index)
        {
            while (index > 0)
            {
                // Example: index 4 has parent (4-1)/2 = 1. The climb stops at the root, or when
                // the parent is not larger than the element.
                uint parent = (index - 1) / 2;

                if (_vertices[index].CompareTo(_vertices[parent]) >= 0)
                    break;

                T tmp = _vertices[index];
                _vertices[index] = _vertices[parent];
                _vertices[parent] = tmp;

                _vertexToHeap[_vertices[parent].GetIndex()] = parent + 1;
                _vertexToHeap[_vertices[index].GetIndex()] = index + 1;

                index = parent;
            }
        }
    }
}
