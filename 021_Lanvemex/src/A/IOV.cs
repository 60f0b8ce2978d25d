using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IOV&lt;T&gt;.J(text, out value) is EnumParser&lt;T&gt;.TryParse(text, out value).
	/// The readable copy of the Vision control data, Vision/ControlDataComb.cs, parses its enum
	/// attribute with EnumParser where ControlDataKwLayer calls IOV.J.
	/// </summary>
	internal static class IOV<T> where T : struct
	{
		public static bool J(string text, out T value)
		{
			return EnumParser<T>.TryParse(text, out value);
		}
	}
}
