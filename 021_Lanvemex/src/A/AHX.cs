using Lanvemex.Components.ViewModelFactory;
using System.Collections.ObjectModel;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AHX.J(source) is source.TableItemShapeLineCollection. Its 19 calls
	/// (SingleShapeBusiness.DependentGradingPoints.cs, SingleShapeBusiness.DirectionAndLineErrors.cs, SingleShapeBusiness.KnittingRangeConversion.cs, ...) pass an IShapeElementViewModel and take a
	/// ReadOnlyObservableCollection<ITableItemShapeLineViewModel>; no other member of that type fits
	/// every call's argument and result types.
	/// </summary>
	internal static class AHX
	{
		public static ReadOnlyObservableCollection<ITableItemShapeLineViewModel> J(IShapeElementViewModel source)
		{
			return source.TableItemShapeLineCollection;
		}
	}
}
