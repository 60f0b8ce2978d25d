using Lanvemex.Components.Data.PatternData.Start;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BZQ.WH(source, target) is source.CopyTo(target): the fabric piece
	/// item's UC (A/TableItemRefFabricPiece.cs) copies its start data into the target's own instance, as BPG.J does its
	/// protection rows.
	/// </summary>
	internal static class BZQ
	{
		public static void WH(IStartDataRef source, IStartDataRef target)
		{
			source.CopyTo(target);
		}
	}
}
