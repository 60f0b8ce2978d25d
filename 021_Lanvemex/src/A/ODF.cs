using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ODF.J(properties) is properties.GradingDataViewModel. GradingPropertiesBusiness.cs
	/// takes the shape data through it and UDF (ShapeDataViewModel), the grading properties' one
	/// way up to the shape data.
	/// </summary>
	internal static class ODF
	{
		public static IGradingDataViewModel J(IGradingPropertiesDataViewModel properties)
		{
			return properties.GradingDataViewModel;
		}
	}
}
