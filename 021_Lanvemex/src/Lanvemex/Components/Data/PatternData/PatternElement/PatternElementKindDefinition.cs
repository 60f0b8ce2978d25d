using System;

namespace Lanvemex.Components.Data.PatternData.PatternElement
{
    /// <summary>
    /// The kind definition an older single shape file names in its attribute (the single shape's
    /// <c>KindDefinition</c>, read from the attribute's text and written nowhere), written as the
    /// text it is read from.
    /// </summary>
    public struct PatternElementKindDefinition
    {
        private readonly string text;

        private PatternElementKindDefinition(string text)
        {
            this.text = text;
        }

        public static explicit operator PatternElementKindDefinition(string text)
        {
            if (text == null)
                throw new ArgumentNullException(nameof(text));
            return new PatternElementKindDefinition(text);
        }

        public override string ToString()
        {
            return text ?? string.Empty;
        }
    }
}
