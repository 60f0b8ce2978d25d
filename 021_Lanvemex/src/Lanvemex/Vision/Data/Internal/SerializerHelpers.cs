using System;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;

namespace Lanvemex.Vision.Data.Internal
{
    /// <summary>
    /// The storage schema entries that the placement info and the line position info read their
    /// version from (schema.GetVersion). Like the other entries they are looked up by name in the
    /// schema file (Schema.3.1.xml).
    /// </summary>
    internal enum VisionSerializer
    {
        PlacementInfoSerializer,
        MaterialSerializerV3,
    }

    /// <summary>
    /// The versions of a VisionSerializer entry: V0 writes nothing, V1 the layout that Save writes
    /// and Load reads.
    /// </summary>
    internal enum SerializerVersion
    {
        V0 = 0,
        V1 = 1,
    }

    /// <summary>
    /// The equality test of the line position info's stored length: the same value, as the
    /// other stored values are compared.
    /// </summary>
    internal static class Comparison
    {
        public static bool AreEqual(ref double value, double other)
        {
            return value.Equals(other);
        }
    }

    /// <summary>
    /// The XML helpers that the placement info and the line position info save and load
    /// with.
    /// </summary>
    internal static class SerializerXmlExtensions
    {
        /// <summary>
        /// Adds a child that a Save returned; a Save that wrote nothing (version V0) returns null.
        /// </summary>
        public static void AddSafe(this XElement node, XElement child)
        {
            if (child != null)
            {
                node.Add(child);
            }
        }

        public static bool TryParse(this string text, out bool value)
        {
            return bool.TryParse(text, out value);
        }

        public static bool TryParse(this string text, out Position<int> value)
        {
            return Position<int>.TryParse(text, out value);
        }

        /// <summary>
        /// Reports a known name that this node doesn't read: it is ignored.
        /// </summary>
        public static bool Warning(this XElement node, string tag)
        {
            return node.Warning(tag, FileReport.WarningType.Ignored);
        }

        public static bool Warning(this XElement node, Enum tag)
        {
            return node.Warning(tag.ToString());
        }
    }
}
