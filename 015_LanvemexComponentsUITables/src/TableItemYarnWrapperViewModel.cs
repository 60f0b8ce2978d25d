/*
 * Wraps one yarn table item view model for the yarn table and adds values for display that are
 * derived from it. These are an image from the image pool of the top-level shape data, a
 * twisted-thread brush built from the item color, and a yarn quality unit view model. The item
 * color is read and written directly on the item view model. The owning TableYarnControlViewModel
 * supplies the shared item list and the highest sort index, and it is told when the global status
 * changes. InitItemViewModel subscribes to item changes and turns color and image key changes into
 * property change notifications, so bindings refresh without the wrapper keeping copies.
 */
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using System;
using System.Collections.Generic;
using System.Windows.Media;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Tables
{
    public class TableItemYarnWrapperViewModel 
        : TableItemBaseWrapperViewModel<ITableItemRefYarn, ITableItemYarnViewModel>
    {
        public TableItemYarnWrapperViewModel(TableYarnControlViewModel parentViewModel, ITableItemYarnViewModel itemViewModel) : base(itemViewModel)
        {
            ParentViewModel = parentViewModel;
        }

        public TableItemYarnWrapperViewModel()
        {
        }

        public ImageSource Image
        {
            get
            {
                // The top-level presenter is resolved again on every read. If it is not an
                // IShapeData, the cast yields null.
                var shapeData = DependencyInjectionFactory.GetInstance<IGlobalStatus>().TopLevelDataPresenter as IShapeData;
                // Without shape data the image is null, so the binding shows nothing instead of
                // throwing.
                return shapeData?.ImagePool.GetImage(ItemViewModel.ImageKey);
            }
        }

        public override bool IsInGlobalStatus
        {
            get => base.IsInGlobalStatus;
            set
            {
                // Only a real change is stored and forwarded to the parent.
                if (IsInGlobalStatus != value)
                {
                    base.IsInGlobalStatus = value;
                    // The base value is stored first, so the parent sees the new status when it is
                    // called.
                    ParentViewModel.SetItemToGlobalStatus(this);
                }
            }
        }

        public override DataColor ItemColor
        {
            get { return ItemViewModel.ItemColor; }
            set
            {
                // The value is written to the item view model only when it differs, so assigning
                // an equal color does nothing.
                if (ItemColor != value)
                {
                    ItemViewModel.ItemColor = value;
                }
            }
        }

        public TableYarnControlViewModel ParentViewModel { get; private set; }

        public override ushort SortIndex { get; set; }

        public DrawingBrush TwistedThreadBrush
        {
            // A new brush is built from the current color on every read. OnItemChanged raises a
            // change for this property when ItemColor changes, so the view reads it again.
            get { return TableColorBrushCreator.GetTwistedThreadBrush(ItemColor); }
        }

        public IYarnQualityUnitViewModel YarnQualityUnitViewModel
        {
            // Fetched from the factory on every read; the wrapper keeps no reference.
            get { return ViewModel.Factory.GetYarnQualityUnitViewModel(); }
        }

        public void SetParent(TableYarnControlViewModel tableYarnControlViewModel)
        {
            ParentViewModel = tableYarnControlViewModel;
        }

        internal override void InitItemViewModel()
        {
            ItemViewModel.ItemChanged += OnItemChanged;
        }

        protected override IEnumerable<TableItemBaseWrapperViewModel<ITableItemRefYarn, ITableItemYarnViewModel>> GetInternalItems()
        {
            return ParentViewModel.InternalItems;
        }

        protected override int GetMaxSortIndex()
        {
            return this.ParentViewModel.GetMaxSortIndex();
        }

        private void OnItemChanged(object sender, EventArgs<TableItemRefYarnProperties> e)
        {
            var changedProperty = e.Argument;
            // An ItemColor change refreshes TwistedThreadBrush and an ImageKey change refreshes
            // Image. Any other property raises nothing here.
            if (changedProperty == TableItemRefYarnProperties.ItemColor)
            {
                OnPropertyChanged(() => TwistedThreadBrush);
            }
            else if (changedProperty == TableItemRefYarnProperties.ImageKey)
            {
                OnPropertyChanged(() => Image);
            }
        }
    }
}
