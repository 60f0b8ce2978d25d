/*
 * Offers the three power tension settings modes as selectable items. The repository constructor
 * adds AdvancePTS, ExtraRowPTS and PTSOn, in that order, through CreateNewItem. CreateNewItem
 * unwraps the nullable mode and builds an item, whose constructor stores the mode and then derives
 * display and indicator text from it.
 */
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Translation;

namespace Lanvemex.Components.ViewModelFactory
{
    public class PowerTensionSettingsModeItemViewModel : StaticRepositoryItem<PowerTensionSettingsMode?>, IPowerTensionSettingsModeItemViewModel
    {
        public PowerTensionSettingsModeItemViewModel(PowerTensionSettingsMode? powerTensionSettingsMode)
        {
            // Value is set first because SetDisplayName and SetIndicator both switch on it.
            // Calling them earlier would switch on whatever Value held before.
            Value = powerTensionSettingsMode;
            SetDisplayName();
            SetIndicator();
        }

        /// <summary>
        /// A null or unlisted mode matches no case and leaves DisplayText unchanged. ExtraRowPTS is
        /// the only translated text.
        /// </summary>
        protected sealed override void SetDisplayName()
        {
            switch (Value)
            {
                case PowerTensionSettingsMode.AdvancePTS:
                    DisplayText = "!";
                    break;
                case PowerTensionSettingsMode.ExtraRowPTS:
                    DisplayText = Translation[TranslationStringKeys.StitchLengthTable_PtsExtraRow].ToString();
                    break;
                case PowerTensionSettingsMode.PTSOn:
                    DisplayText = "==";
                    break;
            }
        }

        /// <summary>
        /// Produces the same text as SetDisplayName for every case, so the two switches should be
        /// kept in step.
        /// </summary>
        protected sealed override void SetIndicator()
        {
            switch (Value)
            {
                case PowerTensionSettingsMode.AdvancePTS:
                    IndicatorText = "!";
                    break;
                case PowerTensionSettingsMode.ExtraRowPTS:
                    IndicatorText = Translation[TranslationStringKeys.StitchLengthTable_PtsExtraRow].ToString();
                    break;
                case PowerTensionSettingsMode.PTSOn:
                    IndicatorText = "==";
                    break;
            }
        }
    }

    public class PowerTensionSettingsModeViewModel : StaticRepository<IPowerTensionSettingsModeItemViewModel, PowerTensionSettingsMode?>, IPowerTensionSettingsModeViewModel
    {
        #region Constructor

        public PowerTensionSettingsModeViewModel()
        {
            InternalItems =
                new UI.AsyncObservableCollection<IPowerTensionSettingsModeItemViewModel>();
            InternalItems.Add(CreateNewItem(PowerTensionSettingsMode.AdvancePTS));
            InternalItems.Add(CreateNewItem(PowerTensionSettingsMode.ExtraRowPTS));
            InternalItems.Add(CreateNewItem(PowerTensionSettingsMode.PTSOn));
        }

        #endregion

        #region Method

        internal sealed override IPowerTensionSettingsModeItemViewModel CreateNewItem(PowerTensionSettingsMode? value)
        {
            // value.Value throws InvalidOperationException when value is null, so no item is built
            // for a null mode.
            var item = new PowerTensionSettingsModeItemViewModel(value.Value);

            return item;
        }

        protected override void SetBaseInformation()
        {
        }

        #endregion
    }
}
