using System.Globalization;
using System.Xml.Linq;

namespace Lanvemex.Components.Data.PatternData.Config
{
    /// <summary>
    /// The format versions of the comb and clamp block (CombAndClampData): the version the storage schema
    /// gives the block (IStorageSchema.GetVersion; Undefined, 0, when the schema doesn't name it, and nothing
    /// is written), V_1_0 its first format, Current the latest one Load reads.
    /// </summary>
    internal enum FileFormatVersion
    {
        Undefined = 0,
        V_1_0 = 1,
        Current = V_1_0
    }

    /// <summary>
    /// Used by CombAndClampData.Load, which checks its version attribute with it.
    /// </summary>
    internal static class FileFormatVersionExtensions
    {
        /// <summary>
        /// The attribute's value as a version when it lies between lowest and current (both included); null
        /// when the attribute is missing, not a number or outside that interval.
        /// </summary>
        public static int? NormalizeIntervalTest(this XAttribute attribute, int current, int lowest)
        {
            int version;
            if (attribute == null || !int.TryParse(attribute.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out version))
            {
                return null;
            }
            return version >= lowest && version <= current ? version : null;
        }
    }
}
