using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.Machine;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZHO.J(machineDataBase, query) is machineDataBase.Execute(query), the
	/// rows a query of the machine database reads: the cam functions (A/McAttribCamFunction.cs) read
	/// their socket's records with it, a SELECT given as plain text, and check that there is any.
	/// </summary>
	internal static class ZHO
	{
		public static IEnumerable<DatabaseRecord> J(MachineDataBase machineDataBase, string query)
		{
			return machineDataBase.Execute(query);
		}
	}
}
