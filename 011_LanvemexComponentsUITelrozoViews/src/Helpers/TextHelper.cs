using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace Lanvemex.Components.UI.TelrozoViews.Common.Helpers
{
    using System;
    using System.Globalization;
    using Lanvemex.Extensions;

    internal static class TextHelper
    {
        /// <summary>
        /// This is a reusable method (copied from MSDN documentation) that creates a GlyphRun from a string,
        /// using a simple font. This makes a text to scale with the rest of the design.
        /// </summary>
        internal static GlyphRun CreateGlyphRunFromString(string text, double size, Point position)
        {
            // This must stay the same typeface as in CreateFormatedText, so measured widths match
            // the drawn glyphs.
            var typeface = new Typeface(new FontFamily("Segoe UI"), FontStyles.Normal, FontWeights.Normal, FontStretches.Normal);
            if (!typeface.TryGetGlyphTypeface(out GlyphTypeface glyphTypeface))
            {
                throw new InvalidOperationException("No glyphtypeface found");
            }

            // With an empty string these arrays are empty, and the GlyphRun constructor may reject
            // them.
            var nGlyphs = new ushort[text.Length];
            var nAdvanceWidths = new double[text.Length];

            for (var n = 0; n < text.Length; n++)
            {
                // CharacterToGlyphMap throws KeyNotFoundException for a character the font has no
                // glyph for.
                var glyphIndex = glyphTypeface.CharacterToGlyphMap[text[n]];
                nGlyphs[n] = glyphIndex;
                // AdvanceWidths are em-relative, so multiplying by the render size gives
                // device-independent units.
                var t = glyphTypeface.AdvanceWidths[glyphIndex] * size;

                nAdvanceWidths[n] = t;
            }

            return new GlyphRun(
                glyphTypeface,
                0,
                false,
                size,
                nGlyphs,
                position,
                nAdvanceWidths,
                null,
                null,
                null,
                null,
                null,
                null);
        }

        /// <summary>
        /// This creates glyphs from a string, which is scaleable and has been proven to work for
        /// the zoom feature here too.
        /// </summary>
        internal static Glyphs CreateGlyphs(Point textPosition, string text)
        {
            var glyphs = new Glyphs
            {
                FontUri = new Uri(@"C:\WINDOWS\Fonts\Arial.TTF"),
                FontRenderingEmSize = 12,
                OriginX = textPosition.X,
                OriginY = textPosition.Y,
                UnicodeString = text,
                Fill = Brushes.Black
            };
            return glyphs;
        }

        /// <summary>
        /// Creates text from string
        /// </summary>
        internal static FormattedText CreateFormatedText(string text, double textSize)
            => new FormattedText(
                text,
                CultureInfo.CurrentCulture,
                FlowDirection.LeftToRight,
                new Typeface(new FontFamily("Segoe UI"), FontStyles.Normal, FontWeights.Normal, FontStretches.Normal),
                textSize,
                Brushes.Black);

        /// <summary>
        /// Calculates text position, which will be at the middle point of the dimension.
        /// </summary>
        internal static Point CalculateTextPosition(FormattedText formattedText, Point dimensionStartPoint, Point dimensionEndPoint, double currentDimensionOffset, bool isDimensionHorizontal)
        {
            // The offset shifts both ends equally, so the half deltas below match the raw points;
            // this result is added to the offset start point, so the label follows the
            // dimension offset.
            Point m_ptOffset = DimensionGeometryHelper.CalculateOffsetPoint(currentDimensionOffset, isDimensionHorizontal);
            Point startPointInner = dimensionStartPoint.Addition(m_ptOffset);
            Point endPointInner = dimensionEndPoint.Addition(m_ptOffset);
            double textHalf = formattedText.Width / 2.0;
            double deltaXHalf = (endPointInner.X - startPointInner.X) / 2.0;
            double deltaYHalf = (startPointInner.Y - endPointInner.Y) / 2.0;
            if (isDimensionHorizontal)
            {
                // calculating y requires hacks, because measurment points are inconsistant to real points sometimes
                return startPointInner.AdditionX((deltaXHalf - textHalf));
            }
            // Vertical labels run from bottom to top, so Y decreases. With start Y 200, end Y 100
            // and a text width of 40, deltaYHalf is 50 and the label starts at Y 170.
            return startPointInner.SubtractY((deltaYHalf - textHalf));
        }

        internal static Point CalculateTextPosition(
            double textLength,
            double textHeight,
            Point dimensionStartPoint,
            Point dimensionEndPoint,
            double currentDimensionOffset,
            bool isDimensionHorizontal,
            double zoomValue)
        {
            Point m_ptOffset = DimensionGeometryHelper.CalculateOffsetPoint(currentDimensionOffset, isDimensionHorizontal);
            Point startPointInner = dimensionStartPoint.Addition(m_ptOffset);
            Point endPointInner = dimensionEndPoint.Addition(m_ptOffset);

            // Calculation required to ensure text is offset in relation to zoom value
            double relative = 4 / zoomValue;
            // This centres the label on the line. For a 100-unit line and a 30-unit text, the
            // label starts 35 units from the start point.
            double textHalf = textLength / 2.0;
            double deltaXHalf = (endPointInner.X - startPointInner.X) / 2.0;
            double deltaYHalf = (startPointInner.Y - endPointInner.Y) / 2.0;
            if (isDimensionHorizontal)
            {
                // calculating y requires hacks, because measurment points are inconsistant to real points sometimes
                startPointInner.Y -= textHeight + relative;
                return startPointInner.AdditionX(deltaXHalf - textHalf);
            }
            // For vertical dimensions the text height and zoom gap move the label left in X
            // instead of up in Y.
            startPointInner.X -= textHeight + relative;
            return startPointInner.SubtractY((deltaYHalf - textHalf));
        }
    }
}
