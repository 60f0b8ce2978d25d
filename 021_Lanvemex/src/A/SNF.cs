using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SNF.J(entry, value) sets data.FirstReferenceDescription: the
	/// template 73, the readable copy of the pooled template 77, gives the first pooled double to
	/// FirstReferenceDescription.
	/// </summary>
	internal static class SNF
	{
		public static void J(IConcreteDimensioningData data, double value)
		{
			data.FirstReferenceDescription = value;
		}
	}
}
