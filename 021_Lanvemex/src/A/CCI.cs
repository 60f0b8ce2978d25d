using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CCI.J(type, name) is Enum.Parse(type, name): the table items'
	/// OnPropertyChanged "maps a base property to this entry's enum by name, so both enums must use the
	/// same member names".
	/// </summary>
	internal static class CCI
	{
		public static object J(Type type, string name)
		{
			return Enum.Parse(type, name);
		}
	}
}
