using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZYN.J(data) is data.GetWriteable(): SearchAndReplace takes the transparency
	/// needle data of the replacement element's first row in its writable form, as LET.J and SET.J do
	/// for the needle actions.
	/// </summary>
	internal static class ZYN
	{
		public static INeedleDataTransparencyRw J(INeedleDataTransparency data)
		{
			return data.GetWriteable();
		}
	}
}
