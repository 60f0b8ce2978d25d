/*
 * Wraps one multistep narrowing item as a table row. Its narrowing look and overlap-width settings
 * are exposed both as raw values and as the matching entries of option lists from the view model
 * factory, so a selector can bind to either. Each setter writes through to Item and raises change
 * notification for the selection property. The row header is built from the item's Index and the
 * wrapper's position among the parent's wrappers that share that Index, unless a non-empty header
 * is set explicitly.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.UI.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.UserControls
{
    [DebuggerDisplay("MultiStepNarrowingDistanceItemWrapperViewModel  #{RunningNumber}  RH={RowHeader} Index={Item.Index}")]
    public class MultiStepNarrowingDistanceItemWrapperViewModel : BindingBase, IShowingRangeHeader
    {
        private readonly IShapeNarrowingLookViewModel shapeNarrowingLookViewModel;

        private readonly IShapeOverlapWidthNarrowingViewModel shapeOverlapWidthNarrowingViewModel;

        private string rowHeader;

        public MultiStepNarrowingDistanceItemWrapperViewModel(MultiStepNarrowingDistanceViewModel parentViewModel,
            IMultiStepNarrowingItemRefViewModel itemViewModel)
        {
            // Each wrapper gets its own option lists from the factory, and the selected-item
            // getters search them.
            shapeNarrowingLookViewModel = ViewModel.Factory.GetShapeNarrowingLookViewModel();
            shapeOverlapWidthNarrowingViewModel = ViewModel.Factory.GetShapeOverlapWidthNarrowingViewModel();
            ParentViewModel = parentViewModel;
            Item = itemViewModel;
        }

        public IMultiStepNarrowingItemRefViewModel Item { get; }

        public MultiStepNarrowingDistanceViewModel ParentViewModel { get; }

        public IShapeNarrowingLookItemViewModel ShapeNarrowingLookSelectedItem
        {
            get
            {
                // Returns null when no option has the current value.
                return shapeNarrowingLookViewModel.Items.FirstOrDefault(itm => itm.Value == Item.ShapeNarrowingLook);
            }

            set
            {
                if (ShapeNarrowingLookSelectedItem != value)
                {
                    // The assignment reads value.Value, so the setter expects a non-null option.
                    Item.ShapeNarrowingLook = value.Value;
                    OnAutoPropertyChanged();
                }
            }
        }

        public ShapeNarrowingLook ShapeNarrowingLook
        {
            get
            {
                return Item.ShapeNarrowingLook;
            }

            set
            {
                if (Item.ShapeNarrowingLook != value)
                {
                    Item.ShapeNarrowingLook = value;
                    // Changing the raw value raises notification for the selection property, so a
                    // selector bound to the option follows the change.
                    this.OnPropertyChanged(() => ShapeNarrowingLookSelectedItem);
                }
            }
        }

        public IShapeOverlapWidthNarrowingItemViewModel ShapeOverlapWidthNarrowingSelectedItem
        {
            get
            {
                return shapeOverlapWidthNarrowingViewModel.Items.FirstOrDefault(
                    itm => itm.Value == Item.ShapeOverlapWidthNarrowing);
            }

            set
            {
                // The option's Value is nullable, and an option whose Value is null leaves Item
                // unchanged.
                if (ShapeOverlapWidthNarrowingSelectedItem != value && value.Value != null)
                {
                    Item.ShapeOverlapWidthNarrowing = value.Value.Value;
                    OnAutoPropertyChanged();
                }
            }
        }

        public ShapeOverlapWidthNarrowing ShapeOverlapWidthNarrowing
        {
            get
            {
                return Item.ShapeOverlapWidthNarrowing;
            }

            set
            {
                if (Item.ShapeOverlapWidthNarrowing != value)
                {
                    Item.ShapeOverlapWidthNarrowing = value;
                    this.OnPropertyChanged(() => ShapeOverlapWidthNarrowingSelectedItem);
                }
            }
        }

        public string RowHeader
        {
            get
            {
                // A null or empty explicit header falls back to the computed one.
                if (string.IsNullOrEmpty(rowHeader))
                {
                    if (Item != null)
                    {
                        // The index is shown 1-based and right-aligned to width 2. For example,
                        // Index 0 with RunningNumber 2 gives " 1.2", and Index 9 with
                        // RunningNumber 1 gives "10.1".
                        return $"{Item.Index + 1,2}.{RunningNumber}";
                    }

                    return string.Empty;
                }

                return rowHeader;
            }

            set
            {
                if (rowHeader != value)
                {
                    rowHeader = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        public int RunningNumber
        {
            get
            {
                // This is the 1-based position of this wrapper among the parent's wrappers with
                // the same Index, in list order. It is recomputed on every read by scanning the
                // whole list.
                return ParentViewModel.MultiStepNarrowingItems.Where(c => c.Item.Index == Item.Index).ToArray()
                    .IndexOf(this) + 1;
            }
        }

        public bool IsGroupHeadValue { get; set; }

        public bool IsGroupItemValue { get; set; }


        /// <summary>
        /// The computed header depends on the order of other wrappers, and that order raises no
        /// notification here, so calling this makes bindings read RowHeader again.
        /// </summary>
        internal void DoUpdateRowHeader()
        {
            this.OnPropertyChanged(() => RowHeader);
        }
    }
}
