using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YCY.J(ref number, provider) is number.ToString(provider) (the
	/// obfuscator hands the double on by ref). XmlAttributeExtensions.SetAttribute formats a double
	/// with an explicit format provider, "so the written text does not depend on the current culture".
	/// </summary>
	internal static class YCY
	{
		public static string J(ref double number, IFormatProvider provider)
		{
			return number.ToString(provider);
		}
	}
}
