namespace Lanvemex.Components.Business
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	/// <summary>
	/// Rule that denies a set of values
	/// </summary>
	internal sealed class DenyValuesRule : IDenyValuesRule
	{
		/// <summary>
		/// Denied values
		/// </summary>
		private IEnumerable<string> deniedValues;

		/// <summary>
		/// Gets / sets the denied values
		/// </summary>
		public IEnumerable<string> DeniedValues
		{
			get
			{
				return this.deniedValues;
			}

			set
			{
				this.deniedValues = value;
			}
		}
		/// <summary>
		/// Determines whether this instance is numeric.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is numeric; otherwise, <c>false</c>.
		/// </value>
		public bool IsNumeric
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Validates the specified text.
		/// </summary>
		/// <param name="text">The text to Validate.</param>
		/// <returns>Validation result</returns>
		public ErrorState Validate(string text)
		{
			// Comparison is ordinal and case-sensitive with no trimming, so " abc" or "ABC" do not
			// match "abc". DeniedValues must be set before this runs.
			if (this.DeniedValues.Any(a => a.Equals(text)))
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
			// Typing is never blocked; denied values are caught only by Validate.
			return true;
		}
	}
}
