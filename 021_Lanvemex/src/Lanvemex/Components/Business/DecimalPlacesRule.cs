namespace Lanvemex.Components.Business
{
	using System;

	/// <summary>
	/// Check decimal place limit
	/// </summary>
	internal sealed class DecimalPlacesRule : IDecimalPlacesRule
	{
		/// <summary>
		/// number of digits to check
		/// </summary>
		private int decimalPlaces;

		/// <summary>
		/// Initializes a new instance of the <see cref="DecimalPlacesRule" /> class.
		/// </summary>
		public DecimalPlacesRule()
		{
		}

		/// <summary>
		/// Gets or sets the number of digits to check.
		/// </summary>
		/// <value>
		/// The decimal places.
		/// </value>
		public int DecimalPlaces
		{
			get
			{
				return this.decimalPlaces;
			}

			set
			{
				this.decimalPlaces = value;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance is numeric.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is numeric; otherwise, <c>false</c>.
		/// </value>
		public bool IsNumeric
		{
			get { return true; }
		}

		/// <summary>
		/// Validates the specified text.
		/// </summary>
		/// <param name="text">The text to Validate.</param>
		/// <returns>Validation result</returns>
		public ErrorState Validate(string text)
		{
			// A null text throws here; empty text passes.
			text = text.Trim();
			if (string.IsNullOrEmpty(text))
			{
				return ErrorState.NoError;
			}

			decimal value;
			if (decimal.TryParse(text, out value))
			{
				// A DecimalPlaces of 0 allows whole numbers only. With 2, "1.25" passes and
				// "1.255" fails. Trailing zeros do not count, so "1.50" counts as one place.
				if (this.CountDecimalPlaces(value) <= this.DecimalPlaces)
				{
					return ErrorState.NoError;
				}
				else
				{
					return ErrorState.ExceedsNumberOfDecimalDigits;
				}
			}
			else
			{
				return ErrorState.ValueInvalid;
			}
		}

		/// <summary>
		/// Validates the input.
		/// </summary>
		/// <param name="text">The text to Validate.</param>
		/// <returns>Validation result</returns>
		public bool ValidateInput(string text)
		{
			return ValidationHelper.IsNumericValue(text);
		}

		/// <summary>
		/// Checks the decimal places.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <param name="digits">The digits.</param>
		/// <returns>Result with number of digits</returns>
		private int CountDecimalPlaces(decimal value, int digits = 0)
		{
			// The value goes through double, so binary rounding can leave a fraction that never
			// truncates cleanly, and the recursion keeps going until the scaled value rounds to a
			// whole number. For example, 1.25 scaled by 10 gives 12.5, and scaled by 100 gives
			// 125, so the result is 2.
			decimal fraction = Convert.ToDecimal(decimal.ToDouble(value) * Math.Pow(10F, digits));
			if (decimal.Compare(Decimal.Truncate(fraction), fraction) == 0)
			{
				return digits;
			}

			return this.CountDecimalPlaces(value, digits + 1);
		}
	}
}
