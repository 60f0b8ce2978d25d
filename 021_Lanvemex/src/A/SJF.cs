using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SJF.J(properties, value) sets properties.StitchDensityTo.
	/// GradingPropertiesBusiness.cs SetStitchDensityTo stores the new density with it; VDT reads the same property back.
	/// </summary>
	internal static class SJF
	{
		public static void J(IGradingPropertiesDataViewModel properties, double value)
		{
			properties.StitchDensityTo = value;
		}
	}
}
