using System.Reflection;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IXR.J(property) is property.GetGetMethod(), the getter of the LanvemexCommands
	/// property that the hot key configuration invokes (LXR.J) for its CommandTranslationReference.
	/// </summary>
	internal static class IXR
	{
		public static MethodInfo J(PropertyInfo property)
		{
			return property.GetGetMethod();
		}
	}
}
