#pragma warning disable 1591
namespace Lanvemex.Components
{
    /// <summary>
    /// The values that the template 83 gives and the size entry holds nowhere else: each keeps what is set.
    /// </summary>
    internal sealed partial class SizeSpecificMeasurementOrFormulaData
    {
        public ushort SubTypeAsUInt16 { get; set; }

        public short Key { get; set; }
    }
}
