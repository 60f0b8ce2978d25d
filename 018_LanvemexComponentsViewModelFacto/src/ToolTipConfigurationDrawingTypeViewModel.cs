/*
 * Builds a fixed list that holds one drawing-type item view model for every
 * ToolTipConfigurationDrawingType member, filled once in the constructor in the order
 * Enum.GetValues returns.
 */
using Lanvemex.Components.UI;
using System;

// ReSharper disable once CheckNamespace
namespace Lanvemex.Components.ViewModelFactory
{
    public class ToolTipConfigurationDrawingTypeViewModel : StaticRepository<IToolTipConfigurationDrawingTypeItemViewModel, ToolTipConfigurationDrawingType>, IToolTipConfigurationDrawingTypeViewModel
    {
        #region Constructors

        public ToolTipConfigurationDrawingTypeViewModel()
        {
            // The collection must exist before the loop adds to it.
            InternalItems = new AsyncObservableCollection<IToolTipConfigurationDrawingTypeItemViewModel>();
            foreach (ToolTipConfigurationDrawingType item in Enum.GetValues(typeof(ToolTipConfigurationDrawingType)))
            {
                InternalItems.Add(CreateNewItem(item));
            }
        }

        #endregion Constructors


        /// <summary>
        /// Sealed because the constructor calls it, so every item is a
        /// ToolTipConfigurationDrawingTypeItemViewModel.
        /// </summary>
        internal sealed override IToolTipConfigurationDrawingTypeItemViewModel CreateNewItem(ToolTipConfigurationDrawingType value)
        {
            return new ToolTipConfigurationDrawingTypeItemViewModel(value);
        }

        /// <summary>
        /// This override does nothing.
        /// </summary>
        protected override void SetBaseInformation() { }
    }
}
