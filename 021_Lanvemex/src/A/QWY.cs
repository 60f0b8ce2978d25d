namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QWY.J(format, values) is string.Format(format, values), the
	/// string WindowExtension.GetPositionSizeAndWindowsState returns from a format and its five values.
	/// </summary>
	internal static class QWY
	{
		public static string J(string format, object[] values)
		{
			return string.Format(format, values);
		}
	}
}
