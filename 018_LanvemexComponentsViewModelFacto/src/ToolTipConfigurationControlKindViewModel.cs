/*
 * Builds the fixed list of control-kind items, one per ToolTipConfigurationControlKind value in
 * Enum.GetValues order. Each item is created through CreateNewItem, so its texts and icon are
 * resolved while the list is filled.
 */
using System;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.ViewModelFactory
{
    public class ToolTipConfigurationControlKindViewModel : StaticRepository<IToolTipConfigurationControlKindItemViewModel, ToolTipConfigurationControlKind>, IToolTipConfigurationControlKindViewModel
    {
        #region Constructors

        public ToolTipConfigurationControlKindViewModel()
        {
            InternalItems = new AsyncObservableCollection<IToolTipConfigurationControlKindItemViewModel>();
            foreach (ToolTipConfigurationControlKind value in Enum.GetValues(typeof(ToolTipConfigurationControlKind)))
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
        /// Each call creates a new item and triggers its translation lookups; this method keeps
        /// nothing between calls.
        /// </summary>
        internal sealed override IToolTipConfigurationControlKindItemViewModel CreateNewItem(ToolTipConfigurationControlKind value)
        {
            return new ToolTipConfigurationControlKindItemViewModel(value);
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
