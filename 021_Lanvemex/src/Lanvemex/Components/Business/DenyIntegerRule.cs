namespace Lanvemex.Components.Business
{
	using System;

	/// <summary>
	/// Class DenyIntegerRule.
	/// </summary>
	internal sealed class DenyIntegerRule
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DenyIntegerRule"/> class.
		/// </summary>
		public DenyIntegerRule()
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
			// Empty text fails, so this rule also requires a value.
			if (string.IsNullOrEmpty(text))
			{
				return ErrorState.ValueInvalid;
			}

			// Convert.ToDecimal throws on text that is not a number instead of failing. Only
			// values with a non-zero fractional part pass, such as "1.5" or "0.25".
			if (Convert.ToDecimal(text.Trim()) % 1 == 0)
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
			// Typing is accepted only for numeric text.
			return ValidationHelper.IsNumericValue(text);
		}
	}
}
