using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Members that the dependency update piece (SingleShapeBusiness.DependencyChanges.cs) calls: the orientation filters, the
	/// move of a partner's line or mark by the pulled one, and the dialog's update options per
	/// grading point.
	/// </summary>
	internal sealed partial class SingleShapeBusiness
	{
		/// <summary>
		/// The update options of the grading point dialog, by grading point key (kept as set;
		/// SingleShapeBusiness.DependencyChanges.cs's checks read a key that must be present).
		/// </summary>
		private readonly Dictionary<Key16, GradingPointSetting> GradingPointSettings = new Dictionary<Key16, GradingPointSetting>();

		/// <summary>
		/// Whether a dependency's orientation lies on the horizontal axis (or on both).
		/// </summary>
		private static bool _IsHorizontal( GradingPointDependencyOrientation orientation )
		{
			return orientation == GradingPointDependencyOrientation.OnHorizontalAxis || orientation == GradingPointDependencyOrientation.OnBothAxis;
		}

		/// <summary>
		/// Whether a dependency's orientation lies on the vertical axis (or on both).
		/// </summary>
		private static bool _IsVertical( GradingPointDependencyOrientation orientation )
		{
			return orientation == GradingPointDependencyOrientation.OnVerticalAxis || orientation == GradingPointDependencyOrientation.OnBothAxis;
		}

		/// <summary>
		/// Moves the second point (its line or mark) to the first one's position in the direction,
		/// mirrored over the full point where one is given; a moved point's grading point joins the
		/// updated list. Returns whether anything changed.
		/// </summary>
		private bool _UpdateGradingPointPosition( ITableItemShapeLineViewModel lineSelf, ITableItemShapeLineViewModel linePartner, ITableItemShapeMarkViewModel markSelf, ITableItemShapeMarkViewModel markPartner, bool isHorizontal, List<ITableItemGradingPointViewModel> updated, ITableItemGradingPointViewModel full )
		{
			ITableItemRefPositionInfoBaseViewModel origin = lineSelf ?? (ITableItemRefPositionInfoBaseViewModel)markSelf;
			ITableItemRefPositionInfoBaseViewModel partner = linePartner ?? (ITableItemRefPositionInfoBaseViewModel)markPartner;
			var centre = full?.GetRefPositionInfoBaseVm( aud.ShapeSizeItemViewModel );
			var result = isHorizontal ? _UpdateHorizontalPosition( origin, partner, centre ) : _UpdateVerticalPosition( origin, partner, centre );
			if ( result && !updated.Contains( partner.TableItemGradingPointViewModel ) )
			{
				updated.Add( partner.TableItemGradingPointViewModel );
			}
			return result;
		}

		/// <summary>
		/// One grading point's update option of the dialog: its mode, and whether its check box is
		/// enabled and checked (kept as set).
		/// </summary>
		private sealed class GradingPointSetting
		{
			public GradingPointUpdateMode Mode { get; set; }

			public bool IsEnabled { get; set; }

			public bool IsChecked { get; set; }
		}

		/// <summary>
		/// How a grading point is updated: by its location, by its dependencies, horizontally.
		/// </summary>
		private enum GradingPointUpdateMode
		{
			Location,
			Dependent,
			Horizontal
		}
	}
}
