namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NNE.J(ref value, other) is value.Equals(other), double's instance
	/// Equals (its receiver comes by reference as the obfuscator passes a struct's): SingleShapeBusiness.ShapeUpdate.cs skips a
	/// dimensioning value that matches one of three special values, and SingleShapeBusiness.KnittingRangePass.cs stops
	/// where the next boundary equals one; Equals, unlike ==, also matches NaN.
	/// </summary>
	internal static class NNE
	{
		public static bool J(ref double value, double other)
		{
			return value.Equals(other);
		}
	}
}
