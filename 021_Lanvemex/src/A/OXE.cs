using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OXE.J(dependency) is dependency.IsMirroredOnVerticalOriginAxis:
	/// FabricPieceBusiness.ImageCopy.cs links a mirror dependency through the piece's centre point where it holds and through
	/// the axis point (MXE) otherwise.
	/// </summary>
	internal static class OXE
	{
		public static bool J(IGradingPointDependencyViewModel dependency)
		{
			return dependency.IsMirroredOnVerticalOriginAxis;
		}
	}
}
