/*
 * Models one row of the yarn consumption table, either a summary row or a row for one yarn. The
 * row holds one value cell per shape size, and each cell is created the first time the indexer
 * asks for its size. When the weight of a size is entered or cleared, WeightChange spreads that
 * weight over the other sizes in proportion to their stitch counts, then calls the owning control
 * view model's WeightChange.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI;
using Lanvemex.Components.ViewModelFactory;
using System;

namespace Lanvemex.Components.UI.UserControls
{
    
    /// <summary>
    /// The base view model for the yarn consumption item.
    /// </summary>
    public class YarnConsumptionItemViewModel : BindingBase,ICleanup

    {
        private readonly IShapeDataViewModel               shapeDataViewModel;
        private readonly YarnConsumptionControlViewModel   yarnConsumptionControlViewModel;
        /// <summary>
        /// Holds the cells in creation order, one per size id requested through the indexer;
        /// Cleanup empties it.
        /// </summary>
        public ObservableCollection<YarnConsumptionValueItemViewModel> YarnConsumptionValueItems { get; set; } =
          new ObservableCollection<YarnConsumptionValueItemViewModel>();

        /// <summary>
        /// Constructs the summary row: YarnItem stays null, and its cells report 100 percent and
        /// the full size weight.
        /// </summary>
        public YarnConsumptionItemViewModel(YarnConsumptionControlViewModel yarnConsumptionControlViewModel,
                                            IShapeDataViewModel              shapeDataViewModel)
        {
            this.yarnConsumptionControlViewModel = yarnConsumptionControlViewModel;
            this.shapeDataViewModel              = shapeDataViewModel;
            IsSummeryItem                        = true;
        }

        /// <summary>
        /// Constructs a yarn row, whose cells show this yarn's percentage share of each size
        /// weight.
        /// </summary>
        public YarnConsumptionItemViewModel(YarnConsumptionControlViewModel yarnConsumptionControlViewModel,
                                            ITableItemYarnViewModel          yarnItem,
                                            IShapeDataViewModel              shapeDataViewModel)
        {
            this.yarnConsumptionControlViewModel = yarnConsumptionControlViewModel;
            this.shapeDataViewModel              = shapeDataViewModel;
            YarnItem       = yarnItem;
            IsSummeryItem  = false;
        }

        public bool IsSummeryItem { get; }

        /// <summary>
        /// Returns the cell for the size id, creating and appending it on the first request, so
        /// repeated calls with the same id give the same instance. The size must exist in
        /// shapeDataViewModel.Items, otherwise First throws InvalidOperationException.
        /// </summary>
        public YarnConsumptionValueItemViewModel this[Guid size]
        {
            get
            {
                if (YarnConsumptionValueItems.Any(itm => itm.ShapeSizeViewModel.Id == size))
                {
                    return YarnConsumptionValueItems.First(itm => itm.ShapeSizeViewModel.Id == size);
                }

                IShapeSizeItemViewModel currentSize = shapeDataViewModel.Items.First(itm => itm.Id == size);
                var                     obj         = new YarnConsumptionValueItemViewModel(this, currentSize);
                YarnConsumptionValueItems.Add(obj);
                return obj;
            }
        }

        public ITableItemYarnViewModel YarnItem { get; }

        public void Cleanup()
        {
            YarnConsumptionValueItems.Clear();
        }

        /// <summary>
        /// Makes every cell raise change notifications for Weight and DefaultWeight, so bindings
        /// re-read the weights stored on the sizes.
        /// </summary>
        public void UpdateWeight()
        {
            foreach (YarnConsumptionValueItemViewModel consumption in YarnConsumptionValueItems)
            {
                consumption.OnWeightChange();
            }
        }

        public void WeightChange()
        {
            // Takes the first cell whose size weight was entered by the user as the reference for
            // all derived weights.
            YarnConsumptionValueItemViewModel yarnConsumptionValueItem = YarnConsumptionValueItems.
                                                                                FirstOrDefault(itm => itm.ShapeSizeViewModel.ShapeSize.
                                                                                                              YarnConsumption.
                                                                                                              IsWeightSetByUser
                                                                                             );
            if (yarnConsumptionValueItem != null)
            {
                // The weight per stitch comes from the reference size. For example, 200 over 400
                // stitches gives 0.5, so a derived size with 600 stitches gets 300.
                int    sizeStitchCount = yarnConsumptionValueItem.ShapeSizeViewModel.ShapeSize.YarnConsumption.StitchCount;
                // A stitch count of 0 gives a weight per stitch of 0.
                double newWeight       = sizeStitchCount == 0 ? 0 : yarnConsumptionValueItem.ShapeSizeViewModel.ShapeSize.YarnConsumption.Weight / sizeStitchCount;

                foreach (YarnConsumptionValueItemViewModel valueItem in YarnConsumptionValueItems)
                {
                    // Weights entered by the user are kept; only derived weights are overwritten.
                    if(valueItem.ShapeSizeViewModel.ShapeSize.YarnConsumption.IsWeightSetByUser) continue;
                    double weight = valueItem.ShapeSizeViewModel.ShapeSize.YarnConsumption.StitchCount * newWeight;
                    valueItem.ShapeSizeViewModel.ShapeSize.YarnConsumption.Weight=weight;

                }
            }
            else
            {
                // With no user-entered weight left, every derived weight falls back to 0.
                foreach (YarnConsumptionValueItemViewModel valueItem in YarnConsumptionValueItems)
                {
                    if (valueItem.ShapeSizeViewModel.ShapeSize.YarnConsumption.IsWeightSetByUser) continue;
                    valueItem.ShapeSizeViewModel.ShapeSize.YarnConsumption.Weight = 0;
                }
            }

            // Runs after the recalculation, so the control view model sees the updated weights.
            yarnConsumptionControlViewModel.WeightChange();

        }
    }
}
