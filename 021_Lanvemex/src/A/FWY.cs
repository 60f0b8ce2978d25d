using System;
using System.Reflection;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FWY.J(member, attributeType, inherit) is
	/// member.GetCustomAttributes(attributeType, inherit), whose first element EnumExtensions takes
	/// as the DescriptionAttribute.
	/// </summary>
	internal static class FWY
	{
		public static object[] J(MemberInfo member, Type attributeType, bool inherit)
		{
			return member.GetCustomAttributes(attributeType, inherit);
		}
	}
}
