using System.Xml.Linq;

namespace Vision.Data
{
    /// <summary>
    /// The version index of a node of the control data kinds of Vision/Data, read from its base
    /// attribute (<see cref="PublicDefinations.PublicDefinations.ExtractVersion(XElement)"/>).
    /// </summary>
    internal static class ControlDataVersionExtensions
    {
        public static int? ExtractVersion(this XElement node)
        {
            return PublicDefinations.PublicDefinations.ExtractVersion(node);
        }
    }
}
