namespace Lanvemex.Vision.Business
{
	/// <summary>
	/// The messages of the measurement business (RI.Message.String.*).
	/// </summary>
	internal static class RI
	{
		internal static class Message
		{
			internal static class String
			{
				/// <summary>
				/// A measurement or formula already dimensions the fabric piece in the other direction.
				/// </summary>
				internal const string ERROR_OCCURED_NOMINAL_VALUE = "The measurement or formula is already used by a dimensioning of this fabric piece in the other direction.";
			}
		}
	}
}
