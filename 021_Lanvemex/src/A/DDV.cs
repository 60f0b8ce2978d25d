namespace A
{
	/// <summary>
	/// The half of a shape that WDV's <c>Move(DDV, offset)</c> moves (MDV's CreateForm moves the
	/// left half where the converter has one, then the right, each with a value cast from the
	/// constant pool). Declared nowhere in the tree; its callers name no member.
	/// </summary>
	internal enum DDV
	{
	}
}
