using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;

namespace Lanvemex.Components.Infrastructure.Misc.Extensions
{
    /// <summary>
    /// An object of the machine configuration that writes itself into an XML node and reads itself
    /// back (the clamp and cam function items of the machine's cams).
    /// </summary>
    public interface IStorableXml
    {
        /// <summary>Writes the object for the schema into the parent, or returns null where it writes nothing.</summary>
        XElement CreateElement(IStorageSchema schema, XElement parent);

        /// <summary>Reads the object back from the node; false where it can't.</summary>
        bool FillFrom(XElement value);
    }
}
