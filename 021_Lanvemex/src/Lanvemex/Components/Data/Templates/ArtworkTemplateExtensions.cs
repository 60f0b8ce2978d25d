using System;
using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the artwork and perspective template (setter 32) writes its tables and
    /// shapes: a size's master size id is its size code, a size entry's size id its size, a
    /// concrete value's calculation kind its value calculation mode, a grading point's structure id
    /// its id and its vector a dependency on the point its target names; a shape's calculation type
    /// is its user value (what <see cref="GetUserValue"/> reads back), an element's aspects and
    /// jacks its ordered key list (<see cref="TableDataTemplateExtensions.GetShapeElementInternalData"/>),
    /// a line's curve type, location, main line type and colour its main line's; the settings no
    /// member holds go to the property bag.
    /// </summary>
    internal static class ArtworkTemplateExtensions
    {
        /// <summary>
        /// Hands the value back, or throws where it is null.
        /// </summary>
        internal static T NotNull<T>(this T value, string name) where T : class =>
            value ?? throw new ArgumentNullException(name);

        internal static void ConvertMachine(this IShapeData shapeData, int machine) => shapeData.SetS("ConvertMachine", machine);

        internal static int SizeId(this IShapeSize size) => size.SizeCode;

        internal static void ForMaster(this IShapeSize size, int sizeId) => size.SizeCode = sizeId;

        internal static void SizeValuePresentation(this IShapeSize size, bool value) => size.SetS("SizeValuePresentation", value);

        internal static IEnumerable<ISingleShape> ShapeSingleShapes(this IShapeSize size) => size.SingleShapes;

        internal static void SetVariable(this IDataContractRef item, int value) => item.SetS("IsVariable", value);

        internal static void IsVariable(this ITableItemRefGradingPoint item, int value) => item.SetS("IsVariable", value);

        internal static void IsDrafted(this ITableItemRefDimensioning item, bool value) => item.SetS("IsDrafted", value);

        internal static void Position(this ITableItemRefDimensioning item, int aspect) => item.SetS("Position", aspect);

        internal static void Visualizer(this IDataContractRef item, int value) => item.SetS("Visualizer", value);

        internal static void SizeSchetchSchemeId(this ITableItemRefDimensioning item, Key16 key) => item.SetS("SizeSchetchSchemeId", key);

        internal static ISizeSpecificDimensioningData NewSizeData(this ITableItemRefDimensioning item) => item.CreateSizeSpecificDimensioningData();

        internal static IConcreteDimensioningData NewConcreteData(this ITableItemRefDimensioning item) => item.CreateConcreteDimensioningData();

        internal static void SizeId(this ISizeSpecificDimensioningData data, int sizeId) => data.Size = sizeId;

        internal static void SizeVariantValueDrawFormat(this ISizeSpecificDimensioningData data) => data.SetS("SizeVariantValueDrawFormat", true);

        internal static void ForVariantOf(this IConcreteDimensioningData data, int aspect) => data.SetS("ForVariantOf", aspect);

        internal static void ForTypeKind(this IConcreteDimensioningData data, int kind) => data.SetS("ForTypeKind", kind);

        internal static void CalculationOperationKind(this IConcreteDimensioningData data, int kind) => data.ValueCalcMode = kind;

        /// <summary>
        /// A dependency of the kind along the axis on the point the target names; the caller adds it.
        /// </summary>
        internal static IGradingPointDependencyRef NewVector(this ITableItemRefGradingPoint item, GradingPointDependendyKind kind,
            GradingPointDependencyOrientation orientation, int target)
        {
            var dependency = item.CreateDependency(kind);
            dependency.Orientation = orientation;
            dependency.DependencyPointTableLocalKey = target;
            return dependency;
        }

        internal static void AddVector(this ITableItemRefGradingPoint item, IGradingPointDependencyRef dependency) => item.AddDependency(dependency);

        internal static void NewStructureId(this ITableItemRefGradingPoint item, int id) => item.Id = id;

        internal static int GetUserValue(this ISingleShape shape) => TemplatePropertyBag.Get(shape, "UserValue") as int? ?? 0;

        internal static void CalculateType(this ISingleShape shape, int type) => shape.SetS("UserValue", type);

        internal static void CalculateType(this ISingleShape shape, int type, int rounding)
        {
            shape.SetS("UserValue", type);
            shape.SetS("CalculateRounding", rounding);
        }

        internal static IShapeElement NewShapeElement(this ISingleShape shape) => shape.CreateBaseShapeElement();

        /// <summary>
        /// The shape's base element, created where the shape has none yet (the template 5 reads it
        /// without creating it first).
        /// </summary>
        internal static IShapeElement ShapeElement(this ISingleShape shape) => shape.BaseShapeElement ?? shape.CreateBaseShapeElement();

        internal static void ArtworkInputValueType(this ISingleShape shape, ShapeInputType type) => shape.ShapeInputType = type;

        internal static void ShapeUseLanguage(this ISingleShape shape, int value) => shape.SetS("ShapeUseLanguage", value);

        internal static ITableRefShapeLine ShapeLineTable(this ISingleShape shape) => shape.TableShapeLine;

        internal static void Mirror(this IShapeElement element, ShapeMirrorType type) => element.MirrorType = type;

        internal static void ToAspect(this IShapeElement element, Key16 key) => element.SetShapeElementInternalDataAdd(key);

        internal static IEnumerable<Key16> ShapeJackIds(this IShapeElement element) => element.GetShapeElementInternalData();

        /// <summary>
        /// Takes the key out of the element's key list; the side it is removed from is kept beside it.
        /// </summary>
        internal static void RemoveShapeJack(this IShapeElement element, Key16 side, Key16 key)
        {
            var keys = (List<Key16>)element.GetShapeElementInternalData();
            keys.Remove(key);
            element.SetS("ShapeElementInternalData", keys);
            element.SetS("RemovedShapeJack", Tuple.Create(side, key));
        }

        internal static ITableItemRefShapeLine NewShapeLine(this ITableRefShapeLine table) => table.CreateItem();

        internal static bool AddShapeLine(this ITableRefShapeLine table, ITableItemRefShapeLine line) => table.Add(line);

        internal static void CurveType(this ITableItemRefShapeLine line, ShapeCurveType type) => line.ShapeCurveTypeForMainLine = type;

        internal static void LineLocation(this ITableItemRefShapeLine line, LineLocation location) => line.LineLocationForMainLine = location;

        internal static void LineJackAssembly(this ITableItemRefShapeLine line, ShapeMainLineType type) => line.ShapeMainLineType = type;

        internal static void ColorTissue(this ITableItemRefShapeLine line, int color) => line.Color = color;

        internal static void CurvePointAStart(this ITableItemRefShapeLine line, int value) => line.SetS("CurvePointAStart", value);

        internal static void CurvePointBStart(this ITableItemRefShapeLine line, int value) => line.SetS("CurvePointBStart", value);

        internal static void CurvePointAEnd(this ITableItemRefShapeLine line, int value) => line.SetS("CurvePointAEnd", value);

        internal static void CurvePointBEnd(this ITableItemRefShapeLine line, int value) => line.SetS("CurvePointBEnd", value);

        internal static void CurvatureValueLeft(this ITableItemRefShapeLine line, int value) => line.SetS("CurvatureValueLeft", value);

        internal static void CurvatureValueRight(this ITableItemRefShapeLine line, int value) => line.SetS("CurvatureValueRight", value);

        internal static void SetCorrectionLeft(this ITableItemRefShapeLine line, ushort value) => line.SetS("CorrectionLeft", value);

        internal static void CorrectionRight(this ITableItemRefShapeLine line, ushort value) => line.SetS("CorrectionRight", value);

        internal static void SpecialFuncInLive(this ITableItemRefShapeLine line, int value) => line.SetS("SpecialFuncInLive", value);

        internal static void LineVisible(this ITableItemRefShapeLine line, int value) => line.SetS("LineVisible", value);

        internal static void OutputPlotter(this ITableItemRefShapeLine line, int value) => line.SetS("OutputPlotter", value);
    }

    /// <summary>
    /// The ids of the template 32's size models (1 to 6 in their order of use).
    /// </summary>
    internal static class ModelTypes
    {
        internal static class Basic
        {
            public const int Size = 1;
            public const int Height = 2;
            public const int Low_to_Cp = 3;
            public const int High = 4;
            public const int Cp_to_Hip = 5;
            public const int Hip = 6;
        }
    }

    /// <summary>
    /// The ids of the template 32's garment aspects (1 to 9 in their order of use).
    /// </summary>
    internal static class GarmentAspectIds
    {
        public const int Height = 1;
        public const int Low2Cp = 2;
        public const int Nape2Cp = 3;
        public const int Front2Cp = 4;
        public const int Hip = 5;
        public const int Back2Cp = 6;
        public const int High2Cp = 7;
        public const int High = 8;
        public const int Back = 9;
    }

    /// <summary>
    /// The rounding the template 32 calculates its artwork with (the number its name carries).
    /// </summary>
    internal static class TimeConstants
    {
        public const int RoundNumber4 = 4;
    }

    /// <summary>
    /// The values of the template 32: those cast to an enum are its member of the same meaning,
    /// those named by a number that number; a shape's calculation type is the user value that
    /// finds it again (artworks, perspectives); the others distinct.
    /// </summary>
    internal static class UserDefinedValues
    {
        public const int Zero = 0;
        public const int ZeroValueOne = 1;
        public const int Three = 3;
        public const int Normal = (int)ShapeCurveType.Normal;
        public const int MainCollar = (int)ShapeMainLineType.Neckline;
        public const int InputValueType = (int)ShapeInputType.Standard;
        public const int StartPoints = (int)ShapeInputType.Points;
        public const int MirrorAcross = (int)ShapeMirrorType.Horizontal;
        public const int MirrorOnLength = (int)ShapeMirrorType.MirrorOnVerticalAxis;
        public const int Artworks = 10;
        public const int ArtworkCalculate = Artworks;
        public const int Perspectives = 11;
        public const int PerspectivesCalculate = Perspectives;
        public const int Invisible = 12;
        public const int PuroArtworks = 13;
        public const int PlotBlack = 14;
        public const int NoTransform = 15;
        public const int Front = 16;
        public const int Back = 17;
    }
}
