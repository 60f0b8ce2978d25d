namespace Lanvemex.Components.Business
{
	using System;

	/// <summary>
	/// Specifies whether the value entered must not be numeric
	/// </summary>
	internal sealed class DenyNumericRule
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DenyNumericRule"/> class.
		/// </summary>
		public DenyNumericRule()
		{
		}

		/// <summary>
		/// Gets a value indicating whether this instance is numeric.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is numeric; otherwise, <c>false</c>.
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

			decimal result;
			// Any text the current culture parses as a decimal fails, including integers and " 12
			// " after trimming.
			if (decimal.TryParse(text.Trim(), out result))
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
			// Typing is not restricted; Validate decides whether the final text passes.
			return true;
		}
	}
}
