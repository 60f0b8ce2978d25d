using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the basic-data template 113 writes its tables and idle shapes: the
    /// shape's tables are the grading's, a table's <c>AddNewRef...Item</c> creates an item (a line
    /// table's creates and adds it), an item's new size and concrete entries are its entries
    /// (created, or created and added), a grading point's dependency of a kind and type one it
    /// creates; a shape's geometries are kept beside it (<see cref="ShapeGeometry"/>: the shape's
    /// elements and line table), an element's items its line keys; the model meta data is the
    /// shape's; the header names, ids, panorama flags, piece order and line locations go to the
    /// property bag.
    /// </summary>
    internal static class GeometryTemplateExtensions
    {
        internal static ITableRefMeasurement GetTableRefMeasurement(this IShapeData shapeData) => shapeData.Grading.TableMeasurement;

        internal static ITableRefFabricPiece GetTableRefFabricPiece(this IShapeData shapeData) => shapeData.Grading.TableFabricPiece;

        internal static ITableItemRefMeasurement AddNewRefMeasurementItem(this ITableRefMeasurement table) => table.CreateItem();

        internal static ITableItemRefFormula AddNewRefFormulaItem(this ITableRefFormula table) => table.CreateItem();

        internal static ITableItemRefDimensioning AddNewRefDimensioningItem(this ITableRefDimensioning table) => table.CreateItem();

        internal static ITableItemRefGradingPoint AddNewRefGradingPointItem(this ITableRefGradingPoint table) => table.CreateItem();

        internal static ITableItemRefFabricPiece AddNewRefFabricPieceItem(this ITableRefFabricPiece table) => table.CreateItem();

        internal static ITableItemRefShapeMark AddNewRefItems(this ITableRefShapeMark table) => table.CreateItem();

        internal static ITableItemRefShapeLine AddNewRefShapeLineItems(this ITableRefShapeLine table)
        {
            var line = table.CreateItem();
            table.Add(line);
            return line;
        }

        internal static void SetRefHeaderName(this ITableItemRefBase item, int name) => item.SetS("RefHeaderName", name);

        internal static void SetBasicMeasurementName(this ITableItemRefBase item, int name) => item.SetS("BasicMeasurementName", name);

        internal static void SetIsUsedForPanorama(this ITableItemRefBase item, int value) => item.SetS("IsUsedForPanorama", value);

        internal static void SetId(this ITableItemRefBase item, int id) => item.SetS("Id", id);

        internal static void SetPieceOrder(this ITableItemRefFabricPiece item, int order) => item.SetS("PieceOrder", order);

        internal static ISizeSpecificMeasurementOrFormulaData AddNewSpecificMeasurementItem(this ITableItemRefMeasurementOrFormulaBase item)
        {
            var data = item.CreateSizeSpecificMeasurementOrFormulaData();
            item.AddSizeSpecificMeasurementOrFormulaData(data);
            return data;
        }

        internal static ISizeSpecificDimensioningData AddNewSpecificDimensioningData(this ITableItemRefDimensioning item) => item.CreateSizeSpecificDimensioningData();

        internal static void SetSpecificDimensioningData(this ITableItemRefDimensioning item, ISizeSpecificDimensioningData data) => item.AddSizeSpecificDimensioningData(data);

        internal static IConcreteDimensioningData AddNewRefConcreteDimensioning(this ITableItemRefDimensioning item) => item.CreateConcreteDimensioningData();

        internal static IGradingPointDependencyRef AddDependency(this ITableItemRefGradingPoint item, GradingPointDependendyKind kind, DependencyType type)
        {
            var dependency = item.CreateDependency(kind);
            dependency.SetS("DependencyType", type);
            return dependency;
        }

        internal static IShapeMetaData GetModelMetaData(this IShapeData shapeData) => shapeData.MetaData;

        internal static CustomMetaData ReadCustomMetaDataIfExists(this IShapeMetaData metaData, string key) => metaData.GetCustomMetaData(key);

        internal static void SetModelMetaData(this IShapeData shapeData, string key, CustomMetaData value) => shapeData.MetaData.SetCustomMetaData(key, value);

        internal static IShapeSize AddNewShapeSize(this IShapeData shapeData, string name) => shapeData.CreateShapeSize(name);

        internal static ISingleShape AddNewShape(this IShapeData shapeData) => shapeData.CreateSingleShape();

        internal static IShapeGeometry AddNewShapeGeometry(this ISingleShape shape)
        {
            var geometry = new ShapeGeometry(shape);
            var geometries = (List<IShapeGeometry>)shape.GetShapeGeometries();
            geometries.Add(geometry);
            shape.SetS("ShapeGeometries", geometries);
            return geometry;
        }

        internal static IEnumerable<IShapeGeometry> GetShapeGeometries(this ISingleShape shape) =>
            TemplatePropertyBag.Get(shape, "ShapeGeometries") as List<IShapeGeometry> ?? new List<IShapeGeometry>();

        internal static ITableRefShapeMark GetTableRefShapeMarks(this ISingleShape shape) => shape.TableShapeMark;

        internal static void SetLocationId(this ITableItemRefShapeLine line, int id) => line.SetS("LocationId", id);

        internal static void AddItem(this IShapeElement element, ITableItemRefShapeLine line) => element.ShapeLineKeys = element.ShapeLineKeys.Concat(new[] { line.Key }).ToArray();

        internal static void AddItem(this IShapeElement element, IEnumerable<ITableItemRefShapeLine> lines)
        {
            foreach (var line in lines)
            {
                element.AddItem(line);
            }
        }
    }

    /// <summary>
    /// A single shape's geometry (the basic-data template 113's): its id and kind, its elements and
    /// its line table.
    /// </summary>
    internal interface IShapeGeometry
    {
        Key16 Id { get; set; }

        SingleShapeKind SingleShapeKind { get; set; }

        IShapeElement AddNewElement();

        IEnumerable<IShapeElement> GetElements();

        ITableRefShapeLine GetTableRefShapeLine();
    }

    /// <summary>
    /// The geometry over a single shape: its elements are the shape's (a new one an additional
    /// element, the base element first where the shape has none), its lines the shape's line table;
    /// the id and kind keep what is set.
    /// </summary>
    internal sealed class ShapeGeometry : IShapeGeometry
    {
        private readonly ISingleShape shape;

        private readonly List<IShapeElement> elements = new List<IShapeElement>();

        private ushort id;

        internal ShapeGeometry(ISingleShape shape)
        {
            this.shape = shape;
        }

        /// <summary>
        /// The id, kept as its number (a key field would tie the type's loading to the key's
        /// presentation types).
        /// </summary>
        public Key16 Id
        {
            get { return new Key16(id); }
            set { id = value; }
        }

        public SingleShapeKind SingleShapeKind { get; set; }

        public IShapeElement AddNewElement()
        {
            var element = shape.BaseShapeElement == null ? shape.CreateBaseShapeElement() : shape.CreateAdditionalShapeElement(ShapeElementType.Base);
            elements.Add(element);
            return element;
        }

        public IEnumerable<IShapeElement> GetElements() => elements;

        public ITableRefShapeLine GetTableRefShapeLine() => shape.TableShapeLine;
    }

    /// <summary>
    /// The lines the basic-data template 113 makes from its segment texts: a line a segment,
    /// created and added to the table, the text as its end point.
    /// </summary>
    internal static class ITableRefShapeLineExtensions
    {
        internal static ITableItemRefShapeLine[] AddNewAutomaticItemFromStrings(ITableRefShapeLine table, string[] segments) =>
            segments.Select(segment =>
            {
                var line = table.AddNewRefShapeLineItems();
                line.SetS("EndPoint", segment);
                return line;
            }).ToArray();
    }

    /// <summary>
    /// The direction of a grading point's dependency (the basic-data template 113's members).
    /// </summary>
    internal enum DependencyType
    {
        Positive,
        Negative
    }

    /// <summary>
    /// A key named by a text (the basic-data template 113's): the text and its variant kept; the
    /// name has no id, so its id is 0. A global key's text is read from the string pool.
    /// </summary>
    internal sealed class NameKey
    {
        internal NameKey(string name)
        {
            Name = name;
        }

        internal NameKey(string name, char variant)
        {
            Name = name;
            Variant = variant;
        }

        internal string Name { get; }

        internal char Variant { get; }

        internal int Id => 0;

        internal static string GetGlobalKeyString(int id) => A.HUJ.J(id);
    }
}

namespace Lanvemex.Components.Data.PatternData
{
    /// <summary>
    /// A line's bulge defaults (the basic-data template 113's): whether they are made for adding,
    /// kept as given.
    /// </summary>
    public sealed class ShapeBulgeDefaults
    {
        public bool ForAdd { get; private set; }

        public static ShapeBulgeDefaults CreateForAdd(bool forAdd) => new ShapeBulgeDefaults { ForAdd = forAdd };
    }

    /// <summary>
    /// A line's bulge change parameters (the basic-data template 113's): the default ones,
    /// holding nothing.
    /// </summary>
    public sealed class ShapeBulgeParams
    {
        public static ShapeBulgeParams CreateDefault() => new ShapeBulgeParams();
    }
}

namespace Lanvemex.Components.Data.PatternData.Shape
{
    /// <summary>
    /// A dimensioning's alignment (the basic-data template 113's, its member).
    /// </summary>
    public enum ShapeDimensionAlign
    {
        Horizontal
    }

    /// <summary>
    /// A dimensioning's coordinate (the basic-data template 113's, its members).
    /// </summary>
    public enum ShapeDimensionCoordinate
    {
        PositiveX,
        NegativeX,
        NonNegative
    }

    /// <summary>
    /// How a curve's vertex is defined (the basic-data template 113's, its member).
    /// </summary>
    public enum ShapeCurveVertexDefinitionStyle
    {
        ThirdPoint
    }
}
