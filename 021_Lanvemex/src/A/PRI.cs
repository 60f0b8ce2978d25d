using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PRI.J(task) is task.IsOpened: "the removal is recorded as a
	/// modification only inside an open transaction".
	/// </summary>
	internal static class PRI
	{
		public static bool J(ITransactionTask task)
		{
			return task.IsOpened;
		}
	}
}
