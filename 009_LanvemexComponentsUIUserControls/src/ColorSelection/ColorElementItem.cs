/*
 * Wraps one color table entry for display. It keeps a fixed main item, an active item that may be
 * one of its sub colors, and a sorted list of sub color view models mirrored into child wrappers
 * for binding. Callers add or remove sub items and switch the active item through the internal
 * methods, and each of these raises change notifications so bound brushes, colors and tooltips
 * refresh. Cleanup detaches the change handler and recursively cleans child wrappers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Media;
using JetBrains.Annotations;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.ExtensionMethods;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI.UserControls.ColorSelection
{
    public class ColorElementItem : BindingBase, ICleanup
    {
        /// <summary>
        /// mainItem is fixed at construction; activeItem starts equal to it, is replaced when a sub
        /// color becomes active, and falls back to mainItem when that sub color is removed.
        /// </summary>
        private readonly IColorItemViewModel mainItem;
        private IColorItemViewModel activeItem;
        private readonly List<IColorItemViewModel> subItems = new List<IColorItemViewModel>();
        private bool isSelected;
        private bool isEnabled = true;
        private bool isVisible = true;

        public ColorElementItem(IColorItemViewModel item, bool isPossiblePlaceHolder = false,
            bool isPossibleSubColor = false)
        {
            IsPossiblePlaceHolder = isPossiblePlaceHolder;
            IsPossibleSubColor = isPossibleSubColor;

            mainItem = item;
            activeItem = item;

            // Placeholder and sub color candidate wrappers are never subscribed, so they hold no
            // handler on the view model; only regular wrappers listen for changes.
            if (!IsPossiblePlaceHolder && !IsPossibleSubColor && MainItem != null)
            {
                MainItem.PropertyChanged += OnColorItemViewModelPropertyChanged;
            }

            SubColorElementItems = new ObservableCollection<ColorElementItem>();
            // subItems is still empty here, so child wrappers only appear once AddSubItem fills
            // the list.
            UpdateSubItems();
        }

        [CanBeNull]
        public IColorItemViewModel ActiveItem => activeItem;

        public Brush Brush
        {
            get
            {
                // A placeholder whose key maps to the default table color type shows the
                // placeholder graphic instead of a color brush.
                if (IsPossiblePlaceHolder && Key.GetTableColorType() == TableColorTypes.Default)
                {
                    return ImageLibrary.LoadVectorGraphic(@"Placeholder18");
                }

                if (ActiveItem != null)
                {
                    // The branches differ only in the flags passed to the brush creator:
                    // placeholder brushes ignore selection, while regular and sub color wrappers
                    // pass IsSelected so the brush follows selection.
                    if (IsPossiblePlaceHolder)
                    {
                        if (IsPossibleSubColor)
                        {
                            return TableColorBrushCreator.CreateBrush(ActiveItem);
                        }
                        return TableColorBrushCreator.CreateBrush(ActiveItem, false, false, true);
                    }

                    if (IsPossibleSubColor)
                    {
                        return TableColorBrushCreator.CreateBrush(ActiveItem, IsSelected);
                    }
                    return TableColorBrushCreator.CreateBrush(ActiveItem, IsSelected, true, true);
                }
                
                return Brushes.Transparent;
            }
            set { }
        }

        public bool HasSubColors => SubItems.Count > 0;

        /// <summary>
        /// True only when the wrapper is selected and its active item is not a sub item; MainBrush
        /// uses it to mark the main color as the selected one.
        /// </summary>
        public bool IsActiveItemMainColor => IsActiveItemSubColor == false && IsSelected;

        public bool IsActiveItemSubColor => ActiveItem != null && ActiveItem.IsSubItem;

        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                if (IsEnabled != value)
                {
                    isEnabled = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        public bool IsPossiblePlaceHolder { get; set; }

        public bool IsPossibleSubColor { get; set; }

        public bool IsReadOnly { get; set; }

        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                if (IsSelected != value)
                {
                    isSelected = value;
                    // Brush reads IsSelected, so its change must be raised too, or the displayed
                    // brush would stay stale.
                    OnPropertyChanged(() => Brush);
                    OnAutoPropertyChanged();
                }
            }
        }

        public bool IsUsed => ActiveItem != null && ActiveItem.IsUsed;

        public bool IsVisible
        {
            get { return isVisible; }
            set
            {
                if (IsVisible != value)
                {
                    isVisible = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        public DataColor ItemColor
        {
            get
            {
                // Without an active item a new default DataColor is returned instead of null.
                return ActiveItem?.ItemColor ?? new DataColor();
            }
        }

        public Key16 Key
        {
            get
            {
                if (ActiveItem != null)
                {
                    return ActiveItem.Key;
                }

                return Key16.Empty;
            }
        }

        public Brush MainBrush
        {
            get
            {
                if (MainItem != null)
                {
                    if (IsPossibleSubColor)
                    {
                        return TableColorBrushCreator.CreateBrush(MainItem, IsActiveItemMainColor);
                    }

                    return TableColorBrushCreator.CreateBrush(MainItem, IsActiveItemMainColor, true, true);
                }

                return Brushes.Transparent;
            }
        }

        [CanBeNull]
        public IColorItemViewModel MainItem => mainItem;

        public DataColor MainItemColor
        {
            get
            {
                return MainItem?.ItemColor ?? new DataColor();
            }
        }

        public IList<ColorElementItem> PossibleSubColorElementItems
        {
            get
            {
                List<ColorElementItem> colorElementItems = new List<ColorElementItem>();

                if (MainItem != null)
                {
                    // Builds 63 candidates for sub indexes 1 to 63. Each is a fresh, unsubscribed
                    // wrapper whose color is derived from the main color and the index, and a new
                    // list is built on every read.
                    for (int i = 1; i < 64; i++)
                    {
                        var dummyItem = new DefaultColorItemViewModel();

                        var iColorItemViewModel = MainItem;
                        if (iColorItemViewModel != null)
                        {
                            var newColorItem =
                                iColorItemViewModel.Item.GetWriteable();
                            newColorItem.ItemColor = DataColor.GetRgbColorForSubColor(iColorItemViewModel.Item.ItemColor.Color, i);
                            dummyItem.Item = newColorItem as ITableItemColor;
                        }

                        // A candidate is disabled and flagged as used when an existing sub item
                        // has the same hex color; e.g. if the color derived for index 5 equals a
                        // sub item's color, candidate 5 is disabled.
                        bool isEnabled =
                            SubItems.All(itm => itm.ItemColor.ToHex() != dummyItem.Item.ItemColor.ToHex());
                        dummyItem.IsUsed = !isEnabled;

                        colorElementItems.Add(new ColorElementItem(dummyItem, false, true)
                        {
                            IsEnabled = isEnabled
                        });
                    }
                }

                return colorElementItems;
            }
        }

        public ObservableCollection<ColorElementItem> SubColorElementItems { get; }

        public IList<IColorItemViewModel> SubItems => subItems;

        public virtual string ToolTip
        {
            get
            {
                if (ActiveItem != null)
                {
                    // With main index 3 and sub index 2, system and plain colors give "3/2", and
                    // sub index 0 gives just "3". A material appends its translated description
                    // followed by the sub suffix again, giving "3/2 text/2".
                    var subIndex = ActiveItem.SubIndex == 0 ? string.Empty : $"/{ActiveItem.SubIndex}";
                    var color = ActiveItem.Key.GetTableColorType();
                    switch (color)
                    {
                        case TableColorTypes.SystemColor:
                        case TableColorTypes.Color:
                            subIndex = ActiveItem.MainIndex.ToString(CultureInfo.InvariantCulture) + subIndex;
                            break;
                        case TableColorTypes.Material:
                            subIndex = ActiveItem.MainIndex.ToString(CultureInfo.InvariantCulture) + subIndex + " " +
                                       $"{TranslationManager.GetTextByGID(ActiveItem.Description)}{subIndex}";
                            break;
                        // Plating colors show only their name, and multi-system colors show the
                        // description plus the sub suffix without the main index; any other type
                        // keeps just the sub suffix.
                        case TableColorTypes.PlatingColor:
                            subIndex = Key.GetPlatingColorName();
                            break;
                        case TableColorTypes.MultiSystemColor:
                            subIndex = $"{ActiveItem.Description}{subIndex}";
                            break;
                    }
                    // Users with the expert right also see the raw key for multi-system, material
                    // and plating colors.
                    if (AccessSecurity.IsRightGranted(SecurityRights.DmExpert))
                    {
                        if (color == TableColorTypes.MultiSystemColor || color == TableColorTypes.Material
                            || color == TableColorTypes.PlatingColor)
                        {
                            subIndex += " - #" + ActiveItem.Key.Key;
                        }
                    }
                    return subIndex;
                }

                return string.Empty;
            }
        }

        public void Cleanup()
        {
            if (MainItem != null)
            {
                MainItem.PropertyChanged -= OnColorItemViewModelPropertyChanged;
            }

            // Child wrappers are built as regular, subscribed wrappers in UpdateSubItems, so they
            // are cleaned up here too.
            SubColorElementItems?.ForEach(itm =>
            {
                itm.Cleanup();
            });
        }

        internal void AddSubItem(IColorItemViewModel subItem)
        {
            // A sub item whose SubIndex is already present is ignored, with no notification
            // raised.
            if (SubItems.All(itm => itm.SubIndex != subItem.SubIndex))
            {
                SubItems.Add(subItem);
                // If the active item's key matches, this instance becomes the active item, so
                // later reads use the entry held in SubItems.
                if (activeItem.Key.Equals(subItem.Key))
                {
                    activeItem = subItem;
                }

                // Sorting uses the view models' default comparison before the child wrappers are
                // reconciled.
                subItems.Sort();
                UpdateSubItems();
                OnAllPropertiesChanged();
            }
        }

        /// <summary>
        /// Raises only the properties that depend on the item's used flag and colors, rather than a
        /// full refresh.
        /// </summary>
        internal void OnUpdateFlags()
        {
            OnPropertyChanged(()=>IsUsed);
            OnPropertyChanged(()=>ItemColor);
            OnPropertyChanged(()=>MainItemColor);
        }

        internal void RemoveSubItem(IColorItemViewModel colorItem)
        {
            SubItems.Remove(colorItem);

            if (ActiveItem != null)
            {
                // Removing the active sub color makes the main item active again; notifications
                // are raised even when the item was not in the list.
                if (ActiveItem.Key.Equals(colorItem.Key))
                {
                    activeItem = MainItem;
                }
            }

            UpdateSubItems();
            OnAllPropertiesChanged();
        }

        internal void SetMainItemToActiveItem()
        {
            activeItem.PropertyChanged -= OnColorItemViewModelPropertyChanged;
            activeItem = MainItem;
            mainItem.PropertyChanged += OnColorItemViewModelPropertyChanged;
            OnAllPropertiesChanged();
        }

        internal void UnSelectSubItems()
        {
            SubColorElementItems.ForEach(itm =>
            {
                itm.IsSelected = false;
            });
        }

        internal void UpdateActiveItem(IColorItemViewModel newItem)
        {
            // The handler moves from the old active item to the new one. Removing before adding
            // leaves exactly one subscription even when the new item is already being listened to,
            // such as the main item.
            activeItem.PropertyChanged -= OnColorItemViewModelPropertyChanged;
            activeItem = newItem;
            activeItem.PropertyChanged -= OnColorItemViewModelPropertyChanged;
            activeItem.PropertyChanged += OnColorItemViewModelPropertyChanged;

            // Selecting a sub color deselects every child wrapper with a different key, leaving
            // only a child with the matching key possibly selected.
            if (newItem.IsSubItem)
            {
                SubColorElementItems.Where(itm => itm.Key.Key != newItem.Key.Key)
                    .ForEach(itm =>
                {
                    itm.IsSelected = false;
                });
            }

            OnAllPropertiesChanged();
        }

        private void OnColorItemViewModelPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            OnAllPropertiesChanged();
        }

        private void UpdateSubItems()
        {
            // Reconciles child wrappers with subItems by key: a missing key gets a new wrapper
            // appended, and a wrapper whose key is no longer in subItems is cleaned up and
            // removed.
            foreach (IColorItemViewModel colorItemViewModel in subItems)
            {
                if (SubColorElementItems.All(itm => itm.Key.Key != colorItemViewModel.Key.Key))
                {
                    SubColorElementItems.Add(new ColorElementItem(colorItemViewModel));
                }
            }

            // ToList takes a snapshot, because removing from the ObservableCollection while
            // enumerating it directly would throw.
            foreach (var subColor in SubColorElementItems.ToList())
            {
                if (subItems.All(itm => itm.Key.Key != subColor.Key.Key))
                {
                    subColor.Cleanup();
                    SubColorElementItems.Remove(subColor);
                }
            }
        }
    }
}
