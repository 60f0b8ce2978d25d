using System.Globalization;

namespace Lanvemex.Components.Data.PatternData
{
	/// <summary>
	/// Parses the text of an XML attribute into a bool (used by the readers of the control data, as
	/// SByteParser); on failure the value stays as it was.
	/// </summary>
	internal static class SBoolean
	{
		public static bool TryParse(string text, ref bool value)
		{
			bool parsed;
			if (!bool.TryParse(text, out parsed))
			{
				return false;
			}
			value = parsed;
			return true;
		}
	}

	/// <summary>
	/// Parses the text of an XML attribute into a byte; on failure the value stays as it was.
	/// </summary>
	internal static class SUInt8
	{
		public static bool TryParse(string text, ref byte value)
		{
			byte parsed;
			if (!byte.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out parsed))
			{
				return false;
			}
			value = parsed;
			return true;
		}
	}

	/// <summary>
	/// Parses the text of an XML attribute into an unsigned 16-bit value; on failure the value stays as it was.
	/// </summary>
	internal static class SUInt16
	{
		public static bool TryParse(string text, ref ushort value)
		{
			ushort parsed;
			if (!ushort.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out parsed))
			{
				return false;
			}
			value = parsed;
			return true;
		}
	}
}
