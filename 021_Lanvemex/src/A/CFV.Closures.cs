using Lanvemex.Components.ViewModelFactory;

namespace A
{
    internal sealed partial class CFV
    {
        /// <summary>
        /// The closure of CFV.7.cs's search for another shared grading point on an element's lines
        /// (J(element, excludedPoint)): a line matches where its grading point
        /// (ZHX) is the candidate point.
        /// </summary>
        private sealed class EEV
        {
            public ITableItemGradingPointViewModel point;

            public bool J(ITableItemShapeLineViewModel line)
            {
                return ZHX.J(line) == point;
            }
        }
    }
}
