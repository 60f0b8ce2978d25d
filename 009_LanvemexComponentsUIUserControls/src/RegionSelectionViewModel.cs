/*
 * Lists the regions of a design state as checkable items, each with a name and a small color
 * thumbnail, and exposes a tri-state IsAllSelected for a select-all box. Items are built lazily
 * from the state's regions in reverse order, all of them selected. Every item change calls back so
 * IsAllSelected is notified again. Assigning a new state drops the old items, rebuilds them and
 * notifies Items and IsAllSelected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Imaging;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.ExtensionMethods;

namespace Lanvemex.Components.UI.UserControls
{
    using UI;

    internal class RegionSelectionViewModel : ViewModelBase
    {
        /// <summary>
        /// Each item holds a callback that runs after its IsSelected value actually changes; the
        /// returned bool is not used.
        /// </summary>
        public class RegionItem : BindingBase
        {
            private readonly Func<bool> selectionChange;
            private bool isSelected;
            private BitmapSource thumbnail;
            private IDesignRegionData region;

            public RegionItem(Func<bool> selectionChange)
            {
                this.selectionChange = selectionChange;
            }

            public bool IsSelected
            {
                get { return this.isSelected; }
                set
                {
                    if (this.isSelected != value)
                    {
                        this.isSelected = value;
                        this.OnAutoPropertyChanged();
                        this.selectionChange();
                    }
                }
            }

            public string Label => this.Region.Name;

            /// <summary>
            /// The 20 by 20 color thumbnail is rendered on first read and then kept, even if Region
            /// is assigned again later.
            /// </summary>
            public BitmapSource Thumbnail => this.thumbnail ?? (this.thumbnail = this.Region.SourceState.CreateColorThumbnail(this.Region, new Dimension<int>(20, 20)));

            public IDesignRegionData Region
            {
                get { return this.region; }
                set
                {
                    this.region = value;
                    // Notifies all properties so the Label and Thumbnail bindings read again.
                    this.OnAllPropertiesChanged();
                }
            }
        }

        private IDesignStateData designStateData;
        private RegionItem[] regionItems;

        public bool? IsAllSelected
        {
            get
            {
                // All selected gives true, none selected gives false, and a mix gives null; with
                // no items both checks pass and the result is true.
                if (this.Items.All(c => c.IsSelected))
                {
                    return true;
                }
                if (this.Items.All(c => !c.IsSelected))
                {
                    return false;
                }

                return null;
            }
            set
            {
                // A null value from the view is ignored, as is a value equal to the current state.
                // Otherwise every item is set, each raising its own callback, and IsAllSelected is
                // then notified.
                if (value.HasValue && this.IsAllSelected != value)
                {
                    this.Items.ForEach(c => c.IsSelected = value.Value);
                    this.OnAutoPropertyChanged();
                }
            }
        }

        public RegionItem[] Items
        {
            get
            {
                if (this.regionItems == null)
                {
                    this.regionItems = this.CreateItems();
                }

                return this.regionItems;
            }
        }

        public IDesignStateData DesignStateData
        {
            set
            {
                this.designStateData = value;
                // Clearing the cache makes the Items read below rebuild from the new state.
                this.regionItems = null;
                foreach (var region in this.Items)
                {
                    region.IsSelected = true;
                    region.IsSelected = true;
                }

                this.OnPropertyChanged(() => this.Items);
                this.OnPropertyChanged(() => this.IsAllSelected);
            }
        }

        /// <summary>
        /// Reads the cached field directly, so Items must already have been built, for example by
        /// assigning DesignStateData.
        /// </summary>
        public IDesignRegionData[] SelectedRegions => this.regionItems.Where(item => item.IsSelected).Select(item => item.Region).ToArray();

        private RegionItem[] CreateItems()
        {
            var items = new List<RegionItem>();
            // Items follow the reverse order of the state's Regions, and the initializer sets
            // IsSelected before Region.
            foreach (var regionData in this.designStateData.Regions.Reverse())
            {
                items.Add(new RegionItem(this.OnItemSelectionChanged)
                {
                    IsSelected = true,
                    Region = regionData,
                });
            }

            return items.ToArray();
        }

        private bool OnItemSelectionChanged()
        {
            // Notifies the tri-state select-all value again.
            this.OnPropertyChanged(() => this.IsAllSelected);
            return true;
        }
    }
}
