using System.Data.Common;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ANT.J(command) is command.ExecuteNonQuery(): CopyDeployment runs
	/// each table-creation command it assembled ("executed once by ANT").
	/// </summary>
	internal static class ANT
	{
		public static int J(DbCommand command)
		{
			return command.ExecuteNonQuery();
		}
	}
}
