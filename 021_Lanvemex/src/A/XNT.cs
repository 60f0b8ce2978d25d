using System.Data.SqlServerCe;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XNT.J(engine) is engine.Dispose(): CopyDeployment's engine after
	/// it created the database file.
	/// </summary>
	internal static class XNT
	{
		public static void J(SqlCeEngine engine)
		{
			engine.Dispose();
		}
	}
}
