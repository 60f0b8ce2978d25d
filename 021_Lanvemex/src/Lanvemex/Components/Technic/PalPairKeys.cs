using Lanvemex.Components.Data;

namespace Lanvemex.Components.Technic
{
    /// <summary>
    /// Key values that <see cref="SrcAndDestDataRow"/> writes for positions a span leaves or that no
    /// range gives a colour: the hidden
    /// main colour and an unused palette pair are the empty key (0), an unknown palette pair colour the
    /// last key (0xFFFF), which no colour table row takes. The callers name the first on an interface
    /// name, which can't hold a constant on .NET Framework, so it is a static class.
    /// </summary>
    public static class IFavoritesColorMappings
    {
        public const ushort HIDDEN_MAIN_COLOR = 0;
    }

    /// <summary>
    /// Palette pair index values of the extra Ke keys.
    /// </summary>
    public enum BasePalPairIndices : ushort
    {
        UNUSED = 0
    }

    /// <summary>
    /// Palette pair colours that <see cref="SrcAndDestDataRow"/> compares and writes.
    /// </summary>
    public static class PalPairIdx
    {
        public static readonly Key16 UnknownPalPairCol = new Key16(0xFFFF);
    }
}
