using System;
using Lanvemex.Components.Data.PatternData.PatternElement;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UBZ.J(metaData) is metaData.Id, the Guid that PatternElementLineInfo
	/// keeps of its element's metadata (UBJ.J) to compare entries by.
	/// </summary>
	internal static class UBZ
	{
		public static Guid J(IPatternElementMetaData metaData)
		{
			return metaData.Id;
		}
	}
}
