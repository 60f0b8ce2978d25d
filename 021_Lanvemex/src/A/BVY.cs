using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BVY.J(type, arguments) is Activator.CreateInstance(type,
	/// arguments). TableRefCollection.LanvemexClone "builds a new instance of the same runtime type
	/// with the same presenter" from this.GetType() and the presenter.
	/// </summary>
	internal static class BVY
	{
		public static object J(Type type, object[] arguments)
		{
			return Activator.CreateInstance(type, arguments);
		}
	}
}
