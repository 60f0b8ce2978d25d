using System;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UEE.J(shapeSize) is shapeSize.Id: FabricPieceBusiness.ImageCopy.cs reads the stored position of a shape from its
	/// map of positions by Guid, the shape size's one Guid.
	/// </summary>
	internal static class UEE
	{
		public static Guid J(IShapeSizeItemViewModel shapeSize)
		{
			return shapeSize.Id;
		}
	}
}
