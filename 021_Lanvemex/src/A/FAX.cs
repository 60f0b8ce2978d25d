using System.Collections;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FAX.J(source) is source.GetEnumerator(). Its call (SingleShapeBusiness.ShapeUpdate.cs)
	/// passes an Array and take an IEnumerator; no other member of that type fits every call's argument
	/// and result types.
	/// </summary>
	internal static class FAX
	{
		public static IEnumerator J(IEnumerable source)
		{
			return source.GetEnumerator();
		}
	}
}
