using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the basic-data template 3.1 writes its tables and sections: a table's
    /// <c>Append()</c> creates an item, an item's <c>Value()</c> is its first size entry (created
    /// where it holds none) that <c>Value(entry)</c> adds, a dimensioning's <c>SubElement()</c> a
    /// concrete entry it creates (<c>SubElement(entry)</c> adds), a grading point's <c>Append</c> a
    /// dependency it creates or adds, a formula's <c>Used</c> its used references; a size made
    /// under a name is a new size, a shape appended to a size a single shape of it, a shape's section
    /// and secondary section its outline, its lines and marks its tables, a section's partial
    /// sections and sub area sets its key list (an appended partial section put in place of the
    /// other); the meta data set under a key the shape's custom meta
    /// data; the table language and a shape's body model identifier go to the property bag.
    /// </summary>
    internal static class SectionTemplateExtensions
    {
        internal static T Append<T>(this ITableRefBase<T> table) where T : ITableItemRefBase => table.CreateItem();

        internal static void SetLanguage(this IShapeData shapeData, System.Guid language) => shapeData.SetS("Language", language);

        internal static ISizeSpecificMeasurementOrFormulaData Value(this ITableItemRefMeasurementOrFormulaBase item) =>
            item.SizeSpecificMeasurementOrFormulaDataCollection.FirstOrDefault() ?? item.CreateSizeSpecificMeasurementOrFormulaData();

        internal static void Value(this ITableItemRefMeasurementOrFormulaBase item, ISizeSpecificMeasurementOrFormulaData data)
        {
            if (!item.SizeSpecificMeasurementOrFormulaDataCollection.Contains(data))
            {
                item.AddSizeSpecificMeasurementOrFormulaData(data);
            }
        }

        internal static ISizeSpecificDimensioningData Value(this ITableItemRefDimensioning item) =>
            item.SizeSpecificDimensioningDataCollection.FirstOrDefault() ?? item.CreateSizeSpecificDimensioningData();

        internal static void Value(this ITableItemRefDimensioning item, ISizeSpecificDimensioningData data)
        {
            if (!item.SizeSpecificDimensioningDataCollection.Contains(data))
            {
                item.AddSizeSpecificDimensioningData(data);
            }
        }

        internal static IConcreteDimensioningData SubElement(this ITableItemRefDimensioning item) => item.CreateConcreteDimensioningData();

        internal static void SubElement(this ITableItemRefDimensioning item, IConcreteDimensioningData data) => item.AddConcreteDimensioningData(data);

        internal static IGradingPointDependencyRef Append(this ITableItemRefGradingPoint item, GradingPointDependendyKind kind) => item.CreateDependency(kind);

        internal static void Append(this ITableItemRefGradingPoint item, IGradingPointDependencyRef dependency) => item.AddDependency(dependency);

        internal static void Used(this ITableItemRefFormula item, UsedMeasurementOrFormulaReference[] references) => item.UsedMeasurementOrFormula = references;

        internal static void SetMetaData(this IShapeMetaData metaData, string key, CustomMetaData value) => metaData.SetCustomMetaData(key, value);

        internal static T MakeSize<T>(this IShapeData shapeData, string name) where T : class, IShapeSize => shapeData.CreateShapeSize(name) as T;

        internal static ISingleShape AppendShape(this IShapeData shapeData, IShapeSize size) => shapeData.CreateSingleShape(size);

        internal static IShapeElement Section(this ISingleShape shape) => shape.Outline;

        internal static IShapeElement SecondarySection(this ISingleShape shape) => shape.Outline;

        internal static ITableRefShapeLine Lines(this ISingleShape shape) => shape.TableShapeLine;

        internal static ITableRefShapeMark Marks(this ISingleShape shape) => shape.TableShapeMark;

        internal static void AppendBodyModelIdentifier(this ISingleShape shape, int model, int identifier) =>
            shape.SetS("BodyModelIdentifier", new[] { model, identifier });

        internal static void AppendPartialSection(this IShapeElement element, Key16 key, Key16 replaced, bool addIfMissing) =>
            element.SetShapeElementInternalDataReplace(key, replaced, addIfMissing);

        internal static void AppendSubAreaSetId(this IShapeElement element, Key16 key) => element.SetShapeElementInternalDataAdd(key);
    }
}
