#pragma warning disable 1591
namespace Lanvemex.Components.Data.PatternData.Shape
{
    /// <summary>
    /// The value that the template 5 gives a shape and it holds nowhere else: kept as set.
    /// </summary>
    internal sealed partial class ShapeData
    {
        public string Version { get; set; }

        /// <summary>
        /// The elements of the shape's single shapes, its text pool and its measurements held aside,
        /// as the template 139 reads them; each measurement keeps what is set.
        /// </summary>
        public System.Collections.Generic.IList<IShapeElement> ShapeElements =>
            System.Linq.Enumerable.ToList(System.Linq.Enumerable.SelectMany(GetSingleShapesOfAllGroups(), singleShape => singleShape.AllShapeElements));

        /// <summary>
        /// The list is created once and has no setter, so callers fill it in place rather than
        /// replacing it.
        /// </summary>
        public System.Collections.Generic.IList<string> TextsFromPool { get; } = new System.Collections.Generic.List<string>();

        /// <summary>
        /// Each measurement reference is an independent auto property and stays null until a caller
        /// sets it.
        /// </summary>
        public Tables.ITableItemRefMeasurement GLocal1 { get; set; }
        public Tables.ITableItemRefMeasurement GLocal2 { get; set; }
        public Tables.ITableItemRefMeasurement GLocal3 { get; set; }
        public Tables.ITableItemRefMeasurement GLocal4 { get; set; }
        public Tables.ITableItemRefMeasurement GLocal5 { get; set; }
        public Tables.ITableItemRefMeasurement GLocal6 { get; set; }
        public Tables.ITableItemRefMeasurement GLocal7 { get; set; }
        public Tables.ITableItemRefMeasurement GLocal8 { get; set; }
        public Tables.ITableItemRefMeasurement GLocal9 { get; set; }
        public Tables.ITableItemRefMeasurement GLocal10 { get; set; }
        public Tables.ITableItemRefMeasurement GLocal11 { get; set; }
        public Tables.ITableItemRefMeasurement GLocal12 { get; set; }
        public Tables.ITableItemRefMeasurement GLocal13 { get; set; }
        public Tables.ITableItemRefMeasurement GLocal14 { get; set; }
        public Tables.ITableItemRefMeasurement GLocal15 { get; set; }
        public Tables.ITableItemRefMeasurement GLocal16 { get; set; }
        public Tables.ITableItemRefMeasurement GLocal17 { get; set; }
        public Tables.ITableItemRefMeasurement GLocal18 { get; set; }
        public Tables.ITableItemRefMeasurement GLocal19 { get; set; }
        public Tables.ITableItemRefMeasurement GLocal20 { get; set; }
        public Tables.ITableItemRefMeasurement GLocal21 { get; set; }
        public Tables.ITableItemRefMeasurement GLocal22 { get; set; }
        public Tables.ITableItemRefMeasurement Global { get; set; }

        /// <summary>
        /// Calls made through IShapeData go to the class's own AddShapeSize, so both paths behave
        /// the same way.
        /// </summary>
        void IShapeData.AddShapeSize(IShapeSize shapeSize) => AddShapeSize(shapeSize);
    }
}
