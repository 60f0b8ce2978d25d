using System.Data.SqlServerCe;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NNT.J(engine) is engine.CreateDatabase(): "The engine creates the
	/// database file" in CopyDeployment.
	/// </summary>
	internal static class NNT
	{
		public static void J(SqlCeEngine engine)
		{
			engine.CreateDatabase();
		}
	}
}
