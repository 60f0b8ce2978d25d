using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ULE.J(dependency) is dependency.Kind: FabricPieceBusiness.ImageCopy.cs and SingleShapeBusiness.ShapeUpdate.cs
	/// compare it, cast to int, with the kinds ("Kind 0 is the reference-based dependency": Mirror = 0,
	/// whose mirrored and axis points GXE and MXE give).
	/// </summary>
	internal static class ULE
	{
		public static GradingPointDependendyKind J(IGradingPointDependencyViewModel dependency)
		{
			return dependency.Kind;
		}
	}
}
