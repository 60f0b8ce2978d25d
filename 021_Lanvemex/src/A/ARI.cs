using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ARI.J(manager) is manager.Current, the open transaction task a
	/// column's control data removal is recorded in.
	/// </summary>
	internal static class ARI
	{
		public static ITransactionTask J(ITransactionManager manager)
		{
			return manager.Current;
		}
	}
}
