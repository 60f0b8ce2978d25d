/*
 * Wraps one color table entry for the UI, exposing its color, a cached brush and an indicator text
 * chosen by color type. It reaches the plating, multi-system and yarn carrier view models through
 * the owning ColorViewModel, which may not have them attached, so those lookups can return null.
 * Setting Color replaces the data color and empties the brush cache, and UpdateDataItem reloads
 * the entry by key and empties it too, so the next Brush read rebuilds it. The constructor
 * subscribes to the table's TableItemChanged event and Cleanup removes that handler before the
 * base cleanup runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <inheritdoc cref="IColorItemViewModel" />
    public class ColorItemViewModel :
        TableRepositoryItem<ITableColor>, IColorItemViewModel
    {
        /// <summary>
        /// The owning collection view model, read on every sibling lookup below so that view models
        /// attached to it later are still found.
        /// </summary>
        private readonly ColorViewModel colorViewModel;
        /// <summary>
        /// Only key 0 is ever used, so the brush is built once and reused; it is rebuilt after
        /// the color changes or the data item is reloaded.
        /// </summary>
        private readonly Dictionary<int, Brush> brushCache = new Dictionary<int, Brush>();

        /// <inheritdoc />
        public ColorItemViewModel(ColorViewModel colorViewModel, ITableColor table, ITableItemColor tableItem) : base(table, tableItem)
        {
            this.colorViewModel = colorViewModel;

            // The table holds this handler, and so this item, until Cleanup unsubscribes it.
            table.TableItemChanged += OnTableItemChanged;
        }

        /// <summary>The writable color data item</summary>
        protected new ITableItemColorRw ItemRw => base.ItemRw as ITableItemColorRw;

        /// <inheritdoc />
        public TableColorTypes ColorType => Item.Key.GetTableColorType();

        /// <inheritdoc />
        public Color Color
        {
            get { return ItemColor.Color; }
            set
            {
                // Equal values are ignored, so the cache is kept and no notification is raised.
                if (ItemColor.Color != value)
                {
                    ItemColor = new DataColor(value);
                    // The cached brush was built from the old color, so it is dropped here and
                    // rebuilt on the next Brush read.
                    brushCache.Clear();
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <inheritdoc />
        public new ITableItemColor Item { get => (ITableItemColor)base.Item; set => base.Item = value; }

        /// <inheritdoc />
        public override string IndicatorText
        {
            get
            {
                switch (ColorType)
                {
                    case TableColorTypes.NeedleData:
                        // For a sub item with Description "A" and SubIndex 2 the text is "A/2"; a
                        // plain item shows just "A".
                        return IsSubItem ? $"{Description}/{SubIndex}" : Description;
                    case TableColorTypes.PlatingColor:
                        // Falls back to a name derived from the key when no plating view model is
                        // attached or none of its items has this key.
                        return PlatingColorItemViewModel != null ? PlatingColorItemViewModel.PlatingColorName : Key.GetPlatingColorName();
                    case TableColorTypes.MultiSystemColor:
                        return MultiSystemColorItemViewModel != null ? MultiSystemColorItemViewModel.MultiSystemColorName : Key.GetMultiSystemColorName();
                    default:
                        return base.IndicatorText;
                }
            }
        }


        public IMultiSystemColorItemViewModel MultiSystemColorItemViewModel
        {
            get
            {
                var multiSystemColorViewModel = this.colorViewModel.MultiSystemColorViewModel;
                // Searches the attached items by key on every read; returns null when none is
                // attached or no key matches.
                return multiSystemColorViewModel?.Items.FirstOrDefault( itm => itm.Key.Equals(Key));
            }
        }

        /// <inheritdoc />
        public IPlatingColorItemViewModel PlatingColorItemViewModel
        {
            get
            {
                var platingColorViewModel = this.colorViewModel.PlatingColorViewModel;
                return platingColorViewModel?.Items.FirstOrDefault( itm => itm.Key.Equals(Key));
            }
        }

        /// <inheritdoc />
        public IYarnCarrierItemViewModel YarnCarrierItemViewModel
        {
            get
            {
                var yarnCarrierViewModel = this.colorViewModel.YarnCarrierViewModel;
                return yarnCarrierViewModel?.Items.FirstOrDefault(itm => itm.Key.Equals(Key));
            }
        }

        /// <inheritdoc />
        public Brush Brush
        {
            get
            {
                if (!brushCache.ContainsKey(0))
                {
                    // The brush captures HasSubItems as it is at the first read after the cache
                    // was emptied.
                    brushCache[0] = TableColorBrushCreator.CreateBrush(this, false, true, HasSubItems);
                }
                return brushCache[0];
            }
        }

        /// <inheritdoc />
        public override void UpdateDataItem()
        {
            // Reloads the data item by the current key, then drops the brush and notifies every
            // property, since any of them may have changed.
            Item = Table.Get(Key);
            brushCache.Clear();
            OnAllPropertiesChanged();
        }

        private void OnTableItemChanged(object sender, EventArgs<Enum> e)
        {
        }

        /// <inheritdoc />
        public override void Cleanup()
        {
            // The handler is removed before the base cleanup so the table no longer holds this
            // item.
            Table.TableItemChanged -= OnTableItemChanged;
            base.Cleanup();
        }
    }
}
