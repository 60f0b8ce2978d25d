/*
 * Maps a Guid to one colour from a fixed palette and wraps it in a DataColor. The palette is a
 * static array that all calls share. ToColor turns the identifier into an integer with ToInt,
 * takes its remainder by the palette length, and uses that as the index. The chosen entry
 * therefore depends only on that integer and on the length and order of the palette.
 */
using Lanvemex.Components.Data;

namespace System
{
    /// <summary>
    /// Provides extension methods for the <see cref="Guid"/> structure.
    /// </summary>
    public static partial class GuidExtension
    {
        /// <summary>
        /// The palette shared by every ToColor call, built once when the class is first used. Its
        /// length is the modulus in ToColor, so adding, removing or reordering entries changes the
        /// colour that existing identifiers map to. Readonly stops the field being reassigned but
        /// not its entries being overwritten, and any such write changes what later calls return.
        /// </summary>
        private static readonly System.Windows.Media.Color[] ColorsPalette =
        {
            System.Windows.Media.Color.FromRgb(0xA1, 0x00, 0x58),

            System.Windows.Media.Color.FromRgb(0x6D, 0x00, 0x75),

            System.Windows.Media.Color.FromRgb(0x1B, 0x01, 0x3A),

            System.Windows.Media.Color.FromRgb(0x14, 0x07, 0x51),

            System.Windows.Media.Color.FromRgb(0x00, 0x13, 0x35),

            System.Windows.Media.Color.FromRgb(0x25, 0x10, 0x2F),

            System.Windows.Media.Color.FromRgb(0x7D, 0x00, 0x62),

            System.Windows.Media.Color.FromRgb(0x9E, 0x00, 0x59),

            System.Windows.Media.Color.FromRgb(0xD4, 0x55, 0x00),

            System.Windows.Media.Color.FromRgb(0x20, 0x20, 0x20),

            System.Windows.Media.Color.FromRgb(0x3C, 0x1E, 0xB4),

            System.Windows.Media.Color.FromRgb(0x2D, 0x00, 0x9B),

            System.Windows.Media.Color.FromRgb(0x70, 0x00, 0xA8),

            System.Windows.Media.Color.FromRgb(0x3C, 0x14, 0x64),

            System.Windows.Media.Color.FromRgb(0x5A, 0x2F, 0xBF),

            System.Windows.Media.Color.FromRgb(0x44, 0x00, 0x88),

            System.Windows.Media.Color.FromRgb(0xFF, 0xA9, 0x00),

            System.Windows.Media.Color.FromRgb(0xD4, 0x33, 0x00),

            System.Windows.Media.Color.FromRgb(0xC1, 0x29, 0x00),

            System.Windows.Media.Color.FromRgb(0xAD, 0x1F, 0x00),

            System.Windows.Media.Color.FromRgb(0x98, 0x1E, 0x1E),

            System.Windows.Media.Color.FromRgb(0x0C, 0x0C, 0x0C),

            System.Windows.Media.Color.FromRgb(0x93, 0x00, 0xBD),

            System.Windows.Media.Color.FromRgb(0xA3, 0x55, 0x00),

            System.Windows.Media.Color.FromRgb(0x95, 0x47, 0x00),

            System.Windows.Media.Color.FromRgb(0x7D, 0x51, 0x00),

            System.Windows.Media.Color.FromRgb(0x84, 0x4F, 0x55),

            System.Windows.Media.Color.FromRgb(0xEC, 0x00, 0x8C),

            System.Windows.Media.Color.FromRgb(0xCB, 0x4B, 0x00),

            System.Windows.Media.Color.FromRgb(0xBD, 0x47, 0x00),

            System.Windows.Media.Color.FromRgb(0xB1, 0x4 , 0x80),

            System.Windows.Media.Color.FromRgb(0xF5, 0x2A, 0x41),

            System.Windows.Media.Color.FromRgb(0xE3, 0x32, 0x3D),

            System.Windows.Media.Color.FromRgb(0xD0, 0x3C, 0x58),

            System.Windows.Media.Color.FromRgb(0xF2, 0x44, 0x4E),

            System.Windows.Media.Color.FromRgb(0x04, 0x0F, 0x19),

            System.Windows.Media.Color.FromRgb(0x1E, 0x00, 0xAB),

            System.Windows.Media.Color.FromRgb(0xAD, 0x00, 0xB0),

            System.Windows.Media.Color.FromRgb(0x58, 0x00, 0xA9),

            System.Windows.Media.Color.FromRgb(0x66, 0x00, 0xA6),

            System.Windows.Media.Color.FromRgb(0x52, 0x00, 0x9D),

            System.Windows.Media.Color.FromRgb(0x46, 0x00, 0x93),

            System.Windows.Media.Color.FromRgb(0xCE, 0x95, 0x00),

            System.Windows.Media.Color.FromRgb(0x89, 0x59, 0x00),

            System.Windows.Media.Color.FromRgb(0x80, 0x57, 0x00),

            System.Windows.Media.Color.FromRgb(0x7C, 0x5B, 0x00),

            System.Windows.Media.Color.FromRgb(0x5E, 0x36, 0x00),

            System.Windows.Media.Color.FromRgb(0x63, 0x2F, 0xA9),

            System.Windows.Media.Color.FromRgb(0x50, 0x09, 0xAF),

            System.Windows.Media.Color.FromRgb(0x3B, 0x12, 0x96),

            System.Windows.Media.Color.FromRgb(0x27, 0x18, 0x73),

            System.Windows.Media.Color.FromRgb(0x20, 0x0D, 0x3C),

            System.Windows.Media.Color.FromRgb(0x20, 0x18, 0x59),

            System.Windows.Media.Color.FromRgb(0x45, 0x0A, 0x4D),

            System.Windows.Media.Color.FromRgb(0x12, 0x11, 0x56),

            System.Windows.Media.Color.FromRgb(0xFD, 0x45, 0x43),

            System.Windows.Media.Color.FromRgb(0xF1, 0x56, 0x5B),

            System.Windows.Media.Color.FromRgb(0xE9, 0x36, 0x4D),

            System.Windows.Media.Color.FromRgb(0xC9, 0x48, 0x8C),

            System.Windows.Media.Color.FromRgb(0x80, 0x6D, 0x00),

            System.Windows.Media.Color.FromRgb(0x84, 0x6A, 0x00),

            System.Windows.Media.Color.FromRgb(0x77, 0x65, 0x00),

            System.Windows.Media.Color.FromRgb(0x55, 0x55, 0x55),

            System.Windows.Media.Color.FromRgb(0x85, 0x9B, 0x1D),

            System.Windows.Media.Color.FromRgb(0x64, 0x7E, 0x13),

            System.Windows.Media.Color.FromRgb(0x37, 0x4E, 0x19),

            System.Windows.Media.Color.FromRgb(0x0E, 0x2F, 0x2D),

            System.Windows.Media.Color.FromRgb(0x98, 0x67, 0x00),

            System.Windows.Media.Color.FromRgb(0x97, 0x63, 0x00),

            System.Windows.Media.Color.FromRgb(0x8D, 0x73, 0x00),

            System.Windows.Media.Color.FromRgb(0xA4, 0x6D, 0x1D),

            System.Windows.Media.Color.FromRgb(0x47, 0x69, 0x00),

            System.Windows.Media.Color.FromRgb(0x27, 0x44, 0x15),

            System.Windows.Media.Color.FromRgb(0x2A, 0x47, 0x1B),

            System.Windows.Media.Color.FromRgb(0x1C, 0x44, 0x2E),

            System.Windows.Media.Color.FromRgb(0xFF, 0xF2, 0x00),

            System.Windows.Media.Color.FromRgb(0xE6, 0xC8, 0x00),

            System.Windows.Media.Color.FromRgb(0xD4, 0xDB, 0x00),

            System.Windows.Media.Color.FromRgb(0xC4, 0xDF, 0x00),

            System.Windows.Media.Color.FromRgb(0xAE, 0xE1, 0x00),

            System.Windows.Media.Color.FromRgb(0x99, 0xDE, 0x12),

            System.Windows.Media.Color.FromRgb(0x44, 0xC0, 0x5F),

            System.Windows.Media.Color.FromRgb(0x18, 0xBE, 0x6E),

            System.Windows.Media.Color.FromRgb(0xFF, 0x9A, 0x00),

            System.Windows.Media.Color.FromRgb(0xFF, 0x8A, 0x00),

            System.Windows.Media.Color.FromRgb(0xFF, 0x6F, 0x00),

            System.Windows.Media.Color.FromRgb(0xFE, 0x54, 0x00),

            System.Windows.Media.Color.FromRgb(0xF6, 0x33, 0x00),

            System.Windows.Media.Color.FromRgb(0xD5, 0x94, 0x00),

            System.Windows.Media.Color.FromRgb(0xBF, 0xD4, 0x54),

            System.Windows.Media.Color.FromRgb(0x69, 0xCA, 0x00),

            System.Windows.Media.Color.FromRgb(0x9C, 0x73, 0x00),

            System.Windows.Media.Color.FromRgb(0x9D, 0x48, 0x00),

            System.Windows.Media.Color.FromRgb(0xCE, 0x20, 0x00)
        };

        /// <summary>
        /// Returns a specific color.
        /// </summary>
        /// <param name="guid">The instance of the current unique identifier.</param>
        /// <returns>A specific color.</returns>
        public static DataColor ToColor(this Guid guid)
        {
            // The index is the remainder of ToInt's result divided by the palette length, so the
            // result wraps around the palette. For example, if the palette held 10 entries, a
            // result of 23 would select index 3. The same integer always selects the same entry,
            // and each call creates a new DataColor around that entry's colour.
            return new DataColor(ColorsPalette[ToInt(guid) % ColorsPalette.Length]);
        }
    }
}
