using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LJF.J(properties) is properties.IsInputInCm. GradingPropertiesBusiness.cs
	/// SetStitchDensityTo takes the new density as it is when it holds and converts it (times 254)
	/// otherwise, the inch input.
	/// </summary>
	internal static class LJF
	{
		public static bool J(IGradingPropertiesDataViewModel properties)
		{
			return properties.IsInputInCm;
		}
	}
}
