using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PYX.J() is new ArgumentOutOfRangeException(), thrown by the Process of
	/// the obfuscated data items for a property they don't know: the readable copy of the same
	/// structure, Vision's MultiStepWideningItemRef.Process, throws new ArgumentOutOfRangeException()
	/// there.
	/// </summary>
	internal static class PYX
	{
		public static Exception J()
		{
			return new ArgumentOutOfRangeException();
		}
	}
}
