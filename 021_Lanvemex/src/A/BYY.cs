namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BYY.J(parts) is string.Concat(parts): VectorItem joins the path text of
	/// its background rectangle from fixed pieces and the formatted unit sizes.
	/// </summary>
	internal static class BYY
	{
		public static string J(string[] parts)
		{
			return string.Concat(parts);
		}
	}
}
