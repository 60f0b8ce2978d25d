using Lanvemex.Components.Data.PatternData.Grading;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HAE.J(properties) is the grading properties' StitchDensityTo, their one stitch density, "the density of the pattern itself" that ShapeToForm scales each line's offsets against.
	/// </summary>
	internal static class HAE
	{
		public static double J(IGradingPropertiesData properties)
		{
			return properties.StitchDensityTo;
		}
	}
}
