using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the basic-data template 113 writes its rows and its "idle" size's shapes:
    /// <c>AddNewSpecificMeasurementItem()</c> creates a size entry and adds it to its item (the
    /// template fills it after), <c>AddDependency(kind, orientation)</c> creates a dependency of that
    /// orientation (the template adds it after); the panorama number and a line's location id go
    /// to the property bag; a shape's geometries are the ones made on it; an element's
    /// <c>AddItem</c> adds a line to its shape's line table and its key to the element's key list.
    /// </summary>
    internal static class IdleSizeTemplateExtensions
    {
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<ISingleShape, List<IShapeGeometry>> geometries =
            new System.Runtime.CompilerServices.ConditionalWeakTable<ISingleShape, List<IShapeGeometry>>();

        internal static ISizeSpecificMeasurementOrFormulaData AddNewSpecificMeasurementItem(this ITableItemRefMeasurementOrFormulaBase item)
        {
            var data = item.CreateSizeSpecificMeasurementOrFormulaData();
            item.AddSizeSpecificMeasurementOrFormulaData(data);
            return data;
        }

        internal static IGradingPointDependencyRef AddDependency(this ITableItemRefGradingPoint item, GradingPointDependendyKind kind, GradingPointDependencyOrientation orientation)
        {
            var dependency = item.CreateDependency(kind);
            dependency.Orientation = orientation;
            return dependency;
        }

        internal static void SetIsUsedForPanorama(this PatternData.IDataContractRef item, int value) => item.SetS("IsUsedForPanorama", value);

        internal static void SetLocationId(this ITableItemRefShapeLine line, int value) => line.SetS("LocationId", value);

        internal static IShapeGeometry AddNewShapeGeometry(this ISingleShape shape)
        {
            var geometry = new ShapeGeometry(shape);
            geometries.GetOrCreateValue(shape).Add(geometry);
            return geometry;
        }

        internal static IEnumerable<IShapeGeometry> GetShapeGeometries(this ISingleShape shape) => geometries.GetOrCreateValue(shape);

        internal static void AddItem(this IShapeElement element, ITableItemRefShapeLine line)
        {
            element.SingleShape.TableShapeLine.Add(line);
            element.SetShapeElementInternalDataAdd(line.Key);
        }

        internal static void AddItem(this IShapeElement element, IEnumerable<ITableItemRefShapeLine> lines)
        {
            foreach (var line in lines.ToList())
            {
                element.AddItem(line);
            }
        }
    }
}
