using System;

namespace Lanvemex.Components.Infrastructure.Extends
{
	/// <summary>
	/// Thrown for an enum value a switch doesn't know: the yarn consumption's undo step of another
	/// property, or a storage version it can't write.
	/// </summary>
	public class UnknownEnumValueException : Exception
	{
		public UnknownEnumValueException()
		{
		}

		public UnknownEnumValueException(string message) : base(message)
		{
		}
	}
}
