namespace Lanvemex.Components.Data
{
	/// <summary>
	/// The base of the identifiers that mark the cells of an object found in a state: the messages
	/// they report a bad position with.
	/// </summary>
	public abstract class IdentifierBase
	{
		/// <summary>
		/// The message of a position outside the state.
		/// </summary>
		protected const string ArgumentIsOutOfRange = "The argument is out of range.";

		/// <summary>
		/// The name the message is reported under.
		/// </summary>
		protected const string AnErrorOccured = "An error occured.";
	}
}
