/*
 * Wraps one ToolTipConfigurationCategory value as a list item with a display text and an icon
 * resource name. The constructor stores the value before calling SetDisplayName, which reads it.
 * SetIndicator does nothing, because the icon is already chosen inside SetDisplayName.
 */
namespace Lanvemex.Components.ViewModelFactory
{
    public class ToolTipConfigurationCategoryItemViewModel : StaticRepositoryItem<ToolTipConfigurationCategory>, IToolTipConfigurationCategoryItemViewModel
    {
        #region Constructors

        public ToolTipConfigurationCategoryItemViewModel(ToolTipConfigurationCategory toolTipConfigurationCategory)
        {
            Value = toolTipConfigurationCategory;

            SetDisplayName();
            SetIndicator();
        }

        #endregion Constructors

        #region Methods

        #region PublicMethods

        #endregion PublicMethods

        #region ProtectedMethods

        /// <summary>
        /// NeedleData and ControlData look up their text through Translation by key. Drawing sets a
        /// fixed text and returns before that lookup. The method is sealed because the constructor
        /// calls it.
        /// </summary>
        protected sealed override void SetDisplayName()
        {
            var key = string.Empty;
            switch (Value)
            {
                case ToolTipConfigurationCategory.NeedleData:
                    key = "NeedleDataHeaderFindReplaceDialog";
                    IndicatorIconResource = "NeedleActionStitch";
                    break;
                case ToolTipConfigurationCategory.ControlData:
                    key = "ControlDataHeaderFindReplaceDialog";
                    IndicatorIconResource = "ControlData_16";
                    break;
                case ToolTipConfigurationCategory.Drawing:
                    DisplayText = "Daten beim Zeichnen";
                    IndicatorIconResource = "Pencil16";
                    return;
            }
            DisplayText = this.Translation[key].ToString();
        }

        protected sealed override void SetIndicator()
        {
        }

        #endregion ProtectedMethods

        #region PrivateMethods

        #endregion PrivateMethods

        #endregion Methods
    }
}
