using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CWS.J(concrete, offset) sets concrete.Offset: SingleShapeBusiness.cs writes back
	/// the negated offset that QNE read, as HWS does for a control dimensioning.
	/// </summary>
	internal static class CWS
	{
		public static void J(IConcreteDimensioningViewModel concrete, double offset)
		{
			concrete.Offset = offset;
		}
	}
}
