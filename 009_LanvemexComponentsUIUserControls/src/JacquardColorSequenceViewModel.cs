/*
 * Shows and edits one jacquard item's color sequence: the first sequence, or the second one in
 * SecondColorSequence mode. Each sequence entry is wrapped in a
 * JacquardColorSequenceContainerItemViewModel, kept in JacquardColorItems and shown through a view
 * sorted by Position. Init must run first, because it sets WorkMode, the commands, ColorSelection
 * and TableStitchLengthViewModel, which the later members and Cleanup use. Every time CurrentItem
 * is assigned, the wrappers are rebuilt and the relief mark and the hidden colors are recomputed.
 * The items' PropertyChanged, the wrappers' SelectedColorChanged and the selector's
 * SelectedColorChanged keep those values in step until Cleanup detaches them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Data;
using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.UserControls;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.ExtensionMethods;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Holds one wrapper per entry of the shown sequence, a selector for adding colors, and a
    /// cached stitch length list that is cleared whenever the stitch length table changes.
    /// </summary>
    public class JacquardColorSequenceViewModel : ViewModelBase
    {
        /// <summary>
        /// Never assigned here; it is referenced only as the target inside the expressions passed
        /// to Property.NameOf in OnCurrentItemChanged.
        /// </summary>
        private readonly IJacquardItemViewModel dummyJacquardItem;

        /// <summary>
        /// Stays null until UpdateColorsOutOfSelection is first called, so ColorsOutOfSelection
        /// returns null before then.
        /// </summary>
        private List<Lanvemex.Components.Data.Key16> colorsOutOfSelection;
        private IJacquardItemViewModel currentItem;
        /// <summary>
        /// Lazy cache for StitchLengthItems; null means it must be rebuilt on the next read.
        /// </summary>
        private List<ITableItemStitchLengthViewModel> stitchLengthItems;
        private ObservableCollection<JacquardColorSequenceContainerItemViewModel> JacquardColorItems { get; } = new ObservableCollection<JacquardColorSequenceContainerItemViewModel>();

        public JacquardColorSequenceViewModel()
        {
        }

        public ActionCommand AddColorCommand { get; private set; }

        public IAllColorTypesColorSelectionController ColorSelection { get; set; }

        public IEnumerable<Lanvemex.Components.Data.Key16> ColorsOutOfSelection { get { return this.colorsOutOfSelection; } }

        public IList<IAllColorTypesColorSelectionController> ColorTypes { get; set; }

        public IColorViewModel ColorViewModel { get; private set; }

        /// <summary>
        /// The setter always detaches from the old item and attaches to the new one. It then
        /// rebuilds everything, even when the same item is assigned again.
        /// </summary>
        [CanBeNull]
        public IJacquardItemViewModel CurrentItem
        {
            get { return this.currentItem; }
            set
            {
                // remove the property changed eventhandler from previouse item
                if (CurrentItem != null)
                {
                    this.CurrentItem.PropertyChanged -= OnCurrentItemChanged;
                }

                this.currentItem = value;

                // set the property changed eventhandler for changes in the current item
                if (CurrentItem != null)
                {
                    this.CurrentItem.PropertyChanged += OnCurrentItemChanged;
                }

                // UpdateColorSequence must come first, because the two calls after it read
                // JacquardColorItems; when the value is null the list is left empty and
                // UpdateHiddenColors clears the hidden colors.
                this.UpdateColorSequence();
                this.UpdateRelief();
                this.UpdateHiddenColors();

                OnAutoPropertyChanged(nameof(CurrentItem));
            }
        }
        
        public ActionCommand<DropParameter> DropCommand { get; private set; }

        /// <summary>
        /// False in OrnamentEditor and Pattern mode, true for FirstColorSequence and
        /// SecondColorSequence.
        /// </summary>
        public bool IsVisibleColorIcon => this.WorkMode != JacquardColorSequenceControlMode.OrnamentEditor && this.WorkMode != JacquardColorSequenceControlMode.Pattern;

        /// <summary>
        /// Of the modes shown, only SecondColorSequence makes this and IsVisibleNewColor false.
        /// </summary>
        public bool IsVisibleContextMenu => 
            this.WorkMode == JacquardColorSequenceControlMode.OrnamentEditor ||
            this.WorkMode == JacquardColorSequenceControlMode.Pattern ||
            this.WorkMode == JacquardColorSequenceControlMode.FirstColorSequence;

        public bool IsVisibleNewColor =>
            this.WorkMode == JacquardColorSequenceControlMode.OrnamentEditor ||
            this.WorkMode == JacquardColorSequenceControlMode.Pattern ||
            this.WorkMode == JacquardColorSequenceControlMode.FirstColorSequence;

        public ListCollectionView JacquardColorCollectionView { get; private set; }

        /// <summary>
        /// Builds, in this order, a blank entry with Key16.Empty, the Direct items sorted by Key,
        /// then, only if Index items exist, a null entry followed by the Index items sorted by Key.
        /// For example, Direct keys 3 and 1 with Index key 2 give [blank, 1, 3, null, 2]. Items of
        /// any other type are left out, and readers must handle the null entry.
        /// </summary>
        public IEnumerable<ITableItemStitchLengthViewModel> StitchLengthItems
        {
            get
            {
                if (stitchLengthItems == null)
                {
                    stitchLengthItems = new List<ITableItemStitchLengthViewModel>();

                    this.stitchLengthItems.Add(
                        new DefaultTableItemStitchLenghtViewModel()
                        {
                            Key = Lanvemex.Components.Data.Key16.Empty,
                            IndicatorText = string.Empty,
                            ItemColor = new Data.DataColor(System.Windows.Media.Colors.Transparent),
                            Description = string.Empty
                        });

                    // Reads TableStitchLengthViewModel, so this getter needs Init, or a caller-set
                    // model, before first use.
                    this.stitchLengthItems.AddRange(this.TableStitchLengthViewModel.Items.Where(itm => itm.ItemType == TableItemStitchLengthType.Direct).OrderBy(itm => itm.Key));
                    var propertyStitcLengthItems = this.TableStitchLengthViewModel.Items.Where(itm => itm.ItemType == TableItemStitchLengthType.Index).ToList();
                    if (propertyStitcLengthItems.Any())
                    {
                        this.stitchLengthItems.Add(null);
                        this.stitchLengthItems.AddRange(propertyStitcLengthItems.OrderBy(itm => itm.Key));
                    }
                }
                return this.stitchLengthItems;
            }
        }

        public ITableStitchLengthViewModel TableStitchLengthViewModel { get; set; }

        public JacquardColorSequenceControlMode WorkMode { get; private set; }

        private ITableData TableData { get; set; }

        /// <summary>
        /// The order matters: WorkMode is set first and CurrentItem last, because the CurrentItem
        /// setter reads WorkMode, JacquardColorItems, ColorSelection and the relief indices.
        /// </summary>
        public void Init(ITableData tableData, IJacquardItemViewModel jacquardItemViewModel, JacquardColorSequenceControlMode jacquardColorSequenceControlMode)
        {
            this.WorkMode = jacquardColorSequenceControlMode;

            TableData = tableData;

            // create commands
            this.DropCommand = new ActionCommand<DropParameter>(this.OnDropCommandExecute);
            this.AddColorCommand = new ActionCommand(this.OnAddColorCommandExecute, this.OnAddColorCommandCanExecute);

            // The color view model gets extra information from the yarn carrier, plating color and
            // multi-system color tables of the same tableData.
            this.ColorViewModel = ViewModel.Factory.GetColorViewModel(tableData.TableOf<ITableColor>(TableKind.Color));

            var yarnCarrierViewModel = ViewModel.Factory.GetYarnCarrierViewModel(tableData.TableOf<ITableYarnCarrier>(TableKind.YarnCarrier));
            var platingColorViewModel = ViewModel.Factory.GetPlatingColorViewModel(tableData.TableOf<ITablePlatingColor>(TableKind.PlatingColor));
            var multiSystemColorViewModel = ViewModel.Factory.GetMultiSystemColorViewModel(tableData.TableOf<ITableMultiSystemColor>(TableKind.MultiSystemColor));
            this.ColorViewModel.AddAdditionalInfomations(yarnCarrierViewModel);
            this.ColorViewModel.AddAdditionalInfomations(platingColorViewModel);
            this.ColorViewModel.AddAdditionalInfomations(multiSystemColorViewModel);

            var tablePresenterViewModel = ViewModel.Factory.GetTablePresenterViewModel(tableData.Presenter);
            this.TableStitchLengthViewModel = tablePresenterViewModel.TableStitchLengthViewModel;
            // Any change to the stitch length table clears the cached StitchLengthItems; Cleanup
            // removes this subscription.
            this.TableStitchLengthViewModel.Items.AddCollectionChanged(this.OnStitchLengthItemsChanged);

            // Null on purpose: it is only used inside the Property.NameOf expression to name the
            // Position property for sorting.
            JacquardColorSequenceContainerItemViewModel dummyJacquardColorSequenceItem = null;
            this.JacquardColorCollectionView = new ListCollectionView(this.JacquardColorItems);
            var sorting = new SortDescription(Property.NameOf<int>(() => dummyJacquardColorSequenceItem.JacquardColorSequenceItemViewModel.Position),
                                              ListSortDirection.Ascending);
            this.JacquardColorCollectionView.SortDescriptions.Add(sorting);

            // Position is registered as a live sorting property only when the view reports that it
            // supports live sorting.
            if ( this.JacquardColorCollectionView.CanChangeLiveSorting )
            {
                this.JacquardColorCollectionView.LiveSortingProperties.Add( Property.NameOf<int>( () => dummyJacquardColorSequenceItem.JacquardColorSequenceItemViewModel.Position ) );
                this.JacquardColorCollectionView.IsLiveFiltering = true;
            }

            // One selector is set up to offer all five color kinds; picking a color in it appends
            // a new entry (see OnColorSelectionChanged), and it is the only element of ColorTypes.
            this.ColorSelection = DependencyInjectionFactory.GetInstance<IAllColorTypesColorSelectionController>();
            this.ColorSelection.ShowYarnColor = true;
            this.ColorSelection.ShowMagazineColor = true;
            this.ColorSelection.ShowTechnicalColor = true;
            this.ColorSelection.ShowYarnCarrierColor = true;
            this.ColorSelection.ShowPlatingColor = true;
            this.ColorSelection.Init();
            this.ColorSelection.SelectedColorChanged += OnColorSelectionChanged;
            this.ColorTypes = new List<IAllColorTypesColorSelectionController>() { this.ColorSelection };

            this.CurrentItem = jacquardItemViewModel;
        }

        /// <summary>
        /// Expects Init to have run, because it dereferences TableStitchLengthViewModel and
        /// ColorSelection. The wrappers are detached and cleaned up before the list is cleared, so
        /// none of them can call back into this view model afterwards.
        /// </summary>
        public override void Cleanup()
        {
            // remove EventHandler
            this.JacquardColorItems.ForEach(itm => itm.SelectedColorChanged -= OnSelectedColorChanged);

            this.JacquardColorItems.ForEach(itm => itm.Cleanup());

            this.JacquardColorItems.Clear();

            this.TableStitchLengthViewModel.Items.RemoveCollectionChanged(this.OnStitchLengthItemsChanged);

            if (this.currentItem != null)
            {
                this.currentItem.PropertyChanged -= OnCurrentItemChanged;
            }

            this.ColorSelection.SelectedColorChanged -= OnColorSelectionChanged;
            this.ColorSelection.Cleanup();

            base.Cleanup();
        }

        /// <summary>
        /// Same effect as assigning CurrentItem, including a full rebuild when the same item is
        /// passed.
        /// </summary>
        public void Update( IJacquardItemViewModel jacquardItemViewModel )
        {
            this.CurrentItem = jacquardItemViewModel;
        }

        /// <summary>
        /// A null argument counts as an empty selection; the keys are copied into a new list before
        /// each wrapper is told to refresh.
        /// </summary>
        public void UpdateColorsOutOfSelection( IEnumerable<Lanvemex.Components.Data.Key16> selectedColors )
        {
            if (selectedColors == null)
            {
                selectedColors = new List<Lanvemex.Components.Data.Key16>();
            }

            this.colorsOutOfSelection = selectedColors.ToList();
            this.JacquardColorItems.ForEach(itm => itm.UpdateColorsOutOfSelection());
        }

        /// <summary>
        /// Only entries the user added can be removed.
        /// </summary>
        internal bool CanRemoveColorSequence(JacquardColorSequenceContainerItemViewModel item)
        {
            return item.JacquardColorSequenceItemViewModel.IsUserAddedColor;
        }

        /// <summary>
        /// Changes nothing unless the item's RemoveColorSequenceItem reports success, so a refused
        /// removal leaves the wrapper in place and still subscribed.
        /// </summary>
        internal void RemoveColorSequence(JacquardColorSequenceContainerItemViewModel item)
        {
            if (this.CurrentItem != null)
            {
                // SecondColorSequence edits the second sequence. Every other mode edits the first.
                var jacquardColorSequenceNumber = this.WorkMode == JacquardColorSequenceControlMode.SecondColorSequence ? JacquardColorSequenceNumber.Second : JacquardColorSequenceNumber.First;

                // remove the color sequence from the item
                if (this.CurrentItem.RemoveColorSequenceItem(jacquardColorSequenceNumber, item.JacquardColorSequenceItemViewModel))
                {
                    item.SelectedColorChanged -= this.OnSelectedColorChanged;
                    item.Cleanup();
                    this.JacquardColorItems.Remove(item);

                    // The removed entry's color drops out of the hidden list, so the selectors
                    // offer it again.
                    this.UpdateHiddenColors();
                }
            }
        }

        /// <summary>
        /// Clearing the cache makes the next read of StitchLengthItems rebuild it from the changed
        /// table.
        /// </summary>
        private void OnStitchLengthItemsChanged( object sender, NotifyCollectionChangedEventArgs e )
        {
            this.stitchLengthItems = null;
            OnPropertyChanged( () => this.StitchLengthItems );
        }

        /// <summary>
        /// Runs when a color is picked in ColorSelection; it does nothing without a current item.
        /// </summary>
        private void OnColorSelectionChanged(object sender, EventArgs e)
        {
            if (this.CurrentItem != null)
            {
                // Picking Key16.Empty adds nothing, and in any case the selector is set back to
                // Empty afterwards. A notification caused by that reset therefore adds no second
                // entry.
                if ( !this.ColorSelection.SelectedKey.Equals( Lanvemex.Components.Data.Key16.Empty ) )
                {
                    // create a new item with the selected color and add it to the list
                    var newJacquardColorSequenceItemViewModel = this.CurrentItem.CreateNewColorSequenceItem();
                    newJacquardColorSequenceItemViewModel.ColorIndex = this.ColorSelection.SelectedKey;
                    // The entry always goes into the first sequence, whatever the WorkMode.
                    this.CurrentItem.AddColorSequenceItem(JacquardColorSequenceNumber.First, newJacquardColorSequenceItemViewModel);

                    var containerItemViewModel = new JacquardColorSequenceContainerItemViewModel(this, this.CurrentItem, newJacquardColorSequenceItemViewModel);
                    containerItemViewModel.SelectedColorChanged += OnSelectedColorChanged;
                    this.JacquardColorItems.Add(containerItemViewModel);

                    // Hidden colors are recomputed so the newly added color is no longer offered.
                    this.UpdateHiddenColors();
                    this.UpdateRelief();
                }

                // reset combobox
                this.ColorSelection.SelectedKey = Lanvemex.Components.Data.Key16.Empty;
            }
        }

        /// <summary>
        /// False without a current item; otherwise true only when the item's ColorUsage is
        /// UseJacquardColor.
        /// </summary>
        private bool OnAddColorCommandCanExecute(object obj)
        {
            if (this.CurrentItem == null)
            {
                return false;
            }

            return JacquardUseColors.UseJacquardColor == CurrentItem.ColorUsage;
        }

        /// <summary>
        /// Appends an entry to the first sequence without setting its color, then refreshes only
        /// the hidden colors.
        /// </summary>
        private void OnAddColorCommandExecute()
        {
            if (this.CurrentItem != null)
            {
                var newJacquardColorSequenceItemViewModel = this.CurrentItem.CreateNewColorSequenceItem();
                this.CurrentItem.AddColorSequenceItem(JacquardColorSequenceNumber.First, newJacquardColorSequenceItemViewModel);

                var containerItemViewModel = new JacquardColorSequenceContainerItemViewModel(this, this.CurrentItem, newJacquardColorSequenceItemViewModel);
                containerItemViewModel.SelectedColorChanged += OnSelectedColorChanged;
                this.JacquardColorItems.Add(containerItemViewModel);

                this.UpdateHiddenColors();
            }
        }

        /// <summary>
        /// Each check is independent, so a single notification can trigger more than one update. A
        /// change to either relief index only moves the relief mark, in any mode.
        /// </summary>
        private void OnCurrentItemChanged(object sender, PropertyChangedEventArgs e)
        {
            if (Property.ChangedValidation(e.PropertyName, Property.NameOf<int>(() => this.dummyJacquardItem.IndexOfReliefColor)))
            {
                this.UpdateRelief();
            }
            if (Property.ChangedValidation(e.PropertyName, Property.NameOf<int>(() => this.dummyJacquardItem.IndexOfReliefColorSecondSequence)))
            {
                this.UpdateRelief();
            }
            if (Property.ChangedValidation(e.PropertyName, Property.NameOf<bool>(() => this.dummyJacquardItem.UseSecondColorSequence)))
            {
                // The second sequence and its switch only matter in SecondColorSequence mode. The
                // other modes show the first sequence.
                if (this.WorkMode == JacquardColorSequenceControlMode.SecondColorSequence)
                {
                    this.UpdateColorSequence();
                    this.UpdateRelief();
                }
            }
            if (Property.ChangedValidation(e.PropertyName, Property.NameOf<IEnumerable<IJacquardColorSequenceItemViewModel>>(() => this.dummyJacquardItem.FirstColorSequence)))
            {
                // FirstColorSequence replacements are rebuilt only in FirstColorSequence mode.
                if (this.WorkMode == JacquardColorSequenceControlMode.FirstColorSequence)
                {
                    this.UpdateColorSequence();
                    this.UpdateRelief();
                }
            }
            if (Property.ChangedValidation(e.PropertyName, Property.NameOf<IEnumerable<IJacquardColorSequenceItemViewModel>>(() => this.dummyJacquardItem.SecondColorSequence)))
            {
                if (this.WorkMode == JacquardColorSequenceControlMode.SecondColorSequence)
                {
                    this.UpdateColorSequence();
                    this.UpdateRelief();
                }
            }
        }

        /// <summary>
        /// Acts only when both source and target are wrapper items of this control and their
        /// positions differ; dropping an item onto itself does nothing.
        /// </summary>
        private void OnDropCommandExecute(DropParameter dragAndDropData)
        {
            if (CurrentItem != null && dragAndDropData.SourceItem != null && dragAndDropData.TargetItem != null)
            {
                var sourceItem = dragAndDropData.SourceItem as JacquardColorSequenceContainerItemViewModel;
                var tagetItem = dragAndDropData.TargetItem as JacquardColorSequenceContainerItemViewModel;
                if (sourceItem != null && tagetItem != null && sourceItem.JacquardColorSequenceItemViewModel.Position != tagetItem.JacquardColorSequenceItemViewModel.Position)
                {
                    // Uses the same mode-to-sequence choice as RemoveColorSequence.
                    var jacquardColorSequenceNumber = this.WorkMode == JacquardColorSequenceControlMode.SecondColorSequence ? JacquardColorSequenceNumber.Second : JacquardColorSequenceNumber.First;
                    this.CurrentItem.MoveJacquardSequence(jacquardColorSequenceNumber, sourceItem.JacquardColorSequenceItemViewModel, tagetItem.JacquardColorSequenceItemViewModel);

                    // Refresh applies the Position sort again after the move. The relief mark is
                    // found by Position, so it is recomputed too.
                    this.JacquardColorCollectionView.Refresh();
                    this.UpdateRelief();
                }
            }
        }

        /// <summary>
        /// Always clears the old wrappers, detaching and cleaning each one first. New wrappers are
        /// built only when there is a current item.
        /// </summary>
        private void UpdateColorSequence()
        {
            // remove EventHandler
            this.JacquardColorItems.ForEach(itm => itm.SelectedColorChanged -= OnSelectedColorChanged);

            this.JacquardColorItems.ForEach(itm => itm.Cleanup());

            this.JacquardColorItems.Clear();

            if (this.CurrentItem != null)
            {
                IEnumerable<IJacquardColorSequenceItemViewModel> colorSequence = null;

                // A mode not listed leaves colorSequence null, which produces an empty list.
                switch (this.WorkMode)
                {
                    case JacquardColorSequenceControlMode.OrnamentEditor:
                    case JacquardColorSequenceControlMode.Pattern:
                    case JacquardColorSequenceControlMode.FirstColorSequence:
                        colorSequence = CurrentItem.FirstColorSequence;
                        break;
                    case JacquardColorSequenceControlMode.SecondColorSequence:
                        colorSequence = CurrentItem.SecondColorSequence;
                        break;
                }

                if (colorSequence != null)
                {
                    foreach (var itm in colorSequence)
                    {
                        var containerItemViewModel = new JacquardColorSequenceContainerItemViewModel(this, CurrentItem, itm);
                        containerItemViewModel.SelectedColorChanged += OnSelectedColorChanged;
                        this.JacquardColorItems.Add(containerItemViewModel);
                    }
                }

                // Called only in the non-null branch; when there is no current item, callers such
                // as the CurrentItem setter update the hidden colors themselves.
                this.UpdateHiddenColors();
            }
        }

        /// <summary>
        /// Raised by a wrapper when its color changes, so the shared hidden list must be rebuilt.
        /// </summary>
        private void OnSelectedColorChanged(object sender, EventArgs e)
        {
            this.UpdateHiddenColors();
        }

        /// <summary>
        /// The hidden list is the ColorIndex of every current wrapper, duplicates included. For
        /// example, entries with colors 4, 7 and 4 give [4, 7, 4]. The same list instance goes to
        /// every wrapper's selector and to the main selector.
        /// </summary>
        private void UpdateHiddenColors()
        {
            var hiddenColors = new List<Lanvemex.Components.Data.Key16>();

            // exclude the selected colors from the list
            hiddenColors.AddRange(this.JacquardColorItems.Select(itm => itm.JacquardColorSequenceItemViewModel.ColorIndex));
            this.JacquardColorItems.ForEach(itm => itm.ColorSelection.HiddenColors = hiddenColors);
            this.ColorSelection.HiddenColors = hiddenColors;
        }

        /// <summary>
        /// Clears every relief flag first, so at most one wrapper ends up marked.
        /// </summary>
        private void UpdateRelief()
        {
            if (this.CurrentItem != null)
            {
                // remove existing relief colors
                this.JacquardColorItems.ForEach(itm => itm.IsRelief = false);

                // The second sequence uses its own relief index; all other modes use
                // IndexOfReliefColor. For example, with IndexOfReliefColor 2 and positions 0 to 3,
                // the wrapper at Position 2 is marked.
                if (this.WorkMode != JacquardColorSequenceControlMode.SecondColorSequence)
                {
                    // set relief color for this pattern or ornament
                    var colorSequenceItemByIndex = this.JacquardColorItems.FirstOrDefault(itm => itm.JacquardColorSequenceItemViewModel.Position == this.CurrentItem.IndexOfReliefColor);
                    // If no wrapper has the matching position, no wrapper is marked.
                    if (colorSequenceItemByIndex != null)
                    {
                        colorSequenceItemByIndex.IsRelief = true;
                    }
                }
                else
                {
                    // set relief color for assistant-designer
                    var colorSequenceItemByIndex = this.JacquardColorItems.FirstOrDefault(itm => itm.JacquardColorSequenceItemViewModel.Position == this.CurrentItem.IndexOfReliefColorSecondSequence);
                    if (colorSequenceItemByIndex != null)
                    {
                        colorSequenceItemByIndex.IsRelief = true;
                    }
                }
            }
        }
    }
}
