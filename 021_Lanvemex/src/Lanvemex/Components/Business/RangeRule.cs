namespace Lanvemex.Components.Business
{
	using System;

	/// <summary>
	/// Rule for Range checks
	/// </summary>
	internal sealed class RangeRule : IRangeRule
	{
		/// <summary>
		/// max value to check
		/// </summary>
		private decimal maximum;  

		/// <summary>
		/// Initializes a new instance of the <see cref="RangeRule"/> class.
		/// </summary>
		public RangeRule()
		{
		}

		/// <summary>
		/// Gets or sets the max value to check.
		/// </summary>
		/// <value>
		/// The max.
		/// </value>
		public decimal Maximum
		{
			get
			{
				return this.maximum;
			}

			set
			{
				this.maximum = value;
			}
		}

		/// <summary>
		/// Gets or sets the min value to check.
		/// </summary>
		/// <value>
		/// The min.
		/// </value>
		public decimal Minimum { get; set; }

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
			// A null text throws here. Empty text passes, so requiring a value is left to
			// DenyEmptyValueRule.
			text = text.Trim();
			if (string.IsNullOrEmpty(text))
			{
				return ErrorState.NoError;
			}

			decimal value;
			if (decimal.TryParse(text, out value))
			{
				// Both bounds are inclusive. With Minimum 1 and Maximum 10, 1 and 10 pass and
				// 10.01 fails. Both bounds default to 0, so an unset rule accepts only 0.
				int result = this.CompareToRange(value, this.Minimum, this.Maximum);
				if (result < 0)
				{
					return ErrorState.ValueExceedsMinimum;
				}

				if (result > 0)
				{
					return ErrorState.ValueExceedsMaximum;
				}
				else
				{
					return ErrorState.NoError;
				}
			}

			// Text that does not parse as a decimal fails.
			return ErrorState.ValueInvalid;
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
		/// Determines whether [if the value is in range] between [the specified limits].
		/// </summary>
		/// <param name="value">The value to check.</param>
		/// <param name="min">The lower limit.</param>
		/// <param name="max">The upper limit.</param>
		/// <returns>Validation result</returns>
		private int CompareToRange(decimal value, decimal min, decimal max)
		{
			if (decimal.Compare(value, min) < 0)
			{
				return -1;
			}

			if (decimal.Compare(value, max) > 0)
			{
				return 1;
			}

			return 0;
		}
	}
}
