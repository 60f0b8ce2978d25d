namespace Lanvemex
{
    /// <summary>
    /// The minimum single shape count that its shape sets: kept as set.
    /// </summary>
    internal sealed partial class ShapeSize
    {
        private int _singleShapeMinLengthCount;

        public int GetSingleShapeMinLengthCount() => _singleShapeMinLengthCount;

        public void SetSingleShapeMinLengthCount(int count) => _singleShapeMinLengthCount = count;
    }
}
