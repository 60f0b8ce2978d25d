using System.Xml.Linq;

namespace Lanvemex.Components
{
    /// <summary>
    /// Checks the items of the measurement and formula tables make on what they have written.
    /// </summary>
    internal static class CastHelper
    {
        /// <summary>
        /// Whether the node exists and holds something: an attribute, an element or a value.
        /// </summary>
        public static bool IsNotObjectNullAndIsNotEmpty(XElement node)
        {
            return node != null && (node.HasAttributes || !node.IsEmpty);
        }
    }
}
