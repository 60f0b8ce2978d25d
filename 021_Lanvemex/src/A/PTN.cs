namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PTN.J(format, a, b) is string.Format(format, a, b): RasterizeShapeElement.Steppings builds a trace message from a format of the string pool (HUJ) and two values.
	/// </summary>
	internal static class PTN
	{
		public static string J(string format, object a, object b)
		{
			return string.Format(format, a, b);
		}
	}
}
