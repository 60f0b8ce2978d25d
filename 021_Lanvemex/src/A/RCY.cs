using System.Globalization;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RCY.J() is CultureInfo.InvariantCulture. XmlAttributeExtensions
	/// formats the doubles it writes with it, "so the written text does not depend on the current
	/// culture", and the number parsers of the value ranges and the dampening import take it as
	/// their format provider.
	/// </summary>
	internal static class RCY
	{
		public static CultureInfo J()
		{
			return CultureInfo.InvariantCulture;
		}
	}
}
