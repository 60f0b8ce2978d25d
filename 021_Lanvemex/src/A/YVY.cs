namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YVY.J(a, b) is a == b on two strings. The control data Load
	/// methods compare an attribute's name with their own names with it, as the readable copy
	/// Vision/ControlDataComb.cs switches on attribute.Name.LocalName.
	/// </summary>
	internal static class YVY
	{
		public static bool J(string a, string b)
		{
			return a == b;
		}
	}
}
