namespace Lanvemex.Components.Business
{
	using System;
	using System.Linq;

	/// <summary>
	/// Check if the string contains a disallowed
	/// </summary>
	internal sealed class BannedStringRule : IBannedStringRule
	{
		/// <summary>
		/// denied chars
		/// </summary>
		private string bannedChars;

		/// <summary>
		/// Initializes a new instance of the <see cref="BannedStringRule"/> class.
		/// </summary>
		public BannedStringRule()
		{
		}


		/// <summary>
		/// Gets or sets denied characters
		/// </summary>
		/// <value>allowed the allowed string.</value>
		public string BannedChars
		{
			get
			{
				return this.bannedChars;
			}

			set
			{
				this.bannedChars = value;
			}
		}

		/// <summary>
		/// Gets a value indicating whether [accept special characters].
		/// </summary>
		/// <value>
		///   <c>true</c> if [accept special characters]; otherwise, <c>false</c>.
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
			// A null text throws here; an empty text passes because no character is checked.
			if (text.Any(IsDenied))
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
			// Same test as Validate, answered as a bool: true means no banned character occurs.
			return !text.Any(IsInvalid);
		}

		/// <summary>
		/// Determines whether the specified character is denied.
		/// </summary>
		/// <param name="character">The character.</param>
		/// <returns>Indicator that the character is denied or not</returns>
		private bool IsDenied(char character)
		{
			// BannedChars must be set before validation, otherwise this throws for the first
			// character of a non-empty text.
			return this.BannedChars.ToCharArray().Contains(character);
		}

		/// <summary>
		/// If the text contains an invalid character.
		/// </summary>
		/// <param name="character">Character which should be checked.</param>
		/// <returns>Indicator that the character is invalid</returns>
		private bool IsInvalid(char character)
		{
			return this.BannedChars.ToCharArray().Contains(character);
		}
	}
}
