using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RNP.J(type, target, handler) is Delegate.CreateDelegate(type, target, handler), the generated CreateDelegate of PrintSetupControl.
	/// </summary>
	internal static class RNP
	{
		public static Delegate J(Type delegateType, object target, string method)
		{
			return Delegate.CreateDelegate(delegateType, target, method);
		}
	}
}
