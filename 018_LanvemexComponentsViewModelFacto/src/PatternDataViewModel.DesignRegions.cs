/*
 * Exposes one design region's data to WPF bindings, mostly by reading and writing straight through
 * to RegionData and raising change notification only when a value actually differs. The
 * constructor subscribes to RegionData.Changed, and Cleanup removes that subscription again.
 * OnRegionDataChanged moves any off-thread event onto the UI dispatcher before it re-raises
 * property notifications. Rendered design-state and technic-state thumbnails are cached per pixel
 * size; the internal message handlers clear these caches and raise the related notifications. The
 * parent view model supplies the region list, the shape sizes and the pattern data for
 * current-region selection, visibility checks and Sintral file state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Media.Imaging;
using JetBrains.Annotations;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Config;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Start;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Binds one IDesignRegionData for display. The instance stays subscribed to its data's Changed
    /// event from construction until Cleanup is called.
    /// </summary>
    [SuppressMessage("ReSharper", "ArrangeTypeMemberModifiers")]
    public class DesignRegionViewModel : BindingBase, IDesignRegionViewModel, IRepositoryItem, IRepositoryBindingBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Design-state thumbnails keyed by pixel size. GetThumbnail and the 64x64 getter fill it
        /// on demand; UpdateThumbnail and Cleanup empty it so that the next read renders again.
        /// </summary>
        readonly Dictionary<Dimension<int>, BitmapSource> designStateThumbnails = new Dictionary<Dimension<int>, BitmapSource>();

        /// <summary>
        /// Technic-state thumbnails keyed by pixel size, filled and emptied the same way as the
        /// design-state cache.
        /// </summary>
        readonly Dictionary<Dimension<int>, BitmapSource> technicStateThumbnails = new Dictionary<Dimension<int>, BitmapSource>();

        /// <summary>
        /// Kept only in this view model and never written to RegionData.
        /// </summary>
        bool isCurrentRegion;
        /// <summary>
        /// Stays null until StartDataViewModel is first read. OnLanguageChanged checks it so that a
        /// language change does not create the view model.
        /// </summary>
        DesignRegionStartDataViewModel startDataViewModel;

        public DesignRegionViewModel(PatternDataViewModel parentViewModel, IDesignRegionData regionData)
        {
            ParentViewModel = parentViewModel;
            RegionData = regionData;
            ConfigurationViewModel = new ConfigurationViewModel(this, RegionData.Configuration);
            // Keeps this instance reachable from RegionData until Cleanup unsubscribes.
            RegionData.Changed += OnRegionDataChanged;
        }

        /// <summary>
        /// The setter raises no notification of its own; in this class, Index is announced only
        /// from OnRegionDataChanged.
        /// </summary>
        public int Index { get => RegionData.Index; set { if (Index != value) { RegionData.Index = value; } } }

        public IConfigurationViewModel ConfigurationViewModel { get; }

        public PatternDataViewModel ParentViewModel { get; }

        /// <summary>
        /// A hidden region can always be shown. A visible one can be hidden only while at least one
        /// other region is visible. Example: three regions with only this one visible gives a count
        /// of 1, so the result is false and one region always stays visible.
        /// </summary>
        public bool CanChangeVisible => !IsVisible || ParentViewModel.DesignRegionItems.Count(itm => itm.IsVisible) > 1;

        public IConfigurationData Configuration => RegionData.Configuration;

        public int CountOfPiecesToKnit
        {
            get
            {
                return RegionData.CountOfPiecesToKnit;
            }
            set
            {
                // An unchanged value writes nothing and raises nothing; the other write-through
                // setters below follow the same pattern.
                if (CountOfPiecesToKnit != value)
                {
                    RegionData.CountOfPiecesToKnit = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        public string Description
        {
            get
            {
                return RegionData.Description;
            }
            set
            {
                if (Description != value)
                {
                    RegionData.Description = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Width in needles of the active span over all rows of the region. Returns -1 if either
        /// boundary row id is not found, and 0 if no row in the range has an active needle.
        /// </summary>
        public int DesignStateNeedles
        {
            get
            {
                var state = RegionData.SourceState;
                var startRow = state.GetRowByUid(RegionData.AssociatedStartRowId);
                var endRow = state.GetRowByUid(RegionData.AssociatedEndRowId);
                if (startRow != null && endRow != null)
                {
                    int startRowIndex = startRow.RowIndex;
                    int endRowIndex = endRow.RowIndex;

                    var startIdx = int.MaxValue;
                    var endIdx = int.MinValue;

                    // Boundaries are inclusive. If the start row lies after the end row, the loop
                    // does not run and the result is 0.
                    for (var i = startRowIndex; i <= endRowIndex; i++)   // Loop over all rows in region.
                    {
                        var rowNeedles = state.GetRowByIndex(i).GetOrDefault<INeedleDataNeedleActionFront>(NeedleDataKind.NeedleActionsFront);

                        // If a row has no active needle, IndexOf and LastIndexOf return -1 for
                        // "not found", and such a row is left out of the min and max below.
                        var minWidth = rowNeedles.IndexOf(needle => needle != NeedleActionId.TuckLoopBackOnly);     // Find index of first needle not inactive.
                        var maxWidth = rowNeedles.LastIndexOf(needle => needle != NeedleActionId.TuckLoopBackOnly); // Find index of last needle not inactive.

                        // Whenever a first match exists, a last match exists too, at the same or a
                        // higher index, so maxWidth is valid here.
                        if (minWidth >= 0)
                        {
                            startIdx = Math.Min(startIdx, minWidth);
                            endIdx = Math.Max(endIdx, maxWidth);
                        }
                    }

                    // Example: rows 10..12, where row 10 is active at 3..20, row 11 has none and
                    // row 12 is active at 5..25. That gives startIdx 3 and endIdx 25, so 25 - 3 +
                    // 1 = 23. With no active row, MaxValue > MinValue and the result is 0.
                    return startIdx > endIdx ? 0 : endIdx - startIdx + 1;
                }

                return -1;
            }
        }

        public BitmapSource DesignStateThumbnail128X168
        {
            get
            {
                var size = new Dimension<int>(128, 168);

                // Caching happens inside GetThumbnail, so this getter renders only once per size
                // until the cache is cleared.
                return GetThumbnail(size, RegionThumbnailType.DesignState);
            }
        }

        public BitmapSource DesignStateThumbnail16X16
        {
            get
            {
                var size = new Dimension<int>(16, 16);

                return GetThumbnail(size, RegionThumbnailType.DesignState);
            }
        }

        public BitmapSource DesignStateThumbnail64X64
        {
            get
            {
                var size = new Dimension<int>(64, 64);
                // Whatever GetThumbnail returns is stored under this size, including null when
                // there is no source state.
                if (!designStateThumbnails.ContainsKey(size))
                {
                    designStateThumbnails[size] = GetThumbnail(size, RegionThumbnailType.DesignState);
                }
                return designStateThumbnails[size];
            }
        }

        public int DesignStateVisualRows
        {
            get
            {
                var state = RegionData.SourceState;
                var startRow = state.GetRowByUid(RegionData.AssociatedStartRowId);
                var endRow = state.GetRowByUid(RegionData.AssociatedEndRowId);
                if (startRow != null && endRow != null)
                {
                    // Inclusive row count: a start row at index 10 and an end row at index 12 give
                    // 3. Returns -1 when either boundary row id is not found.
                    return endRow.RowIndex - startRow.RowIndex + 1;
                }

                return -1;
            }
        }

        public IExpandedStateData ExpandedState => RegionData.ExpandedState;

        public IEnumerable<IFloatingFormItem> FloatingShapeItems => RegionData.FloatingShapeItems;

        public Guid Id
        {
            get
            {
                return RegionData.Id;
            }
            set
            {
                if (Id != value)
                {
                    RegionData.Id = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        public bool IsCurrentRegion
        {
            get { return isCurrentRegion; }
            set
            {
                if (IsCurrentRegion != value)
                {
                    isCurrentRegion = value;
                    // Only a change to true informs the parent; setting false changes just this
                    // flag.
                    if (value)
                    {
                        ParentViewModel.SetRegionAsCurrent(this);
                    }

                    OnAutoPropertyChanged();
                }
            }
        }

        public bool IsVisible
        {
            get
            {
                return RegionData.IsVisible;
            }
            set
            {
                if (IsVisible != value)
                {
                    RegionData.IsVisible = value;
                    // The parent is told about the new visibility before this property's own
                    // notification is raised.
                    ParentViewModel.OnChangeVisibility();
                    OnAutoPropertyChanged();
                }
            }
        }

        public Key16 Key => RegionData.Key;

        public Data.PatternData.KnittingTechnology KnittingTechnology
        {
            get
            {
                return RegionData.KnittingTechnology;
            }
            set
            {
                if (KnittingTechnology != value)
                {
                    RegionData.KnittingTechnology = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        public string KnittingTechnologyDescription
        {
            get
            {
                // Uses the current Translation, so OnLanguageChanged re-raises this property.
                // Technologies without a case here show an empty string.
                switch (KnittingTechnology)
                {
                    case Data.PatternData.KnittingTechnology.AllNeedles:
                        return Translation["AllNeedleDiaNewImageButton"].ToString();
                    case Data.PatternData.KnittingTechnology.OneXOne:
                        return Translation["Tech1x1DiaNewImageButton"].ToString();
                    default:
                        return string.Empty;
                }
            }
        }

        public string Name
        {
            get
            {
                return RegionData.Name;
            }
            set
            {
                if (Name != value)
                {
                    RegionData.Name = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        public int NrOfRows => RegionData.NrOfRows;

        public int PartSize
        {
            get
            {
                return RegionData.PartSize;
            }
            set
            {
                if (PartSize != value)
                {
                    RegionData.PartSize = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        public IPatternElementData RecolorPatternElement => RegionData.RecolorPatternElement;

        public IDesignRegionData RegionData { get; }

        public TimeSpan? Runtime
        {
            get
            {
                return RegionData.Runtime;
            }
            set
            {
                if (Runtime != value)
                {
                    RegionData.Runtime = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Looks the id up in the parent's shape size items and gives null when no item matches.
        /// </summary>
        public IShapeSizeItemViewModel SelectedShapeSizeItem => ParentViewModel.ShapeDataViewModel.Items.FirstOrDefault(itm => itm.Id == ShapeSizeId);

        public Guid ShapeSizeId
        {
            get
            {
                return RegionData.ShapeSizeId;
            }
            set
            {
                if (ShapeSizeId != value)
                {
                    RegionData.ShapeSizeId = value;
                    // The derived item is announced before the id it depends on, so bindings to
                    // either one see the new value.
                    OnPropertyChanged(() => SelectedShapeSizeItem);
                    OnAutoPropertyChanged();
                }
            }
        }

        public IDesignStateData SourceState => RegionData.SourceState;

        public IStartDataRef StartData => RegionData.StartDataRef;

        public IStartDataRefViewModel StartDataViewModel
        {
            get
            {
                if (startDataViewModel == null)
                {
                    startDataViewModel = new DesignRegionStartDataViewModel(this, StartData);
                }
                return startDataViewModel;
            }
        }

        /// <summary>
        /// 0 when the region has no technic state.
        /// </summary>
        public int TechnicStateNeedles => TechnicState?.NrOfNeedles ?? 0;

        /// <summary>
        /// Neither accessor raises a notification.
        /// </summary>
        public IYarnConsumption[] YarnConsumption
        {
            get => RegionData.YarnConsumption;
            set => RegionData.YarnConsumption = value;
        }

        /// <summary>Invoked when the language was changed.</summary>
        public void OnLanguageChanged()
        {
            // Checks the field rather than the property, so a start data view model that was never
            // created stays uncreated.
            if (startDataViewModel != null)
            {
                (StartDataViewModel as StartDataRefViewModel)?.OnLanguageChanged();
            }

            // Translation is raised first so that translated texts, such as
            // KnittingTechnologyDescription, are read again with the new language.
            OnPropertyChanged(() => Translation);

            OnPropertyChanged(() => Name);
            OnPropertyChanged(() => Description);
            OnPropertyChanged(() => CountOfPiecesToKnit);
            OnPropertyChanged(() => Id);
            OnPropertyChanged(() => IsVisible);
            OnPropertyChanged(() => Key);
            OnPropertyChanged(() => KnittingTechnology);
            OnPropertyChanged(() => KnittingTechnologyDescription);
            OnPropertyChanged(() => ShapeSizeId);
            OnPropertyChanged(() => SelectedShapeSizeItem);
            OnPropertyChanged(() => Name);
            OnPropertyChanged(() => PartSize);
            OnPropertyChanged(() => Runtime);
        }

        public void SetModified() { }
        /// <summary>
        /// Undoes the constructor's subscription and releases the caches and child view models. The
        /// cast holds because the constructor creates a ConfigurationViewModel.
        /// </summary>
        public void Cleanup()
        {
            RegionData.Changed -= OnRegionDataChanged;
            ((ConfigurationViewModel)ConfigurationViewModel).Cleanup();
            designStateThumbnails.Clear();
            technicStateThumbnails.Clear();
            startDataViewModel?.Cleanup();
        }

        /// <summary>
        /// Returns the cached bitmap for this size, rendering it from the matching state on the
        /// first request. Gives null when that state is null or the type has no case. A null result
        /// is not stored here.
        /// </summary>
        public BitmapSource GetThumbnail(Dimension<int> size, RegionThumbnailType type)
        {
            switch (type)
            {
                case RegionThumbnailType.DesignState:
                    if (RegionData.SourceState != null)
                    {
                        if (!designStateThumbnails.ContainsKey(size))
                        {
                            // The design thumbnail is rendered from the source state with this
                            // region's data, while the technic thumbnail needs only the size.
                            designStateThumbnails[size] = RegionData.SourceState.CreateColorThumbnail(RegionData, size);
                        }

                        return designStateThumbnails[size];
                    }

                    break;
                case RegionThumbnailType.TechnicState:
                    if (RegionData.TechnicState != null)
                    {
                        if (!technicStateThumbnails.ContainsKey(size))
                        {
                            technicStateThumbnails[size] = RegionData.TechnicState.CreateColorThumbnail(size);
                        }

                        return technicStateThumbnails[size];
                    }

                    break;
            }

            return null;
        }

        public void SetAsSelectedRegion()
        {
            ParentViewModel.SetRegionAsCurrent(this);
        }

        public override string ToString() => Name;

        internal void HandleFloatingShapeChangedMessage(FloatingShapeChangedMessage message)
        {
            // All four shape change kinds only make the design thumbnails stale; any other kind is
            // ignored.
            switch (message.Kind)
            {
                case FloatingShapeChangedMessage.ChangeKind.FloatingShapeAdded:
                case FloatingShapeChangedMessage.ChangeKind.FloatingShapeChanged:
                case FloatingShapeChangedMessage.ChangeKind.FloatingShapeRemoved:
                case FloatingShapeChangedMessage.ChangeKind.FloatingShapeRearraenged:
                    UpdateThumbnail(RegionThumbnailType.DesignState);
                    break;
            }
        }

        internal void HandleStateDataChangeMessage(StateDataChangedMessage message)
        {
            // Interfaces cannot overload ==, so this is a reference comparison. A message about
            // this region's own technic state refreshes only the technic side and stops.
            if (TechnicState == message.StateData)
            {
                UpdateTechnicState();
                return;
            }

            // A parameter change that touches needles refreshes the design status wherever its
            // rows are, so the row range check below is skipped.
            if (message.Kind.HasFlag(StateDataChangedMessage.ChangeKind.ParameterChanged) && message.ChangedNeedles.Any())
            {
                UpdateThumbnail(RegionThumbnailType.DesignState);
                UpdateDesignStateStatus();
                UpdateTechnicStateStatus();
                return;
            }

            // For other changes, the design side is refreshed only when a changed row falls within
            // this region.
            if (IsInRange(message.ChangedRows))
            {
                UpdateThumbnail(RegionThumbnailType.DesignState);
                UpdateDesignStateStatus();
                UpdateTechnicStateStatus();
            }
        }

        /// <summary>
        /// Lets callers re-announce CanChangeVisible, whose value depends on the visibility of
        /// other regions.
        /// </summary>
        internal void UpdateCanChangeVisible() => OnPropertyChanged(() => CanChangeVisible);

        /// <summary>
        /// True when any listed row index lies inclusively between the region's start and end rows.
        /// Example: rows 10..12 with changes {4, 11} gives true. Returns false when either boundary
        /// row id is not found.
        /// </summary>
        bool IsInRange(IEnumerable<int> hashSet)
        {
            var sourceState = RegionData.SourceState;
            var startRow = sourceState.GetRowByUid(RegionData.AssociatedStartRowId);
            var endRow = sourceState.GetRowByUid(RegionData.AssociatedEndRowId);
            if (startRow != null && endRow != null)
            {
                var startRowIndex = startRow.RowIndex;
                var endRowIndex = endRow.RowIndex;
                return hashSet.Any(itm => itm >= startRowIndex && itm <= endRowIndex);
            }

            return false;
        }

        void OnRegionDataChanged(object sender, EventArgs<DesignRegionDataProperties> e)
        {
            // A call from another thread is re-posted asynchronously to the UI dispatcher with the
            // same arguments and then returns, so notifications are raised on the UI thread.
            // Without a dispatcher, the call runs on the calling thread.
            if (ApplicationSettings.UIDispatcher != null && !ApplicationSettings.UIDispatcher.CheckAccess())
            {
                ApplicationSettings.UIDispatcher.BeginInvoke(new Action<object, EventArgs<DesignRegionDataProperties>>(OnRegionDataChanged), sender, e);
                return;
            }

            switch (e.Argument)
            {
                case DesignRegionDataProperties.TechnicState:
                    UpdateTechnicState();
                    break;
                case DesignRegionDataProperties.Name:
                    OnPropertyChanged(() => Name);
                    break;
                case DesignRegionDataProperties.IsVisible:
                    OnPropertyChanged(() => IsVisible);
                    break;
                case DesignRegionDataProperties.Description:
                    OnPropertyChanged(() => Description);
                    break;
                case DesignRegionDataProperties.Runtime:
                    OnPropertyChanged(() => Runtime);
                    break;
                case DesignRegionDataProperties.PartSize:
                    OnPropertyChanged(() => PartSize);
                    break;
                case DesignRegionDataProperties.ShapeSizeId:
                    OnPropertyChanged(() => ShapeSizeId);
                    break;
                case DesignRegionDataProperties.KnittingTechnology:
                    OnPropertyChanged(() => KnittingTechnology);
                    break;
                case DesignRegionDataProperties.CountOfPiecesToKnit:
                    OnPropertyChanged(() => CountOfPiecesToKnit);
                    break;
                // Boundary row changes raise nothing here, although DesignStateNeedles and
                // DesignStateVisualRows depend on these rows.
                case DesignRegionDataProperties.AssociatedStartRowId:
                case DesignRegionDataProperties.AssociatedEndRowId:
                    break;
                case DesignRegionDataProperties.Index:
                    OnPropertyChanged(() => Index);
                    break;
            }
        }

        /// <summary>
        /// Both values are derived from the boundary rows, so they are announced together.
        /// </summary>
        void UpdateDesignStateStatus()
        {
            OnPropertyChanged(() => DesignStateNeedles);
            OnPropertyChanged(() => DesignStateVisualRows);
        }

        /// <summary>
        /// The cache is cleared before notifying, so bindings that re-read the thumbnails get
        /// freshly rendered bitmaps rather than stale cached ones.
        /// </summary>
        void UpdateThumbnail(RegionThumbnailType type)
        {
            switch (type)
            {
                case RegionThumbnailType.DesignState:
                    designStateThumbnails.Clear();
                    OnPropertyChanged(() => DesignStateThumbnail16X16);
                    OnPropertyChanged(() => DesignStateThumbnail64X64);
                    OnPropertyChanged(() => DesignStateThumbnail128X168);
                    break;
                case RegionThumbnailType.TechnicState:
                    technicStateThumbnails.Clear();
                    OnPropertyChanged(() => TechnicStateThumbnail64X64);
                    break;
            }
        }

        /// <summary>
        /// Checks the file system on every read. The working directory and file name are joined by
        /// plain string concatenation, with no separator added.
        /// </summary>
        public bool HasSintralData
        {
            get
            {
                var data = ParentViewModel.PatternData;
                var fileName = RegionData.GetSintralFileName(data.WorkingDirectory, SintralScope.TechnicOrDesign);
                return System.IO.File.Exists(data.WorkingDirectory + fileName);
            }
        }

        /// <summary>
        /// Short-circuits: with no Sintral file present, RegionData is never asked.
        /// </summary>
        public bool IsSintralOutOfDate => HasSintralData && (RegionData.IsSintralOutOfDate(SintralScope.TechnicOrDesign));

        /// <summary>
        /// Passing false moves the Sintral position without raising the two file-state
        /// notifications.
        /// </summary>
        public void SetSintralPosition(bool raiseChanged)
        {
            ParentViewModel.PatternData.SetSintralPosition(Id);
            if (raiseChanged)
            {
                OnPropertyChanged(() => HasSintralData);
                OnPropertyChanged(() => IsSintralOutOfDate);
            }
        }

        public void HandleSintralDataChangeMessage(SintralDataChangedMessage message)
        {
            // Creating Sintral data can change both flags; an out-of-date change affects only one.
            // Other kinds are ignored.
            switch (message.ChangeKind)
            {
                case ChangeKind.CreateSintral:
                    OnPropertyChanged(() => HasSintralData);
                    OnPropertyChanged(() => IsSintralOutOfDate);
                    break;
                case ChangeKind.SintralOutOfDate:
                    OnPropertyChanged(() => IsSintralOutOfDate);
                    break;
            }
        }

        /// <summary>
        /// These technic status properties are null-guarded and give false or 0 when the region has
        /// no technic state.
        /// </summary>
        public bool HasTechnicState => TechnicState != null;

        public bool HasTechnicStateErrorInProcess => TechnicState != null && TechnicState.IsError;

        public bool IsTechnicStateModifiedByUser => TechnicState != null && TechnicState.IsModifiedByUser;

        public bool IsTechnicStateOutOfDate => TechnicState != null && TechnicState.IsOutOfDate;

        public int TechnicStateRows => TechnicState?.NrOfRows ?? 0;

        [CanBeNull]
        public ITechnicStateData TechnicState => RegionData.TechnicState;

        /// <summary>
        /// The only technic thumbnail size; UpdateThumbnail re-announces just this one.
        /// </summary>
        public BitmapSource TechnicStateThumbnail64X64
        {
            get
            {
                var size = new Dimension<int>(64, 64);

                return GetThumbnail(size, RegionThumbnailType.TechnicState);
            }
        }

        public int TechnicStateVisualRows => TechnicState?.GetNrOfVisualRows() ?? 0;

        /// <summary>
        /// Only the two flag changes are forwarded; other kinds are ignored.
        /// </summary>
        internal void HandleTechnicDataChangedMessage(TechnicStateDataChangedMessage message)
        {
            switch (message.Kind)
            {
                case TechnicStateDataChangedMessage.ChangeKind.IsOutOfDate:
                    OnPropertyChanged(() => IsTechnicStateOutOfDate);
                    break;
                case TechnicStateDataChangedMessage.ChangeKind.IsModifiedByUser:
                    OnPropertyChanged(() => IsTechnicStateModifiedByUser);
                    break;
            }
        }

        /// <summary>
        /// Runs when RegionData reports a new technic state or a message concerns it. It renders
        /// the thumbnail again and re-announces the counts and status flags.
        /// </summary>
        internal void UpdateTechnicState()
        {
            UpdateThumbnail(RegionThumbnailType.TechnicState);
            OnPropertyChanged(() => HasTechnicState);
            OnPropertyChanged(() => TechnicStateNeedles);
            OnPropertyChanged(() => TechnicStateRows);
            OnPropertyChanged(() => TechnicStateVisualRows);
            UpdateTechnicStateStatus();
        }

        void UpdateTechnicStateStatus()
        {
            OnPropertyChanged(() => IsTechnicStateOutOfDate);
            OnPropertyChanged(() => IsTechnicStateModifiedByUser);
            OnPropertyChanged(() => HasTechnicStateErrorInProcess);
        }
    }
}
