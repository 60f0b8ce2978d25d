/*
 * Wraps one shape mark data item of a shape's table as a bindable view model. Most properties read
 * straight from DataItem and, when the value differs, write back inside a PatternModification
 * transaction. Change notification does not come from those setters: the data item raises
 * TableItemChanged, and OnTableItemChanged maps each property id to notifications for this view
 * model's own and derived properties, then forwards the id through ItemChanged. Selection is kept
 * in step both ways with the global list of selected free shape marks. The constructor subscribes
 * to both event sources and resolves the pattern element and grading point lookups, and Cleanup
 * removes both subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.ViewModelFactory
{
	/// <summary>
	/// The debugger shows the DebuggerDisplay string instead of the type name, giving the mark's
	/// key and content kind at a glance.
	/// </summary>
	[System.Diagnostics.DebuggerDisplay("{DebuggerDisplay}")]
	public class TableItemShapeMarkViewModel : TableItemRefPositionInfoBaseViewModel<TableShapeMarkViewModel, ITableItemRefShapeMark>, ITableItemShapeMarkViewModel
	{
		/// <summary>
		/// Holds the handlers added through ItemChanged; OnTableItemChanged fires it last, after
		/// this view model has raised its own notifications.
		/// </summary>
		private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();
		/// <summary>
		/// Selection lives only in the view model, not in the data item, so changing it runs no
		/// transaction and is not part of the pattern.
		/// </summary>
		private bool isSelected;
		/// <summary>
		/// Cached result of UpdatePatternElement, rebuilt whenever the data item reports a
		/// PatternElement change.
		/// </summary>
		private IPatternElementItemViewModel patternElementItemViewModel;

		/// <summary>
		/// Subscriptions made here stay until Cleanup removes them, so a view model that is dropped
		/// without Cleanup stays attached to its data item and to the global selection.
		/// </summary>
		public TableItemShapeMarkViewModel(TableShapeMarkViewModel parentViewModel, ITableItemRefShapeMark tableDataItem) : base(parentViewModel, tableDataItem)
		{
			DataItem.TableItemChanged += OnTableItemChanged;
			// GetInstance may yield null, for example where no global status is registered; the
			// pattern match then skips the selection subscription.
			if (DependencyInjectionFactory.GetInstance<IGlobalStatus>() is {} globalStatus)
			{
				globalStatus.TelrozoSelectionService.SelectedFreeShapeMarkViewModels.SelectedItemsChanged += OnSelectedFreeShapeMarViewModelItemsChanged;
			}
			// Both lookups run once here so PatternElementItemViewModel and the grading point data
			// are filled before any binding reads them; afterwards only the matching change ids
			// refresh them.
			UpdatePatternElement();
			UpdateGradingPointLookupDictionary();
		}

		#region Debugger

		/// <summary>
		/// For example this yields "TableItemShapeMarkViewModel Key : &lt;key&gt; \t
		/// MarkContentKind : &lt;kind&gt;", and ToString returns the same text.
		/// </summary>
		public string DebuggerDisplay => $"{typeof(TableItemShapeMarkViewModel).Name} {nameof(Key)} : {Key.Key} \t {nameof(MarkContentKind)} : {MarkContentKind}";

		#endregion Debugger

		#region Properties

		/// <summary>
		/// Like the other data-backed setters, this writes only when the value differs, so an
		/// unchanged value opens no transaction; the change notification arrives later through
		/// OnTableItemChanged when the data item reports the IsOriginPointAllSizes id.
		/// </summary>
		public bool IsOriginPointAllSizes
		{
			get => DataItem.IsOriginPointAllSizes;
			set
			{
				if (IsOriginPointAllSizes != value)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.PatternModification, () => DataItem.IsOriginPointAllSizes = value);
				}
			}
		}

		public bool IsPatternElementJacquardForYarnCalculation
		{
			get => DataItem.IsPatternElementJacquardForYarnCalculation;
			set
			{
				if (IsPatternElementJacquardForYarnCalculation != value)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.PatternModification, () => DataItem.IsPatternElementJacquardForYarnCalculation = value);
				}
			}
		}

		/// <summary>
		/// Unlike the data-backed properties, this raises its own notification and then pushes the
		/// new state into the global selection list.
		/// </summary>
		public bool IsSelected
		{
			get => isSelected;
			set
			{
				if (value == isSelected)
				{
					return;
				}
				isSelected = value;
				this.OnAutoPropertyChanged();
				// The global status is not null-checked here, unlike in the constructor and
				// Cleanup.
				var gskSelection = DependencyInjectionFactory.GetInstance<IGlobalStatus>().TelrozoSelectionService.SelectedFreeShapeMarkViewModels;
				// The list is copied so the shared selection is changed only by assigning a whole
				// new list to SelectedItems.
				var selection = gskSelection.SelectedItems.ToList();
				if (isSelected)
				{
					// When this item is already listed, the list is not reassigned at all.
					if (selection.Contains(this))
					{
						return;
					}
					selection.Add(this);
				}
				else
				{
					selection.Remove(this);
				}
				// If assigning raises SelectedItemsChanged, the handler sets IsSelected to the
				// value it already holds, and the equality check at the top returns, so the round
				// trip ends there.
				gskSelection.SelectedItems = selection;
			}
		}

		/// <summary>
		/// Marks a mark item as not being a shape line, for base-class code that tells the two
		/// apart.
		/// </summary>
		public override bool IsShapeLine => false;

		public UnionKeyOrId KnittingElement
		{
			get => DataItem.KnittingElement;
			set
			{
				if (KnittingElement != value)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.PatternModification, () => DataItem.KnittingElement = value);
				}
			}
		}

		public ShapeSide KnittingElementAlignment
		{
			get => DataItem.KnittingElementAlignment;
			set
			{
				if (KnittingElementAlignment != value)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.PatternModification, () => DataItem.KnittingElementAlignment = value);
				}
			}
		}

		/// <summary>
		/// Resolved afresh on every read by walking four parent levels up to the owner of the
		/// knitting element list; OnTableItemChanged raises its notification together with
		/// KnittingElement.
		/// </summary>
		public IKnittingElementItemViewModel KnittingElementItemViewModel => ParentViewModel.ParentViewModel.ParentViewModel.ParentViewModel.KnittingElementViewModel.GetKnittingElementViewModel(KnittingElement);

		public MarkContentKind MarkContentKind
		{
			get => DataItem.MarkContentKind;
			set
			{
				if (MarkContentKind != value)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.PatternModification, () => DataItem.MarkContentKind = value);
				}
			}
		}

		public string Name
		{
			get => DataItem.Name;
			set
			{
				if (Name != value)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.PatternModification, () => DataItem.Name = value);
				}
			}
		}

		public int NumberOfKnittingElements
		{
			get => DataItem.NumberOfKnittingElements;
			set
			{
				if (NumberOfKnittingElements != value)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.PatternModification, () => DataItem.NumberOfKnittingElements = value);
				}
			}
		}

		/// <summary>
		/// The setter truncates the WPF Point to the integer position the data stores, so (2.7,
		/// -1.5) is stored as (2, -1) because the int cast truncates toward zero.
		/// </summary>
		public Point OffsetInStitchesAtShapeLine
		{
			get => new Point(DataItem.OffsetInStitchesAtShapeLine.X, DataItem.OffsetInStitchesAtShapeLine.Y);
			set
			{
				if (OffsetInStitchesAtShapeLine != value)
				{
					var newValue = new Position<int>((int)value.X, (int)value.Y);
					TransactionManagerHelper.UseTransaction(TransactionId.PatternModification, () => DataItem.OffsetInStitchesAtShapeLine = newValue);
				}
			}
		}

		public Point OffsetInUnitAtShapeLine
		{
			get => new Point(DataItem.OffsetInUnitAtShapeLine.X, DataItem.OffsetInUnitAtShapeLine.Y);
			set
			{
				if (OffsetInUnitAtShapeLine != value)
				{
					var newValue = new Position<double>(value.X, value.Y);
					TransactionManagerHelper.UseTransaction(TransactionId.PatternModification, () => DataItem.OffsetInUnitAtShapeLine = newValue);
				}
			}
		}

		/// <summary>
		/// Each single-axis setter rebuilds the whole position, taking the other coordinate from
		/// the data item, so one axis can change without touching the other.
		/// </summary>
		public int OffsetXInStitchesAtShapeLine
		{
			get => DataItem.OffsetInStitchesAtShapeLine.X;
			set
			{
				if (OffsetInStitchesAtShapeLine.X.Equals(value))
				{
					return;
				}
				var newValue = new Position<int>(value, DataItem.OffsetInStitchesAtShapeLine.Y);
				TransactionManagerHelper.UseTransaction(TransactionId.PatternModification, () => DataItem.OffsetInStitchesAtShapeLine = newValue);
			}
		}

		public double OffsetXInUnitAtShapeLine
		{
			get => DataItem.OffsetInUnitAtShapeLine.X;
			set
			{
				if (OffsetInUnitAtShapeLine.X.Equals(value))
				{
					return;
				}
				var newValue = new Position<double>(value, DataItem.OffsetInUnitAtShapeLine.Y);
				TransactionManagerHelper.UseTransaction(TransactionId.PatternModification, () => DataItem.OffsetInUnitAtShapeLine = newValue);
			}
		}

		public int OffsetYInStitchesAtShapeLine
		{
			get => DataItem.OffsetInStitchesAtShapeLine.Y;
			set
			{
				if (OffsetYInStitchesAtShapeLine != value)
				{
					var newValue = new Position<int>(DataItem.OffsetInStitchesAtShapeLine.X, value);
					TransactionManagerHelper.UseTransaction(TransactionId.PatternModification, () => DataItem.OffsetInStitchesAtShapeLine = newValue);
				}
			}
		}

		public double OffsetYInUnitAtShapeLine
		{
			get => DataItem.OffsetInUnitAtShapeLine.Y;
			set
			{
				// double.Equals treats NaN as equal to NaN, whereas the != operator would not, so
				// setting NaN over NaN starts no transaction.
				if (!OffsetYInUnitAtShapeLine.Equals(value))
				{
					var newValue = new Position<double>(DataItem.OffsetInUnitAtShapeLine.X, value);
					TransactionManagerHelper.UseTransaction(TransactionId.PatternModification, () => DataItem.OffsetInUnitAtShapeLine = newValue);
				}
			}
		}

		public UnionKeyOrId PatternElement
		{
			get => DataItem.PatternElement;
			set
			{
				if (PatternElement != value)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.PatternModification, () => DataItem.PatternElement = value);
				}
			}
		}

		public ShapeSideAnchor PatternElementAlignment
		{
			get => DataItem.PatternElementAlignment;
			set
			{
				if (PatternElementAlignment != value)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.PatternModification, () => DataItem.PatternElementAlignment = value);
				}
			}
		}

		/// <summary>
		/// Not stored in the data item; only UpdatePatternElement sets it, and it raises its own
		/// notification when the reference changes.
		/// </summary>
		public IPatternElementItemViewModel PatternElementItemViewModel
		{
			get => patternElementItemViewModel;
			set
			{
				if (PatternElementItemViewModel != value)
				{
					patternElementItemViewModel = value;
					this.OnAutoPropertyChanged();
				}
			}
		}

		public ShapeMarkLinePos PositionAtShapeLine
		{
			get => DataItem.PositionAtShapeLine;
			set
			{
				if (PositionAtShapeLine != value)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.PatternModification, () => DataItem.PositionAtShapeLine = value);
				}
			}
		}

		public IShapeMarkLinePosItemViewModel SelectedShapeMarkLinePosItemViewModel
		{
			// Matches the enum value against the shared list of position items, giving null when
			// none matches; the setter writes through PositionAtShapeLine, so the transaction and
			// notification path is the same.
			get => ShapeMarkLinePosViewModel.Items.FirstOrDefault(itm => itm.Value == PositionAtShapeLine);
			set
			{
				if (SelectedShapeMarkLinePosItemViewModel != value)
				{
					PositionAtShapeLine = value.Value;
				}
			}
		}

		public IShapeSideItemViewModel SelectedShapeSideItemViewModel
		{
			// Same mapping as SelectedShapeMarkLinePosItemViewModel, applied to
			// KnittingElementAlignment through the shared side items.
			get => ShapeSideViewModel.Items.FirstOrDefault(itm => itm.Value == KnittingElementAlignment);
			set
			{
				if (SelectedShapeSideItemViewModel != value)
				{
					KnittingElementAlignment = value.Value;
				}
			}
		}

		public ShapeMarkKind ShapeMarkKind
		{
			get => DataItem.ShapeMarkKind;
			set
			{
				if (ShapeMarkKind != value)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.PatternModification, () => DataItem.ShapeMarkKind = value);
				}
			}
		}

		/// <summary>
		/// Fetched from the factory on each access rather than cached in this view model.
		/// </summary>
		public IShapeMarkLinePosViewModel ShapeMarkLinePosViewModel => ViewModel.Factory.GetShapeMarkLinePosViewModel();

		public IShapeSideViewModel ShapeSideViewModel => ViewModel.Factory.GetShapeSideViewModel();

		public override ISingleShapeViewModel SingleShapeViewModel => ParentViewModel.ParentViewModel;

		/// <summary>
		/// Looks up the grading point row whose key equals GradingPointKey in the grading data four
		/// parent levels up; gives null when no row matches.
		/// </summary>
		public override ITableItemGradingPointViewModel TableItemGradingPointViewModel => ParentViewModel.ParentViewModel.ParentViewModel.ParentViewModel.GradingDataViewModel.TableGradingPointViewModel.Items.FirstOrDefault(itm => itm.Key.Equals(GradingPointKey));

		/// <summary>
		/// Asks the single shape view model two levels up for the shape line item that belongs to
		/// this mark.
		/// </summary>
		public ITableItemShapeLineViewModel TableItemShapeLineViewModel => ParentViewModel.ParentViewModel.GetShapeLineItemViewModel(this);

		// The free mark's values the stepping info reads, each kept as set.
		public ShapeMarkVisibility Visibility { get; set; }

		public double LinearX { get; set; }

		public double LinearY { get; set; }

		public bool StandardShape { get; set; }

		public Position<double> ShapeByGradePosition { get; set; }

		public Key16 ManualPositionGradingPoint { get; set; }

		public string ShapeMarkCode { get; set; }

		public int ZIndex
		{
			get => DataItem.ZIndex;
			set
			{
				if (ZIndex != value)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.PatternModification, () => DataItem.ZIndex = value);
				}
			}
		}

		#endregion Properties

		#region Events

		/// <summary>
		/// Custom accessors route handlers into the UiWeakEvent field, so the event has no
		/// compiler-generated delegate field.
		/// </summary>
		public event EventHandler<EventArgs<TableItemRefShapeMarkProperties>> ItemChanged
		{
			add => itemChangedUiWeakEvent.Add(value);
			remove => itemChangedUiWeakEvent.Remove(value);
		}

		#endregion Events

		#region Methods

		/// <summary>
		/// Calls the base cleanup first, then removes the two subscriptions made in the
		/// constructor, with the same null check on the global status.
		/// </summary>
		public override void Cleanup()
		{
			base.Cleanup();
			DataItem.TableItemChanged -= OnTableItemChanged;
			if (DependencyInjectionFactory.GetInstance<IGlobalStatus>() is {} globalStatus)
			{
				globalStatus.TelrozoSelectionService.SelectedFreeShapeMarkViewModels.SelectedItemsChanged -= OnSelectedFreeShapeMarViewModelItemsChanged;
			}
		}

		public override string ToString() => DebuggerDisplay;

		/// <summary>
		/// An empty reference clears the cached view model. A key reference is matched against the
		/// pattern element list four levels up. When the reference is not a key, or the parent
		/// chain is incomplete, the previous cached value is left as it was.
		/// </summary>
		internal void UpdatePatternElement()
		{
			if (PatternElement.IsEmpty)
			{
				PatternElementItemViewModel = null;
				return;
			}
			if (PatternElement.IsKey)
			{
				if (ParentViewModel?.ParentViewModel?.ParentViewModel?.ParentViewModel?.PatternElementViewModel is {} patternElementsVm)
				{
					// FirstOrDefault gives null when no element has this key, so a reference that
					// does not resolve clears PatternElementItemViewModel.
					var pattenElementItem = patternElementsVm.Items.FirstOrDefault(itm => itm.PatternElement.MetaData.Key.Key == PatternElement.Key.Key);
					PatternElementItemViewModel = pattenElementItem;
				}
			}
		}

		/// <summary>
		/// Goes through the IsSelected setter, which returns at once when the state is unchanged
		/// and otherwise writes the list back.
		/// </summary>
		private void OnSelectedFreeShapeMarViewModelItemsChanged(object sender, EventArgs<IEnumerable<ITableItemShapeMarkViewModel>> e)
		{
			IsSelected = e.Argument.Any(d => d.Equals(this));
		}

		/// <summary>
		/// Turns one data-item property id into notifications for the matching view-model
		/// properties, including derived ones; ids without a case raise nothing here but are still
		/// forwarded.
		/// </summary>
		private void OnTableItemChanged(object sender, EventArgs<TableItemRefShapeMarkProperties> eventArgs)
		{
			switch (eventArgs.Argument)
			{
				// One absolute position change refreshes the combined point and both single-axis
				// properties that are read from it.
				case TableItemRefShapeMarkProperties.AbsolutePositionInCm:
					OnPropertyChanged(() => AbsolutePositionInCm);
					OnPropertyChanged(() => AbsolutePositionXInCm);
					OnPropertyChanged(() => AbsolutePositionYInCm);
					break;

				case TableItemRefShapeMarkProperties.AbsolutePositionInternalInCm:
					OnPropertyChanged(() => AbsolutePositionInternalInCm);
					break;

				case TableItemRefShapeMarkProperties.LastAbsolutePositionInCm:
					OnPropertyChanged(() => LastAbsolutePositionInCm);
					break;

				case TableItemRefShapeMarkProperties.IsAbsolutePositionXFixedAllSizes:
					OnPropertyChanged(() => IsAbsolutePositionXFixedAllSizes);
					break;

				case TableItemRefShapeMarkProperties.IsAbsolutePositionYFixedAllSizes:
					OnPropertyChanged(() => IsAbsolutePositionYFixedAllSizes);
					break;

				case TableItemRefShapeMarkProperties.IsAbsolutePositionXMovedInternal:
					OnPropertyChanged(() => IsAbsolutePositionXMovedInternal);
					break;

				case TableItemRefShapeMarkProperties.IsAbsolutePositionYMovedInternal:
					OnPropertyChanged(() => IsAbsolutePositionYMovedInternal);
					break;

				case TableItemRefShapeMarkProperties.TargetPositionInCm:
					OnPropertyChanged(() => TargetPositionInCm);
					break;

				case TableItemRefShapeMarkProperties.IsPatternElementJacquardForYarnCalculation:
					OnPropertyChanged(() => IsPatternElementJacquardForYarnCalculation);
					break;

				case TableItemRefShapeMarkProperties.ShapeMarkKind:
					OnPropertyChanged(() => ShapeMarkKind);
					break;

				// The selected line-position item is derived from PositionAtShapeLine, so it must
				// be refreshed along with it.
				case TableItemRefShapeMarkProperties.PositionAtShapeLine:
					OnPropertyChanged(() => PositionAtShapeLine);
					OnPropertyChanged(() => SelectedShapeMarkLinePosItemViewModel);
					break;

				case TableItemRefShapeMarkProperties.OffsetInUnitAtShapeLine:
					OnPropertyChanged(() => OffsetInUnitAtShapeLine);
					OnPropertyChanged(() => OffsetXInUnitAtShapeLine);
					OnPropertyChanged(() => OffsetYInUnitAtShapeLine);
					break;

				case TableItemRefShapeMarkProperties.OffsetInStitchesAtShapeLine:
					OnPropertyChanged(() => OffsetInStitchesAtShapeLine);
					OnPropertyChanged(() => OffsetXInStitchesAtShapeLine);
					OnPropertyChanged(() => OffsetYInStitchesAtShapeLine);
					break;

				case TableItemRefShapeMarkProperties.Key:
					OnPropertyChanged(() => Key);
					break;

				case TableItemRefShapeMarkProperties.IsUsed:
					OnPropertyChanged(() => IsUsed);
					break;

				case TableItemRefShapeMarkProperties.IsUsedForSave:
					OnPropertyChanged(() => IsUsedForSave);
					break;

				case TableItemRefShapeMarkProperties.MarkContentKind:
					OnPropertyChanged(() => MarkContentKind);
					break;

				case TableItemRefShapeMarkProperties.Name:
					OnPropertyChanged(() => Name);
					break;

				case TableItemRefShapeMarkProperties.KnittingElement:
					OnPropertyChanged(() => KnittingElement);
					OnPropertyChanged(() => KnittingElementItemViewModel);
					break;

				case TableItemRefShapeMarkProperties.KnittingElementAlignment:
					OnPropertyChanged(() => KnittingElementAlignment);
					OnPropertyChanged(() => SelectedShapeSideItemViewModel);
					break;

				case TableItemRefShapeMarkProperties.NumberOfKnittingElements:
					OnPropertyChanged(() => NumberOfKnittingElements);
					break;

				// Notifies first, then recomputes the cached pattern element view model, whose
				// setter raises its own notification.
				case TableItemRefShapeMarkProperties.PatternElement:
					OnPropertyChanged(() => PatternElement);
					UpdatePatternElement();
					break;

				case TableItemRefShapeMarkProperties.PatternElementAlignment:
					OnPropertyChanged(() => PatternElementAlignment);
					break;

				// The grading point lookup depends on the key, so it is rebuilt after the key
				// notification.
				case TableItemRefShapeMarkProperties.GradingPointKey:
					OnPropertyChanged(() => GradingPointKey);
					UpdateGradingPointLookupDictionary();
					break;

				case TableItemRefShapeMarkProperties.ZIndex:
					OnPropertyChanged(() => ZIndex);
					break;

				case TableItemRefShapeMarkProperties.IsOriginPointAllSizes:
					OnPropertyChanged(() => IsOriginPointAllSizes);
					break;

				case TableItemRefShapeMarkProperties.IsRelativeMovingInsideGroupFixedX:
					OnPropertyChanged(() => IsRelativeMovingInsideGroupFixedX);
					break;

				case TableItemRefShapeMarkProperties.IsRelativeMovingInsideGroupFixedY:
					OnPropertyChanged(() => IsRelativeMovingInsideGroupFixedY);
					break;

				case TableItemRefShapeMarkProperties.GroupPositionInPercentage:
					OnPropertyChanged(() => GroupPositionInPercentage);
					break;
			}

			// Forwarded for every id, handled or not, so ItemChanged listeners see the same stream
			// the data item raised.
			itemChangedUiWeakEvent.FireEvent(this, new EventArgs<TableItemRefShapeMarkProperties>(eventArgs.Argument));
		}

		#endregion Methods

		/// <summary> The layout the mark lies in, kept as set (the DXF export reads it). </summary>
		public int LayoutIndex { get; set; }

		/// <summary> Whether the mark belongs to an internal line, kept as set. </summary>
		public bool IsInternalLine { get; set; }

		/// <summary> Whether the mark closes its shape, kept as set. </summary>
		public bool IsClosing { get; set; }
	}
}
