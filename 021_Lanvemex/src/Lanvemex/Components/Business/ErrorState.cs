/*
 * Kinds of error for an entered value; NoError is zero and the rest count up from one.
 */
namespace Lanvemex.Components.Business
{
	public enum ErrorState
	{

		#region values

		NoError = 0,

		ValueExceedsMaximum,

		ValueExceedsMinimum,

		EmptyInput,

		ExceedsNumberOfDecimalDigits,

		ValueInvalid,

		ValueBetweenSteppingRange,

		#endregion

	}
}
