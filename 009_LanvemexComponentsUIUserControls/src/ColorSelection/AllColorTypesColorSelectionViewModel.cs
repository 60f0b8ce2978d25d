/*
 * Combines up to six color-category list view models (yarn, magazine, technical, plating, yarn
 * carrier, multi-system) into one picker with a single SelectedColor. The Show flags must be set
 * before Init. Init creates a child list only when its flag is set, routes each child's
 * ColorSelected event to OnColorSelected, and loads the color table and color view model from the
 * global status. A color chosen from a list, from a command, or through SelectedKey goes through
 * the SelectedColor setter. The setter marks the matching ColorElementItem in every list and
 * raises SelectedColorChanged. HiddenColors switches item visibility across all lists, and Cleanup
 * detaches the handlers that Init attached.
 */
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace Lanvemex.Components.UI.UserControls.ColorSelection
{
    /// <summary>
    /// All color types color selection view model.
    /// </summary>
    public sealed class AllColorTypesColorSelectionViewModel : ViewModelBase, IAllColorTypesColorSelectionViewModel
    {
        #region Fields

        /// <summary>
        /// Created by Init only when ShowEmptyColor is set and a color view model exists. It wraps
        /// the item for key 0 and takes part in selection marking like an extra one-item list.
        /// </summary>
        private ColorElementItem deleteColorItem;
        /// <summary>
        /// Keys whose items are hidden in every child list; stays null until the property is first
        /// set.
        /// </summary>
        private IList<Key16> hiddenColors;

        private bool isDropDownOpen;

        /// <summary>
        /// The setter compares this field by key, not by reference, when deciding whether to raise
        /// notifications.
        /// </summary>
        private ITableItemColor selectedColor;

        /// <summary>
        /// The most recently marked item; SelectColorItem sets it, so it can belong to any of the
        /// child lists.
        /// </summary>
        private ColorElementItem selectedColorItem;

        /// <summary>
        /// These flags are only stored and notified here. Init reads the category flags once, so
        /// changing them afterwards neither creates nor removes child lists.
        /// </summary>
        private bool showAllYarnCarrier;
        private bool showColorSelection;
        private bool showMagazineColor;
        private bool showMultiSystemColor;

        /// <summary>
        /// Represents the showOnlyUsedItems field. 
        /// </summary>
        private bool? showOnlyUsedItems;

        private bool showPlatingColor;
        private bool showPlatingColorsAsSimpleList;
        private bool showTechnicalColor;
        private bool showYarnCarrierColor;
        private bool showYarnColor;

        /// <summary>
        /// Backs SelectedColorChanged; handlers are added to and removed from it instead of a plain
        /// delegate field.
        /// </summary>
        private readonly WeakEvent selectedColorChangedWeakEvent = new WeakEvent();

        #endregion Fields

        #region Constructors and destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AllColorTypesColorSelectionViewModel"/> class.
        /// </summary>
        public AllColorTypesColorSelectionViewModel()
        {
            // The sub-color command receives the clicked ColorElementItem; the delete command
            // takes no argument and uses DeleteColorItem.
            SelectSubColorCommand = new ActionCommand<ColorElementItem>(OnSelectSubColorCommandExecute, null, true);
            SelectDeleteColorCommand = new ActionCommand(OnSelectDeleteColorCommand, null, true);
        }

        #endregion Constructors and destructors

        #region Public Properties

        public ColorElementItem DeleteColorItem
        {
            get
            {
                return deleteColorItem;
            }
            set
            {
                // Compares by reference, so notification is raised only when a different instance
                // is assigned.
                if (!ReferenceEquals(DeleteColorItem, value))
                {
                    deleteColorItem = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        public string DisplayName
        {
            get { return "Color Selection"; }
        }

        /// <summary>
        /// Setting a new list first makes every item visible, then applies the new list. Example:
        /// if the old list is {A} and the new list is {B}, the first pass shows both A and B and
        /// the second pass hides only B.
        /// </summary>
        public IList<Key16> HiddenColors
        {
            get
            {
                return hiddenColors;
            }
            set
            {
                if (!ReferenceEquals(HiddenColors, value))
                {
                    // Runs while hiddenColors still holds the old list, so items hidden under it
                    // are shown again before the swap.
                    UpdateHiddenColors(allVisible: true);
                    hiddenColors = value;
                    UpdateHiddenColors();
                }
            }
        }

        public bool IsDropDownOpen
        {
            get
            {
                return isDropDownOpen;
            }
            set
            {
                if (IsDropDownOpen != value)
                {
                    isDropDownOpen = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        public MagazineColorControlViewModel MagazineColorControlViewModel { get; set; }

        public MultiSystemColorControlViewModel MultiSystemColorControlViewModel { get; set; }

        public PlatingColorControlViewModel PlatingColorViewModel { get; set; }

        public ActionCommand SelectDeleteColorCommand { get; set; }

        /// <summary>
        /// When nothing is selected yet, any value is accepted. Otherwise the value replaces the
        /// current color only if its key differs. If the keys are equal, the old instance is kept
        /// and no property notification is raised.
        /// </summary>
        public ITableItemColor SelectedColor
        {
            get
            {
                return selectedColor;
            }
            set
            {   
                if (ReferenceEquals(SelectedColor, null))
                {
                    selectedColor = value;
                    OnAutoPropertyChanged();
                    // SelectedKey is derived from SelectedColor, so its binding must be told about
                    // the change as well.
                    OnPropertyChanged(() => SelectedKey);
                    // Marks the item matching the new key in every existing child list and in
                    // DeleteColorItem.
                    SelectColorElementItem(value.Key);
                }
                else if (!SelectedColor.Key.Equals(value.Key))
                {
                    selectedColor = value;
                    OnAutoPropertyChanged();
                    OnPropertyChanged(() => SelectedKey);
                    SelectColorElementItem(value.Key);
                }

                // Outside both branches, so SelectedColorChanged fires on every assignment,
                // including one with an unchanged key.
                OnSelectedColorChanged();
            }
        }

        public ColorElementItem SelectedColorItem
        {
            get
            {
                return selectedColorItem;
            }
            set
            {
                if (!ReferenceEquals(SelectedColorItem, value))
                {
                    selectedColorItem = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        public Key16 SelectedKey
        {
            get
            {
                // Returns Key16.Empty when nothing is selected.
                return SelectedColor != null ? SelectedColor.Key : Key16.Empty;
            }
            set
            {
                // Keys that are unchanged or absent from the color table are ignored without
                // notice. ColorTable reads TableData, which Init assigns only when the top-level
                // presenter is a table presenter.
                if (!SelectedKey.Equals(value) && ColorTable.ContainsKey(value))
                {
                    SelectedColor = ColorTable.Get(value);
                }
            }
        }

        public ActionCommand<ColorElementItem> SelectSubColorCommand { get; set; }

        public bool ShowAllYarnCarrier
        {
            get
            {
                return showAllYarnCarrier;
            }
            set
            {
                // The Show setters have no equality check, so they raise notification on every
                // assignment.
                showAllYarnCarrier = value;
                OnAutoPropertyChanged();
            }
        }

        public bool ShowColorSelection
        {
            get
            {
                return showColorSelection;
            }
            set
            {
                showColorSelection = value;
                OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// A plain auto property with no notification; Init reads it to decide whether to build
        /// DeleteColorItem.
        /// </summary>
        public bool ShowEmptyColor { get; set; }

        public bool ShowMagazineColor
        {
            get
            {
                return showMagazineColor;
            }
            set
            {
                showMagazineColor = value;
                OnAutoPropertyChanged();
            }
        }

        public bool ShowMultiSystemColor
        {
            get
            {
                return showMultiSystemColor;
            }
            set
            {
                showMultiSystemColor = value;
                OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the ShowOnlyUsedItems.
        /// </summary>
        public bool? ShowOnlyUsedItems
        {
            // Three states: true or false make UpdateVisibility keep only used or only unused
            // items visible, and null makes it leave visibility alone.
            get
            {
                return showOnlyUsedItems;
            }
            set
            {
                if (ShowOnlyUsedItems != value)
                {
                    showOnlyUsedItems = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        public bool ShowPlatingColor
        {
            get
            {
                return showPlatingColor;
            }
            set
            {
                showPlatingColor = value;
                // ShowPlatingColorsAsComplexList depends on this flag and on the simple-list flag,
                // so both setters raise its notification.
                OnPropertyChanged(() => ShowPlatingColorsAsComplexList);
                OnAutoPropertyChanged();
            }
        }

        public bool ShowPlatingColorsAsComplexList
        {
            // True only when plating colors are shown and the simple list is off. Example:
            // ShowPlatingColor true and ShowPlatingColorsAsSimpleList false give true.
            get { return !showPlatingColorsAsSimpleList && ShowPlatingColor; }
        }

        public bool ShowPlatingColorsAsSimpleList
        {
            get
            {
                return showPlatingColorsAsSimpleList;
            }
            set
            {
                showPlatingColorsAsSimpleList = value;
                OnPropertyChanged(() => ShowPlatingColorsAsComplexList);
                OnAutoPropertyChanged();
            }
        }

        public bool ShowTechnicalColor
        {
            get
            {
                return showTechnicalColor;
            }
            set
            {
                showTechnicalColor = value;
                OnAutoPropertyChanged();
            }
        }

        public bool ShowYarnCarrierColor
        {
            get
            {
                return showYarnCarrierColor;
            }
            set
            {
                showYarnCarrierColor = value;
                OnAutoPropertyChanged();
            }
        }

        public bool ShowYarnColor
        {
            get
            {
                return showYarnColor;
            }
            set
            {
                showYarnColor = value;
                OnAutoPropertyChanged();
            }
        }

        public TechnicalColorControlViewModel TechnicalColorControlViewModel { get; set; }

        public YarnCarrierColorControlViewModel YarnCarrierColorControlViewModel
        {
            get;
            set;
        }

        public YarnColorControlViewModel YarnColorControlViewModel { get; set; }

        #endregion Public Properties

        #region Other Properties

        private ITableColor ColorTable
        {
            get
            {
                // Fetched from TableData on each access rather than cached.
                return TableData.TableOf<ITableColor>(TableKind.Color);
            }
        }

        /// <summary>
        /// ColorViewModel, GlobalStatus and TableData are assigned only in Init.
        /// </summary>
        private IColorViewModel ColorViewModel { get; set; }

        private IGlobalStatus GlobalStatus { get; set; }

        private ITableData TableData { get; set; }

        #endregion Other Properties

        #region Public Events

        public event EventHandler SelectedColorChanged
        {
            add { this.selectedColorChangedWeakEvent.Add(value); }
            remove { this.selectedColorChangedWeakEvent.Remove(value); }
        }

        #endregion Public Events

        #region Public Methods and Operators

        /// <summary>
        /// Each child that Init created is cleaned up and unsubscribed from OnColorSelected. The
        /// child references themselves stay assigned.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            if (YarnColorControlViewModel != null)
            {
                YarnColorControlViewModel.Cleanup();
                YarnColorControlViewModel.ColorSelected -= OnColorSelected;
            }
            if (MagazineColorControlViewModel != null)
            {
                MagazineColorControlViewModel.Cleanup();
                MagazineColorControlViewModel.ColorSelected -= OnColorSelected;
            }
            if (TechnicalColorControlViewModel != null)
            {
                TechnicalColorControlViewModel.Cleanup();
                TechnicalColorControlViewModel.ColorSelected -= OnColorSelected;
            }
            if (PlatingColorViewModel != null)
            {
                PlatingColorViewModel.Cleanup();
                PlatingColorViewModel.ColorSelected -= OnColorSelected;
            }
            if (YarnCarrierColorControlViewModel != null)
            {
                YarnCarrierColorControlViewModel.Cleanup();
                YarnCarrierColorControlViewModel.ColorSelected -= OnColorSelected;
            }
            if (MultiSystemColorControlViewModel != null)
            {
               MultiSystemColorControlViewModel.Cleanup();
               MultiSystemColorControlViewModel.ColorSelected -= OnColorSelected;
            }

            if (DeleteColorItem != null)
            {
                DeleteColorItem.Cleanup();
            }
        }

        /// <summary>
        /// Creates a child list for each Show flag that is set. Each child is built with
        /// IsWithGlobalStatusSynchronized false and has its ColorSelected event routed to
        /// OnColorSelected.
        /// </summary>
        public void Init()
        {
            if (ShowYarnColor)
            {
                YarnColorControlViewModel = new YarnColorControlViewModel { IsWithGlobalStatusSynchronized = false };
                YarnColorControlViewModel.ColorSelected += OnColorSelected;
            }

            if (ShowMagazineColor)
            {
                MagazineColorControlViewModel = new MagazineColorControlViewModel
                                                    {
                                                        IsWithGlobalStatusSynchronized =
                                                            false
                                                    };
                MagazineColorControlViewModel.ColorSelected += OnColorSelected;
            }

            if (ShowTechnicalColor)
            {
                TechnicalColorControlViewModel = new TechnicalColorControlViewModel
                                                     {
                                                         IsWithGlobalStatusSynchronized =
                                                             false
                                                     };
                TechnicalColorControlViewModel.ColorSelected += OnColorSelected;
            }

            if (ShowPlatingColor)
            {
                PlatingColorViewModel = new PlatingColorControlViewModel { IsWithGlobalStatusSynchronized = false };
                PlatingColorViewModel.ColorSelected += OnColorSelected;
            }

            if (ShowYarnCarrierColor)
            {
                YarnCarrierColorControlViewModel = new YarnCarrierColorControlViewModel
                                                       {
                                                           IsWithGlobalStatusSynchronized
                                                               = false
                                                       };
                YarnCarrierColorControlViewModel.ColorSelected += OnColorSelected;
            }

            if (ShowMultiSystemColor)
            {
                MultiSystemColorControlViewModel = new MultiSystemColorControlViewModel
                                                       {
                                                           IsWithGlobalStatusSynchronized
                                                               = false
                                                       };
                MultiSystemColorControlViewModel.ColorSelected += OnColorSelected;
            }

            // TableData and ColorViewModel stay null unless the top-level presenter implements
            // ITableDataPresenter; ColorTable, SelectedKey and sub-item lookups depend on them.
            GlobalStatus = DependencyInjectionFactory.GetInstance<IGlobalStatus>();
            var tablePresenter = GlobalStatus.TopLevelDataPresenter as ITableDataPresenter;
            if (tablePresenter != null)
            {
                TableData = tablePresenter.Tables;
                ColorViewModel = ViewModel.Factory.GetColorViewModel(ColorTable);
            }

            // DeleteColorItem needs ColorViewModel to look up the item for key 0. If no item has
            // that key, the lookup yields null and that null is what the ColorElementItem wraps.
            if (ShowEmptyColor && ColorViewModel != null)
            {
                DeleteColorItem = new ColorElementItem(GetColorItemViewModelByKey(new Key16(0)), false, false);
            }
        }

        /// <summary>
        /// This clears every item, then unmarks SelectedColorItem when there is one, and clears
        /// the selected color.
        /// </summary>
        public void ResetSelection()
        {
            // Passing Key16.Empty makes every list unmark its selected items and sub-items before
            // the match step.
            SelectColorElementItem(Key16.Empty);
            if (SelectedColorItem != null)
            {
                SelectedColorItem.IsSelected = false;
            }
            SelectedColorItem = null;
            // Writes the field directly instead of using the setter, which reads value.Key. As a
            // result, SelectedColorChanged is not raised on reset.
            selectedColor = null;

            OnPropertyChanged(() => SelectedColor);
            OnPropertyChanged(() => SelectedKey);
        }

        #endregion Public Methods and Operators

        #region Methods

        /// <summary>
        /// With allVisible, every item in each existing child list is shown. Otherwise an item is
        /// visible exactly when its key is not in HiddenColors. DeleteColorItem is never affected.
        /// </summary>
        private void UpdateHiddenColors(bool allVisible = false)
        {
            if (YarnColorControlViewModel != null)
            {
                if (allVisible)
                {
                    YarnColorControlViewModel.Items.ForEach(itm => itm.IsVisible = true);
                }
                else
                {
                    YarnColorControlViewModel.Items.ForEach(itm => itm.IsVisible = !HiddenColors.Contains(itm.Key));
                }
            }

            if (MagazineColorControlViewModel != null)
            {
                if (allVisible)
                {
                    MagazineColorControlViewModel.Items.ForEach(itm => itm.IsVisible = true);
                }
                else
                {
                    MagazineColorControlViewModel.Items.ForEach(
                        itm => itm.IsVisible = !HiddenColors.Contains(itm.Key));
                }
            }

            if (TechnicalColorControlViewModel != null)
            {
                if (allVisible)
                {
                    TechnicalColorControlViewModel.Items.ForEach(itm => itm.IsVisible = true);
                }
                else
                {
                    TechnicalColorControlViewModel.Items.ForEach(
                        itm => itm.IsVisible = !HiddenColors.Contains(itm.Key));
                }
            }

            if (MultiSystemColorControlViewModel != null)
            {
                if (allVisible)
                {
                    MultiSystemColorControlViewModel.Items.ForEach(itm => itm.IsVisible = true);
                }
                else
                {
                    MultiSystemColorControlViewModel.Items.ForEach(
                        itm => itm.IsVisible = !HiddenColors.Contains(itm.Key));
                }
            }

            if (PlatingColorViewModel != null)
            {
                if (allVisible)
                {
                    PlatingColorViewModel.Items.ForEach(itm => itm.IsVisible = true);
                }
                else
                {
                    PlatingColorViewModel.Items.ForEach(itm => itm.IsVisible = !HiddenColors.Contains(itm.Key));
                }
            }

            if (YarnCarrierColorControlViewModel != null)
            {
                if (allVisible)
                {
                    YarnCarrierColorControlViewModel.Items.ForEach(itm => itm.IsVisible = true);
                }
                else
                {
                    YarnCarrierColorControlViewModel.Items.ForEach(
                        itm => itm.IsVisible = !HiddenColors.Contains(itm.Key));
                }
            }
        }
        private void OnSelectedColorChanged()
        {
            this.selectedColorChangedWeakEvent.FireEvent(this, EventArgs.Empty);
        }

        /// <summary>
        /// Returns the first item whose key equals the given key, or null; ColorViewModel must
        /// already be set.
        /// </summary>
        private IColorItemViewModel GetColorItemViewModelByKey(Key16 key)
        {
            return ColorViewModel.Items.FirstOrDefault(itm => itm.Key.Equals(key));
        }

        /// <summary>
        /// Selects the clicked element's main color; elements without a main item are ignored.
        /// </summary>
        private void OnSelectSubColorCommandExecute(ColorElementItem color)
        {
            if (color.MainItem != null)
            {
                SelectedColor = color.MainItem.Item;
            }
        }

        /// <summary>
        /// Passes only ColorElementItem objects that are visible; any other object is filtered out.
        /// </summary>
        private bool CollectionViewFilter(object o)
        {
            var color = o as ColorElementItem;
            return (color != null) && color.IsVisible;
        }

        /// <summary>
        /// Selects the active item's color, which is the sub-color when one is active. Events
        /// without a main item are ignored.
        /// </summary>
        private void OnColorSelected(object sender, ColorElementItem e)
        {
            if (e.MainItem != null)
            {
                if (e.ActiveItem != null)
                {   
                    SelectedColor = e.ActiveItem.Item;
                }

                // Set after the SelectedColor assignment because the setter's marking pass first
                // unselects every item. When the key is unchanged, the setter does not mark
                // anything, so this line keeps the clicked element marked.
                e.IsSelected = true;

                IsDropDownOpen = false;
            }
        }

        /// <summary>
        /// Selects the color wrapped by DeleteColorItem and closes the drop-down, as choosing from
        /// a list does.
        /// </summary>
        private void OnSelectDeleteColorCommand()
        {
            if (DeleteColorItem.MainItem != null)
            {
                SelectedColor = DeleteColorItem.MainItem.Item;
                IsDropDownOpen = false;
            }
        }

        /// <summary>
        /// Each list is searched on its own, so several lists can each end up with one marked item.
        /// SelectedColorItem keeps the last match in this order: yarn, magazine, technical,
        /// multi-system, plating, yarn carrier, delete.
        /// </summary>
        private void SelectColorElementItem(Key16 key)
        {
            if (YarnColorControlViewModel != null)
            {
                SelectColorItem(YarnColorControlViewModel.Items, key);
            }

            if (MagazineColorControlViewModel != null)
            {
                SelectColorItem(MagazineColorControlViewModel.Items, key);
            }

            if (TechnicalColorControlViewModel != null)
            {
                SelectColorItem(TechnicalColorControlViewModel.Items, key);
            }

            if (MultiSystemColorControlViewModel != null)
            {
                SelectColorItem(MultiSystemColorControlViewModel.Items, key);
            }

            if (PlatingColorViewModel != null)
            {
                SelectColorItem(PlatingColorViewModel.Items, key);
            }

            if (YarnCarrierColorControlViewModel != null)
            {
                SelectColorItem(YarnCarrierColorControlViewModel.Items, key);
            }

            if (DeleteColorItem != null)
            {
                SelectColorItem(new List<ColorElementItem>() { DeleteColorItem }, key);   
            }
        }

        /// <summary>
        /// Matches on the main number only, so a sub-color key finds its parent element. The
        /// element's active item is then brought in line with the full key, and the matching
        /// sub-element is marked.
        /// </summary>
        private void SelectColorItem(IEnumerable<ColorElementItem> colorElementItems, Key16 key)
        {
            // Reuses the sequence if it is already a list so it is enumerated only once across the
            // passes below.
            var items = colorElementItems as IList<ColorElementItem> ?? colorElementItems.ToList();
            // Clears earlier selections and sub-selections in this list before marking the new
            // one.
            items.Where(itm => itm.IsSelected).ForEach(itm => itm.IsSelected = false);
            items.ForEach(itm => itm.UnSelectSubItems());

            var selectedItem = items.FirstOrDefault(itm => itm.Key.GetColorKeyMainNumber() == key.GetColorKeyMainNumber());
            if (selectedItem != null)
            {
                selectedItem.IsSelected = true;
                SelectedColorItem = selectedItem;

                if (selectedItem.ActiveItem != null)
                {
                    // Compares full keys. A nonzero sub number switches the active item to that
                    // sub-color from ColorViewModel, or to null when none matches. A zero sub
                    // number reverts the active item to the main item.
                    if (!selectedItem.ActiveItem.Key.Key.Equals(key.Key))
                    {
                        ushort mainNumber;
                        ushort subNumber;
                        key.GetColorKeyMainAndSubNumber(out mainNumber, out subNumber);

                        if (subNumber != 0)
                        {
                            selectedItem.UpdateActiveItem(
                                ColorViewModel.Items.FirstOrDefault(itm => itm.Key.Key.Equals(key.Key)));
                        }
                        else
                        {
                            selectedItem.SetMainItemToActiveItem();
                        }
                    }

                    // Marks the sub-element whose key equals the active sub-item's key, so the
                    // marked sub-color follows the active item.
                    if (selectedItem.ActiveItem != null && selectedItem.ActiveItem.IsSubItem)
                    {
                        var color = selectedItem.SubColorElementItems.FirstOrDefault(
                            itm => itm.Key.Key.Equals(selectedItem.ActiveItem.Key.Key));

                        if (color != null)
                        {
                            color.IsSelected = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Example: with ShowOnlyUsedItems true, used items become visible and unused ones hidden;
        /// with false, the reverse; with null, nothing changes.
        /// </summary>
        private void UpdateVisibility(IEnumerable<ColorElementItem> colorElementItems)
        {
            if (ShowOnlyUsedItems.HasValue)
            {
                foreach (var colorElementItem in colorElementItems)
                {
                    colorElementItem.IsVisible = colorElementItem.IsUsed == ShowOnlyUsedItems.Value;
                }
            }
        }

        #endregion Methods
    }
}
