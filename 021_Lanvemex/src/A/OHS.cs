using Lanvemex.Components.Data;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OHS.J(line) is line.StitchDensityKey: the segment list of
	/// SingleShapeBusiness.KnittingRangePass.cs opens a new segment where a line's stitch density key changes (the
	/// empty key keeps the current one), and takes the density of that key.
	/// </summary>
	internal static class OHS
	{
		public static Key16 J(ITableItemShapeLineViewModel line)
		{
			return line.StitchDensityKey;
		}
	}
}
