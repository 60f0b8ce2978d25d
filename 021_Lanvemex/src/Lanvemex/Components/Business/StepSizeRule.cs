namespace Lanvemex.Components.Business
{
	using System;

	/// <summary>
	/// Rule to Check for valid Step Size
	/// </summary>
	internal sealed class StepSizeRule : IStepSizeRule
	{
		/// <summary>
		/// The Steps Size for validating
		/// </summary>
		private decimal stepSize;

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
		/// Gets or sets the Step size
		/// </summary>
		/// <value>
		/// The step size.
		/// </value>
		public decimal StepSize
		{
			get
			{
				return this.stepSize;
			}

			set
			{
				this.stepSize = value;
			}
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

			// Text that is not a number throws FormatException here instead of returning a state.
			decimal value = Convert.ToDecimal(text);

			if (this.IsOffStep(value, this.StepSize))
			{
				return ErrorState.ValueBetweenSteppingRange;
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
			return ValidationHelper.IsNumericValue(text);
		}

		/// <summary>
		/// Determines whether the value is not a multiple of the step size.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <param name="stepSize">Size of the step.</param>
		/// <returns>Validation result</returns>
		private bool IsOffStep(decimal value, decimal stepSize)
		{
			// With StepSize 0.5, 2.5 passes and 2.3 fails. StepSize defaults to 0, and a remainder
			// by 0 throws DivideByZeroException, so StepSize must be set first.
			return decimal.Remainder(value, stepSize) != 0;
		}
	}
}
