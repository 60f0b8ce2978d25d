namespace Lanvemex.Components.Native
{
	public class McJacBracketDeCompressing
	{
		/// <summary>
		/// Always writes a terminator at ziel[n], so ziel needs room for n plus 1 bytes.
		/// </summary>
		private unsafe static void strncpy_cut(sbyte* ziel, sbyte* quelle, uint n)
		{
			Module1.strncpy(ziel, quelle, n);
			ziel[n] = 0;
		}
	}
}
