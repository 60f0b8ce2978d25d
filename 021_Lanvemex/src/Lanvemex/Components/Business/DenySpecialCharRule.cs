namespace Lanvemex.Components.Business
{
	using System.Text.RegularExpressions;

	/// <summary>
	/// Check if a string contains an invalid character
	/// </summary>
	internal sealed class DenySpecialCharRule
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DenySpecialCharRule"/> class.
		/// </summary>
		public DenySpecialCharRule()
		{
		}

		/// <summary>
		/// Gets a value indicating whether [is numeric].
		/// </summary>
		/// <value>
		///   <c>true</c> if [is numeric]; otherwise, <c>false</c>.
		/// </value>
		public bool IsNumeric
		{
			get { return false; }
		}

		/// <summary>
		/// Validates the specified text.
		/// </summary>
		/// <param name="text">The text to Validate.</param>
		/// <returns>Validation result</returns>
		public ErrorState Validate(string text)
		{
			// Only the six German umlauts are refused; other accented letters pass. A null text
			// throws.
			if (new Regex("[öüäÖÜÄ]").IsMatch(text))
			{
				return ErrorState.ValueInvalid;
			}

			return ErrorState.NoError;
		}

		/// <summary>
		/// Validates the input.
		/// </summary>
		/// <param name="text">The text to Validate.</param>
		/// <returns>Validation result</returns>
		public bool ValidateInput(string text)
		{
			// Like Validate, this returns false when an umlaut is present.
			return !new Regex("[öüäÖÜÄ]").IsMatch(text);
		}
	}
}
