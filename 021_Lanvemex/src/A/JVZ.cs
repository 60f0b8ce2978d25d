namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JVZ.J(a, b) is object.ReferenceEquals(a, b): the shape lines business
	/// (A/ShapeLines.LineRecords.cs) calls it as JVZ.J(lines, null) and throws the ArgumentNullException of IWY when
	/// it holds.
	/// </summary>
	internal static class JVZ
	{
		public static bool J(object first, object second)
		{
			return ReferenceEquals(first, second);
		}
	}
}
