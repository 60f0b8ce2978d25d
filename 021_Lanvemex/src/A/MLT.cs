
namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MLT.J(data) is data.GeneratorType: RasterizeShapeElement.WideningAndFillOptions accepts a widening of the
	/// catalog (ElementCatalog's regionized entry) only where its data is of the expected generator.
	/// </summary>
	internal static class MLT
	{
		public static GeneratorType J(RegionizedElementEntryData data)
		{
			return data.GeneratorType;
		}
	}
}
