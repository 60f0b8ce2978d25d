using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NNF.J(entry, value) sets data.SecondReferenceDescription: the
	/// template 73, the readable copy of the pooled template 77, gives the second pooled double to
	/// SecondReferenceDescription.
	/// </summary>
	internal static class NNF
	{
		public static void J(IConcreteDimensioningData data, double value)
		{
			data.SecondReferenceDescription = value;
		}
	}
}
