using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QYE.J(source) is source.SingleShapeViewModel. Its call (SingleShapeBusiness.ShapeUpdate.cs)
	/// passes an ITableItemShapeLineViewModel and take an ISingleShapeViewModel; no other member of
	/// that type fits every call's argument and result types.
	/// </summary>
	internal static class QYE
	{
		public static ISingleShapeViewModel J(ITableItemRefPositionInfoBaseViewModel source)
		{
			return source.SingleShapeViewModel;
		}
	}
}
