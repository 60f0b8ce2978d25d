using Lanvemex.Components.Data.IO.KnittingElements;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ENT.J() is IoConstants.DatabaseDirectory, the folder of the
	/// knitting element store's databases: CopyDeployment creates it, gives it its access rules and
	/// creates the local element database in it.
	/// </summary>
	internal static class ENT
	{
		public static string J()
		{
			return IoConstants.DatabaseDirectory;
		}
	}
}
