using Lanvemex.Components.ViewModelFactory;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QLE.J() is new List<ITableItemGradingPointViewModel>(): SingleShapeBusiness.DependentGradingPoints.cs
	/// and SingleShapeBusiness.GradingPointMoves.cs start their point lists with it ("a null d is replaced by a fresh empty list").
	/// </summary>
	internal static class QLE
	{
		public static List<ITableItemGradingPointViewModel> J()
		{
			return new List<ITableItemGradingPointViewModel>();
		}
	}
}
