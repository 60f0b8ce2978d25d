/*
 * Builds the fixed list of category items, one per value of ToolTipConfigurationCategory, in the
 * order Enum.GetValues returns them, which is by underlying value.
 */
using System;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.ViewModelFactory
{
    public class ToolTipConfigurationCategoryViewModel : StaticRepository<IToolTipConfigurationCategoryItemViewModel, ToolTipConfigurationCategory>, IToolTipConfigurationCategoryViewModel
    {
        #region Constructors

        public ToolTipConfigurationCategoryViewModel()
        {
            InternalItems = new AsyncObservableCollection<IToolTipConfigurationCategoryItemViewModel>();
            foreach (ToolTipConfigurationCategory value in Enum.GetValues(typeof(ToolTipConfigurationCategory)))
            {
                InternalItems.Add(CreateNewItem(value));
            }
        }

        #endregion Constructors

        #region Methods

        #region PublicMethods

        #endregion PublicMethods

        #region ProtectedMethods

        /// <summary>
        /// Factory used by the constructor loop. Each call creates a new
        /// ToolTipConfigurationCategoryItemViewModel, which sets its own display text and icon as
        /// it is built.
        /// </summary>
        internal sealed override IToolTipConfigurationCategoryItemViewModel CreateNewItem(ToolTipConfigurationCategory value)
        {
            return new ToolTipConfigurationCategoryItemViewModel(value);
        }

        protected override void SetBaseInformation()
        {
        }

        #endregion ProtectedMethods

        #region PrivateMethods

        #endregion PrivateMethods

        #endregion Methods
    }
}
