namespace Lanvemex.Components.Business
{
	using System;

	/// <summary>
	/// Specifies if the entered value must not be empty
	/// </summary>
	internal sealed class DenyEmptyValueRule : IDenyEmptyValueRule
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DenyEmptyValueRule"/> class.
		/// </summary>
		public DenyEmptyValueRule()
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
			// Null and empty text fail here before Trim could throw on null.
			if (string.IsNullOrEmpty(text))
			{
				return ErrorState.EmptyInput;
			}

			// Text made only of whitespace, such as "   ", also fails.
			if (text.Trim().Length <= 0)
			{
				return ErrorState.EmptyInput;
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
			// Typing is never blocked; emptiness is judged only by Validate.
			return true;
		}
	}
}
