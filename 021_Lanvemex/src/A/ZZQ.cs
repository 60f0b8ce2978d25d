using System;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZZQ.J(schema, id) is schema.GetVersion(id). The readable copy of
	/// the Vision control data, Vision/ControlDataComb.cs, asks the schema for its version where
	/// ControlDataKwLayer calls ZZQ.J.
	/// </summary>
	internal static class ZZQ
	{
		public static int J(IStorageSchema schema, Enum id)
		{
			return schema.GetVersion(id);
		}
	}
}
