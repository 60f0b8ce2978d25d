namespace Lanvemex.Components.Business
{
	using System;
	using System.Globalization;
	using System.Linq;

	/// <summary>
	/// Specifies whether the value must fall into a range of values
	/// </summary>
	public struct Range
	{
		public decimal Maximum { get; set; }
		public decimal Minimum { get; set; }

		public Range(decimal min, decimal max) : this()
		{
			Minimum = min;
			Maximum = max;
		}
	}


	/// <summary>
	/// ValidationHelper.
	/// </summary>
	public static class ValidationHelper
	{
		/// <summary>
		/// Determines whether the text is a numeric value or not
		/// </summary>
		/// <param name="text">source text</param>
		/// <returns>
		///   result denoting whether the string is a numeric value
		/// </returns>
		public static bool IsNumericValue(string text)
		{
			// Null and empty text are not numeric, so every rule that delegates here refuses an
			// empty keystroke state.
			if (string.IsNullOrEmpty(text))
			{
				return false;
			}
			// Two or more dots are refused before parsing, so "1.2.3" fails here even where the
			// current culture would group digits with dots.
			if (text.Count(letter => letter == '.') > 1)
			{
				return false;
			}
			decimal result;
			// Parsing uses the current culture, so whether "1,5" or "1.5" passes depends on the
			// machine's locale.
			return decimal.TryParse(text.Replace(".", "."), out result);
		}

		public static string ReplaceDotComma(string text)
		{
			// Both dot and comma become the current culture's decimal separator, so "1.5" and
			// "1,5" read alike; grouping separators are lost this way.
			text = text.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
			return text.Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
		}

		/// <summary>
		/// Determines whether the given string is an allowed special input.
		/// </summary>
		/// <param name="text">string which should be checked</param>
		/// <returns>result denoting whether the string is an allowed special input</returns>
		public static bool IsNumericException(string text)
		{
			// Null and empty text count as an allowed special input and return true.
			if (!string.IsNullOrEmpty(text))
			{
				if (!text.Equals("."))
				{
					// Any other text is allowed only if it equals ".@" exactly.
					return text.Equals(".@");
				}

			}

			return true;
		}


	}
}
