namespace Lanvemex.Components.Technic
{
	/// <summary>
	/// Constants for invalid values
	/// </summary>
	public class Invalids
	{
		/// <summary>
		/// Not valid/existing row/column index
		/// </summary>
		public const int InvalidRow = -1;

		/// <summary>
		/// Ignore this row
		/// </summary>
		public const int IgnoreRow = -2;
	}
}
