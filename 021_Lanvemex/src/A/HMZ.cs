using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HMZ.J() is new CustomMetaData(): the template 77 makes the entry
	/// it stores where none is read.
	/// </summary>
	internal static class HMZ
	{
		public static CustomMetaData J()
		{
			return new CustomMetaData();
		}
	}
}
