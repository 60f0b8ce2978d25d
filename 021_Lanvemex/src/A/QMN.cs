using System.Collections;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QMN.J(combined, next) is combined.And(next): SearchAndReplace folds the hit
	/// rows of every needle search constraint into one row, a needle being a hit only where all
	/// constraints hit.
	/// </summary>
	internal static class QMN
	{
		public static BitArray J(BitArray combined, BitArray next)
		{
			return combined.And(next);
		}
	}
}
