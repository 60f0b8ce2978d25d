using Lanvemex.Components.Data.PatternData.Grading;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CAE.J(grading) is the grading data's GradingProperties, whose density (HAE) ShapeToForm scales the line offsets against.
	/// </summary>
	internal static class CAE
	{
		public static IGradingPropertiesData J(IGradingData grading)
		{
			return grading.GradingProperties;
		}
	}
}
