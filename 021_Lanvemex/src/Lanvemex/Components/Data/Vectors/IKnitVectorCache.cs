/*
 * Declares a cache, with a fixed COM Guid, that turns symbol ids and Key16 color keys into WPF
 * brushes and into arrays of BitmapBuffer byte buffers for knit symbols. It exposes the table set,
 * the knitting element color table, the view mode and the symbol collection it works from. It also
 * exposes switches for front, rear, main colors only, structure shades and big shape symbols. Its
 * brush and buffer methods come in parallel families: plain symbols, needle occupancy, shape
 * attributes and second stitch length.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

using System.Windows.Media;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.State;

using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Vectors
{
    /// <remarks>
    /// This interface is NOT XTerminal-relevant.
    /// </remarks>
    [Guid("73CF6562-3DEC-4802-9D03-46410D5773B7")]
    public interface IKnitVectorCache
    {
        /// <summary>
        /// Keyed by Key16; Init takes a dictionary of this same type as its second argument.
        /// </summary>
        Dictionary<Key16, Color> KnittingElementColorTable { get; set; }
        ITableData Tables { get; set; }
        IViewMode ViewMode { get; }
        void UpdateColorPalettes();
        IKnitVectorCollection Collection { get; }
        /// <summary>
        /// Front and rear are separate switches, so both, either or neither side can be selected.
        /// </summary>
        bool ShowFront { get; set; }
        bool ShowRear { get; set; }
        bool ShowOnlyMainColors { get; set; }
        bool ShowStructureShades { get; set; }
        bool ShowBigShapeSymbols { get; set; }

        bool IsKnittingElement { get; set; }

        /// <summary>
        /// One Key16-to-Color palette per ViewModeParameter; the property has no setter, so callers
        /// can change its entries but cannot replace the dictionary.
        /// </summary>
        Dictionary<ViewModeParameter, Dictionary<Key16, Color>> ViewModeParameterColors { get; }

        /// <summary>
        /// ViewModeProperty is a Flags enum with Background 1, Foreground 2 and MiddleHorizontal 4,
        /// so a caller can pass a combined value such as Background | Foreground, which is 3.
        /// </summary>
        Dictionary<Key16, Color> GetColorPalette(ViewModeProperty viewModeOfColorPalette);
        /// <summary>
        /// Takes the same types that the settable Tables and KnittingElementColorTable properties
        /// carry.
        /// </summary>
        void Init(ITableData tables, Dictionary<Key16, Color> knittingElementColorTable);
        void InvalidateCache();
        void InvalidateShapeCache();
        /// <summary>
        /// The four GetSymbolBrush overloads share these first four arguments; the others add a
        /// corner color key, three sbyte racking values (rear, aux front, aux rear), or both.
        /// </summary>
        Brush GetSymbolBrush(SymbolId symbolId, Key16 keyForeColor, Key16 keyBackColorFront, Key16 keyBackColorRear);
        Brush GetSymbolBrush(SymbolId symbolId, Key16 keyForeColor, Key16 keyBackColorFront, Key16 keyBackColorRear, Key16 cornerColor);
        Brush GetSymbolBrush(SymbolId symbolId, Key16 keyForeColor, Key16 keyBackColorFront, Key16 keyBackColorRear, sbyte rackingRearValue, sbyte rackingAuxFrontValue, sbyte rackingAuxRearValue);
        /// <summary>
        /// Takes the second stitch length per side as raw bytes, where the buffer counterpart takes
        /// StitchLengthSecondKind values.
        /// </summary>
        Brush GetStitchLengthSecondSymbolBrush(Key16 stitchLengthSecondFrontKey, Key16 stitchLengthSecondRearKey, byte sl2Front, byte sl2Rear);
        /// <summary>
        /// Returns BitmapBuffer arrays instead of brushes and takes zoomRelation, while the
        /// occupancy, shape and second stitch length buffer methods take scaleRelation. These
        /// overloads follow the brush ones, except that racking values come only together with a
        /// corner color.
        /// </summary>
        BitmapBuffer[] GetSymbolData(SymbolId symbolId, Key16 foreColor, Key16 backColorFront, Key16 backColorRear, double zoomRelation);
        BitmapBuffer[] GetSymbolData(SymbolId symbolId, Key16 foreColor, Key16 backColorFront, Key16 backColorRear, Key16 cornerColor, double zoomRelation);
        BitmapBuffer[] GetSymbolData(SymbolId symbolId, Key16 foreColor, Key16 backColorFront, Key16 backColorRear, Key16 cornerColor, double zoomRelation, sbyte rackingRearValue, sbyte rackingAuxFrontValue, sbyte rackingAuxRearValue);
        /// <summary>
        /// Takes four needle allocation ids, for front, rear, aux front and aux rear, and no color
        /// keys.
        /// </summary>
        BitmapBuffer[] GetOccupancySymbolData(NeedleAllocationId needleAllocationFront, NeedleAllocationId needleAllocationRear, NeedleAllocationId needleAllocationAuxFront, NeedleAllocationId needleAllocationAuxRear, double scaleRelation);
        /// <summary>
        /// Takes a regionized knitting element and its L1 counterpart, each paired with its own
        /// ShapeFlags.
        /// </summary>
        BitmapBuffer[] GetShapeSymbolData(IRegionizedKnittingElementData formModule, IRegionizedKnittingElementData formModuleL1, ShapeFlags shapeFlags, ShapeFlags shapeFlagsL1, double scaleRelation);
        /// <summary>
        /// Adds front and rear background color keys to the shape symbol arguments;
        /// withTransparence is false when omitted.
        /// </summary>
        BitmapBuffer[] GetBigShapeSymbolData(IRegionizedKnittingElementData formModule, IRegionizedKnittingElementData formModuleL1, ShapeFlags shapeFlags, ShapeFlags shapeFlagsL1, Key16 keyColorBgFront, Key16 keyColorBgRear, double scaleRelation, bool withTransparence = false);
        BitmapBuffer[] GetStitchLengthSecondSymbolData(Key16 stitchLengthSecondFrontKey, Key16 stitchLengthSecondRearKey, StitchLengthSecondKind stitchLengthSecondFront, StitchLengthSecondKind stitchLengthSecondRear, double scaleRelation);

        /// <summary>
        /// The two overloads differ only in taking IKnittingElementData or
        /// IRegionizedKnittingElementData. Both take colors as resolved Color values with an
        /// explicit width and height, not as Key16 keys.
        /// </summary>
        Brush CreateShapeAttributeSymbolBrush(IKnittingElementData formModule, IKnittingElementData formModuleL1, ShapeFlags shapeFlags, ShapeFlags shapeFlagsL1, Color backcolor, Color forecolor, double width, double height, bool withTransparence = false);
        Brush CreateShapeAttributeSymbolBrush(IRegionizedKnittingElementData formModule, IRegionizedKnittingElementData formModuleL1, ShapeFlags shapeFlags, ShapeFlags shapeFlagsL1, Color backcolor, Color forecolor, double width, double height, bool withTransparence = false);
        Brush GetSymbolBrush(SymbolId symbolId, Key16 keyForeColor, Key16 keyBackColorFront, Key16 keyBackColorRear, Key16 cornerColor, sbyte rackingRearValue, sbyte rackingAuxFrontValue, sbyte rackingAuxRearValue);
        /// <summary>
        /// The color is passed by ref, so an implementation may replace the caller's Color
        /// variable, and a bool is returned beside it.
        /// </summary>
        bool GetFixedNeedleActionColor(ref Color knittingElementColor, SymbolId symbolId);
    }
}
