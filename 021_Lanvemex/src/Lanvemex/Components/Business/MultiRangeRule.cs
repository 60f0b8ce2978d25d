namespace Lanvemex.Components.Business
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	/// <summary>
	/// Validation rule to check if a value in any range.
	/// </summary>
	internal sealed class MultiRangeRule : IMultiRangeRule
	{
		private readonly IList<Range> ranges;

		/// <summary>
		/// Initializes a new instance of the <see cref="MultiRangeRule"/> class.
		/// </summary>
		public MultiRangeRule()
		{
			this.ranges = new List<Range>();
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
		/// Gets the ranges.
		/// </summary>
		/// <value>The ranges.</value>
		public IList<Range> Ranges
		{
			get
			{
				return this.ranges;
			}
		}

		/// <summary>
		/// Validates the specified text.
		/// </summary>
		/// <param name="text">The text to Validate.</param>
		/// <returns>Validation result</returns>
		public ErrorState Validate(string text)
		{
			// A null text throws here. Empty or whitespace text passes, so an empty field needs
			// DenyEmptyValueRule as well.
			text = text.Trim();
			if (string.IsNullOrEmpty(text))
			{
				return ErrorState.NoError;
			}

			decimal value;
			if (decimal.TryParse(text, out value))
			{
				// Bounds are inclusive. With ranges 1–5 and 10–20, the value 7 fails and 10
				// passes. With no ranges at all, every number fails.
				if (this.Ranges.Any(range => CompareToRange(value, range.Minimum, range.Maximum) == 0))
				{
					return ErrorState.NoError;
				}
			}

			// Text that is not a number also lands here and fails.
			return ErrorState.ValueExceedsMaximum;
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
		/// Determines whether if a value in range.
		/// </summary>
		/// <param name="value">Text to check.</param>
		/// <param name="min">The minimum.</param>
		/// <param name="max">The maximum.</param>
		/// <returns>Validation result</returns>
		private static int CompareToRange(decimal value, decimal min, decimal max)
		{
			// If min is greater than max, no value can reach 0, so that range never matches.
			if (decimal.Compare(value, min) < 0)
			{
				return -1;
			}
			else if (decimal.Compare(value, max) > 0)
			{
				return 1;
			}
			else
			{
				return 0;
			}
		}
	}
}
