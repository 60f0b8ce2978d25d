using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Media;

namespace Lanvemex.Components.ViewModelFactory
{
	/// <summary>
	/// View model of <see cref="ITableItemRefShapeLine" />.
	/// </summary>
	[DebuggerDisplay("{DebuggerDisplay}")]
	public class TableItemShapeLineViewModel : TableItemRefPositionInfoBaseViewModel<TableShapeLineViewModel, ITableItemRefShapeLine>, ITableItemShapeLineViewModel
	{
		/// <summary>
		/// One time initialized weak event handler for ItemChanged.
		/// </summary>
		private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

		/// <summary>
		/// Gets or sets backing field of the View model of the value of the item.
		/// </summary>
		private BindOffRefViewModel bindOffViewModel;

		/// <summary>
		/// Gets or sets backing field of the View model of the value of the item.
		/// </summary>
		private CurveParameterRefViewModel curveParameterRefViewModel;

		/// <summary>
		/// Gets or sets backing field of the View model of the value of the item.
		/// </summary>
		private FadeOutRefViewModel fadeOutViewModel;

		/// <summary>
		/// Gets or sets backing field of the View model of the value of the item.
		/// </summary>
		private GoreDataRefViewModel goreDataRefViewModel;

		/// <summary>
		/// Gets or sets backing field of the View model of the value of the item.
		/// </summary>
		private MultiStepNarrowingRefViewModel multiStepNarrowingRefViewModel;

		/// <summary>
		/// Gets or sets backing field of the View model of the value of the item.
		/// </summary>
		private MultiStepWideningRefViewModel multiStepWideningRefViewModel;

		/// <summary>
		/// Gets or sets backing field of the View model of the value of the item.
		/// </summary>
		private NarrowingRefViewModel narrowingViewModel;

		/// <summary>
		/// Gets or sets backing field of the View model of the value of the item.
		/// </summary>
		private RasterizeInformationViewModel rasterizeInformationViewModel;

		/// <summary>
		/// Gets or sets backing field of the View model of the value of the item.
		/// </summary>
		private SteppingPresetRefViewModel steppingPresetRefViewModel;

		/// <summary>
		/// Gets or sets backing field of the View model of the value of the item.
		/// </summary>
		private WideningRefViewModel wideningViewModel;

		/// <summary>
		/// Backing field of the sort index, which keeps the sort order of the items.
		/// </summary>
		private int sortIndex = -1;

		/// <summary>
		/// Gets or sets the value of the item.
		/// </summary>
		public override bool IsShapeLine { get; } = true;

		/// <summary>
		/// Gets or sets collection of the value of the ShapeLine Items.
		/// </summary>
		internal AsyncObservableCollection<ITableItemShapeLineViewModel> SubTableItemShapeLines { get; } = new AsyncObservableCollection<ITableItemShapeLineViewModel>();

		/// <summary>
		/// Gets or sets collection of the value of the ShapeLine Items.
		/// </summary>
		internal AsyncObservableCollection<ITableItemShapeMarkViewModel> TableItemShapeMarks { get; } = new AsyncObservableCollection<ITableItemShapeMarkViewModel>();

		/// <summary>
		/// Initializes a new instance of the <see cref="TableItemShapeLineViewModel"/> class.
		/// </summary>
		/// <param name="parentViewModel">The parent view model</param>
		/// <param name="tableDataItem">The value of the item to create.</param>
		public TableItemShapeLineViewModel(TableShapeLineViewModel parentViewModel, ITableItemRefShapeLine tableDataItem)
			: base(parentViewModel, tableDataItem)
		{
			// The data item keeps a reference to this view model through this handler until
			// Cleanup removes it.
			DataItem.TableItemChanged += OnTableItemChanged;
			// The shape mark list is filled before it is wrapped, so the read only view starts
			// with the current marks.
			this.UpdateShapeMarkItems();
			TableItemShapeMarkCollection = new ReadOnlyObservableCollection<ITableItemShapeMarkViewModel>(this.TableItemShapeMarks);
			// Only main lines expose sub lines; for a sub line SubTableItemShapeLineCollection
			// stays null.
			if (this.IsMainLine)
			{
				this.SubTableItemShapeLineCollection = new ReadOnlyObservableCollection<ITableItemShapeLineViewModel>(this.SubTableItemShapeLines);
			}
			this.UpdateGradingPointLookupDictionary();
		}

		/// <summary>
		/// Gets or sets the value of the item.
		/// </summary>
		public IBindOffRefViewModel BindOffViewModel
		{
			get
			{
				if (this.bindOffViewModel == null)
				{
					// DefaultShapeLineValuesViewModel is null until SetShapeElementParent has run.
					// The child is created once and kept, so one created before that call keeps
					// the null defaults.
					this.bindOffViewModel = new BindOffRefViewModel(this, this.DefaultShapeLineValuesViewModel);
				}

				return this.bindOffViewModel;
			}
		}

		/// <summary>
		/// Gets or sets the value of the item.
		/// </summary>
		public ICurveParameterRef CurveParameterForMainLine
		{
			get
			{
				return this.DataItem.CurveParameterForMainLine;
			}
		}

		/// <summary>
		/// Gets or sets the value of the item.
		/// </summary>
		public ICurveParameterRefViewModel CurveParameterForMainLineViewModel
		{
			get
			{
				if (this.curveParameterRefViewModel == null)
				{
					this.curveParameterRefViewModel = new CurveParameterRefViewModel(this, this.DataItem.CurveParameterForMainLine);
				}

				return this.curveParameterRefViewModel;
			}
		}

		/// <summary>
		/// Gets or sets the value of the item.
		/// </summary>
		public string DebuggerDisplay => $"{nameof(TableItemShapeLineViewModel)} {nameof(this.Key)} : {this.Key.Key} \t {nameof(this.LineSizeXInStitches)} : {this.LineSizeXInStitches} \t {nameof(this.LineSizeYInStitches)} : {this.LineSizeYInStitches}";

		/// <summary>
		/// Gets or sets the value of the item.
		/// </summary>
		public IFadeOutRefViewModel FadeOutViewModel
		{
			get
			{
				if (this.fadeOutViewModel == null)
				{
					// Same lazy creation as BindOffViewModel; the defaults captured here are those
					// present on first access.
					this.fadeOutViewModel = new FadeOutRefViewModel(this, this.DefaultShapeLineValuesViewModel, this.DataItem.FadeOut);
				}

				return this.fadeOutViewModel;
			}
		}

		/// <summary>
		/// Gets or sets the value of the item.
		/// </summary>
		public IGoreDataRefViewModel GoreDataForMainLineViewModel
		{
			get
			{
				if (this.goreDataRefViewModel == null)
				{
					this.goreDataRefViewModel = new GoreDataRefViewModel(this.DataItem.GoreDataForMainLine);
				}

				return this.goreDataRefViewModel;
			}
		}

		/// <summary>
		/// Gets or sets the value of the item.
		/// </summary>
		public IMultiStepNarrowingRefViewModel MultiStepNarrowingViewModel
		{
			get
			{
				if (this.multiStepNarrowingRefViewModel == null)
				{
					// Same lazy creation as BindOffViewModel; the defaults captured here are those
					// present on first access.
					this.multiStepNarrowingRefViewModel = new MultiStepNarrowingRefViewModel(this, this.DefaultShapeLineValuesViewModel, this.DataItem.MultiStepNarrowing);
				}

				return this.multiStepNarrowingRefViewModel;
			}
		}

		/// <summary>
		/// Gets or sets the value of the item.
		/// </summary>
		public IMultiStepWideningRefViewModel MultiStepWideningViewModel
		{
			get
			{
				if (this.multiStepWideningRefViewModel == null)
				{
					// Same lazy creation as BindOffViewModel; the defaults captured here are those
					// present on first access.
					this.multiStepWideningRefViewModel = new MultiStepWideningRefViewModel(this, this.DefaultShapeLineValuesViewModel, this.DataItem.MultiStepWidening);
				}

				return this.multiStepWideningRefViewModel;
			}
		}

		/// <summary>
		/// Gets or sets the value of the item.
		/// </summary>
		public INarrowingRefViewModel NarrowingViewModel
		{
			get
			{
				if (this.narrowingViewModel == null)
				{
					// Same lazy creation as BindOffViewModel; the defaults captured here are those
					// present on first access.
					this.narrowingViewModel = new NarrowingRefViewModel(this, this.DefaultShapeLineValuesViewModel, this.DataItem.Narrowing);
				}

				return this.narrowingViewModel;
			}
		}

		/// <summary>
		/// Gets or sets the value of the item.
		/// </summary>
		public IRasterizeInformationViewModel RasterizeInformationViewModel
		{
			get
			{
				if (this.rasterizeInformationViewModel == null)
				{
					this.rasterizeInformationViewModel = new RasterizeInformationViewModel(this, this.DataItem.RasterizeInformation);
				}

				return this.rasterizeInformationViewModel;
			}
		}

		/// <summary>
		/// Gets or sets the value of the item.
		/// </summary>
		public IShapeElementViewModel ShapeElementViewModel { get; private set; }

		public FlipMark FlipMark { get; set; }

		public bool IsCorrespondingBackBone { get; set; }

		public int TableItemFabricEdgeTypeValue { get; set; } = FabricEdgeTypeValue.None;

		/// <summary>
		/// Gets the shape line table the line is placed in.
		/// </summary>
		public ITableShapeLineViewModel ParentTableItemShapesViewModel => this.ParentViewModel;

		/// <summary>
		/// Gets or sets the value of the item.
		/// </summary>
		public override ISingleShapeViewModel SingleShapeViewModel
		{
			get
			{
				return this.ParentViewModel.ParentViewModel;
			}
		}

		public Key16? XReference { get; set; }

		public Key16? YReference { get; set; }

		public System.Collections.Generic.IList<Key16> Formulas { get; } = new System.Collections.Generic.List<Key16>();

		/// <summary>
		/// Gets or sets the value of the item.
		/// </summary>
		public int SortIndex
		{
			get
			{
				return this.sortIndex;
			}

			// Starts at -1 until the owner assigns an order. The change is raised on ItemChanged
			// as well as PropertyChanged, and equal values raise nothing.
			internal set
			{
				if (this.SortIndex != value)
				{
					this.sortIndex = value;
					this.itemChangedUiWeakEvent.FireEvent(this, new EventArgs<TableItemShapeLineViewModelProperties>(TableItemShapeLineViewModelProperties.SortIndex));
					this.OnAutoPropertyChanged(nameof(this.SortIndex));
				}
			}
		}

		/// <summary>
		/// Gets or sets the value of the item.
		/// </summary>
		public ISteppingPresetRefViewModel SteppingPresetViewModel
		{
			get
			{
				if (this.steppingPresetRefViewModel == null)
				{
					this.steppingPresetRefViewModel = new SteppingPresetRefViewModel(this.DataItem.SteppingPreset);
				}

				return this.steppingPresetRefViewModel;
			}
		}

		/// <summary>
		/// Gets or sets collection of the value of the ShapeLine Items.
		/// </summary>
		public ReadOnlyObservableCollection<ITableItemShapeLineViewModel> SubTableItemShapeLineCollection { get; }

		/// <summary>
		/// Whether the line is shown; kept as set, a new line is shown.
		/// </summary>
		public bool IsVisible { get; set; } = true;

		/// <summary>
		/// The line's bend type; kept as set.
		/// </summary>
		public Lanvemex.Components.Data.PatternData.Translation.BendType BendType { get; set; }

		/// <summary>
		/// Whether a dart line's worker line is drawn; kept as set, a new line draws it.
		/// </summary>
		public bool DrawLocationWorkerLine { get; set; } = true;

		/// <summary>
		/// Whether the line is hidden (not <see cref="IsVisible"/>).
		/// </summary>
		public bool IsHidden => !this.IsVisible;

		/// <summary>
		/// Gets the value corresponding to <see cref="P:ShapeGraphItemBase.GradingPointKey" />.
		/// </summary>
		/// <returns>The value corresponding to <see cref="P:ShapeGraphItemBase.GradingPointKey" /> or null if no item with that usagekey exists.</returns>
		public override ITableItemGradingPointViewModel TableItemGradingPointViewModel
		{
			get
			{
				// The table is reached through four parent levels; null is returned when it does
				// not exist or when no item has the grading point key.
				var tableViewModel = this.ParentViewModel.ParentViewModel.ParentViewModel.ParentViewModel.GradingDataViewModel.TableGradingPointViewModel;
				if (tableViewModel == null)
				{
					return null;
				}

				return tableViewModel.Items.FirstOrDefault(itm => itm.Key.Equals(this.GradingPointKey));
			}
		}

		/// <summary>
		/// Gets or sets collection of the value of the ShapeMark Items.
		/// </summary>
		public ReadOnlyObservableCollection<ITableItemShapeMarkViewModel> TableItemShapeMarkCollection { get; }

		/// <summary>
		/// Gets or sets the value of the item.
		/// </summary>
		public IWideningRefViewModel WideningViewModel
		{
			get
			{
				if (this.wideningViewModel == null)
				{
					// Same lazy creation as BindOffViewModel; the defaults captured here are those
					// present on first access.
					this.wideningViewModel = new WideningRefViewModel(this, this.DefaultShapeLineValuesViewModel, this.DataItem.Widening);
				}

				return this.wideningViewModel;
			}
		}

		/// <summary>
		/// Gets or sets the value of the item.
		/// </summary>
		private IDefaultShapeLineValuesViewModel DefaultShapeLineValuesViewModel { get; set; }

		/// <summary>
		/// Create a new instance of the item corresponding to this view model through the (default) factory class.
		/// </summary>
		/// <returns>A new instance of the corresponding item.</returns>
		public ITableItemRefShapeMark CreateTableItemShapeMark()
		{
			return this.ParentViewModel.TableShapeMarkViewModel.CreateItem();
		}

		/// <summary>
		/// Add the tableItemShapeMark.
		/// </summary>
		/// <param name="newTableItemShapeMark">the tableItemShapeMark to add.</param>
		/// <returns>The view model of the added shape mark.</returns>
		public ITableItemShapeMarkViewModel AddLineDependentTableItemShapeMark(ITableItemRefShapeMark newTableItemShapeMark)
		{
			// The mark is marked line dependent before it enters the table, so observers of the
			// table see the final kind.
			newTableItemShapeMark.ShapeMarkKind = ShapeMarkKind.LineDependend;
			// The mark must be in the table first: the key change below triggers
			// UpdateShapeMarkItems, which looks the key up in the table.
			var markViewModel = this.ParentViewModel.TableShapeMarkViewModel.AddItem(newTableItemShapeMark);

			// A new array is assigned rather than the old one changed, because the setter compares
			// by reference and records the change as one transaction.
			var keysList = this.ShapeMarkKeys.ToList();
			keysList.Add(newTableItemShapeMark.Key);
			this.ShapeMarkKeys = keysList.ToArray();
			return markViewModel;
		}

		/// <summary>
		/// Remove the tableItemShapeMark.
		/// </summary>
		/// <param name="tableItemShapeMarkToRemove">the tableItemShapeMark to remove.</param>
		public void RemoveTableItemShapeMark(ITableItemShapeMarkViewModel tableItemShapeMarkToRemove)
		{
			this.ParentViewModel.TableShapeMarkViewModel.RemoveItem(tableItemShapeMarkToRemove);
		}

		/// <summary>
		/// Gets the main line of this sub line, or null if this item is a main line.
		/// </summary>
		public ITableItemShapeLineViewModel GetMainLine()
		{
			// A main line has no main line of its own.
			if (this.IsMainLine)
			{
				return null;
			}

			return this.ParentViewModel.GetMainLine(this);
		}

		/// <summary>
		/// Occurs when the item view model changed.
		/// </summary>
		public event EventHandler<EventArgs<TableItemShapeLineViewModelProperties>> ItemChanged
		{
			add { itemChangedUiWeakEvent.Add(value); }
			remove { itemChangedUiWeakEvent.Remove(value); }
		}

		/// <summary>
		/// Is the language for culture info of a view model changed.
		/// </summary>
		public override void OnLanguageChanged()
		{
			// Only child view models created so far are refreshed; ones created later read the
			// current language when built.
			this.curveParameterRefViewModel?.OnLanguageChanged();
			this.fadeOutViewModel?.OnLanguageChanged();
			this.goreDataRefViewModel?.OnLanguageChanged();
			this.multiStepNarrowingRefViewModel?.OnLanguageChanged();
			this.multiStepWideningRefViewModel?.OnLanguageChanged();
			this.narrowingViewModel?.OnLanguageChanged();
			this.steppingPresetRefViewModel?.OnLanguageChanged();
			this.wideningViewModel?.OnLanguageChanged();
			this.rasterizeInformationViewModel?.OnLanguageChanged();
			base.OnLanguageChanged();
		}

		/// <summary>
		/// Cleanups this instance.
		/// </summary>
		/// <remarks>
		/// Causes the garbage collector to reclaim the memory for this instance.
		/// </remarks>
		public override void Cleanup()
		{
			base.Cleanup();
			// Detaching the handler lets this instance be collected while the data item lives on.
			DataItem.TableItemChanged -= OnTableItemChanged;
			this.curveParameterRefViewModel?.Cleanup();
			this.fadeOutViewModel?.Cleanup();
			this.goreDataRefViewModel?.Cleanup();
			this.multiStepNarrowingRefViewModel?.Cleanup();
			this.multiStepWideningRefViewModel?.Cleanup();
			this.narrowingViewModel?.Cleanup();
			this.steppingPresetRefViewModel?.Cleanup();
			this.wideningViewModel?.Cleanup();
			this.rasterizeInformationViewModel?.Cleanup();
			if (this.SubTableItemShapeLines != null)
			{
				// Both lists are cleared on the UI thread because they may be bound to the
				// screens.
				Factory.ClearSyncToUiThread(this.SubTableItemShapeLines);
			}
			if (this.TableItemShapeMarks != null)
			{
				Factory.ClearSyncToUiThread(this.TableItemShapeMarks);
			}
		}

		/// <summary>
		/// Returns the debugger display text of this item.
		/// </summary>
		public override string ToString()
		{
			return DebuggerDisplay;
		}

		/// <summary>
		/// Update the change on shapeLine.
		/// </summary>
		/// <param name="changeType">the type of change on this item.</param>
		/// <param name="changedItem">the shape line that was changed.</param>
		public void UpdateSubLineItems(TableChangeType changeType, TableItemShapeLineViewModel changedItem)
		{
			switch (changeType)
			{
				case TableChangeType.Added:
					// The parent shape element is passed on before the sub line is added, so it
					// has its defaults when observers of SubTableItemShapeLines see it.
					if (this.ShapeElementViewModel != null)
					{
						changedItem.SetShapeElementParent(this.ShapeElementViewModel);
					}
					SubTableItemShapeLines.Add(changedItem);
					break;
				case TableChangeType.Removed:
					SubTableItemShapeLines.Remove(changedItem);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Set shape element properties.
		/// </summary>
		/// <param name="shapeElementViewModel">shape element viewmodel.</param>
		internal void SetShapeElementParent(IShapeElementViewModel shapeElementViewModel)
		{
			// Only the first shape element is kept; later calls change nothing.
			if (this.ShapeElementViewModel == null)
			{
				this.ShapeElementViewModel = shapeElementViewModel;
				this.DefaultShapeLineValuesViewModel = shapeElementViewModel.DefaultShapeLineValuesViewModel;
			}
		}

		/// <summary>
		/// Executes when <see cref="P:TableItemRefShapeLine.TableItemChanged" /> gets fired.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The event arguments.</param>
		private void OnTableItemChanged(object sender, EventArgs<TableItemRefShapeLineProperties> e)
		{
			// The data item's property value is turned into the view model's property enum, so
			// every member raised by the data item must also exist in
			// TableItemShapeLineViewModelProperties for this to work.
			TableItemShapeLineViewModelProperties tableItemShapeLineViewModelProperties = (TableItemShapeLineViewModelProperties)Enum.Parse(typeof(TableItemRefShapeLineProperties), e.Argument.ToString());
			// Only the listed properties raise PropertyChanged here; any other value still reaches
			// ItemChanged below.
			switch (tableItemShapeLineViewModelProperties)
			{
				case TableItemShapeLineViewModelProperties.Key:
					this.OnPropertyChanged(() => this.Key);
					break;
				case TableItemShapeLineViewModelProperties.IsUsed:
					this.OnPropertyChanged(() => this.IsUsed);
					break;
				case TableItemShapeLineViewModelProperties.IsUsedForSave:
					this.OnPropertyChanged(() => this.IsUsedForSave);
					break;
				// The grading point lookup is rebuilt whenever the key changes, so
				// TableItemGradingPointViewModel resolves against the new key.
				case TableItemShapeLineViewModelProperties.GradingPointKey:
					this.OnPropertyChanged(() => this.GradingPointKey);
					this.UpdateGradingPointLookupDictionary();
					break;
				case TableItemShapeLineViewModelProperties.AbsolutePositionInCm:
					this.OnPropertyChanged(() => this.AbsolutePositionInCm);
					break;
				case TableItemShapeLineViewModelProperties.AbsolutePositionInternalInCm:
					this.OnPropertyChanged(() => this.AbsolutePositionInternalInCm);
					break;
				case TableItemShapeLineViewModelProperties.LastAbsolutePositionInCm:
					this.OnPropertyChanged(() => this.LastAbsolutePositionInCm);
					break;
				case TableItemShapeLineViewModelProperties.TargetPositionInCm:
					this.OnPropertyChanged(() => this.TargetPositionInCm);
					break;
				case TableItemShapeLineViewModelProperties.IsAbsolutePositionXFixedAllSizes:
					this.OnPropertyChanged(() => this.IsAbsolutePositionXFixedAllSizes);
					break;
				case TableItemShapeLineViewModelProperties.IsAbsolutePositionYFixedAllSizes:
					this.OnPropertyChanged(() => this.IsAbsolutePositionYFixedAllSizes);
					break;
				case TableItemShapeLineViewModelProperties.IsAbsolutePositionXMovedInternal:
					this.OnPropertyChanged(() => this.IsAbsolutePositionXMovedInternal);
					break;
				case TableItemShapeLineViewModelProperties.IsAbsolutePositionYMovedInternal:
					this.OnPropertyChanged(() => this.IsAbsolutePositionYMovedInternal);
					break;
				case TableItemShapeLineViewModelProperties.LineHandKnittingXInStitches:
					this.OnPropertyChanged(() => this.LineHandKnittingXInStitches);
					break;
				case TableItemShapeLineViewModelProperties.LineHandKnittingYInCourses:
					this.OnPropertyChanged(() => this.LineHandKnittingYInCourses);
					break;
				case TableItemShapeLineViewModelProperties.LineSizeXInCm:
					this.OnPropertyChanged(() => this.LineSizeXInCm);
					break;
				case TableItemShapeLineViewModelProperties.LineSizeYInCm:
					this.OnPropertyChanged(() => this.LineSizeYInCm);
					break;
				case TableItemShapeLineViewModelProperties.LineSteppingXInStitches:
					this.OnPropertyChanged(() => this.LineSteppingXInStitches);
					break;
				case TableItemShapeLineViewModelProperties.LineSteppingYInStitches:
					this.OnPropertyChanged(() => this.LineSteppingYInStitches);
					break;
				case TableItemShapeLineViewModelProperties.IsStartGeometry:
					this.OnPropertyChanged(() => this.IsStartGeometry);
					break;
				case TableItemShapeLineViewModelProperties.DeviationPositionInStitches:
					this.OnPropertyChanged(() => this.DeviationPositionInStitches);
					break;
				case TableItemShapeLineViewModelProperties.EffectiveCurveLengthInCm:
					this.OnPropertyChanged(() => this.EffectiveCurveLengthInCm);
					break;
				case TableItemShapeLineViewModelProperties.IsMonitoringDistanceExceed:
					this.OnPropertyChanged(() => this.IsMonitoringDistanceExceed);
					break;
				case TableItemShapeLineViewModelProperties.ErrorState:
					this.OnPropertyChanged(() => this.ErrorState);
					break;
				// X and Y are projections of TargetPositionInStitches, so all three bindings are
				// notified from this one data change.
				case TableItemShapeLineViewModelProperties.TargetPositionInStitches:
					this.OnPropertyChanged(() => this.TargetPositionInStitches);
					this.OnPropertyChanged(() => this.TargetPositionInStitchesX);
					this.OnPropertyChanged(() => this.TargetPositionInStitchesY);
					break;
				case TableItemShapeLineViewModelProperties.LineSizeXInStitches:
					this.OnPropertyChanged(() => this.LineSizeXInStitches);
					break;
				case TableItemShapeLineViewModelProperties.LineSizeYInStitches:
					this.OnPropertyChanged(() => this.LineSizeYInStitches);
					break;
				case TableItemShapeLineViewModelProperties.ShapeCurveTypeForMainLine:
					this.OnPropertyChanged(() => this.ShapeCurveTypeForMainLine);
					break;
				case TableItemShapeLineViewModelProperties.SteppingFactor:
					this.OnPropertyChanged(() => this.SteppingFactor);
					break;
				case TableItemShapeLineViewModelProperties.SteppingFactorHandKnitting:
					this.OnPropertyChanged(() => this.SteppingFactorHandKnitting);
					break;
				case TableItemShapeLineViewModelProperties.GroupFactor:
					this.OnPropertyChanged(() => this.GroupFactor);
					break;
				case TableItemShapeLineViewModelProperties.GroupFactorId:
					this.OnPropertyChanged(() => this.GroupFactorId);
					break;
				case TableItemShapeLineViewModelProperties.IsSteppingFactorFixedForSubLine:
					this.OnPropertyChanged(() => this.IsSteppingFactorFixedForSubLine);
					break;
				case TableItemShapeLineViewModelProperties.IsGoreKnitting:
					this.OnPropertyChanged(() => this.IsGoreKnitting);
					break;
				case TableItemShapeLineViewModelProperties.IsEndRowCompensationRow:
					this.OnPropertyChanged(() => this.IsEndRowCompensationRow);
					break;
				case TableItemShapeLineViewModelProperties.IsHandKnittingSuppressFirstYForSubLine:
					this.OnPropertyChanged(() => this.IsHandKnittingSuppressFirstYForSubLine);
					break;
				case TableItemShapeLineViewModelProperties.IsHandKnittingSubstitutionRowForSubLine:
					this.OnPropertyChanged(() => this.IsHandKnittingSubstitutionRowForSubLine);
					break;
				case TableItemShapeLineViewModelProperties.IsHorizontalAlwaysToOriginForMainLine:
					this.OnPropertyChanged(() => this.IsHorizontalAlwaysToOriginForMainLine);
					break;
				case TableItemShapeLineViewModelProperties.IsImitatedNeckProcessing:
					this.OnPropertyChanged(() => this.IsImitatedNeckProcessing);
					break;
				case TableItemShapeLineViewModelProperties.IsInsertedByBindOffForSubLine:
					this.OnPropertyChanged(() => this.IsInsertedByBindOffForSubLine);
					break;
				case TableItemShapeLineViewModelProperties.IsLineFunctionDefinedByUser:
					this.OnPropertyChanged(() => this.IsLineFunctionDefinedByUser);
					break;
				case TableItemShapeLineViewModelProperties.IsStartForMainLine:
					this.OnPropertyChanged(() => this.IsStartForMainLine);
					break;
				case TableItemShapeLineViewModelProperties.IsStitchDensityTransitionForSubLine:
					this.OnPropertyChanged(() => this.IsStitchDensityTransitionForSubLine);
					break;
				case TableItemShapeLineViewModelProperties.IsVerticalAlwaysToOriginForMainLine:
					this.OnPropertyChanged(() => this.IsVerticalAlwaysToOriginForMainLine);
					break;
				case TableItemShapeLineViewModelProperties.LineLocationForMainLine:
					this.OnPropertyChanged(() => this.LineLocationForMainLine);
					break;
				case TableItemShapeLineViewModelProperties.ShapeMainLineType:
					this.OnPropertyChanged(() => this.ShapeMainLineType);
					break;
				case TableItemShapeLineViewModelProperties.RangeAttributeKey:
					this.OnPropertyChanged(() => this.RangeAttributeKey);
					break;
				case TableItemShapeLineViewModelProperties.LineSteppingRemainingXInStitches:
					this.OnPropertyChanged(() => this.LineSteppingRemainingXInStitches);
					break;
				case TableItemShapeLineViewModelProperties.LineSteppingRemainingYInStitches:
					this.OnPropertyChanged(() => this.LineSteppingRemainingYInStitches);
					break;
				// ShapeLineMirroredViewModel is looked up from the key on each read, so it must be
				// notified together with the key.
				case TableItemShapeLineViewModelProperties.ShapeLineMirroredKey:
					this.OnPropertyChanged(() => this.ShapeLineMirroredKey);
					this.OnPropertyChanged(() => this.ShapeLineMirroredViewModel);
					break;
				// This is the path that brings TableItemShapeMarks in line with the data item,
				// including after AddLineDependentTableItemShapeMark and after undo or redo.
				case TableItemShapeLineViewModelProperties.ShapeMarkKeys:
					this.OnPropertyChanged(() => this.ShapeMarkKeys);
					this.UpdateShapeMarkItems();
					break;
				case TableItemShapeLineViewModelProperties.StitchDensityKey:
					this.OnPropertyChanged(() => this.StitchDensityKey);
					break;
				case TableItemShapeLineViewModelProperties.StitchLengthBorderWidthFront:
					this.OnPropertyChanged(() => this.StitchLengthBorderWidthFront);
					break;
				case TableItemShapeLineViewModelProperties.StitchLengthBorderWidthRear:
					this.OnPropertyChanged(() => this.StitchLengthBorderWidthRear);
					break;
				// The border view model is resolved from the key on each read, so both are
				// notified.
				case TableItemShapeLineViewModelProperties.StitchLengthBorderKeyFront:
					this.OnPropertyChanged(() => this.StitchLengthBorderKeyFront);
					this.OnPropertyChanged(() => this.StitchLengthBorderFrontViewModel);
					break;
				case TableItemShapeLineViewModelProperties.StitchLengthBorderKeyRear:
					this.OnPropertyChanged(() => this.StitchLengthBorderKeyRear);
					this.OnPropertyChanged(() => this.StitchLengthBorderRearViewModel);
					break;
				// Color is derived from ItemColor, so a change of ItemColor must also refresh
				// bindings to Color.
				case TableItemShapeLineViewModelProperties.ItemColor:
					this.OnPropertyChanged(() => this.ItemColor);
					this.OnPropertyChanged(() => this.Color);
					break;
				case TableItemShapeLineViewModelProperties.IsMultiStep:
					this.OnPropertyChanged(() => this.IsMultiStep);
					break;
				case TableItemShapeLineViewModelProperties.IsRelativeMovingInsideGroupFixedX:
					this.OnPropertyChanged(() => this.IsRelativeMovingInsideGroupFixedX);
					break;
				case TableItemShapeLineViewModelProperties.IsRelativeMovingInsideGroupFixedY:
					this.OnPropertyChanged(() => this.IsRelativeMovingInsideGroupFixedY);
					break;
				case TableItemShapeLineViewModelProperties.GroupPositionInPercentage:
					this.OnPropertyChanged(() => this.GroupPositionInPercentage);
					break;
			}
			// Listeners to ItemChanged receive every data item change, whether or not a
			// PropertyChanged case exists for it.
			this.itemChangedUiWeakEvent.FireEvent(this, new EventArgs<TableItemShapeLineViewModelProperties>(tableItemShapeLineViewModelProperties));
		}

		/// <summary>
		/// Update the anything that needs to be done on shapemark changed.
		/// </summary>
		private void UpdateShapeMarkItems()
		{
			// Without a shape mark table nothing is synchronised and TableItemShapeMarks stays as
			// it is.
			if (this.ParentViewModel.TableShapeMarkViewModel != null)
			{
				// The keys are compared by their Key value. Except yields distinct values, so a
				// key listed twice in ShapeMarkKeys adds only one mark.
				var itemKeys = this.TableItemShapeMarks.Select(itm => itm.Key.Key).ToList();
				var itemUsageKeys = this.ShapeMarkKeys.Select(itm => itm.Key).ToList();

				// Removals run before additions, and new marks are appended at the end in
				// ShapeMarkKeys order; existing marks keep their position.
				var keysToRemove = itemKeys.Except(itemUsageKeys);
				var keysToAdd = itemUsageKeys.Except(itemKeys);

				foreach (var keyToRemove in keysToRemove)
				{
					var itemToRemove = this.TableItemShapeMarks.FirstOrDefault(itm => itm.Key.Key == keyToRemove);
					if (itemToRemove != null)
					{
						this.TableItemShapeMarks.Remove(itemToRemove);
					}
				}

				foreach (var keyToAdd in keysToAdd)
				{
					// A key with no matching item in the shape mark table is skipped, so
					// TableItemShapeMarks can hold fewer items than ShapeMarkKeys.
					var itemToAdd = this.ParentViewModel.TableShapeMarkViewModel.Items.FirstOrDefault(itm => itm.Key.Key == keyToAdd);
					if (itemToAdd != null)
					{
						this.TableItemShapeMarks.Add(itemToAdd);
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the value corresponding to <see cref="P:TableItemRefShapeLine.Color" />.
		/// </summary>
		public System.Windows.Media.Color Color
		{
			get
			{
				return this.ItemColor.Color;
			}

			set
			{
				if (this.ItemColor.Color != value)
				{
					// Goes through ItemColor, so the colour change is recorded as a transaction
					// and notified through the ItemColor case of OnTableItemChanged.
					this.ItemColor = new DataColor(value);
				}
			}
		}

		/// <summary>
		/// Gets or sets the value corresponding to <see cref="P:TableItemRefPositionInfoLineBase.DeviationPositionInStitches" />.
		/// </summary>
		public Position<int> DeviationPositionInStitches
		{
			get
			{
				return this.DataItem.DeviationPositionInStitches;
			}

			set
			{
				// Each setter writes only when the value differs, so no empty transaction is
				// recorded. Notification comes back through OnTableItemChanged rather than from
				// the setter.
				if (this.DeviationPositionInStitches != value)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.TableOfShapeLine, () => { return this.DataItem.DeviationPositionInStitches = value; });
				}
			}
		}

		/// <summary>
		/// Gets or sets the value corresponding to <see cref="P:TableItemRefPositionInfoLineBase.EffectiveCurveLengthInCm" />.
		/// </summary>
		public double EffectiveCurveLengthInCm
		{
			get
			{
				return this.DataItem.EffectiveCurveLengthInCm;
			}

			set
			{
				// Double values are compared with Equals, so NaN counts as equal to NaN and does
				// not record a transaction.
				if (!this.EffectiveCurveLengthInCm.Equals(value))
				{
					TransactionManagerHelper.UseTransaction(TransactionId.TableOfShapeLine, () => { return this.DataItem.EffectiveCurveLengthInCm = value; });
				}
			}
		}

		/// <summary>
		/// Gets or sets the value corresponding to <see cref="P:TableItemRefPositionInfoLineBase.ErrorState" />.
		/// </summary>
		public ShapeLineErrorState ErrorState
		{
			get
			{
				return this.DataItem.ErrorState;
			}

			set
			{
				if (this.ErrorState != value)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.TableOfShapeLine, () => { return this.DataItem.ErrorState = value; });
				}
			}
		}

		/// <summary>
		/// Gets or sets the value corresponding to <see cref="P:TableItemShapeLine.GroupFactor" />.
		/// </summary>
		public ushort GroupFactor
		{
			get
			{
				return this.DataItem.GroupFactor;
			}

			set
			{
				if (this.GroupFactor != value)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.TableOfShapeLine, () => { return this.DataItem.GroupFactor = value; });
				}
			}
		}

		/// <summary>
		/// Gets or sets the value corresponding to <see cref="P:TableItemShapeLine.GroupFactorId" />.
		/// </summary>
		public ushort GroupFactorId
		{
			get
			{
				return this.DataItem.GroupFactorId;
			}

			set
			{
				if (this.GroupFactorId != value)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.TableOfShapeLine, () => { return this.DataItem.GroupFactorId = value; });
				}
			}
		}

		/// <summary>
		/// Gets or sets the value corresponding to <see cref="P:TableItemShapeLine.IsEndRowCompensationRow" />.
		/// </summary>
		public bool IsEndRowCompensationRow
		{
			get
			{
				return this.DataItem.IsEndRowCompensationRow;
			}

			set
			{
				if (this.IsEndRowCompensationRow != value)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.TableOfShapeLine, () => { return this.DataItem.IsEndRowCompensationRow = value; });
				}
			}
		}

		/// <summary>
		/// Gets or sets the value corresponding to <see cref="P:TableItemShapeLine.IsGoreKnitting" />.
		/// </summary>
		public bool IsGoreKnitting
		{
			get
			{
				return this.DataItem.IsGoreKnitting;
			}

			set
			{
				if (this.IsGoreKnitting != value)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.TableOfShapeLine, () => { return this.DataItem.IsGoreKnitting = value; });
				}
			}
		}

		/// <summary>
		/// Gets or sets the value corresponding to <see cref="P:TableItemShapeLine.IsHandKnittingSubstitutionRowForSubLine" />.
		/// </summary>
		public bool IsHandKnittingSubstitutionRowForSubLine
		{
			get
			{
				return this.DataItem.IsHandKnittingSubstitutionRowForSubLine;
			}

			set
			{
				if (this.IsHandKnittingSubstitutionRowForSubLine != value)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.TableOfShapeLine, () => { return this.DataItem.IsHandKnittingSubstitutionRowForSubLine = value; });
				}
			}
		}

		/// <summary>
		/// Gets or sets the value corresponding to <see cref="P:TableItemShapeLine.IsHandKnittingSuppressFirstYForSubLine" />.
		/// </summary>
		public bool IsHandKnittingSuppressFirstYForSubLine
		{
			get
			{
				return this.DataItem.IsHandKnittingSuppressFirstYForSubLine;
			}

			set
			{
				if (this.IsHandKnittingSuppressFirstYForSubLine != value)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.TableOfShapeLine, () => { return this.DataItem.IsHandKnittingSuppressFirstYForSubLine = value; });
				}
			}
		}

		/// <summary>
		/// Gets or sets the value corresponding to <see cref="P:TableItemShapeLine.IsHorizontalAlwaysToOriginForMainLine" />.
		/// </summary>
		public bool IsHorizontalAlwaysToOriginForMainLine
		{
			get
			{
				return this.DataItem.IsHorizontalAlwaysToOriginForMainLine;
			}

			set
			{
				if (this.IsHorizontalAlwaysToOriginForMainLine != value)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.TableOfShapeLine, () => { return this.DataItem.IsHorizontalAlwaysToOriginForMainLine = value; });
				}
			}
		}

		/// <summary>
		/// Gets or sets the value corresponding to <see cref="P:TableItemShapeLine.IsImitatedNeckProcessing" />.
		/// </summary>
		public bool IsImitatedNeckProcessing
		{
			get
			{
				return this.DataItem.IsImitatedNeckProcessing;
			}

			set
			{
				if (this.IsImitatedNeckProcessing != value)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.TableOfShapeLine, () => { return this.DataItem.IsImitatedNeckProcessing = value; });
				}
			}
		}

		/// <summary>
		/// Gets or sets the value corresponding to <see cref="P:TableItemShapeLine.IsInsertedByBindOffForSubLine" />.
		/// </summary>
		public bool IsInsertedByBindOffForSubLine
		{
			get
			{
				return this.DataItem.IsInsertedByBindOffForSubLine;
			}

			set
			{
				if (this.IsInsertedByBindOffForSubLine != value)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.TableOfShapeLine, () => { return this.DataItem.IsInsertedByBindOffForSubLine = value; });
				}
			}
		}

		/// <summary>
		/// Gets or sets the value corresponding to <see cref="P:TableItemShapeLine.IsLineFunctionDefinedByUser" />.
		/// </summary>
		public bool IsLineFunctionDefinedByUser
		{
			get
			{
				return this.DataItem.IsLineFunctionDefinedByUser;
			}

			set
			{
				if (this.IsLineFunctionDefinedByUser != value)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.TableOfShapeLine, () => { return this.DataItem.IsLineFunctionDefinedByUser = value; });
				}
			}
		}

		/// <summary>
		/// Gets the value corresponding to <see cref="P:TableItemShapeLine.IsMainLine" />.
		/// </summary>
		public bool IsMainLine
		{
			get
			{
				// A line is either a main line or a sub line of one, as given by the data item.
				return !this.IsSubLine;
			}
		}

		/// <summary>
		/// Gets or sets the value corresponding to <see cref="P:TableItemRefPositionInfoLineBase.IsMonitoringDistanceExceed" />.
		/// </summary>
		public bool IsMonitoringDistanceExceed
		{
			get
			{
				return this.DataItem.IsMonitoringDistanceExceed;
			}

			set
			{
				if (this.IsMonitoringDistanceExceed != value)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.TableOfShapeLine, () => { return this.DataItem.IsMonitoringDistanceExceed = value; });
				}
			}
		}

		/// <summary>
		/// Gets the value corresponding to <see cref="P:TableItemShapeLine.IsMultiStep" />.
		/// </summary>
		public bool IsMultiStep
		{
			get
			{
				return this.DataItem.IsMultiStep;
			}
		}

		/// <summary>
		/// Gets or sets the value corresponding to <see cref="P:TableItemShapeLine.IsStartForMainLine" />.
		/// </summary>
		public bool IsStartForMainLine
		{
			get
			{
				return this.DataItem.IsStartForMainLine;
			}

			set
			{
				if (this.IsStartForMainLine != value)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.TableOfShapeLine, () => { return this.DataItem.IsStartForMainLine = value; });
				}
			}
		}

		/// <summary>
		/// Gets or sets the value corresponding to <see cref="P:TableItemRefPositionInfoLineBase.IsStartGeometry" />.
		/// </summary>
		public bool IsStartGeometry
		{
			get
			{
				return this.DataItem.IsStartGeometry;
			}

			set
			{
				if (this.IsStartGeometry != value)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.TableOfShapeLine, () => { return this.DataItem.IsStartGeometry = value; });
				}
			}
		}

		/// <summary>
		/// Gets or sets the value corresponding to <see cref="P:TableItemShapeLine.IsSteppingFactorFixedForSubLine" />.
		/// </summary>
		public bool IsSteppingFactorFixedForSubLine
		{
			get
			{
				return this.DataItem.IsSteppingFactorFixedForSubLine;
			}

			set
			{
				if (this.IsSteppingFactorFixedForSubLine != value)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.TableOfShapeLine, () => { return this.DataItem.IsSteppingFactorFixedForSubLine = value; });
				}
			}
		}

		/// <summary>
		/// Gets or sets the value corresponding to <see cref="P:TableItemShapeLine.IsStitchDensityTransitionForSubLine" />.
		/// </summary>
		public bool IsStitchDensityTransitionForSubLine
		{
			get
			{
				return this.DataItem.IsStitchDensityTransitionForSubLine;
			}

			set
			{
				if (this.IsStitchDensityTransitionForSubLine != value)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.TableOfShapeLine, () => { return this.DataItem.IsStitchDensityTransitionForSubLine = value; });
				}
			}
		}

		/// <summary>
		/// Gets the value corresponding to <see cref="P:TableItemShapeLine.IsSubLine" />.
		/// </summary>
		public bool IsSubLine
		{
			get
			{
				return this.DataItem.IsSubItem;
			}
		}

		/// <summary>
		/// Gets or sets the value corresponding to <see cref="P:TableItemShapeLine.IsVerticalAlwaysToOriginForMainLine" />.
		/// </summary>
		public bool IsVerticalAlwaysToOriginForMainLine
		{
			get
			{
				return this.DataItem.IsVerticalAlwaysToOriginForMainLine;
			}

			set
			{
				if (this.IsVerticalAlwaysToOriginForMainLine != value)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.TableOfShapeLine, () => { return this.DataItem.IsVerticalAlwaysToOriginForMainLine = value; });
				}
			}
		}

		/// <summary>
		/// Gets or sets the value corresponding to <see cref="P:TableItemRefShapeLine.ItemColor" />.
		/// </summary>
		public DataColor ItemColor
		{
			get
			{
				return this.DataItem.ItemColor;
			}

			set
			{
				if (this.ItemColor != value)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.TableOfShapeLine, () => { return this.DataItem.ItemColor = value; });
				}
			}
		}

		/// <summary>
		/// Gets or sets the value corresponding to <see cref="P:TableItemShapeLine.LineHandKnittingXInStitches" />.
		/// </summary>
		public double LineHandKnittingXInStitches
		{
			get
			{
				return this.DataItem.LineHandKnittingXInStitches;
			}

			set
			{
				if (!this.LineHandKnittingXInStitches.Equals(value))
				{
					TransactionManagerHelper.UseTransaction(TransactionId.TableOfShapeLine, () => { return this.DataItem.LineHandKnittingXInStitches = value; });
				}
			}
		}

		/// <summary>
		/// Gets or sets the value corresponding to <see cref="P:TableItemShapeLine.LineHandKnittingYInCourses" />.
		/// </summary>
		public double LineHandKnittingYInCourses
		{
			get
			{
				return this.DataItem.LineHandKnittingYInCourses;
			}

			set
			{
				if (!this.LineHandKnittingYInCourses.Equals(value))
				{
					TransactionManagerHelper.UseTransaction(TransactionId.TableOfShapeLine, () => { return this.DataItem.LineHandKnittingYInCourses = value; });
				}
			}
		}

		/// <summary>
		/// Gets or sets the value corresponding to <see cref="P:TableItemShapeLine.LineLocationForMainLine" />.
		/// </summary>
		public LineLocation LineLocationForMainLine
		{
			get
			{
				return this.DataItem.LineLocationForMainLine;
			}

			set
			{
				if (this.LineLocationForMainLine != value)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.TableOfShapeLine, () => { return this.DataItem.LineLocationForMainLine = value; });
				}
			}
		}

		/// <summary>
		/// Gets or sets the value corresponding to <see cref="P:TableItemShapeLine.LineSizeXInCm" />.
		/// </summary>
		public double LineSizeXInCm
		{
			get
			{
				return this.DataItem.LineSizeXInCm;
			}

			set
			{
				if (!this.LineSizeXInCm.Equals(value))
				{
					TransactionManagerHelper.UseTransaction(TransactionId.TableOfShapeLine, () => { return this.DataItem.LineSizeXInCm = value; });
				}
			}
		}

		/// <summary>
		/// Gets or sets the value corresponding to <see cref="P:TableItemShapeLine.LineSizeXInStitches" />.
		/// </summary>
		public int LineSizeXInStitches
		{
			get
			{
				return this.DataItem.LineSizeXInStitches;
			}

			set
			{
				if (this.LineSizeXInStitches != value)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.TableOfShapeLine, () => { return this.DataItem.LineSizeXInStitches = value; });
				}
			}
		}

		/// <summary>
		/// Gets or sets the value corresponding to <see cref="P:TableItemShapeLine.LineSizeYInCm" />.
		/// </summary>
		public double LineSizeYInCm
		{
			get
			{
				return this.DataItem.LineSizeYInCm;
			}

			set
			{
				if (!this.LineSizeYInCm.Equals(value))
				{
					TransactionManagerHelper.UseTransaction(TransactionId.TableOfShapeLine, () => { return this.DataItem.LineSizeYInCm = value; });
				}
			}
		}

		/// <summary>
		/// Gets or sets the value corresponding to <see cref="P:TableItemShapeLine.LineSizeYInStitches" />.
		/// </summary>
		public int LineSizeYInStitches
		{
			get
			{
				return this.DataItem.LineSizeYInStitches;
			}

			set
			{
				if (this.LineSizeYInStitches != value)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.TableOfShapeLine, () => { return this.DataItem.LineSizeYInStitches = value; });
				}
			}
		}

		/// <summary>
		/// Gets or sets the value corresponding to <see cref="P:TableItemShapeLine.LineSteppingRemainingXInStitches" />.
		/// </summary>
		public int LineSteppingRemainingXInStitches
		{
			get
			{
				return this.DataItem.LineSteppingRemainingXInStitches;
			}

			set
			{
				if (this.LineSteppingRemainingXInStitches != value)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.TableOfShapeLine, () => { return this.DataItem.LineSteppingRemainingXInStitches = value; });
				}
			}
		}

		/// <summary>
		/// Gets or sets the value corresponding to <see cref="P:TableItemShapeLine.LineSteppingRemainingYInStitches" />.
		/// </summary>
		public int LineSteppingRemainingYInStitches
		{
			get
			{
				return this.DataItem.LineSteppingRemainingYInStitches;
			}

			set
			{
				if (this.LineSteppingRemainingYInStitches != value)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.TableOfShapeLine, () => { return this.DataItem.LineSteppingRemainingYInStitches = value; });
				}
			}
		}

		/// <summary>
		/// Gets or sets the value corresponding to <see cref="P:TableItemShapeLine.LineSteppingXInStitches" />.
		/// </summary>
		public int LineSteppingXInStitches
		{
			get
			{
				return this.DataItem.LineSteppingXInStitches;
			}

			set
			{
				if (this.LineSteppingXInStitches != value)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.TableOfShapeLine, () => { return this.DataItem.LineSteppingXInStitches = value; });
				}
			}
		}

		/// <summary>
		/// Gets or sets the value corresponding to <see cref="P:TableItemShapeLine.LineSteppingYInStitches" />.
		/// </summary>
		public int LineSteppingYInStitches
		{
			get
			{
				return this.DataItem.LineSteppingYInStitches;
			}

			set
			{
				if (this.LineSteppingYInStitches != value)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.TableOfShapeLine, () => { return this.DataItem.LineSteppingYInStitches = value; });
				}
			}
		}

		/// <summary>
		/// Gets the value corresponding to <see cref="P:TableItemShapeLine.MainIndex" />.
		/// </summary>
		public ushort MainIndex
		{
			get
			{
				return this.DataItem.MainIndex;
			}
		}

		/// <summary>
		/// Gets or sets the value corresponding to <see cref="P:TableItemShapeLine.RangeAttributeKey" />.
		/// </summary>
		public Key16? RangeAttributeKey
		{
			get
			{
				return this.DataItem.RangeAttributeKey;
			}

			set
			{
				// Nullable comparison: a change between null and a key is recorded as well.
				if (!this.RangeAttributeKey.Equals(value))
				{
					TransactionManagerHelper.UseTransaction(TransactionId.TableOfShapeLine, () => { return this.DataItem.RangeAttributeKey = value; });
				}
			}
		}

		/// <summary>
		/// Gets or sets the value corresponding to <see cref="P:TableItemShapeLine.ShapeCurveTypeForMainLine" />.
		/// </summary>
		public ShapeCurveType ShapeCurveTypeForMainLine
		{
			get
			{
				return this.DataItem.ShapeCurveTypeForMainLine;
			}

			set
			{
				if (this.ShapeCurveTypeForMainLine != value)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.TableOfShapeLine, () => { return this.DataItem.ShapeCurveTypeForMainLine = value; });
				}
			}
		}

		/// <summary>
		/// Gets or sets the value corresponding to <see cref="P:TableItemShapeLine.ShapeLineMirroredKey" />.
		/// </summary>
		public Key16 ShapeLineMirroredKey
		{
			get
			{
				return this.DataItem.ShapeLineMirroredKey;
			}

			set
			{
				// Keys are compared by their Key value only.
				if (this.ShapeLineMirroredKey.Key != value.Key)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.TableOfShapeLine, () => { return this.DataItem.ShapeLineMirroredKey = value; });
				}
			}
		}

		/// <summary>
		/// Gets the value corresponding to <see cref="P:TableItemShapeLine.ShapeLineMirroredViewModel" />.
		/// </summary>
		/// <returns>The value corresponding to <see cref="P:TableItemShapeLine.UsageKey" /> or null if no item with that usagekey exists.</returns>
		public ITableItemShapeLineViewModel ShapeLineMirroredViewModel
		{
			get
			{
				// Resolved on each read; null when no line in the table has the mirrored key.
				return this.ParentViewModel.Items.FirstOrDefault(itm => itm.Key.Equals(ShapeLineMirroredKey));
			}
		}

		/// <summary>
		/// Gets or sets the value corresponding to <see cref="P:TableItemShapeLine.ShapeMainLineType" />.
		/// </summary>
		public ShapeMainLineType ShapeMainLineType
		{
			get
			{
				return this.DataItem.ShapeMainLineType;
			}

			set
			{
				if (this.ShapeMainLineType != value)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.TableOfShapeLine, () => { return this.DataItem.ShapeMainLineType = value; });
				}
			}
		}

		/// <summary>
		/// Gets the value corresponding to <see cref="P:TableItemShapeLine.ShapePointKind" />.
		/// </summary>
		public TableOfShapePointsKind ShapePointKind
		{
			get
			{
				return this.DataItem.ShapePointKind;
			}
		}

		/// <summary>
		/// Gets or sets the value corresponding to <see cref="P:TableItemShapeLine.ShapeMarkKeys" />.
		/// </summary>
		public Key16[] ShapeMarkKeys
		{
			get
			{
				return this.DataItem.ShapeMarkKeys;
			}

			set
			{
				// Compared by reference: a new array with the same keys is still written and
				// recorded.
				if (this.ShapeMarkKeys != value)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.TableOfShapeLine, () => { return this.DataItem.ShapeMarkKeys = value; });
				}
			}
		}

		/// <summary>
		/// Gets or sets the value corresponding to <see cref="P:TableItemShapeLine.SteppingFactor" />.
		/// </summary>
		public ushort SteppingFactor
		{
			get
			{
				return this.DataItem.SteppingFactor;
			}

			set
			{
				if (this.SteppingFactor != value)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.TableOfShapeLine, () => { return this.DataItem.SteppingFactor = value; });
				}
			}
		}

		/// <summary>
		/// Gets or sets the value corresponding to <see cref="P:TableItemShapeLine.SteppingFactorHandKnitting" />.
		/// </summary>
		public ushort SteppingFactorHandKnitting
		{
			get
			{
				return this.DataItem.SteppingFactorHandKnitting;
			}

			set
			{
				if (this.SteppingFactorHandKnitting != value)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.TableOfShapeLine, () => { return this.DataItem.SteppingFactorHandKnitting = value; });
				}
			}
		}

		/// <summary>
		/// Gets or sets the value corresponding to <see cref="P:TableItemShapeLine.StitchDensityKey" />.
		/// </summary>
		public Key16 StitchDensityKey
		{
			get
			{
				return this.DataItem.StitchDensityKey;
			}

			set
			{
				// Keys are compared by their Key value only.
				if (this.StitchDensityKey.Key != value.Key)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.TableOfShapeLine, () => { return this.DataItem.StitchDensityKey = value; });
				}
			}
		}

		/// <summary>
		/// Gets the value corresponding to <see cref="P:TableItemShapeLine.StitchDensityViewModel" />.
		/// </summary>
		/// <returns>The value corresponding to <see cref="P:TableItemShapeLine.UsageKey" /> or null if no item with that usagekey exists.</returns>
		public ITableItemStitchDensityViewModel StitchDensityViewModel
		{
			get
			{
				// Null when the stitch density table does not exist or no item has the key.
				var tableViewModel = this.ParentViewModel.ParentViewModel.ParentViewModel.ParentViewModel.GradingDataViewModel.TableStitchDensityViewModel;
				if (tableViewModel == null)
				{
					return null;
				}

				return tableViewModel.Items.FirstOrDefault(itm => itm.Key.Equals(this.StitchDensityKey));
			}
		}

		/// <summary>
		/// Gets the value corresponding to <see cref="P:TableItemShapeLine.StitchLengthBorderFrontViewModel" />.
		/// </summary>
		public ITableItemStitchLengthViewModel StitchLengthBorderFrontViewModel
		{
			get
			{
				// Null when the stitch length table does not exist or no item has the front key.
				var tableViewModel = this.ParentViewModel.ParentViewModel.ParentViewModel.ParentViewModel.TableStitchLengthViewModel;
				if (tableViewModel == null)
				{
					return null;
				}

				return tableViewModel.Items.FirstOrDefault(itm => itm.Key.Equals(this.StitchLengthBorderKeyFront));
			}
		}

		/// <summary>
		/// Gets or sets the value corresponding to <see cref="P:TableItemShapeLine.StitchLengthBorderKeyFront" />.
		/// </summary>
		public Key16 StitchLengthBorderKeyFront
		{
			get
			{
				return this.DataItem.StitchLengthBorderKeyFront;
			}

			set
			{
				if (this.StitchLengthBorderKeyFront.Key != value.Key)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.TableOfShapeLine, () => { return this.DataItem.StitchLengthBorderKeyFront = value; });
				}
			}
		}

		/// <summary>
		/// Gets or sets the value corresponding to <see cref="P:TableItemShapeLine.StitchLengthBorderKeyRear" />.
		/// </summary>
		public Key16 StitchLengthBorderKeyRear
		{
			get
			{
				return this.DataItem.StitchLengthBorderKeyRear;
			}

			set
			{
				if (this.StitchLengthBorderKeyRear.Key != value.Key)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.TableOfShapeLine, () => { return this.DataItem.StitchLengthBorderKeyRear = value; });
				}
			}
		}

		/// <summary>
		/// Gets the value corresponding to <see cref="P:TableItemShapeLine.StitchLengthBorderRearViewModel" />.
		/// </summary>
		public ITableItemStitchLengthViewModel StitchLengthBorderRearViewModel
		{
			get
			{
				// Null when the stitch length table does not exist or no item has the rear key.
				var tableViewModel = this.ParentViewModel.ParentViewModel.ParentViewModel.ParentViewModel.TableStitchLengthViewModel;
				if (tableViewModel == null)
				{
					return null;
				}

				return tableViewModel.Items.FirstOrDefault(itm => itm.Key.Equals(this.StitchLengthBorderKeyRear));
			}
		}

		/// <summary>
		/// Gets or sets the value corresponding to <see cref="P:TableItemShapeLine.StitchLengthBorderWidthFront" />.
		/// </summary>
		public ushort StitchLengthBorderWidthFront
		{
			get
			{
				return this.DataItem.StitchLengthBorderWidthFront;
			}

			set
			{
				if (this.StitchLengthBorderWidthFront != value)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.TableOfShapeLine, () => { return this.DataItem.StitchLengthBorderWidthFront = value; });
				}
			}
		}

		/// <summary>
		/// Gets or sets the value corresponding to <see cref="P:TableItemShapeLine.StitchLengthBorderWidthRear" />.
		/// </summary>
		public ushort StitchLengthBorderWidthRear
		{
			get
			{
				return this.DataItem.StitchLengthBorderWidthRear;
			}

			set
			{
				if (this.StitchLengthBorderWidthRear != value)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.TableOfShapeLine, () => { return this.DataItem.StitchLengthBorderWidthRear = value; });
				}
			}
		}

		/// <summary>
		/// Gets the value corresponding to <see cref="P:TableItemShapeLine.SubIndex" />.
		/// </summary>
		public ushort SubIndex
		{
			get
			{
				return this.DataItem.SubIndex;
			}
		}

		/// <summary>
		/// Gets or sets the value corresponding to <see cref="P:TableItemRefPositionInfoLineBase.TargetPositionInStitches" />.
		/// </summary>
		public Position<int> TargetPositionInStitches
		{
			get
			{
				return this.DataItem.TargetPositionInStitches;
			}

			set
			{
				if (this.TargetPositionInStitches != value)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.TableOfShapeLine, () => { return this.DataItem.TargetPositionInStitches = value; });
				}
			}
		}

		/// <summary>
		/// Gets or sets the value corresponding to <see cref="P:TableItemRefPositionInfoLineBase.TargetPositionInStitches.X" />.
		/// </summary>
		public int TargetPositionInStitchesX
		{
			get
			{
				return this.DataItem.TargetPositionInStitches.X;
			}

			set
			{
				if (this.TargetPositionInStitchesX != value)
				{
					// The Y value is kept, so editing one coordinate records a single transaction
					// for the whole position. For example, setting X to 12 on (5, 8) stores (12,
					// 8).
					this.TargetPositionInStitches = new Position<int>(value, this.TargetPositionInStitchesY);
				}
			}
		}

		/// <summary>
		/// Gets or sets the value corresponding to <see cref="P:TableItemRefPositionInfoLineBase.TargetPositionInStitches.Y" />.
		/// </summary>
		public int TargetPositionInStitchesY
		{
			get
			{
				return this.DataItem.TargetPositionInStitches.Y;
			}

			set
			{
				if (this.TargetPositionInStitchesY != value)
				{
					// The X value is kept, so editing one coordinate records a single transaction
					// for the whole position.
					this.TargetPositionInStitches = new Position<int>(this.TargetPositionInStitchesX, value);
				}
			}
		}

		/// <summary> The type of the line, kept as set. </summary>
		public ShapeLineType ShapeLineType { get; set; }

		/// <summary> Kept as set. </summary>
		public Lanvemex.Components.Data.Key16 CircumferenceI { get; set; }

		/// <summary> Kept as set. </summary>
		public Lanvemex.Components.Data.Key16 MirroringXI { get; set; }
		/// <summary> How often the line was met up and down by the catch fixer's placement, kept as set. </summary>
		public int ApparitionUpDownCounter { get; set; }
	}
}
