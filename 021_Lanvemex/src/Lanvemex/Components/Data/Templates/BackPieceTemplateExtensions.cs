using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the back-piece template (setter 5) writes its tables and outlines: its
    /// dimensioning and grading point tables are the grading's, a table's
    /// <c>AddTableItemData()</c>/<c>AddTableItem()</c> creates an item and
    /// <c>AddTableItemData(item)</c> adds it, a size is made under its name and a single shape on
    /// the size, an element's points are its ordered key list
    /// (<see cref="TableDataTemplateExtensions.GetShapeElementInternalData"/>: a point given with
    /// another goes before or after it, at the end where the list doesn't hold it), and a line's
    /// extension (<see cref="ShapeItemExt"/>) is kept with the line.
    /// </summary>
    internal static class BackPieceTemplateExtensions
    {
        internal static ITableRefDimensioning GetDimTableRefData(this IShapeData shapeData) => shapeData.Grading.TableDimensioning;

        internal static ITableRefGradingPoint GetGpTableRefData(this IShapeData shapeData) => shapeData.Grading.TableGradingPoint;

        internal static T AddTableItemData<T>(this ITableRefBase<T> table) where T : ITableItemRefBase => table.CreateItem();

        internal static bool AddTableItemData<T>(this ITableRefBase<T> table, T item) where T : ITableItemRefBase => table.Add(item);

        internal static T AddTableItem<T>(this ITableRefBase<T> table) where T : ITableItemRefBase => table.CreateItem();

        internal static IShapeSize AddAShapeSize(this IShapeData shapeData, string name) => shapeData.CreateShapeSize(name);

        internal static ISingleShape AddSingleShapeItem(this IShapeData shapeData, IShapeSize size) => shapeData.CreateSingleShape(size);

        internal static void AddAShapePoint(this IShapeElement element, Key16 key) => element.SetShapeElementInternalDataAdd(key);

        internal static void AddAShapePoint(this IShapeElement element, Key16 key, ShapePoint point, bool insertAfter)
        {
            if (point == null)
            {
                element.SetShapeElementInternalDataAdd(key);
            }
            else
            {
                element.InsertKeyPoint(key, (Key16)point.Key, insertAfter);
            }
        }

        /// <summary>
        /// The line's extension, made with its first request and kept with the line.
        /// </summary>
        internal static ShapeItemExt AddShapeItemExt(this ITableItemRefShapeLine line)
        {
            if (!(TemplatePropertyBag.Get(line, "ShapeItemExt") is ShapeItemExt ext))
            {
                ext = new ShapeItemExt();
                line.SetS("ShapeItemExt", ext);
            }

            return ext;
        }
    }

    /// <summary>
    /// A shape line's extension values (the template 5's): each keeps what is set.
    /// </summary>
    internal sealed class ShapeItemExt
    {
        public int FoldingVariantations { get; set; }
    }

    /// <summary>
    /// The values of the template 5. The shape version is the template's own Guid
    /// (it is parsed as one); a value cast to an enum is its member of the same meaning; a name
    /// that carries a number is that number; the reference point keys are distinct keys in their
    /// order; the axis flags use both axes; the texts are their own names.
    /// </summary>
    internal static class StaticData
    {
        public const string ShapeVersion3 = "b9596960-6b6b-4e4b-9a2a-27df22121ebd";
        public const string AlwaysRePosition = "AlwaysRePosition";
        public const int GradingAreaTypeTelrozo = 1;
        public const int BlockNumberRueckengeraden = 2;
        public const int NumberOfBlockElements = 1;
        public const int NumberOfBlockElementsBehindDart = 0;
        public static readonly Key16 RefPointKeyTopLeft = new Key16(1);
        public static readonly Key16 RefPointKeyTopRight = new Key16(2);
        public static readonly Key16 RefPointKeyMidLeft = new Key16(3);
        public static readonly Key16 RefPointKeyBottomLeft = new Key16(4);
        public static readonly Key16 RefPointKeyBottomRight = new Key16(5);
        public static readonly Key16 RefPointKeyTopLeftBack = new Key16(6);
        public static readonly Key16 RefPointKeyTopLeftFront = new Key16(7);
        public static readonly Key16 RefPointKeyBottomLeftBack = new Key16(8);
        public static readonly Key16 RefPointKeyBottomLeftFront = new Key16(9);
        public static readonly Key16 DeltaMeasurePoint = new Key16(10);
        public const bool GkU1 = true;
        public const bool GkU2 = true;
        public const bool WkOu1 = true;
        public const bool WkOu2 = true;
        public const bool GsU1 = true;
        public const bool GsU2 = true;
        public const int ShapeNumber22222 = 22222;
        public const int ShapeNumber22223 = 22223;
        public const int ShapeNumberOne = 1;
        public const int ShapeTypeGk1Mat = 1;
        public const int ShapeTypeGk6Mat = 6;
        public const int ShapeMirrorLeft = (int)ShapeMirrorType.MirrorOnVerticalAxis;
        public const int ShapeCurveTypeLine = (int)ShapeCurveType.Line;
        public const int LineLocationB = (int)LineLocation.Back;
        public const int ShapePointP0 = 0;
        public const int ShapePointP1Back = 11;
        public const int ShapePointP1Back1 = 12;
        public const int ShapePointP2Back = 13;
        public const int ShapePointP1BackSide = 14;
        public const int ShapePointP2BackSide = 15;
        public const int RadiusZero = 0;
        public const int AngleZero = 0;
        public const int ZeroDot = 0;
        public const int ZeroX = 0;
        public const int LineNumber0 = 0;
        public const int FVNull = 0;
        public const int FVOne = 1;
        public const int Modulo2 = 2;
        public const int Rest1 = 1;
        public const bool InsertAfterFalse = false;
    }
}
