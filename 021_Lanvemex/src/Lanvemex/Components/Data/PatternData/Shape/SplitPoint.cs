namespace Lanvemex.Components.Data.PatternData.Shape
{
    /// <summary>
    /// A split point of a shape element (a template's, setter 139): the two keys and the flag it is
    /// made with.
    /// </summary>
    public sealed class SplitPoint
    {
        public SplitPoint(Key16 firstKey, Key16 secondKey, bool flag)
        {
            FirstKey = firstKey;
            SecondKey = secondKey;
            Flag = flag;
        }

        public Key16 FirstKey { get; }

        public Key16 SecondKey { get; }

        public bool Flag { get; }
    }
}
