/*
 * Declares one vector symbol: its SymbolId, flags for front and rear dots, don't-care marks,
 * auto-transfer background and invalid state, a structure shade level, and two brush factories.
 */
using Lanvemex.Components.Data.PatternData.State;

using System.Runtime.InteropServices;

using System.Windows.Media;

namespace Lanvemex.Components.Data.Vectors
{
    /// <remarks>
    /// This interface is NOT XTerminal-relevant.
    /// </remarks>
    [Guid("715EAB26-AF69-4B01-B3BD-1B3DF4C3D095")]
    public interface IVectorItem
    {
        #region Members
        bool IsFrontDot { get; set; }
        bool IsRearDot { get; set; }
        bool IsAutoTransferBackground { get; set; }
        bool IsInvalidSymbol { get; set; }
        bool IsFrontDontCare { get; set; }
        bool IsRearDontCare { get; set; }
        int StructureShadeLevel { get; set; }

        SymbolId Index { get; }
        /// <summary>
        /// Takes separate front, rear, fore, corner and view background colors, one size, a view
        /// mode combination, default-color and view-background switches per side, a changed symbol
        /// id and isKE. Highlighting is optional: off, with the default color, unless given.
        /// </summary>
        Brush CreateSingleBkSymbolBrush(Color backcolorfront, Color backcolorrear, Color forecolor, Color colorCorner, Color colorSymbolViewBackgroundColor, double size, ViewModeParameterCombination viewModeParameterCombination, bool bDefaultBackgroundFront, bool bDefaultBackgroundRear, bool bDefaultForeground, SymbolId changedId, bool bFrontViewBackgrond, bool bRearViewBackgrond, bool isKE, bool isHighlight = false, Color hightlightColor = default);
        /// <summary>
        /// The simpler form: one back and one fore color, with width and height given separately.
        /// </summary>
        Brush CreateSymbolBrush(Color backcolor, Color forecolor, double width, double height);
        #endregion
    }
}
