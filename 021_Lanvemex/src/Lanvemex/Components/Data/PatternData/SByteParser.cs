using System.Globalization;

namespace Lanvemex.Components.Data.PatternData
{
	/// <summary>
	/// Parses the text of an XML attribute into a signed byte (used by the readers of the control data);
	/// on failure the value stays as it was.
	/// </summary>
	internal static class SByteParser
	{
		public static bool TryParse(string text, ref sbyte value)
		{
			sbyte parsed;
			if (!sbyte.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out parsed))
			{
				return false;
			}
			value = parsed;
			return true;
		}
	}
}
