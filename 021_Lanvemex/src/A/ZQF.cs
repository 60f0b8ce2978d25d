using Lanvemex.Components.Data;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZQF.J(singleShape) is singleShape.FabricPieceKey: SingleShapeBusiness.cs compares
	/// the source and the target shape's keys ("When the source and target shapes differ, the copy is
	/// left at its anchor position"), the key of the piece each single shape belongs to.
	/// </summary>
	internal static class ZQF
	{
		public static Key16 J(ISingleShapeViewModel singleShape)
		{
			return singleShape.FabricPieceKey;
		}
	}
}
