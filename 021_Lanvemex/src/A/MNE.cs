using Lanvemex.Components.Business;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MNE.J(ref parameter, value) sets parameter.DimensioningFactor: FabricPieceBusiness.ImageCopy.cs gives it the concrete
	/// dimensioning's Factor (KNE), or half of it where a mirrored dimensioning is split in two.
	/// </summary>
	internal static class MNE
	{
		public static void J(ref NewDimensioningParameter parameter, double factor)
		{
			parameter.DimensioningFactor = factor;
		}
	}
}
