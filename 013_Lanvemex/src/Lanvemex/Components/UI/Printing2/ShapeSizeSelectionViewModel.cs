/*
 * Backs a dialog for choosing shape sizes. SetItems wraps each IShapeSize with a selection flag,
 * the view toggles the flags, and GetSelectedItems returns the ticked sizes. OK is enabled only
 * while one or more sizes are ticked.
 */
using Lanvemex.Components.UI.Dialogs;
using System.Collections.Generic;

namespace Lanvemex.Components.UI.Printing2
{
    using System;
    using System.Linq;
    using System.Linq.Expressions;
    using Lanvemex.Components.Data.PatternData.Shape;
    using Lanvemex.Components.UI;
    using Lanvemex.ExtensionMethods;

    internal sealed class ShapeSizeSelectionViewModel : DialogViewModelBase
    {
        private List<ShapeSizeItem> items;

        public ShapeSizeSelectionViewModel() => this.Items = new List<ShapeSizeItem>();

        public List<ShapeSizeItem> Items
        {
            get => this.items;
            set => this.items = value;
        }

        public void SetItems(
          IEnumerable<IShapeSize> fabricPieces,
          IEnumerable<IShapeSize> selectedShapeSizes)
        {
            this.Items.Clear();
            // A size starts ticked only when selectedShapeSizes contains it, and that sequence is
            // searched once per size. For sizes S, M, L with selection M, the flags are false,
            // true, false.
            fabricPieces.ForEach<IShapeSize>(fabricPiece => this.Items.Add(new ShapeSizeItem(fabricPiece, selectedShapeSizes.Contains<IShapeSize>(fabricPiece))));
            this.OnPropertyChanged<List<ShapeSizeItem>>(() => this.Items);
        }

        /// <summary>
        /// Evaluated lazily, so the result follows the flags at the time it is enumerated.
        /// </summary>
        public IEnumerable<IShapeSize> GetSelectedItems() => this.Items.Where<ShapeSizeItem>(item => item.IsSelected).Select<ShapeSizeItem, IShapeSize>(item => item.Item);

        protected override bool OnOk() => true;

        protected override bool OnOkCommandCanExecute(object obj) => this.GetSelectedItems().Any<IShapeSize>();

        internal sealed class ShapeSizeItem : BindingBase
        {
            private bool isSelected;
            private IShapeSize item;

            public ShapeSizeItem(IShapeSize influence, bool isSelected)
            {
                this.Item = influence;
                this.IsSelected = isSelected;
            }

            public bool IsSelected
            {
                get => this.isSelected;
                set
                {
                    // Raises a notification on every set, even when the value is unchanged.
                    this.isSelected = value;
                    this.OnPropertyChanged("IsSelected");
                }
            }

            public string Name => this.item.Name;

            public IShapeSize Item
            {
                get => this.item;
                private set
                {
                    this.item = value;
                    this.OnPropertyChanged("Item");
                    // Name is computed from the item, so it is announced together with Item.
                    this.OnPropertyChanged<string>(() => this.Name);
                }
            }
        }
    }
}
