namespace Lanvemex.Components.Business
{
	using Lanvemex.Components.Data.PatternData.State;
	using System;
	using System.Collections.Generic;
	using System.Linq;

	/// <summary>
	/// Specifies whether the value must be in the format stitch, mask
	/// </summary>
	internal sealed class TransferMultiSystemOrderRule : ITransferMultiSystemOrderRule
	{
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
			if (!IsValidOrder(text))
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
			return true;
		}

		/// <summary>
		/// Determines whether the specified text is valid.
		/// </summary>
		/// <param name="text">The text.</param>
		/// <returns>
		///   <c>true</c> if the specified text is a valid; otherwise, <c>false</c>.
		/// </returns>
		public bool IsValidOrder(string text)
		{
			// More than 48 characters fails at once, before any digit is parsed.
			if (text.Length > 48)
			{
				return false;
			}

			List<int> numbers = new List<int>();

			int n;
			foreach (var c in text.ToCharArray())
			{
				// Every character must be a single digit; signs, spaces and separators fail the
				// order.
				if (!int.TryParse(c.ToString(), out n))
				{
					return false;
				}

				numbers.Add(n);
			}

			// Only the digits 1 through 6 are allowed.
			if (numbers.Any(a => a < 1 || a > 6))
			{
				return false;
			}

			// A digit may appear only once, so "123" passes and "121" fails. Together with the 1–6
			// limit, no more than six characters can pass.
			HashSet<int> set = new HashSet<int>();
			foreach (int i in numbers)
			{
				if (set.Contains(i))
				{
					return false;
				}

				set.Add(i);
			}

			// An empty text passes, and a null text throws at the Length check.
			return true;
		}
	}
}
