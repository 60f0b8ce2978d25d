using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SAX.J(type) is Enum.GetValues(type). MetaDataRefBase (M1J.cs)
	/// calls it (EnumLookup<T>) on typeof(T) and casts the answer to T[]; SingleShapeBusiness.ShapeUpdate.cs enumerates the
	/// values of LineLocation through it.
	/// </summary>
	internal static class SAX
	{
		public static Array J(Type type)
		{
			return Enum.GetValues(type);
		}
	}
}
