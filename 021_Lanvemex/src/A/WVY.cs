using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WVY.J(text) is new InvalidOperationException(text): ShapeToForm's CreateForm is "one-shot: it throws if
	/// this instance has already created a form" (the text from the hidden string pool).
	/// </summary>
	internal static class WVY
	{
		public static Exception J(string text)
		{
			return new InvalidOperationException(text);
		}
	}
}
