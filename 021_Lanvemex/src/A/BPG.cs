using ProtectionRowsRef = Lanvemex.Vision.Data.ProtectionRowsRef;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BPG.J(source, target) is source.CopyTo(target): the fabric piece
	/// item's UC (A/TableItemRefFabricPiece.cs) copies its protection rows into the target's own instance ("the two reference
	/// objects are copied into the target's own instances instead of being shared").
	/// </summary>
	internal static class BPG
	{
		public static void J(ProtectionRowsRef source, ProtectionRowsRef target)
		{
			source.CopyTo(target);
		}
	}
}
