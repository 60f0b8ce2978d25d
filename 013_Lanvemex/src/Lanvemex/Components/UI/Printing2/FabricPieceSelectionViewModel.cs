/*
 * Backs a dialog where the user ticks fabric pieces. SetItems wraps each given piece in a
 * FabricPieceItem that carries a selection flag, the view toggles those flags, and
 * GetSelectedItems reads the ticked pieces back. The OK command is enabled only while at least one
 * item is ticked.
 */
using Lanvemex.Components.UI.Dialogs;
using System.Collections.Generic;

namespace Lanvemex.Components.UI.Printing2
{
    using System;
    using System.Linq;
    using System.Linq.Expressions;
    using Lanvemex.Components.UI;
    using Lanvemex.Components.ViewModelFactory;
    using Lanvemex.ExtensionMethods;

    internal sealed class FabricPieceSelectionViewModel : DialogViewModelBase
    {
        private List<FabricPieceItem> items;

        public FabricPieceSelectionViewModel() => this.Items = new List<FabricPieceItem>();

        public List<FabricPieceItem> Items
        {
            get => this.items;
            set => this.items = value;
        }

        public void SetItems(
          IEnumerable<ITableItemFabricPieceViewModel> fabricPieces,
          IEnumerable<ITableItemFabricPieceViewModel> selectedFabricPieces)
        {
            this.Items.Clear();
            // A piece starts ticked only if selectedFabricPieces contains it. For example, pieces
            // A, B, C with selection B give flags false, true, false. Selected entries that are
            // missing from fabricPieces are dropped.
            fabricPieces.ForEach<ITableItemFabricPieceViewModel>(fabricPiece => this.Items.Add(new FabricPieceItem(fabricPiece, selectedFabricPieces.Contains<ITableItemFabricPieceViewModel>(fabricPiece))));
            // A List raises no change events itself, so the refilled list is announced once here.
            this.OnPropertyChanged<List<FabricPieceItem>>(() => this.Items);
        }

        /// <summary>
        /// This is a lazy query, so each enumeration reads the flags as they are at that moment.
        /// </summary>
        public IEnumerable<ITableItemFabricPieceViewModel> GetSelectedItems() => this.Items.Where<FabricPieceItem>(item => item.IsSelected).Select<FabricPieceItem, ITableItemFabricPieceViewModel>(item => item.Item);

        protected override bool OnOk() => true;

        /// <summary>
        /// With the A, B, C example and nothing ticked, this returns false and OK stays disabled.
        /// </summary>
        protected override bool OnOkCommandCanExecute(object obj) => this.GetSelectedItems().Any<ITableItemFabricPieceViewModel>();

        public sealed class FabricPieceItem : BindingBase
        {
            private bool isSelected;
            private ITableItemFabricPieceViewModel item;

            public FabricPieceItem(ITableItemFabricPieceViewModel influence, bool isSelected)
            {
                this.Item = influence;
                this.IsSelected = isSelected;
            }

            public bool IsSelected
            {
                get => this.isSelected;
                set
                {
                    this.isSelected = value;
                    this.OnPropertyChanged("IsSelected");
                }
            }

            public ITableItemFabricPieceViewModel Item
            {
                get => this.item;
                private set
                {
                    this.item = value;
                    this.OnPropertyChanged("Item");
                }
            }

            public string Name => this.item.Description;
        }
    }
}
