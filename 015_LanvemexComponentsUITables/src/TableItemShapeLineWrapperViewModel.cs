/*
 * Shows one shape line, main or sub, as a table row. Getters read the line's view model. Setters
 * go through Set, which does nothing for an unchanged value and otherwise writes the value and
 * calls StartBusinessCalculation inside one calculation transaction. Set raises no notification of
 * its own; the grid sees new values only when the line raises ItemChanged, and the row then
 * announces every property again. Which cells are enabled follows from the single shape's input
 * type and the line's main type. Cleanup must be called when the row is dropped, to detach the
 * handler and clean up the lazily made combo box helper.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Tables
{
	/// <summary>
	/// One row of the shape line table: a main line or a sub line. Its cells read the line's view
	/// model; a changed value is written in a calculation transaction and the line is calculated
	/// again, as the shape line attributes do it (ShapeLineAttributeViewModel). The function columns
	/// (width, knitting element) edit the narrowing, widening or bind off that the line's type names.
	/// </summary>
	public class TableItemShapeLineWrapperViewModel : BindingBase, ICleanup
	{
		/// <summary>
		/// The inch properties are views of the cm values: 5.08 cm reads as 2 inch, and setting 1
		/// inch writes 2.54 cm.
		/// </summary>
		private const double CmPerInch = 2.54;

		private bool isSelected;
		/// <summary>
		/// A new row is visible and shows its sub lines until the parent filters it.
		/// </summary>
		private bool isVisible = true;
		private bool isShownSubItems = true;
		/// <summary>
		/// Null until FunctionKeComboBoxHelper is first read.
		/// </summary>
		private INewKnittingElementComboBoxHelper functionKeComboBoxHelper;

		public TableItemShapeLineWrapperViewModel(TableShapeLineControlViewModel parentViewModel, ITableItemShapeLineViewModel itemViewModel)
		{
			this.ParentViewModel = parentViewModel;
			this.ItemViewModel = itemViewModel;
			// Cleanup removes this handler again; without that call the line view model keeps this
			// row alive.
			this.ItemViewModel.ItemChanged += this.OnItemViewModelChanged;
		}

		public ITableItemShapeLineViewModel ItemViewModel { get; }

		public TableShapeLineControlViewModel ParentViewModel { get; }

		public bool IsSelected
		{
			get { return this.isSelected; }
			set
			{
				// The guard keeps the property from being announced again when the value is
				// unchanged.
				if (this.isSelected != value)
				{
					this.isSelected = value;
					this.OnAutoPropertyChanged();
				}
			}
		}

		/// <summary>
		/// False for a line of the side the table's filter hides, and for a sub line whose main line
		/// doesn't show its sub lines.
		/// </summary>
		public bool IsVisible
		{
			get { return this.isVisible; }
			set
			{
				if (this.isVisible != value)
				{
					this.isVisible = value;
					this.OnAutoPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Whether a main line's sub lines are shown; the table filters its rows again on a change.
		/// </summary>
		public bool IsShownSubItems
		{
			get { return this.isShownSubItems; }
			set
			{
				if (this.isShownSubItems != value)
				{
					this.isShownSubItems = value;
					this.OnAutoPropertyChanged();
					// The parent regroups only after the new flag has been stored and announced,
					// so it reads the current value.
					this.ParentViewModel.UpdateGroupInformation();
				}
			}
		}

		/// <summary>
		/// False for every sub line, and for a main line that has no sub lines.
		/// </summary>
		public bool HasShowAbleSubItems => this.ItemViewModel.IsMainLine && this.ItemViewModel.SubTableItemShapeLineCollection.Count > 0;

		public bool IsNotTelrozo => !this.ParentViewModel.IsTelrozo;

		/// <summary>
		/// The curve type of the line, which the preview column shows by its icon.
		/// </summary>
		public string ShapeCurvePreview
		{
			get
			{
				// If no curve type has the line's value, FirstOrDefault gives null and the preview
				// gets no icon.
				IShapeCurveTypeItemViewModel item = ViewModel.Factory.GetShapeCurveTypeViewModel().Items.FirstOrDefault(itm => itm.Value == this.ItemViewModel.ShapeCurveTypeForMainLine);
				return item?.IndicatorIconResource;
			}
		}

		#region Enabled cells

		/// <summary>
		/// Read fresh on every access and never cached; OnSingleShapeChanged announces the
		/// dependent flags again when the input type changes.
		/// </summary>
		private ShapeInputType InputType => this.ItemViewModel.SingleShapeViewModel.ShapeInputType;

		/// <summary>
		/// The four input-type flags compare against different values, so at most one of them is
		/// true at a time.
		/// </summary>
		public bool IsEnabledLine => this.InputType == ShapeInputType.Lines;

		public bool IsEnabledStitch => this.InputType == ShapeInputType.Stitches;

		public bool IsEnabledStepping => this.InputType == ShapeInputType.Steps;

		public bool IsEnabledHandKnitting => this.InputType == ShapeInputType.HandKnitting;

		/// <summary>
		/// Factors and the group repeat belong to the sub lines of a main line.
		/// </summary>
		public bool IsEnabledSteppingFactor => this.ItemViewModel.IsSubLine && !this.IsEnabledHandKnitting;

		public bool IsEnabledHandKnittingFactor => this.ItemViewModel.IsSubLine && this.IsEnabledHandKnitting;

		public bool IsEnabledFactorRepeat => this.ItemViewModel.IsSubLine;

		public bool IsEnabledFunction => this.ItemViewModel.IsMainLine;

		/// <summary>
		/// Only narrowing and widening have a width; the module column also opens for bind off.
		/// </summary>
		public bool IsEnabledFunctionWidth => this.IsNarrowing || this.IsWidening;

		public bool IsEnableFunctionModule => this.IsNarrowing || this.IsWidening || this.IsBindOff;

		/// <summary>
		/// In TELROZO only a main line outside an arm scye element fades out, as the shape line
		/// attributes allow it.
		/// </summary>
		public bool IsEnabledFadeOutWidth => !this.ParentViewModel.IsTelrozo ||
			(this.ItemViewModel.IsMainLine && this.ItemViewModel.ShapeElementViewModel.ShapeElementType != ShapeElementType.ArmScye);

		/// <summary>
		/// Each of these checks covers two main line types; the three checks are disjoint, so a
		/// line matches at most one of them.
		/// </summary>
		private bool IsNarrowing => this.ItemViewModel.ShapeMainLineType == ShapeMainLineType.Narrowing || this.ItemViewModel.ShapeMainLineType == ShapeMainLineType.MultiStepNarrowing;

		private bool IsWidening => this.ItemViewModel.ShapeMainLineType == ShapeMainLineType.Widening || this.ItemViewModel.ShapeMainLineType == ShapeMainLineType.MultiStepWidening;

		private bool IsBindOff => this.ItemViewModel.ShapeMainLineType == ShapeMainLineType.BindOff || this.ItemViewModel.ShapeMainLineType == ShapeMainLineType.BindOffNarrowing;

		#endregion Enabled cells

		#region Geometry

		public double LineSizeXInCm
		{
			get { return this.ItemViewModel.LineSizeXInCm; }
			// Doubles are compared exactly, so setting the same value again starts neither a
			// transaction nor a calculation, while any tiny difference does.
			set { this.Set(this.LineSizeXInCm != value, () => this.ItemViewModel.LineSizeXInCm = value, TableItemShapeLineViewModelProperties.LineSizeXInCm); }
		}

		public double LineSizeYInCm
		{
			get { return this.ItemViewModel.LineSizeYInCm; }
			set { this.Set(this.LineSizeYInCm != value, () => this.ItemViewModel.LineSizeYInCm = value, TableItemShapeLineViewModelProperties.LineSizeYInCm); }
		}

		public double LineSizeXInInch
		{
			get { return this.LineSizeXInCm / CmPerInch; }
			// The inch setter goes through the cm setter, so it uses the same change check,
			// transaction and recalculation.
			set { this.LineSizeXInCm = value * CmPerInch; }
		}

		public double LineSizeYInInch
		{
			get { return this.LineSizeYInCm / CmPerInch; }
			set { this.LineSizeYInCm = value * CmPerInch; }
		}

		public int LineSizeXInStitches
		{
			get { return this.ItemViewModel.LineSizeXInStitches; }
			set { this.Set(this.LineSizeXInStitches != value, () => this.ItemViewModel.LineSizeXInStitches = value, TableItemShapeLineViewModelProperties.LineSizeXInStitches); }
		}

		public int LineSizeYInStitches
		{
			get { return this.ItemViewModel.LineSizeYInStitches; }
			set { this.Set(this.LineSizeYInStitches != value, () => this.ItemViewModel.LineSizeYInStitches = value, TableItemShapeLineViewModelProperties.LineSizeYInStitches); }
		}

		public int LineSteppingXInStitches
		{
			get { return this.ItemViewModel.LineSteppingXInStitches; }
			set { this.Set(this.LineSteppingXInStitches != value, () => this.ItemViewModel.LineSteppingXInStitches = value, TableItemShapeLineViewModelProperties.LineSteppingXInStitches); }
		}

		public int LineSteppingYInStitches
		{
			get { return this.ItemViewModel.LineSteppingYInStitches; }
			set { this.Set(this.LineSteppingYInStitches != value, () => this.ItemViewModel.LineSteppingYInStitches = value, TableItemShapeLineViewModelProperties.LineSteppingYInStitches); }
		}

		/// <summary>
		/// The remaining steps have no setter; they come from the calculation and reach the grid
		/// through ItemChanged.
		/// </summary>
		public int LineSteppingRemainingXInStitches => this.ItemViewModel.LineSteppingRemainingXInStitches;

		public int LineSteppingRemainingYInStitches => this.ItemViewModel.LineSteppingRemainingYInStitches;

		public double LineHandKnittingXInStitches
		{
			get { return this.ItemViewModel.LineHandKnittingXInStitches; }
			set { this.Set(this.LineHandKnittingXInStitches != value, () => this.ItemViewModel.LineHandKnittingXInStitches = value, TableItemShapeLineViewModelProperties.LineHandKnittingXInStitches); }
		}

		public double LineHandKnittingYInCourses
		{
			get { return this.ItemViewModel.LineHandKnittingYInCourses; }
			set { this.Set(this.LineHandKnittingYInCourses != value, () => this.ItemViewModel.LineHandKnittingYInCourses = value, TableItemShapeLineViewModelProperties.LineHandKnittingYInCourses); }
		}

		public ushort SteppingFactor
		{
			get { return this.ItemViewModel.SteppingFactor; }
			set { this.Set(this.SteppingFactor != value, () => this.ItemViewModel.SteppingFactor = value, TableItemShapeLineViewModelProperties.SteppingFactor); }
		}

		public ushort SteppingFactorHandKnitting
		{
			get { return this.ItemViewModel.SteppingFactorHandKnitting; }
			set { this.Set(this.SteppingFactorHandKnitting != value, () => this.ItemViewModel.SteppingFactorHandKnitting = value, TableItemShapeLineViewModelProperties.SteppingFactorHandKnitting); }
		}

		public ushort GroupFactor
		{
			get { return this.ItemViewModel.GroupFactor; }
			set { this.Set(this.GroupFactor != value, () => this.ItemViewModel.GroupFactor = value, TableItemShapeLineViewModelProperties.GroupFactor); }
		}

		public bool IsHandKnittingSuppressFirstYForSubLine
		{
			get { return this.ItemViewModel.IsHandKnittingSuppressFirstYForSubLine; }
			set { this.Set(this.IsHandKnittingSuppressFirstYForSubLine != value, () => this.ItemViewModel.IsHandKnittingSuppressFirstYForSubLine = value, TableItemShapeLineViewModelProperties.IsHandKnittingSuppressFirstYForSubLine); }
		}

		#endregion Geometry

		#region Function

		public ShapeMainLineType ShapeLineType
		{
			get { return this.ItemViewModel.ShapeMainLineType; }
			// A new line type changes which function cells are enabled; those flags are computed
			// and are re-announced through ItemChanged.
			set { this.Set(this.ShapeLineType != value, () => this.ItemViewModel.ShapeMainLineType = value, TableItemShapeLineViewModelProperties.ShapeMainLineType); }
		}

		public IEnumerable<IShapeMainLineTypeItemViewModel> ShapeMainLineTypes => ViewModel.Factory.GetShapeMainLineTypeViewModel().Items;

		/// <summary>
		/// The width of the narrowing or widening the line's type names; null for other lines.
		/// </summary>
		public ushort? FunctionWidth
		{
			get
			{
				// Narrowing is tested before widening; because the type checks are disjoint, the
				// order does not change the result.
				if (this.IsNarrowing)
				{
					return this.ItemViewModel.NarrowingViewModel.Width;
				}

				return this.IsWidening ? this.ItemViewModel.WideningViewModel.Width : null;
			}

			set
			{
				// On a line that is neither narrowing nor widening this setter does nothing.
				if (this.IsNarrowing)
				{
					// The nullable comparison treats null on both sides as equal, so clearing a
					// width that is already null is not a change.
					this.Set(this.FunctionWidth != value, () => this.ItemViewModel.NarrowingViewModel.Width = value, TableItemShapeLineViewModelProperties.Narrowing);
				}
				else if (this.IsWidening)
				{
					this.Set(this.FunctionWidth != value, () => this.ItemViewModel.WideningViewModel.Width = value, TableItemShapeLineViewModelProperties.Widening);
				}
			}
		}

		/// <summary>
		/// A read-only companion to FunctionWidth, chosen the same way and null for other line
		/// types.
		/// </summary>
		public ushort? DefaultFunctionWidth
		{
			get
			{
				if (this.IsNarrowing)
				{
					return this.ItemViewModel.NarrowingViewModel.DefaultWidth;
				}

				return this.IsWidening ? this.ItemViewModel.WideningViewModel.DefaultWidth : null;
			}
		}

		/// <summary>
		/// The filling knitting element of the narrowing, widening or bind off the line's type names.
		/// </summary>
		public UnionKeyOrId? FunctionKeAssignment
		{
			get
			{
				if (this.IsNarrowing)
				{
					return this.ItemViewModel.NarrowingViewModel.FillingUnionKeyOrId;
				}

				if (this.IsWidening)
				{
					return this.ItemViewModel.WideningViewModel.FillingUnionKeyOrId;
				}

				return this.IsBindOff ? this.ItemViewModel.BindOffViewModel.FillingUnionKeyOrId : null;
			}

			set
			{
				if (this.IsNarrowing)
				{
					// The static Equals compares the boxed nullable values and handles null on
					// either side.
					this.Set(!Equals(this.FunctionKeAssignment, value), () => this.ItemViewModel.NarrowingViewModel.FillingUnionKeyOrId = value, TableItemShapeLineViewModelProperties.Narrowing);
				}
				else if (this.IsWidening)
				{
					this.Set(!Equals(this.FunctionKeAssignment, value), () => this.ItemViewModel.WideningViewModel.FillingUnionKeyOrId = value, TableItemShapeLineViewModelProperties.Widening);
				}
				else if (this.IsBindOff)
				{
					// Bind off has its own property tag, while narrowing and widening reuse their
					// own view model tags.
					this.Set(!Equals(this.FunctionKeAssignment, value), () => this.ItemViewModel.BindOffViewModel.FillingUnionKeyOrId = value, TableItemShapeLineViewModelProperties.BindOffKnittingElement);
				}
			}
		}

		/// <summary>
		/// The knitting elements the function column offers, made on first use.
		/// </summary>
		public INewKnittingElementComboBoxHelper FunctionKeComboBoxHelper =>
			this.functionKeComboBoxHelper ?? (this.functionKeComboBoxHelper = DependencyInjectionFactory.GetInstance<INewKnittingElementComboBoxHelper>());

		public int? NarrowingIncrease
		{
			// Reads the narrowing view model whatever the line type is; the enabled flags decide
			// whether the cell can be edited.
			get { return this.ItemViewModel.NarrowingViewModel.Increase; }
			set { this.Set(this.NarrowingIncrease != value, () => this.ItemViewModel.NarrowingViewModel.Increase = value, TableItemShapeLineViewModelProperties.Narrowing); }
		}

		public ShapeNarrowingLook? NarrowingShapeNarrowingLook
		{
			get { return this.ItemViewModel.NarrowingViewModel.ShapeNarrowingLook; }
			set { this.Set(this.NarrowingShapeNarrowingLook != value, () => this.ItemViewModel.NarrowingViewModel.ShapeNarrowingLook = value, TableItemShapeLineViewModelProperties.Narrowing); }
		}

		/// <summary>
		/// The narrowing looks, after an empty entry that stands for the default look (as the curve
		/// parameters list them).
		/// </summary>
		public IEnumerable<ShapeNarrowingLookItemWrapperViewModel> ShapeNarrowingLookItems
		{
			get
			{
				// First throws InvalidOperationException if the factory offers no looks.
				var items = ViewModel.Factory.GetShapeNarrowingLookViewModel().Items;
				// The default entry borrows the first look's display but carries a null value.
				// Example: three looks produce four entries, and the first one clears the look.
				yield return new ShapeNarrowingLookItemWrapperViewModel(items.First()) { IsDefaultValue = true, Value = null };
				// Being an iterator, every enumeration builds new wrapper objects, so entries from
				// two reads are never the same instances.
				foreach (var itm in items)
				{
					yield return new ShapeNarrowingLookItemWrapperViewModel(itm) { Value = itm.Value };
				}
			}
		}

		public int? WideningIncrease
		{
			get { return this.ItemViewModel.WideningViewModel.Increase; }
			set { this.Set(this.WideningIncrease != value, () => this.ItemViewModel.WideningViewModel.Increase = value, TableItemShapeLineViewModelProperties.Widening); }
		}

		public ushort? FadeOutWidth
		{
			get { return this.ItemViewModel.FadeOutViewModel.Width; }
			set { this.Set(this.FadeOutWidth != value, () => this.ItemViewModel.FadeOutViewModel.Width = value, TableItemShapeLineViewModelProperties.FadeOut); }
		}

		#endregion Function

		#region Attributes

		public Key16 StitchLengthBorderKeyFront
		{
			get { return this.ItemViewModel.StitchLengthBorderKeyFront; }
			// Only the Key fields are compared, so two Key16 values with the same Key count as
			// unchanged and nothing is written.
			set { this.Set(this.StitchLengthBorderKeyFront.Key != value.Key, () => this.ItemViewModel.StitchLengthBorderKeyFront = value, TableItemShapeLineViewModelProperties.StitchLengthBorderKeyFront); }
		}

		public Key16 StitchLengthBorderKeyRear
		{
			get { return this.ItemViewModel.StitchLengthBorderKeyRear; }
			set { this.Set(this.StitchLengthBorderKeyRear.Key != value.Key, () => this.ItemViewModel.StitchLengthBorderKeyRear = value, TableItemShapeLineViewModelProperties.StitchLengthBorderKeyRear); }
		}

		public ushort StitchLengthBorderWidthFront
		{
			get { return this.ItemViewModel.StitchLengthBorderWidthFront; }
			set { this.Set(this.StitchLengthBorderWidthFront != value, () => this.ItemViewModel.StitchLengthBorderWidthFront = value, TableItemShapeLineViewModelProperties.StitchLengthBorderWidthFront); }
		}

		public ushort StitchLengthBorderWidthRear
		{
			get { return this.ItemViewModel.StitchLengthBorderWidthRear; }
			set { this.Set(this.StitchLengthBorderWidthRear != value, () => this.ItemViewModel.StitchLengthBorderWidthRear = value, TableItemShapeLineViewModelProperties.StitchLengthBorderWidthRear); }
		}

		/// <summary>
		/// These lists belong to the parent's shape data and are shared by all rows.
		/// </summary>
		public ReadOnlyObservableCollection<ITableItemStitchLengthViewModel> StitchLengthItems => this.ParentViewModel.ShapeDataViewModel.TableStitchLengthViewModel.Items;

		public Key16? RangeAttributeKey
		{
			get { return this.ItemViewModel.RangeAttributeKey; }
			// The static Equals is used because the key is nullable, and a null on either side is
			// handled.
			set { this.Set(!Equals(this.RangeAttributeKey, value), () => this.ItemViewModel.RangeAttributeKey = value, TableItemShapeLineViewModelProperties.RangeAttributeKey); }
		}

		public ReadOnlyObservableCollection<ITableItemRangeAttributeViewModel> RangeAttributeItems => this.ParentViewModel.ShapeDataViewModel.TableRangeAttributeViewModel.Items;

		#endregion Attributes

		/// <summary>
		/// Calculates the line again after a change: in TELROZO through the shape business; in the
		/// shape line editor the mirrored line takes the attributes first and the curve is
		/// calculated from the line's parameters.
		/// </summary>
		public void StartBusinessCalculation(TableItemShapeLineViewModelProperties property)
		{
			// In TELROZO the shaping business updates the geometry and the method returns, so the
			// mirror copy and the curve calculation below do not run.
			if (this.ParentViewModel.IsTelrozo)
			{
				DependencyInjectionFactory.GetInstance<IShaping>().SingleShapeBusiness.UpdateShapeLineGeometry(this.ItemViewModel, false);
				return;
			}

			IShapeElement theShapeElement = this.ItemViewModel.ShapeElementViewModel.ShapeElement;
			ISingleShape theSingleShape = this.ItemViewModel.SingleShapeViewModel.SingleShape;
			ITableRefShapeLine tableRefShapeLine = theSingleShape.Tables.TableOfRef<ITableRefShapeLine>(TableKind.ShapeLine);
			IShapeLines shapeLinesBusiness = this.ParentViewModel.ShapeLinesBusiness;

			// The attributes are copied before the curve is calculated, so the mirrored line
			// already has them when its partner is recalculated.
			if (theShapeElement.MirrorType != ShapeMirrorType.NotMirrored)
			{
				shapeLinesBusiness.CopyAttributesToMirroredLine(theShapeElement, tableRefShapeLine, this.ItemViewModel.Key);
			}

			// The parameters are read from the table after the write in the same transaction, so
			// they include the new value.
			IShapeLineParameter shapeLineParameter = shapeLinesBusiness.GetShapeLineParameter(theSingleShape, theShapeElement, tableRefShapeLine[this.ItemViewModel.Key]);
			shapeLinesBusiness.CalculateCurve(theSingleShape, theShapeElement, tableRefShapeLine, this.ItemViewModel.Key, this.ItemViewModel.ShapeCurveTypeForMainLine, shapeLineParameter);
		}

		public void Cleanup()
		{
			this.ItemViewModel.ItemChanged -= this.OnItemViewModelChanged;
			this.functionKeComboBoxHelper?.Cleanup();
		}

		/// <summary>
		/// The single shape's input type decides which cells are enabled.
		/// </summary>
		internal void OnSingleShapeChanged()
		{
			// Announcing every property refreshes all the enabled flags, since each one reads the
			// input type again.
			this.OnAllPropertiesChanged();
		}

		private void Set(bool changed, System.Action write, TableItemShapeLineViewModelProperties property)
		{
			if (changed)
			{
				// The write and the calculation share one transaction with the calculation id; an
				// unchanged value reaches neither of them.
				TransactionManagerHelper.UseTransaction(TransactionManager.CalculateTransactionId, () =>
				{
					write();
					this.StartBusinessCalculation(property);
				});
			}
		}

		private void OnItemViewModelChanged(object sender, EventArgs<TableItemShapeLineViewModelProperties> e)
		{
			// Every cell reads through the line, so all are announced again.
			this.OnAllPropertiesChanged();
		}
	}
}
