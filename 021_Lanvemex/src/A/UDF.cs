using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UDF.J(gradingData) is gradingData.ShapeDataViewModel. GradingPropertiesBusiness.cs
	/// gives its result to IShapeDataViewModel locals and to XBJ; the grading data's one member of
	/// that type.
	/// </summary>
	internal static class UDF
	{
		public static IShapeDataViewModel J(IGradingDataViewModel gradingData)
		{
			return gradingData.ShapeDataViewModel;
		}
	}
}
