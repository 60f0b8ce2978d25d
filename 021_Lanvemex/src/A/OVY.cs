namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OVY.J(a, b, c) is string.Concat(a, b, c). The control data Save
	/// methods build their exception text with it from a type name, ".SaveContract() using the wrong
	/// schema " and the version (ControlDataStitchLengthSecondFront); ControlDataKindMap joins an
	/// index, a separator and a count.
	/// </summary>
	internal static class OVY
	{
		public static string J(object a, object b, object c)
		{
			return string.Concat(a, b, c);
		}
	}
}
