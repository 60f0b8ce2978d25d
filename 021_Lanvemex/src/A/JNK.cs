using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JNK.J(item, color) is item.ItemColor = color: the racking correction
	/// item's LoadLegacy (TableItemRefRackingCorrection) sets the colour of an old row, as the parameter item TableItemRefStitchLengthSecond's legacy load
	/// sets ItemColor = DataColor.Parse(...).
	/// </summary>
	internal static class JNK
	{
		public static void J(SVD item, DataColor color)
		{
			item.ItemColor = color;
		}
	}
}
