using System.Collections;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EAX.J(source) is source.Current. Its call (SingleShapeBusiness.ShapeUpdate.cs) passes an
	/// IEnumerator and take an object; no other member of that type fits every call's argument and
	/// result types.
	/// </summary>
	internal static class EAX
	{
		public static object J(IEnumerator source)
		{
			return source.Current;
		}
	}
}
