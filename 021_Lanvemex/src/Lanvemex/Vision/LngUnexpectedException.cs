using System;

namespace Lanvemex.Vision
{
	/// <summary>
	/// An operation that the data doesn't support, with the place that refused it as its source:
	/// the table item base (FJD) throws it for a comparison with an object of another kind, the
	/// obfuscated classes through UPY.J ("TableItemRacking::AddNode", "Table item already availbale!").
	/// </summary>
	internal sealed class LngUnexpectedException : Exception
	{
		public LngUnexpectedException(string source, string message) : base(message)
		{
			Source = source;
		}
	}
}
