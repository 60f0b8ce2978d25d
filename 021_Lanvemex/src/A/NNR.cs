using Lanvemex.Components.Infrastructure;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NNR.J(weakEvent, sender, args) is weakEvent.FireEvent(sender,
	/// args). The obfuscated classes raise their weak events with it (TableRefCollectionBase.
	/// RaiseTableCollectionChanged, the table items' change events), as the readable classes of the
	/// tree call FireEvent.
	/// </summary>
	internal static class NNR
	{
		public static void J(WeakEvent weakEvent, params object[] parameters)
		{
			weakEvent.FireEvent(parameters);
		}
	}
}
