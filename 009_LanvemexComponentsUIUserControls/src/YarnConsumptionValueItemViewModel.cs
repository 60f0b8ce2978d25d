 /*
  * Models one cell of the table: the weight of one yarn row or the summary row for one shape size.
  * Every value is read from and written to the size's YarnConsumption, so cells of different rows
  * for the same size share one weight. A yarn row shows its percentage share of that weight, and
  * the summary row shows the whole weight. Only summary cells accept edits, which set or clear the
  * user-entered weight and then call the row's WeightChange.
  */
 using System;
using Lanvemex.Components.UI;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.UserControls
{

    /// <summary>
    /// The view model item for the yarn consumption item.
    /// </summary>
    public class YarnConsumptionValueItemViewModel:BindingBase
    {
        private readonly YarnConsumptionItemViewModel yarnConsumptionItem;

        public YarnConsumptionValueItemViewModel(YarnConsumptionItemViewModel yarnConsumptionItem,
                                                 IShapeSizeItemViewModel      shapeSizeViewModel)
        {
            this.yarnConsumptionItem = yarnConsumptionItem;
            ShapeSizeViewModel       = shapeSizeViewModel;
        }

        /// <summary>
        /// Gives the weight the cell shows without a user entry: the full size weight for the
        /// summary row, otherwise the yarn's share, both rounded to two decimals away from zero.
        /// For example, 250 at 40 percent gives 100.
        /// </summary>
        public double DefaultWeight
        {
           get
            {
                double percent = Percent;
                double weight  = ShapeSizeViewModel.ShapeSize.YarnConsumption.Weight;

                if (yarnConsumptionItem.IsSummeryItem)
                {
                    return Math.Round(weight, 2, MidpointRounding.AwayFromZero);
                }

                return Math.Round(weight * percent / 100,2, MidpointRounding.AwayFromZero);
            }
        }

        /// <summary>
        /// Gives the share of the yarn at YarnItem.Key in the size's consumption, rounded to two
        /// decimals; the summary row always gives 100.
        /// </summary>
        public double Percent
        {
            get
            {
                if (yarnConsumptionItem.IsSummeryItem) return 100;

                return Math.Round(ShapeSizeViewModel.ShapeSize.YarnConsumption[yarnConsumptionItem.YarnItem.Key],2, 
                                              MidpointRounding.AwayFromZero);
            }
        }

        public IShapeSizeItemViewModel ShapeSizeViewModel { get; }

        /// <summary>
        /// Unlike DefaultWeight, a summary cell returns null unless the user entered its weight.
        /// </summary>
        public double? Weight
        {
            get
            {
                double percent = Percent;
                double weight  = ShapeSizeViewModel.ShapeSize.YarnConsumption.Weight;
                
                if (yarnConsumptionItem.IsSummeryItem && ShapeSizeViewModel.ShapeSize.YarnConsumption.IsWeightSetByUser)
                {
                    return Math.Round(weight, 2, MidpointRounding.AwayFromZero);
                }

                if (yarnConsumptionItem.IsSummeryItem && !ShapeSizeViewModel.ShapeSize.YarnConsumption.IsWeightSetByUser)
                {
                    return null;
                }

                return Math.Round(weight * percent / 100, 2, MidpointRounding.AwayFromZero);
            }
            // Only summary cells react; a value set on a yarn-row cell is ignored.
            set
            {
                if (value != null)
                {
                    var weights = (double) value;
                    // A value equal to DefaultWeight changes nothing, so writing back the shown
                    // value does not mark it as user-entered.
                    if (yarnConsumptionItem.IsSummeryItem && Math.Abs(DefaultWeight-weights)>double.Epsilon)
                    {
                        ShapeSizeViewModel.ShapeSize.YarnConsumption.Weight = weights;
                        ShapeSizeViewModel.ShapeSize.YarnConsumption.IsWeightSetByUser = true;
                        yarnConsumptionItem.WeightChange();
                    }
                }
                else if (yarnConsumptionItem.IsSummeryItem)
                {
                    // Clearing the cell resets the size weight to 0 and clears the user flag, then
                    // recalculates the row.
                    ShapeSizeViewModel.ShapeSize.YarnConsumption.Weight = 0;
                    ShapeSizeViewModel.ShapeSize.YarnConsumption.IsWeightSetByUser=false;
                    yarnConsumptionItem.WeightChange();
                }

                
            }
        }

        /// <summary>
        /// Called from the row's UpdateWeight after the weights on the sizes have changed.
        /// </summary>
        public void OnWeightChange()
        {
            OnPropertyChanged(() => Weight);
            OnPropertyChanged(() => DefaultWeight);
        }
    }
}
