using System.Reflection;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LXR.J(method, target, parameters) is method.Invoke(target, parameters): the
	/// hot key configuration calls the static getter of a LanvemexCommands property (target and parameters
	/// null).
	/// </summary>
	internal static class LXR
	{
		public static object J(MethodBase method, object target, object[] parameters)
		{
			return method.Invoke(target, parameters);
		}
	}
}
