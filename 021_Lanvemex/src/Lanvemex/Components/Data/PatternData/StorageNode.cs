using System.Xml.Linq;

namespace Lanvemex.Components.Data.PatternData
{
    /// <summary>
    /// The stored nodes whose layout (node type) the storage schema gives, looked up by name as its
    /// other parts are (the parameter table items' base, whose layout 3 the schema 3.1 names).
    /// </summary>
    public enum StorageNode
    {
        TableItemRefBase
    }

    /// <summary>
    /// Reads the layout a stored node was written in.
    /// </summary>
    public static class StorageNodeExtensions
    {
        /// <summary>
        /// The node's <c>nodeType</c> attribute as a number; the given value where it is absent or
        /// no number.
        /// </summary>
        public static int? GetNodeType(this XElement node, int? defaultValue)
        {
            XAttribute attribute = node.Attribute("nodeType");
            int value;
            return attribute != null && int.TryParse(attribute.Value, out value) ? value : defaultValue;
        }
    }
}
