using System;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the template 50 writes its tables and panels: the shape's tables are the
    /// grading's, a table's <c>Item_Add()</c>/<c>Item_Add(item)</c> <c>CreateItem</c>/<c>Add</c>, a
    /// formula's <c>Measurements</c> its used references; a size's shapes its single shapes, a
    /// shape's line and mark references its tables, an element's mirror keys its key list (a
    /// mirrored one put in place of the other); a mark's text given an auxiliary value goes to the
    /// property bag (the mark's text is a text); a line table's range value is the key of that
    /// number.
    /// </summary>
    internal static class PanelTemplateExtensions
    {
        internal static ITableRefMeasurement MeasurementTable(this IShapeData shapeData) => shapeData.Grading.TableMeasurement;

        internal static ITableRefFormula FormulaTable(this IShapeData shapeData) => shapeData.Grading.TableFormula;

        internal static ITableRefFabricPiece FabricPieceTable(this IShapeData shapeData) => shapeData.Grading.TableFabricPiece;

        internal static T Item_Add<T>(this ITableRefBase<T> table) where T : ITableItemRefBase => table.CreateItem();

        internal static bool Item_Add<T>(this ITableRefBase<T> table, T item) where T : ITableItemRefBase => table.Add(item);

        internal static void Measurements(this ITableItemRefFormula item, params UsedMeasurementOrFormulaReference[] references) =>
            item.UsedMeasurementOrFormula = references;

        internal static System.Collections.Generic.IEnumerable<ISingleShape> SingleShape(this IShapeSize size) => size.SingleShapes;

        internal static ITableRefShapeLine AddShapeLineRef(this ISingleShape shape) => shape.TableShapeLine;

        internal static ITableRefShapeMark AddShapeMarkRef(this ISingleShape shape) => shape.TableShapeMark;

        internal static void AddKeyIntersectionMirror(this IShapeElement element, Key16 key) => element.SetShapeElementInternalDataAdd(key);

        internal static void MirrorY(this IShapeElement element, Key16 key, Key16 replaced, bool addIfMissing = false) =>
            element.SetShapeElementInternalDataReplace(key, replaced, addIfMissing);

        internal static Key16 RangeValue(this ITableRefShapeLine table, int value) => new Key16(value);
    }

    /// <summary>
    /// The entries the template 50 makes before it adds them to their item: made detached, as the
    /// items make them (<c>Create...</c>, attached by the item's <c>Add...</c>), for the size given;
    /// the key the measurement's entry is made for is kept beside it.
    /// </summary>
    internal static class SpecificDataTelrozo
    {
        internal static ISizeSpecificMeasurementOrFormulaData CreateSizeSpecificMeasurementOrFormulaData(Guid size, Key16 key)
        {
            var data = new Lanvemex.Components.SizeSpecificMeasurementOrFormulaData(null) { ShapeSizeId = size };
            data.SetS("EnumerationKey", key);
            return data;
        }

        internal static ISizeSpecificDimensioningData CreateSizeSpecificDimensioningData(Guid size) =>
            new Lanvemex.Vision.DataManagers.V12.TableData.GDD(null) { ShapeSizeId = size };

        internal static IConcreteDimensioningData CreateConcreteDimensioningData() => new Lanvemex.Vision.DataManagers.V12.TableData.QDD(null);
    }

    /// <summary>
    /// The measurement panel keys of the template 50 (1 to 12 in their order of use).
    /// </summary>
    internal static class MeaPartPanel
    {
        internal static readonly Key16 CBF = new Key16(1);
        internal static readonly Key16 CDF = new Key16(2);
        internal static readonly Key16 CBK = new Key16(3);
        internal static readonly Key16 CBM = new Key16(4);
        internal static readonly Key16 CBC = new Key16(5);
        internal static readonly Key16 CCI = new Key16(6);
        internal static readonly Key16 KTF = new Key16(7);
        internal static readonly Key16 CCK = new Key16(8);
        internal static readonly Key16 CCO = new Key16(9);
        internal static readonly Key16 CCR = new Key16(10);
        internal static readonly Key16 CBD = new Key16(11);
        internal static readonly Key16 CCP = new Key16(12);
    }

    /// <summary>
    /// The measurement texts of the template 50 (a resource class: each entry is its own name).
    /// </summary>
    internal static class ResourcesTelrozoMeasurements
    {
        internal const string MakeNumber = "MakeNumber";
        internal const string Millimeters = "Millimeters";
        internal const string NameMask = "NameMask";
        internal const string LengthGarnment = "LengthGarnment";
        internal const string ProductCodeKey = "ProductCodeKey";
        internal const string NLength = "NLength";
        internal const string BackWide = "BackWide";
        internal const string BackBroad = "BackBroad";
        internal const string BackWitoutSlitUp = "BackWitoutSlitUp";
        internal const string FontWitoutSlitUp = "FontWitoutSlitUp";
        internal const string FullLength = "FullLength";
        internal const string TextLeft = "TextLeft";
        internal const string TextRight = "TextRight";
        internal const string InnerScope = "InnerScope";
        internal const string TextMiddle = "TextMiddle";
        internal const string LInnerSleeve = "LInnerSleeve";
        internal const string LLower = "LLower";
        internal const string FrontWide = "FrontWide";
        internal const string TopMiddle = "TopMiddle";
        internal const string VerticalDownFrontOut = "VerticalDownFrontOut";
        internal const string VerticalDownMiddle = "VerticalDownMiddle";
        internal const string VerticalDownFrontIn = "VerticalDownFrontIn";
        internal const string TopLeft = "TopLeft";
        internal const string VerticalUpBack = "VerticalUpBack";
        internal const string VerticalUpLeft = "VerticalUpLeft";
        internal const string VerticalUpLeftLinkingRow = "VerticalUpLeftLinkingRow";
        internal const string LinksVertikalMiddle = "LinksVertikalMiddle";
        internal const string LowerHalf = "LowerHalf";
        internal const string UppperHalf = "UppperHalf";
        internal const string PanelSleeveLower = "PanelSleeveLower";
        internal const string PanelSleeveUpper = "PanelSleeveUpper";
        internal const string LeftHalf = "LeftHalf";
        internal const string RightHalf = "RightHalf";
        internal const string PanelFabricPiece = "PanelFabricPiece";
        internal const string Garment = "Garment";
        internal const string FabricPanelSleeveKey = "FabricPanelSleeveKey";
        internal const string Single = "Single";
        internal const string NameProtection = "NameProtection";
        internal const string BackOuter = "BackOuter";
        internal const string CCW = "CCW";
        internal const string TransferSubstract = "TransferSubstract";
    }

    /// <summary>
    /// The auxiliary geometry values of the template 50 (a resource class, compared with keys: 1 to
    /// 21 in their order of use).
    /// </summary>
    internal static class ResourcesTelrozoAuxGeoType
    {
        internal const int VerticalMiddle = 1;
        internal const int MittelpunktBorderVorneLinks = 2;
        internal const int VerticalLeft = 3;
        internal const int CreateVerticalLineIntersectionLink = 4;
        internal const int Blue = 5;
        internal const int CustomerValue = 6;
        internal const int Substract = 7;
        internal const int White = 8;
        internal const int SchulterInsert = 9;
        internal const int CCW = 10;
        internal const int Add = 11;
        internal const int PrintingOffsetSubstract = 12;
        internal const int PrintingOffsetAdd = 13;
        internal const int PrintingAdd = 14;
        internal const int CreateIntersectionSidePoint = 15;
        internal const int Subtract = 16;
        internal const int PrintingSubstract = 17;
        internal const int Telescoping = 18;
        internal const int True = 19;
        internal const int Shoulder = 20;
        internal const int GarmentSide = 21;
    }
}
