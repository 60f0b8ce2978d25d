using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GXE.J(dependency) is
	/// dependency.KindMirrorGradingPointMirroredViewModel: FabricPieceBusiness.ImageCopy.cs takes it as the reference of a
	/// mirror dependency (kind 0), linked alone through the piece's centre point where the dependency
	/// mirrors on the vertical origin axis (OXE) and with MXE's axis point otherwise.
	/// </summary>
	internal static class GXE
	{
		public static ITableItemGradingPointViewModel J(IGradingPointDependencyViewModel dependency)
		{
			return dependency.KindMirrorGradingPointMirroredViewModel;
		}
	}
}
