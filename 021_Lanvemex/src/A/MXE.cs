using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MXE.J(dependency) is
	/// dependency.KindMirrorGradingPointAxisViewModel: FabricPieceBusiness.ImageCopy.cs takes it as the second reference of a
	/// mirror dependency that does not mirror on the vertical origin axis, beside GXE's mirrored point.
	/// </summary>
	internal static class MXE
	{
		public static ITableItemGradingPointViewModel J(IGradingPointDependencyViewModel dependency)
		{
			return dependency.KindMirrorGradingPointAxisViewModel;
		}
	}
}
