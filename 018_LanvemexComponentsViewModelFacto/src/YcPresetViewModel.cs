/*
 * Provides the repository of yarn carrier presets. It wraps control data in YcPresetItemViewModel
 * and offers a fixed, ordered list of thirteen editable presets. Each preset is a fresh control
 * data instance from the container with just one field assigned. Together they cover both swing
 * settings, six clamp instructions, three clamp-open instructions and two border positions. The
 * list is built eagerly and returned whole, so every call creates new instances.
 */
namespace Lanvemex.Components.ViewModelFactory
{
    using System.Collections.Generic;

    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.State;
    using Lanvemex.Components.Infrastructure;

    using Lanvemex;

    public class YcPresetViewModel : ControlDataRepository<IYcPresetItemViewModel, IControlDataYcPresetRw>,
                                     IYcPresetViewModel
    {
        public override IYcPresetItemViewModel CreateNewItem(IControlDataYcPresetRw cdItem)
        {
            return new YcPresetItemViewModel(cdItem);
        }

        public override IEnumerable<IYcPresetItemViewModel> GetEditAbleItems()
        {
            // Separate instances are needed because each item wraps and edits the control data it
            // is given. With one shared object, every item would show the last assignment.
            var ccdSwingOn = DependencyInjectionFactory.GetInstance<IControlDataYcPresetRw>();
            var ccdSwingOff = DependencyInjectionFactory.GetInstance<IControlDataYcPresetRw>();
            var ccdClampAtOnce = DependencyInjectionFactory.GetInstance<IControlDataYcPresetRw>();
            var ccdClampOnStartEnd = DependencyInjectionFactory.GetInstance<IControlDataYcPresetRw>();
            var ccdClampAfterHeader = DependencyInjectionFactory.GetInstance<IControlDataYcPresetRw>();
            var ccdClampAfterTechnicRows = DependencyInjectionFactory.GetInstance<IControlDataYcPresetRw>();
            var ccdClampAtEnd = DependencyInjectionFactory.GetInstance<IControlDataYcPresetRw>();
            var ccdClampNot = DependencyInjectionFactory.GetInstance<IControlDataYcPresetRw>();
            var ccdClampOpenAfterHeader = DependencyInjectionFactory.GetInstance<IControlDataYcPresetRw>();
            var ccdClampOpenAtOnce = DependencyInjectionFactory.GetInstance<IControlDataYcPresetRw>();
            var ccdClampOpenNot = DependencyInjectionFactory.GetInstance<IControlDataYcPresetRw>();
            var ccdYcBorderPosSenBorder = DependencyInjectionFactory.GetInstance<IControlDataYcPresetRw>();
            var ccdYcBorderPosYcWait = DependencyInjectionFactory.GetInstance<IControlDataYcPresetRw>();

            // Each instance gets one field, so when its other fields are at their unset values it
            // passes the one-kind check in YcPresetItemViewModel and gets a label and indicator.
            ccdSwingOn.IsSwing = true;
            ccdSwingOff.IsSwing = false;
            ccdClampAtOnce.ClampInstruction = IControlDataEnums.Clamp.Clamp;
            ccdClampOnStartEnd.ClampInstruction = IControlDataEnums.Clamp.ClampOnStartEnd;
            ccdClampAfterHeader.ClampInstruction = IControlDataEnums.Clamp.ClampAfterDesignRows;
            ccdClampAfterTechnicRows.ClampInstruction = IControlDataEnums.Clamp.ClampAfterTechnicRows;
            ccdClampAtEnd.ClampInstruction = IControlDataEnums.Clamp.ClampOnPatternEnd;
            ccdClampNot.ClampInstruction = IControlDataEnums.Clamp.DontClamp;
            ccdClampOpenAfterHeader.ClampOpenInstruction = IControlDataEnums.Clamp.ClampOpenAfterRows;
            ccdClampOpenAtOnce.ClampOpenInstruction = IControlDataEnums.Clamp.ClampOpen;
            ccdClampOpenNot.ClampOpenInstruction = IControlDataEnums.Clamp.ClampDoNotOpen;
            ccdYcBorderPosSenBorder.YcBorderPos = IControlDataEnums.YCBorderPos.SenPos;
            ccdYcBorderPosYcWait.YcBorderPos = IControlDataEnums.YCBorderPos.WPos;
            // The display order differs from the assignment order above: clamp-open at once comes
            // before clamp-open after rows.
            var value = new List<IYcPresetItemViewModel>
                            {
                                this.CreateNewItem(ccdSwingOn),
                                this.CreateNewItem(ccdSwingOff),
                                this.CreateNewItem(ccdClampAtOnce),
                                this.CreateNewItem(ccdClampOnStartEnd),
                                this.CreateNewItem(ccdClampAfterHeader),
                                this.CreateNewItem(ccdClampAfterTechnicRows),
                                this.CreateNewItem(ccdClampAtEnd),
                                this.CreateNewItem(ccdClampNot),
                                this.CreateNewItem(ccdClampOpenAtOnce),
                                this.CreateNewItem(ccdClampOpenAfterHeader),
                                this.CreateNewItem(ccdClampOpenNot),
                                this.CreateNewItem(ccdYcBorderPosSenBorder),
                                this.CreateNewItem(ccdYcBorderPosYcWait)
                            };
            return value;
        }

        protected override void SetBaseInformation()
        {
            // The name comes from the translation table. The background uses the yarn carrier
            // color group rather than the transfer group used by the transfer repositories.
            this.DisplayName = this.Translation["ViewModelFactory_ControlDataYcPreset_RepositoryItemDisplayName"].ToString();
            this.BackgroundColor = ApplicationSettings.DefaultColors.ColorGroupYarnCarrier;
            this.IconResource = "YarnCarrierPresetting16";
        }
    }
}
