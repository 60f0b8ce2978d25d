using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ESN.J(owner) is owner.SelectionPosition: SearchAndReplace returns it as the
	/// current search hit.
	/// </summary>
	internal static class ESN
	{
		public static Position<int> J(PPV owner)
		{
			return owner.SelectionPosition;
		}
	}
}
