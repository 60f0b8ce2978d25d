using Lanvemex.Components.Business;
using Lanvemex.Vision.Business.StitchDensity;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZJF.J(business) is the pattern business's stitch density
	/// business. GradingPropertiesBusiness.cs SetStitchDensityTo calls on it, for each rescaled density, its one member
	/// taking a density and a flag (updateSecondarys), which the interface does not hold.
	/// </summary>
	internal static class ZJF
	{
		public static StitchDensityBusiness J(PatternBusiness business)
		{
			return (StitchDensityBusiness)business.StitchDensityBusiness;
		}
	}
}
