using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TWS.J(values) is values.BindOffKnittingElement: SingleShapeBusiness.cs adds it to
	/// the caller's set of knitting element keys when an element is removed (where it is a key, not an
	/// id); of the default line values' union keys it is the one that names a knitting element.
	/// </summary>
	internal static class TWS
	{
		public static UnionKeyOrId J(IDefaultShapeLineValuesViewModel values)
		{
			return values.BindOffKnittingElement;
		}
	}
}
