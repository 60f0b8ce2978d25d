using Lanvemex.Components.Data.PatternData.Machine;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YCO.J(record, column) is record.GetInt(column), a whole-number column
	/// of a machine database row: the cam functions (A/McAttribCamFunction.cs) read the right direction's
	/// mask with it, beside NHO for the left one, and cast it to int and then to SysFunction.
	/// </summary>
	internal static class YCO
	{
		public static int J(DatabaseRecord record, string column)
		{
			return record.GetInt(column);
		}
	}
}
