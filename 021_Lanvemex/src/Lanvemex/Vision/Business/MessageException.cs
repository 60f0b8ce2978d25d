namespace Lanvemex.Vision.Business
{
	using System;

	/// <summary>
	/// An error of a business operation whose message is shown to the user as it is (an invalid
	/// number in a formula, a fabric piece without stitch density, a reference item used in the
	/// other direction).
	/// </summary>
	public sealed class MessageException : Exception
	{
		public MessageException(string message)
			: base(message)
		{
		}
	}
}
