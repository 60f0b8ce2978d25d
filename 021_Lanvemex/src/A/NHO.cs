using Lanvemex.Components.Data.PatternData.Machine;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NHO.J(record, column) is record.GetInt(column), a whole-number column
	/// of a machine database row: the cam functions (A/McAttribCamFunction.cs) read the system number and
	/// needle bed (cast to the byte enums) and the left direction's mask (cast to SysFunction) with it.
	/// </summary>
	internal static class NHO
	{
		public static int J(DatabaseRecord record, string column)
		{
			return record.GetInt(column);
		}
	}
}
