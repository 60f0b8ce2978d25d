using System;

namespace Lanvemex.Components.Data.PatternData
{
	/// <summary>
	/// Parses the text of an XML attribute into an enum member (used by the readers of the control data).
	/// </summary>
	internal static class EnumParser<T> where T : struct
	{
		public static bool TryParse(string text, out T value)
		{
			return Enum.TryParse<T>(text, out value);
		}
	}
}
