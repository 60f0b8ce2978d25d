/*
 * Wraps one shape element for UI binding: most properties read straight through to the element,
 * and setters write only when the value differs, inside a ChangeShapeElement transaction. When the
 * element raises Changed, OnShapeElementChanged turns the changed property into PropertyChanged
 * notifications and then forwards the event to ItemChanged subscribers. A shared table of
 * shape-line view models, handed in through UseTableShapeLineViewModel, is filtered into
 * TableItemShapeLines so that it mirrors the keys in ShapeLineKeys, with SortIndex following their
 * order. Child view models for default line values, anchor, fill options and stepping preset are
 * created on first access, and only those already created receive language changes and cleanup.
 * Cleanup detaches the handlers hooked in the constructor and in UseTableShapeLineViewModel.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Media.Imaging;

namespace Lanvemex.Components.ViewModelFactory
{
  /// <summary>
  /// The debugger shows the DebuggerDisplay string, which ToString also returns.
  /// </summary>
  [DebuggerDisplay("{DebuggerDisplay}")]
  public class ShapeElementViewModel : RepositoryBase, IShapeElementViewModel, IRepositoryItem, IRepositoryBindingBase, INotifyPropertyChanged
  {
    /// <summary>
    /// Holds the ItemChanged subscribers: the event's add and remove accessors go through it, and
    /// OnShapeElementChanged fires it after every element change.
    /// </summary>
    private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();
    /// <summary>
    /// These four child view models stay null until their properties are first read;
    /// OnLanguageChanged and Cleanup skip any that are still null.
    /// </summary>
    private DefaultShapeLineValuesViewModel defaultShapeLineValuesViewModel;
    private ShapeElementAnchorViewModel elementAnchorViewModel;
    private ShapeElementFillOptionsViewModel fillOptionsViewModel;
    private SteppingPresetRefViewModel steppingPresetRefViewModel;

    /// <summary>
    /// Holds those items of TableShapeLineViewModel.Items whose keys are in ShapeLineKeys; only
    /// UpdateShapeLineItems changes it, through the Factory sync helpers, and
    /// TableItemShapeLineCollection exposes it read-only.
    /// </summary>
    internal AsyncObservableCollection<ITableItemShapeLineViewModel> TableItemShapeLines { get; } = new AsyncObservableCollection<ITableItemShapeLineViewModel>();

    /// <summary>
    /// The Changed subscription made here stays until Cleanup removes it. The line table is not set
    /// here, so UseTableShapeLineViewModel has to run before UpdateShapeLineItems can add items,
    /// since adding reads TableShapeLineViewModel.Items.
    /// </summary>
    public ShapeElementViewModel(SingleShapeViewModel parentViewModel, IShapeElement shapeElement)
    {
      ParentViewModel = parentViewModel;
      ShapeElement = shapeElement;
      ShapeElement.Changed += OnShapeElementChanged;
    }

    public IDefaultShapeLineValues DefaultShapeLineValues
    {
      get { return ShapeElement.DefaultShapeLineValues; }
    }

    public bool IsCurveBindOffAllowed
    {
      get { return ShapeElement.IsCurveBindOffAllowed; }
      set
      {
        // Comparing first means setting an unchanged value opens no ChangeShapeElement
        // transaction; the model is written only inside the lambda that UseTransaction runs. Every
        // setter below that writes to the element follows the same pattern.
        if (IsCurveBindOffAllowed != value)
          TransactionManagerHelper.UseTransaction(TransactionId.ChangeShapeElement, () => ShapeElement.IsCurveBindOffAllowed = value);
      }
    }

    public bool IsFillOptionsEnable
    {
      // True only for Texture elements; the ShapeElementType case in OnShapeElementChanged
      // re-raises it because it depends on that type.
      get { return ShapeElementType == ShapeElementType.Texture; }
    }

    public bool IsImitatedNeckProcessing
    {
      get { return ShapeElement.IsImitatedNeckProcessing; }
      set
      {
        if (IsImitatedNeckProcessing != value)
          TransactionManagerHelper.UseTransaction(TransactionId.ChangeShapeElement, () => ShapeElement.IsImitatedNeckProcessing = value);
      }
    }

    public bool IsClockwiseTurningForLeftLines
    {
      get
      {
        return ShapeElement.IsClockwiseTurningForLeftLines;
      }

      set
      {
        if (IsClockwiseTurningForLeftLines != value)
          TransactionManagerHelper.UseTransaction(TransactionId.ChangeShapeElement, () => ShapeElement.IsClockwiseTurningForLeftLines = value);
      }
    }

    public bool IsClockwiseTurningForRightLines
    {
      get { return ShapeElement.IsClockwiseTurningForRightLines; }
      set
      {
        if (IsClockwiseTurningForRightLines != value)
          TransactionManagerHelper.UseTransaction(TransactionId.ChangeShapeElement, () => ShapeElement.IsClockwiseTurningForRightLines = value);
      }
    }

    /// <summary>
    /// Unlike its neighbours, this value is kept on the view model itself, is not written to the
    /// element and raises no change notification.
    /// </summary>
    public bool IsInverted { get; set; }

    /// <summary>
    /// The curve lengths of the element's lines, in mm; no processed length is kept beside the
    /// drawn one, so both are the same.
    /// </summary>
    public ShapeElementLength Length
    {
      get
      {
        // Sums the effective curve lengths in cm, multiplies by 10 and rounds to whole mm; for
        // example 12.34 cm and 5.06 cm give 17.40 cm, which becomes 174 mm. Math.Round rounds
        // halves to even, so a total of 1.25 cm (12.5) gives 12 mm, and an element with no lines
        // gives 0.
        var lengthInMilliMeter = (int)Math.Round(ShapeLinesRef.Sum(line => line.EffectiveCurveLengthInCm) * 10);
        return new ShapeElementLength { LengthInMilliMeter = lengthInMilliMeter, RawLengthInMilliMeter = lengthInMilliMeter };
      }
    }

    public bool IsIncreasing
    {
      get { return ShapeElement.IsIncreasing; }
    }

    public bool IsRasteringEnabled
    {
      get { return ShapeElement.IsRasteringEnabled; }
      set
      {
        if (IsRasteringEnabled != value)
          TransactionManagerHelper.UseTransaction(TransactionId.ChangeShapeElement, () => ShapeElement.IsRasteringEnabled = value);
      }
    }

    public bool IsLocked
    {
      get { return ShapeElement.IsLocked; }
      set
      {
        if (IsLocked != value)
          TransactionManagerHelper.UseTransaction(TransactionId.ChangeShapeElement, () => ShapeElement.IsLocked = value);
      }
    }

    public bool IsVisible
    {
      get { return ShapeElement.IsVisible; }
      set
      {
        if (IsVisible != value)
          TransactionManagerHelper.UseTransaction(TransactionId.ChangeShapeElement, () => ShapeElement.IsVisible = value);
      }
    }

    public string Name
    {
      get { return ShapeElement.Name; }
      set
      {
        if (Name != value)
          TransactionManagerHelper.UseTransaction(TransactionId.ChangeShapeElement, () => ShapeElement.Name = value);
      }
    }

    public bool IsStepHeightEvenNarrowing
    {
      get { return ShapeElement.IsStepHeightEvenNarrowing; }
      set
      {
        if (IsStepHeightEvenNarrowing != value)
          TransactionManagerHelper.UseTransaction(TransactionId.ChangeShapeElement, () => ShapeElement.IsStepHeightEvenNarrowing = value);
      }
    }

    public bool IsStepHeightEvenWidening
    {
      get { return ShapeElement.IsStepHeightEvenWidening; }
      set
      {
        if (IsStepHeightEvenWidening != value)
          TransactionManagerHelper.UseTransaction(TransactionId.ChangeShapeElement, () => ShapeElement.IsStepHeightEvenWidening = value);
      }
    }

    public bool IsThumbnailFixed
    {
      get { return ShapeElement.IsThumbnailFixed; }
    }

    public Key16 Key
    {
      get { return ShapeElement.Key; }
      set
      {
        // Key16 is compared with Equals rather than a reference or operator check, so an equal key
        // value is not written again.
        if (!Key.Equals(value))
          TransactionManagerHelper.UseTransaction(TransactionId.ChangeShapeElement, () => ShapeElement.Key = value);
      }
    }

    public ShapeSteppingDirection LineMirrorDirection
    {
      get { return ShapeElement.LineMirrorDirection; }
      set
      {
        if (LineMirrorDirection != value)
          TransactionManagerHelper.UseTransaction(TransactionId.ChangeShapeElement, () => ShapeElement.LineMirrorDirection = value);
      }
    }

    public int MinStepHeightNarrowing
    {
      get { return ShapeElement.MinStepHeightNarrowing; }
      set
      {
        if (MinStepHeightNarrowing != value)
          TransactionManagerHelper.UseTransaction(TransactionId.ChangeShapeElement, () => ShapeElement.MinStepHeightNarrowing = value);
      }
    }

    public int MinStepHeightWidening
    {
      get { return ShapeElement.MinStepHeightWidening; }
      set
      {
        if (MinStepHeightWidening != value)
          TransactionManagerHelper.UseTransaction(TransactionId.ChangeShapeElement, () => ShapeElement.MinStepHeightWidening = value);
      }
    }

    public ShapeMirrorType MirrorType
    {
      get { return ShapeElement.MirrorType; }
      set
      {
        if (MirrorType != value)
          TransactionManagerHelper.UseTransaction(TransactionId.ChangeShapeElement, () => ShapeElement.MirrorType = value);
      }
    }

    public int RibWidth
    {
      get { return ShapeElement.RibWidth; }
      set
      {
        if (RibWidth != value)
          TransactionManagerHelper.UseTransaction(TransactionId.ChangeShapeElement, () => ShapeElement.RibWidth = value);
      }
    }

    /// <summary>
    /// Set only in the constructor, so each view model stays bound to one element for its lifetime.
    /// </summary>
    public IShapeElement ShapeElement { get; }

    public IDefaultShapeLineValuesViewModel DefaultShapeLineValuesViewModel
    {
      get
      {
        // Created on first access from the element's DefaultShapeLineValues at that moment, and
        // cached from then on.
        return defaultShapeLineValuesViewModel ??
               (defaultShapeLineValuesViewModel = new DefaultShapeLineValuesViewModel(this, DefaultShapeLineValues));
      }
    }

    public ShapeElementType ShapeElementType
    {
      get { return ShapeElement.ShapeElementType; }
      set
      {
        if (ShapeElementType != value)
          TransactionManagerHelper.UseTransaction(TransactionId.ChangeShapeElement, () => ShapeElement.ShapeElementType = value);
      }
    }

    /// <summary>
    /// The field initializer runs before the constructor body, so each instance asks the factory
    /// for its type list once, at construction.
    /// </summary>
    public IShapeElementTypeViewModel ShapeElementTypeViewModel { get; } = ViewModel.Factory.GetShapeElementTypeViewModel();

    public IEnumerable<IShapeElementTypeItemViewModel> ShapeElementTypeItems
    {
      get
      {
        // The choices depend on grading and the current type. Without grading, an element of type
        // None may only stay None, and any other element may pick every type except None. With
        // grading, both None and Line are removed from the list.
        if (ShapeElement.SingleShape.ShapeData.Grading == null)
        {
          if (ShapeElement.ShapeElementType == ShapeElementType.None)
            return ShapeElementTypeViewModel.Items.Where(itm => itm.Value == ShapeElementType.None);
          else
          {
            return ShapeElementTypeViewModel.Items.Where(itm => itm.Value != ShapeElementType.None);
          }
        }
        else
          return ShapeElementTypeViewModel.Items.Where(itm => itm.Value != ShapeElementType.None && itm.Value != ShapeElementType.Line);
      }
    }

    public Key16[] ShapeLineKeys
    {
      get { return ShapeElement.ShapeLineKeys; }
      set
      {
        // Arrays are compared by reference, so any newly built array is written, even when it
        // holds the same keys as the current one.
        if (ShapeLineKeys != value)
          TransactionManagerHelper.UseTransaction(TransactionId.ChangeShapeElement, () => ShapeElement.ShapeLineKeys = value);
      }
    }

    public IEnumerable<ITableItemRefShapeLine> ShapeLinesRef
    {
      get { return ShapeElement.ShapeLinesRef; }
    }

    public ShapeElementRaster ShapeRasterType
    {
      get { return ShapeElement.ShapeRasterType; }
    }

    public ShapeElementReferencePosition StartHeightSteppingCalculation
    {
      get { return ShapeElement.StartHeightSteppingCalculation; }
      set
      {
        if (StartHeightSteppingCalculation != value)
          TransactionManagerHelper.UseTransaction(TransactionId.ChangeShapeElement, () => ShapeElement.StartHeightSteppingCalculation = value);
      }
    }

    public UInt16 StartRowHeightFactor
    {
      get { return ShapeElement.StartRowHeightFactor; }
      set
      {
        // This setter and the next one compare against the element directly; the effect is the
        // same as going through the getter.
        if (ShapeElement.StartRowHeightFactor != value)
          TransactionManagerHelper.UseTransaction(TransactionId.ChangeShapeElement, () => ShapeElement.StartRowHeightFactor = value);
      }
    }

    public UInt16 StartRowHeightFactorOffset
    {
      get { return ShapeElement.StartRowHeightFactorOffset; }
      set
      {
        if (ShapeElement.StartRowHeightFactorOffset != value)
          TransactionManagerHelper.UseTransaction(TransactionId.ChangeShapeElement, () => ShapeElement.StartRowHeightFactorOffset = value);
      }
    }

    public ISteppingPresetRef SteppingPreset
    {
      get { return ShapeElement.SteppingPreset; }
    }

    public ISteppingTextPositionsRef SteppingTextPositionsRef
    {
      get { return ShapeElement.SteppingTextPositionsRef; }
    }

    public int StepWidthNarrowing
    {
      get { return ShapeElement.StepWidthNarrowing; }
      set
      {
        if (StepWidthNarrowing != value)
          TransactionManagerHelper.UseTransaction(TransactionId.ChangeShapeElement, () => ShapeElement.StepWidthNarrowing = value);
      }
    }

    public int StepWidthWidening
    {
      get { return ShapeElement.StepWidthWidening; }
      set
      {
        if (StepWidthWidening != value)
          TransactionManagerHelper.UseTransaction(TransactionId.ChangeShapeElement, () => ShapeElement.StepWidthWidening = value);
      }
    }

    public BitmapSource ThumbnailImage
    {
      get { return ShapeElement.ThumbnailImage; }
    }

    public int ZIndex
    {
      get { return ShapeElement.ZIndex; }
      set
      {
        if (ZIndex != value)
          TransactionManagerHelper.UseTransaction(TransactionId.ChangeShapeElement, () => ShapeElement.ZIndex = value);
      }
    }

    public int ZIndexFadeOut
    {
      get { return ShapeElement.ZIndexFadeOut; }
      set
      {
        if (ZIndexFadeOut != value)
          TransactionManagerHelper.UseTransaction(TransactionId.ChangeShapeElement, () => ShapeElement.ZIndexFadeOut = value);
      }
    }

    public string DebuggerDisplay
    {
      get
      {
        // Produces for example "ShapeElementViewModel Key : <key> \t ShapeElementType : Texture",
        // with the key's Key member in the second slot.
        return string.Format("{0} {1} : {2} \t {3} : {4}", typeof(ShapeElementViewModel).Name, "Key", Key.Key, "ShapeElementType", ShapeElementType);
      }
    }

    public SingleShapeViewModel ParentViewModel { get; }

    public IShapeElementTypeItemViewModel SelectedShapeElementTypeViewModel
    {
      get
      {
        // First throws InvalidOperationException if the type list has no item for the current
        // ShapeElementType.
        return ShapeElementTypeViewModel.Items.First(itm => itm.Value == ShapeElementType);
      }
    }

    public IShapeElementAnchorViewModel ShapeElementAnchorViewModel
    {
      // Built on first access around the element's ElementAnchorRef at that moment, then reused.
      get { return elementAnchorViewModel ?? (elementAnchorViewModel = new ShapeElementAnchorViewModel(this, ShapeElement.ElementAnchorRef)); }
    }

    public IShapeElementFillOptionsViewModel ShapeElementFillOptionsViewModel
    {
      // Same lazy pattern, built around the element's FillOptionsRef.
      get { return fillOptionsViewModel ?? (fillOptionsViewModel = new ShapeElementFillOptionsViewModel(this, ShapeElement.FillOptionsRef)); }
    }

    public ISingleShapeViewModel SingleShapeViewModel
    {
      get { return ParentViewModel; }
    }

    public ISteppingPresetRefViewModel SteppingPresetViewModel
    {
      // Built from the SteppingPreset reference current at first access; later reads reuse that
      // instance.
      get { return steppingPresetRefViewModel ?? (steppingPresetRefViewModel = new SteppingPresetRefViewModel(ShapeElement.SteppingPreset)); }
    }

    /// <summary>
    /// Stays null until UseTableShapeLineViewModel wraps TableItemShapeLines.
    /// </summary>
    public ReadOnlyObservableCollection<ITableItemShapeLineViewModel> TableItemShapeLineCollection { get; private set; }

    public ITableShapeLineViewModel TableShapeLineViewModel { get; private set; }

    /// <summary>
    /// Subscribers are stored in itemChangedUiWeakEvent rather than in a delegate field; they
    /// receive every element change after the PropertyChanged notifications for it.
    /// </summary>
    public event EventHandler<EventArgs<ShapeElementProperties>> ItemChanged
    {
      add { itemChangedUiWeakEvent.Add(value); }
      remove { itemChangedUiWeakEvent.Remove(value); }
    }

    internal IEnumerable<TableItemShapeLineViewModel> MyShapeLines
    {
      // OfType keeps only the concrete TableItemShapeLineViewModel items, because SortIndex is set
      // on that class; items of other implementations are skipped without an exception.
      get { return TableItemShapeLines.OfType<TableItemShapeLineViewModel>(); }
    }

    /// <summary>
    /// Passes the language change on to each child that has been created, then to the base class.
    /// </summary>
    public override void OnLanguageChanged()
    {
      if (fillOptionsViewModel != null)
        fillOptionsViewModel.OnLanguageChanged();

      if (elementAnchorViewModel != null)
        elementAnchorViewModel.OnLanguageChanged();

      if (steppingPresetRefViewModel != null)
        steppingPresetRefViewModel.OnLanguageChanged();

      if (defaultShapeLineValuesViewModel != null)
        defaultShapeLineValuesViewModel.OnLanguageChanged();

      base.OnLanguageChanged();
    }

    public override void Cleanup()
    {
      // Removes the handler added in UseTableShapeLineViewModel; the check covers a view model
      // that was never given a table.
      if (TableShapeLineViewModel != null)
        TableShapeLineViewModel.Items.RemoveCollectionChanged(OnTableShapeLineChanged);

      if (fillOptionsViewModel != null)
        fillOptionsViewModel.Cleanup();

      if (elementAnchorViewModel != null)
        elementAnchorViewModel.Cleanup();

      if (steppingPresetRefViewModel != null)
        steppingPresetRefViewModel.Cleanup();

      if (defaultShapeLineValuesViewModel != null)
        defaultShapeLineValuesViewModel.Cleanup();

      // Detaches from the element, matching the subscription made in the constructor.
      ShapeElement.Changed -= OnShapeElementChanged;
    }

    public override string ToString()
    {
      return DebuggerDisplay;
    }

    /// <summary>
    /// The order matters: the table must be assigned before UpdateShapeLineItems reads its Items,
    /// and subscribing first means any later change to the table's items triggers another sync. The
    /// read-only wrapper is created last, over the already-filled collection.
    /// </summary>
    internal void UseTableShapeLineViewModel(ITableShapeLineViewModel tableShapeLineViewModel)
    {
      TableShapeLineViewModel = tableShapeLineViewModel;
      TableShapeLineViewModel.Items.AddCollectionChanged(OnTableShapeLineChanged);
      UpdateShapeLineItems();
      TableItemShapeLineCollection = new ReadOnlyObservableCollection<ITableItemShapeLineViewModel>(TableItemShapeLines);
    }

    protected override void SetBaseInformation()
    {
    }  

    /// <summary>
    /// Maps each changed element property to the view-model property or properties that bind to it;
    /// values with no case here raise no PropertyChanged but still reach ItemChanged.
    /// </summary>
    private void OnShapeElementChanged(object sender, EventArgs<ShapeElementProperties> e)
    {
      switch (e.Argument)
      {
        // A key change resyncs TableItemShapeLines and sort indexes instead of raising
        // PropertyChanged for ShapeLineKeys.
        case ShapeElementProperties.ShapeLineKeys:
          UpdateShapeLineItems();
          break;
        case ShapeElementProperties.Key:
          OnPropertyChanged(() => Key);
          break;
        // SelectedShapeElementTypeViewModel and IsFillOptionsEnable are derived from the type, so
        // all three are raised together.
        case ShapeElementProperties.ShapeElementType:
          OnPropertyChanged(() => ShapeElementType);
          OnPropertyChanged(() => SelectedShapeElementTypeViewModel);
          OnPropertyChanged(() => IsFillOptionsEnable);
          break;
        case ShapeElementProperties.MirrorType:
          OnPropertyChanged(() => MirrorType);
          break;
        case ShapeElementProperties.ShapeRasterType:
          OnPropertyChanged(() => ShapeRasterType);
          break;
        case ShapeElementProperties.LineMirrorDirection:
          OnPropertyChanged(() => LineMirrorDirection);
          break;
        case ShapeElementProperties.StepWidthNarrowing:
          OnPropertyChanged(() => StepWidthNarrowing);
          break;
        case ShapeElementProperties.StepWidthWidening:
          OnPropertyChanged(() => StepWidthWidening);
          break;
        case ShapeElementProperties.IsStepHeightEvenNarrowing:
          OnPropertyChanged(() => IsStepHeightEvenNarrowing);
          break;
        case ShapeElementProperties.IsStepHeightEvenWidening:
          OnPropertyChanged(() => IsStepHeightEvenWidening);
          break;
        case ShapeElementProperties.IsCurveBindOffAllowed:
          OnPropertyChanged(() => IsCurveBindOffAllowed);
          break;
        case ShapeElementProperties.MinStepHeightNarrowing:
          OnPropertyChanged(() => MinStepHeightNarrowing);
          break;
        case ShapeElementProperties.MinStepHeightWidening:
          OnPropertyChanged(() => MinStepHeightWidening);
          break;
        case ShapeElementProperties.RibWidth:
          OnPropertyChanged(() => RibWidth);
          break;
        case ShapeElementProperties.ZIndex:
          OnPropertyChanged(() => ZIndex);
          break;
        case ShapeElementProperties.ZIndexFadeOut:
          OnPropertyChanged(() => ZIndexFadeOut);
          break;
        case ShapeElementProperties.IsRasteringEnabled:
          OnPropertyChanged(() => IsRasteringEnabled);
          break;
        case ShapeElementProperties.StartHeightSteppingCalculation:
          OnPropertyChanged(() => StartHeightSteppingCalculation);
          break;
        case ShapeElementProperties.StartRowHeightFactor:
          OnPropertyChanged(() => StartRowHeightFactor);
          break;
        case ShapeElementProperties.StartRowHeightFactorOffset:
          OnPropertyChanged(() => StartRowHeightFactorOffset);
          break;
        case ShapeElementProperties.ThumbnailImage:
          OnPropertyChanged(() => ThumbnailImage);
          break;
        case ShapeElementProperties.IsThumbnailFixed:
          OnPropertyChanged(() => IsThumbnailFixed);
          break;
        case ShapeElementProperties.IsImitatedNeckProcessing:
          OnPropertyChanged(() => IsImitatedNeckProcessing);
          break;
        // A change of the line references is reported to bindings as a change of ShapeLineKeys.
        case ShapeElementProperties.ShapeLinesRef:
          OnPropertyChanged(() => ShapeLineKeys);
          break;
        case ShapeElementProperties.IsClockwiseTurningForLeftLines:
          OnPropertyChanged(() => IsClockwiseTurningForLeftLines);
          break;
        case ShapeElementProperties.IsClockwiseTurningForRightLines:
          OnPropertyChanged(() => IsClockwiseTurningForRightLines);
          break;
        case ShapeElementProperties.IsVisible:
          OnPropertyChanged(() => IsVisible);
          break;
        case ShapeElementProperties.IsLocked:
          OnPropertyChanged(() => IsLocked);
          break;
        case ShapeElementProperties.Name:
          OnPropertyChanged(() => Name);
          break;
      }

      // Fired for every change, whether or not a case above matched it.
      itemChangedUiWeakEvent.FireEvent(this, e);
    }

    /// <summary>
    /// Any change to the table's items, of whatever kind, triggers a full resync rather than
    /// applying that single change.
    /// </summary>
    private void OnTableShapeLineChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      UpdateShapeLineItems();
    }

    /// <summary>
    /// Brings TableItemShapeLines in line with ShapeLineKeys, then numbers the lines in key order.
    /// For example, with items A,B and keys C,A: B is removed, C is looked up in the table and
    /// added, then C gets SortIndex 0 and A gets 1. Except works on sets, so a key listed twice is
    /// handled once.
    /// </summary>
    private void UpdateShapeLineItems()
    {
      // Both key lists are materialised, so the Except queries below still see the state from
      // before any removal or addition.
      var actualKeys = TableItemShapeLines.Select(itm => itm.Key.Key).ToList();
      var expectedKeys = ShapeLineKeys.Select(itm => itm.Key).ToList();
      var keysToRemove = actualKeys.Except(expectedKeys);
      var keysToAdd = expectedKeys.Except(actualKeys);

      foreach (var keyToRemove in keysToRemove)
      {
        // Only the first item with that key is removed; the null check covers a key that has no
        // matching item.
        var itemsToRemove = TableItemShapeLines.FirstOrDefault(itm => itm.Key.Key == keyToRemove);
        if (itemsToRemove != null)
          Factory.RemoveSyncToUiThread(TableItemShapeLines, itemsToRemove);
      }

      foreach (var keyToAdd in keysToAdd)
      {
        // A key with no matching item in the table is skipped, so TableItemShapeLines can hold
        // fewer items than ShapeLineKeys has keys.
        var itemsToAdd = TableShapeLineViewModel.Items.FirstOrDefault(itm => itm.Key.Key == keyToAdd);
        if (itemsToAdd != null)
        {
          ((TableItemShapeLineViewModel)itemsToAdd).SetShapeElementParent(this);
          Factory.AddSyncToUiThread(TableItemShapeLines, itemsToAdd);
        }
      }

      // The loop counts from the expectedKeys snapshot but reads ShapeLineKeys from the element on
      // each pass.
      var count = expectedKeys.Count;
      var sortIndex = 0;
      for (int i = 0; i < count; i++)
      {
        var shapeLine = MyShapeLines.FirstOrDefault(itm => itm.Key.Key == ShapeLineKeys[i].Key);
        if (shapeLine != null)
          shapeLine.SortIndex = sortIndex;
        // The index advances even when no line matched, so a key missing from the table still uses
        // its slot: with keys X,A and X absent, A gets SortIndex 1.
        sortIndex++;
      }
    }

    /// <summary>
    /// Whether the element's selvage lies inside, kept as set (the DXF export reads it).
    /// </summary>
    public bool SelvageInner { get; set; }

    /// <summary> Kept as set. </summary>
    public Lanvemex.Components.Data.Key16 FormulaOrIReferenceX { get; set; }

    /// <summary> Kept as set. </summary>
    public Lanvemex.Components.Data.Key16 FormulaOrIReferenceY { get; set; }
  }
}
