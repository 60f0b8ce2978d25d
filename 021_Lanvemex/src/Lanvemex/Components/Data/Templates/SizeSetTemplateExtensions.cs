using System.Linq;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the template 75 writes its tables and shapes: a table's
    /// <c>CreateTableRow(item)</c> adds the item, a grading point's <c>CreateDependencyRef</c>
    /// creates a dependency, a fabric piece's seam allowance is its protection rows; a size is made
    /// under its name, a shape's id is its key, an element's shape id references its key list (an
    /// existing one replaced in place); the size set it registers and a shape's generation step go to
    /// the property bag.
    /// </summary>
    internal static class SizeSetTemplateExtensions
    {
        internal static bool CreateTableRow<T>(this ITableRefBase<T> table, T item) where T : ITableItemRefBase => table.Add(item);

        internal static IGradingPointDependencyRef CreateDependencyRef(this ITableItemRefGradingPoint item, GradingPointDependendyKind kind) =>
            item.CreateDependency(kind);

        internal static IProtectionRowsRef CreateSeamAllowance(this ITableItemRefFabricPiece item) => item.ProtectionRowsRef;

        internal static void RegisterSizeSet(this IShapeData shapeData, string sizeSet) => shapeData.SetS("SizeSet", sizeSet);

        internal static IShapeSize CreateSize(this IShapeData shapeData, string name) => shapeData.CreateShapeSize(name);

        internal static Key16 GetShapeId(this ISingleShape shape) => shape.MetaData.Key;

        internal static void SetGenerationStep(this ISingleShape shape, int step, int count) => shape.SetS("GenerationStep", new[] { step, count });

        internal static void AddShapeIdRef(this IShapeElement element, Key16 key) => element.SetShapeElementInternalDataAdd(key);

        internal static void SetShapeId(this IShapeElement element, Key16 key, Key16 replaced, bool addIfMissing) =>
            element.SetShapeElementInternalDataReplace(key, replaced, addIfMissing);
    }
}
