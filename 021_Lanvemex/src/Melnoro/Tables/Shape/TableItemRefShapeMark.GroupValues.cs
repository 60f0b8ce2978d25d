namespace Melnoro.Tables.Shape
{
    /// <summary>
    /// The group values the single shape business gives a new mark (Vision/GradingPointBusiness.cs)
    /// and the mark holds nowhere else: each keeps what is set.
    /// </summary>
    internal sealed partial class TableItemRefShapeMark
    {
        public int ShapeMarkGroupRef { get; set; }

        public int MarkPositionSharedRef { get; set; }
    }
}
