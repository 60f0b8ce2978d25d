using System;

namespace Lanvemex.Vision.Exceptions
{
	/// <summary>
	/// Reports data that breaks the pattern's integrity: the knitting element out-of-date check
	/// throws it for a host without a referenced knitting element id.
	/// </summary>
	public sealed class DataIntegrity : Exception
	{
		public DataIntegrity(string message)
			: base(message)
		{
		}
	}
}
