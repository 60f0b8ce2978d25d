namespace Lanvemex.Components.Native
{
	public class McJacBracketDeCompressing
	{
		/// <summary>
		/// Expands a row written by McJacBracketCompressing: "count(unit)" stands for the unit
		/// count times; every other byte, digits not followed by a bracket included, stands for
		/// itself. An opening bracket without its closing one is a FormatException.
		/// </summary>
		public unsafe static string Decompress(string text)
		{
			int len = text.Length;
			sbyte* quelle = (sbyte*)Module1.malloc((uint)len + 1);
			sbyte* ziel = (sbyte*)Module1.malloc((uint)len + 1);
			try
			{
				for (int i = 0; i < len; i++)
				{
					quelle[i] = (sbyte)text[i];
				}
				quelle[len] = 0;
				System.Text.StringBuilder result = new System.Text.StringBuilder();
				int place = 0;
				while (place < len)
				{
					int open = place;
					while (open < len && quelle[open] >= '0' && quelle[open] <= '9')
					{
						open++;
					}
					if (open == place || open == len || quelle[open] != '(')
					{
						result.Append((char)(byte)quelle[place++]);
						continue;
					}
					int close = text.IndexOf(')', open);
					if (close < 0)
					{
						throw new System.FormatException("Missing ')' after position " + open + ".");
					}
					int count = int.Parse(text.Substring(place, open - place));
					strncpy_cut(ziel, quelle + open + 1, (uint)(close - open - 1));
					string unit = new string(ziel, 0, close - open - 1, System.Text.Encoding.GetEncoding(28591));
					for (int r = 0; r < count; r++)
					{
						result.Append(unit);
					}
					place = close + 1;
				}
				return result.ToString();
			}
			finally
			{
				Module1.free(quelle);
				Module1.free(ziel);
			}
		}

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
