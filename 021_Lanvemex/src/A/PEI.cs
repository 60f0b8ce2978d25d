using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PEI.J(geometry) is geometry.Clone(): VectorItem clones the parsed symbol
	/// geometry before NER sets its offset transform.
	/// </summary>
	internal static class PEI
	{
		public static Geometry J(Geometry geometry)
		{
			return geometry.Clone();
		}
	}
}
