/*
 * Wraps one multi-step widening item as a grid row. It exposes the item's overlap-width widening
 * two ways: as a raw value and as the matching entry from the option list the factory provides. It
 * also derives a row header from the item's index and its place among its siblings. Setting either
 * widening property writes through to the wrapped item and raises change notification for the
 * paired property, so both bindings stay in step. The parent's item list supplies the running
 * number, and DoUpdateRowHeader lets the parent refresh the header after that list changes.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Lanvemex.Components.UI.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.UserControls
{
    [DebuggerDisplay("MultiStepWideningDistanceItemWrapperViewModel  #{RunningNumber}  RH={RowHeader} Index={Item.Index}")]
    public class MultiStepWideningDistanceItemWrapperViewModel : BindingBase,
        IShowingRangeHeader
    {
        private readonly IShapeOverlapWidthWideningViewModel shapeOverlapWidthWideningViewModel;
        private string rowHeader;

        public MultiStepWideningDistanceItemWrapperViewModel()
        {
            shapeOverlapWidthWideningViewModel = ViewModel.Factory.GetShapeOverlapWidthWideningViewModel();
        }

        public MultiStepWideningDistanceItemWrapperViewModel(MultiStepWideningDistanceViewModel parentViewModel,
            IMultiStepWideningItemRefViewModel itemViewModel)
            : this()
        {
            ParentViewModel = parentViewModel;
            Item = itemViewModel;
        }

        public IMultiStepWideningItemRefViewModel Item { get; }

        public MultiStepWideningDistanceViewModel ParentViewModel { get; }

        public IShapeOverlapWidthWideningItemViewModel ShapeOverlapWidthWideningSelectedItem
        {
            get
            {
                // Returns null when no option's Value equals the item's current widening.
                return shapeOverlapWidthWideningViewModel.Items
                    .FirstOrDefault(itm => itm.Value == Item.ShapeOverlapWidthWidening);
            }
            set
            {
                if (ShapeOverlapWidthWideningSelectedItem != value)
                {
                    Item.ShapeOverlapWidthWidening = value.Value;
                    this.OnAutoPropertyChanged();
                }
            }
        }

        public Components.Data.PatternData.Shape.ShapeOverlapWidthWidening ShapeOverlapWidthWidening
        {
            get
            {
                return Item.ShapeOverlapWidthWidening;
            }
            set
            {
                if (Item.ShapeOverlapWidthWidening != value)
                {
                    Item.ShapeOverlapWidthWidening = value;
                    OnPropertyChanged(() => ShapeOverlapWidthWideningSelectedItem);
                }
            }
        }

        public string RowHeader
        {
            get
            {
                // An explicit header takes precedence. Otherwise the header shows the one-based
                // index padded to width two, then the running number: Item.Index 2 with
                // RunningNumber 3 gives " 3.3".
                return string.IsNullOrEmpty(rowHeader)
                    ? Item != null
                        ? $"{Item.Index + 1,2}.{RunningNumber}"
                        : string.Empty
                    : rowHeader;
            }
            set
            {
                if (rowHeader != value)
                {
                    rowHeader = value;
                    this.OnAutoPropertyChanged();
                }
            }
        }

        public int RunningNumber
        {
            get
            {
                // Filters the parent's rows to those that share this item's Index and takes this
                // wrapper's one-based position among them. The second such wrapper yields 2. The
                // parent list is scanned again on every read.
                return ParentViewModel.MultiStepWideningItems
                    .Where(c => c.Item.Index == Item.Index).ToArray()
                    .IndexOf(this) + 1;
            }
        }

        public bool IsGroupHeadValue { get; set; }

        public bool IsGroupItemValue { get; set; }

        internal void DoUpdateRowHeader()
        {
            OnPropertyChanged(() => RowHeader);
        }
    }
}
