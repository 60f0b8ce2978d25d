using System;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.State;

namespace Vision
{
    /// <summary>
    /// The drawing attribute a selected needle datum loads as (which loads symbols, colours, needle
    /// actions, knitting elements and stitch lengths): those kinds' attributes, else the attribute of the
    /// same name (as the pattern kinds of <see cref="Extensions.NEEDLEATTRIBUTEMAPPING"/> are), else none.
    /// </summary>
    internal static class SelectionBounds
    {
        internal static class KindMap
        {
            internal static DrawingAttributeKind ToDrawingAttributeKind(NeedleDataKind kind)
            {
                switch (kind)
                {
                    case NeedleDataKind.SymbolId:
                        return DrawingAttributeKind.SymbolId;
                    case NeedleDataKind.ColorIndexesFront:
                    case NeedleDataKind.ColorIndexesRear:
                        return DrawingAttributeKind.Color;
                    case NeedleDataKind.NeedleActionsFront:
                    case NeedleDataKind.NeedleActionsRear:
                        return DrawingAttributeKind.NeedleActions;
                    case NeedleDataKind.KeKeys:
                        return DrawingAttributeKind.KnittingElement;
                    case NeedleDataKind.StitchLengthIndexesFront:
                        return DrawingAttributeKind.StitchLengthFront;
                    case NeedleDataKind.StitchLengthIndexesRear:
                        return DrawingAttributeKind.StitchLengthRear;
                }
                DrawingAttributeKind sameNamed;
                return Enum.TryParse(kind.ToString(), out sameNamed) ? sameNamed : DrawingAttributeKind.None;
            }
        }
    }
}
