using System;
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;

namespace Vision.Data.PublicDefinations
{
    /// <summary>
    /// The storage versions of the control data kinds of Vision/Data (Yci, Yc combine, transfer
    /// surrounding): a version index, 0 for the first version a schema stores and -1 where it
    /// stores none, and the index a node carries.
    /// </summary>
    internal static class PublicDefinations
    {
        /// <summary>The index of the version the schema stores the part in: its version less one, -1 where it stores none.</summary>
        public static int GetVersionIndex(IStorageSchema schema, Enum part)
        {
            return schema.GetVersion(part) - 1;
        }

        /// <summary>The version index the node's base attribute V holds, null where it has none.</summary>
        public static int? ExtractVersion(XElement node)
        {
            return node.GetXAttribute<int>(VersionAttribute.V);
        }

        /// <summary>The version index the node's attribute of the given name holds, null where it has none.</summary>
        public static int? ExtractVersion(XElement node, Enum name)
        {
            return node.GetXAttribute<int>(name);
        }

        private enum VersionAttribute
        {
            V,
        }
    }
}
