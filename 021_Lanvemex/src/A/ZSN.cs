using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZSN.J(owner) is owner.SelectionSize: SearchAndReplace reads the height of the
	/// selection from it.
	/// </summary>
	internal static class ZSN
	{
		public static Size J(PPV owner)
		{
			return owner.SelectionSize;
		}
	}
}
