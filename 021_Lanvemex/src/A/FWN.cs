using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FWN.J(source, target, withKey) is source.CopyTo(target, withKey): the
	/// shape lines business (A/ShapeLines.LineRecords.cs) copies a group's line into the new line it has just keyed
	/// and placed, with a flag, as a table item copies itself.
	/// </summary>
	internal static class FWN
	{
		public static void J(ITableItemRefBase source, ITableItemRefBase target, bool withKey)
		{
			source.CopyTo(target, withKey);
		}
	}
}
