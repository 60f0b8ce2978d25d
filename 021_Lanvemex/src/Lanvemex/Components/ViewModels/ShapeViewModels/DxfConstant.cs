namespace Lanvemex.Components.ViewModels.ShapeViewModels
{
    /// <summary>
    /// The codes the DXF export writes before the coordinates of each kind of line (the layer
    /// numbers of the AAMA DXF format: 1 the boundary,
    /// 6 the mirror line, 8 the internal lines, 14 the sew line).
    /// </summary>
    public static class DxfConstant
    {
        public const int LINE = 1;
        public const int SPECIAL_LINE = 6;
        public const int INTERNAL_LINE = 8;
        public const int SPECIAL_SPACE_LINE = 14;
    }

    /// <summary>
    /// The kind of data a fabric piece holds.
    /// </summary>
    public enum TableItemFabricPieceDataType
    {
        Plain
    }
}
