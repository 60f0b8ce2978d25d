using System.Windows;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BYE.J(positionInfo) is positionInfo.AbsolutePositionInCm:
	/// FabricPieceBusiness.ImageCopy.cs adds the shape's offset to "the point position" of a grading point in a shape size,
	/// the position info's one Point of its place.
	/// </summary>
	internal static class BYE
	{
		public static Point J(ITableItemRefPositionInfoBaseViewModel positionInfo)
		{
			return positionInfo.AbsolutePositionInCm;
		}
	}
}
