using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Xml.Linq;

using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Melnoro.Tables.Shape
{
    /// <summary>
    /// Reads the position info of an older shape mark (its "pim" element, versions 0 to 3), which
    /// the shape mark item takes over on load. It is read in a plain form: one attribute a value,
    /// named as the value (invariant culture); the placements
    /// it holds come from no attribute and stay empty.
    /// </summary>
    internal sealed class PositionInfoReader
    {
        /// <summary>
        /// Gets the values read.
        /// </summary>
        public PositionInfo Data { get; } = new PositionInfo();

        /// <summary>
        /// Reads the element's values; false where one doesn't parse.
        /// </summary>
        public bool Load(XElement node)
        {
            var data = this.Data;
            foreach (var attribute in node.Attributes())
            {
                bool ok = true;
                switch (attribute.Name.LocalName)
                {
                    case nameof(PositionInfo.PositionX): ok = TryRead(attribute, out data.PositionX); break;
                    case nameof(PositionInfo.PositionY): ok = TryRead(attribute, out data.PositionY); break;
                    case nameof(PositionInfo.Position): ok = Position<double>.TryParse(attribute.Value, out data.Position); break;
                    case nameof(PositionInfo.SizeX): ok = TryRead(attribute, out data.SizeX); break;
                    case nameof(PositionInfo.SizeY): ok = TryRead(attribute, out data.SizeY); break;
                    case nameof(PositionInfo.AnchorX): ok = TryRead(attribute, out data.AnchorX); break;
                    case nameof(PositionInfo.AnchorY): ok = TryRead(attribute, out data.AnchorY); break;
                    case nameof(PositionInfo.HorizontalAlignment): ok = System.Enum.TryParse(attribute.Value, out data.HorizontalAlignment); break;
                    case nameof(PositionInfo.VerticalAlignment): ok = System.Enum.TryParse(attribute.Value, out data.VerticalAlignment); break;
                    case nameof(PositionInfo.Rotation): ok = TryRead(attribute, out data.Rotation); break;
                    case nameof(PositionInfo.Scale): ok = TryRead(attribute, out data.Scale); break;
                }

                if (!ok)
                {
                    return false;
                }
            }

            return true;
        }

        private static bool TryRead(XAttribute attribute, out double value)
        {
            return double.TryParse(attribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        /// <summary>
        /// The position info values of an older shape mark, and its knitting range placements.
        /// </summary>
        internal sealed class PositionInfo : List<IKnittingRangePlacementData>
        {
            public double PositionX;
            public double PositionY;
            public Position<double> Position;
            public double SizeX;
            public double SizeY;
            public double AnchorX;
            public double AnchorY;
            public HorizontalAlignment HorizontalAlignment;
            public VerticalAlignment VerticalAlignment;
            public double Rotation;
            public double Scale;
        }
    }
}
