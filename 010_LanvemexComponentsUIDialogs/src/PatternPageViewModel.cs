/*
 * Backs the pattern options page. Init copies the module border color and grid visibility from
 * IInterProcessData, plus a color, step and visibility for each of the main, intermediate and
 * helping grid lines, into a ColorOption and the GridOptionsControl view model. ApplyData compares
 * each value with the stored one and writes back only those that differ. Parent and Cleanup use
 * the gridOptionsControl field directly; Init reads GridOptionControl, so the field is set once
 * construction ends.
 */
#region using Directives
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
#endregion

namespace Lanvemex.Components.UI.Dialogs
{
    [HelpTopic(HelpTopicId.Dialog_Options)]
    public class PatternPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Created by the GridOptionControl getter, which Init calls.
        /// </summary>
        private GridOptionsControl gridOptionsControl;

        public PatternPageViewModel()
        {
            Init();
        }

        public ColorOption FabricViewBackgroundColorOption { get; set; }
        public GridOptionsControl GridOptionControl
        {
            get
            {
                return gridOptionsControl ?? (gridOptionsControl = new GridOptionsControl());
            }
        }
        public bool IsGridVisible { get; set; }
        public bool IsShowMiniSymbolbarForSelection { get; set; }
        public ColorOption ModuleBorderColorOption { get; set; }
        public ColorOption MultipleStitchNotationColorOption { get; set; }
        public ColorOption NeedleBedViewBackgroundColorOption { get; set; }
        /// <summary>
        /// Uses the field, which Init has already filled through the lazy property.
        /// </summary>
        public System.Windows.Window Parent
        {
            set
            {
                gridOptionsControl.ViewModel.Parent = value;
            }
        }
        public ColorOption ShapeLineReferenceColorOption { get; set; }
        public ColorOption SingleStitchNotationColorOption { get; set; }
        public ColorOption SymbolViewBackgroundColorOption { get; set; }
        
        #region Behaviour

        public override void Cleanup()
        {
            // Grid options are cleaned before base.Cleanup runs.
            gridOptionsControl.ViewModel.Cleanup();
            base.Cleanup();
        }

        public void ApplyData()
        {
            var interProcess = DependencyInjectionFactory.GetInstance<IInterProcessData>();
            // Compares with DataColor's != operator; the value is written only when it differs.
            if (interProcess.GetDefaultColorModuleFrontier() != ModuleBorderColorOption.DataColor)
            {
                interProcess.SetDefaultColorModuleFrontier(ModuleBorderColorOption.DataColor);
            }
            if (interProcess.GetGridVisible() != IsGridVisible)
            {
                interProcess.SetGridVisible(IsGridVisible);
            }


            // The three current grid colors are read once, then each is compared with its stored
            // value.
            DataColor actualMainGridColor = GridOptionControl.ViewModel.MainLineColorOption.DataColor;
            DataColor actualIntermediateGridColor = GridOptionControl.ViewModel.IntermediateLineColorOption.DataColor;
            DataColor actualHelpingGridColor = GridOptionControl.ViewModel.HelpingLineColorOption.DataColor;

            if (interProcess.GetColorMainGrid() != actualMainGridColor)
            {
                interProcess.SetColorMainGrid(actualMainGridColor);
            }
            // The step is written only when it differs from the stored value.
            if (interProcess.GetStepMainGrid() != GridOptionControl.ViewModel.MainLineStep)
            {
                interProcess.SetStepMainGrid(GridOptionControl.ViewModel.MainLineStep);
            }
            if (interProcess.GetMainGridVisible() != GridOptionControl.ViewModel.IsMainGridVisible)
            {
                interProcess.SetMainGridVisible(GridOptionControl.ViewModel.IsMainGridVisible);
            }

            if (interProcess.GetColorIntermediateGrid() != actualIntermediateGridColor)
            {
                interProcess.SetColorIntermediateGrid(actualIntermediateGridColor);
            }
            if (interProcess.GetStepIntermediateGrid() != GridOptionControl.ViewModel.IntermediateLineStep)
            {
                interProcess.SetStepIntermediateGrid(GridOptionControl.ViewModel.IntermediateLineStep);
            }
            if (interProcess.GetIntermediateGridVisible() != GridOptionControl.ViewModel.IsIntermediateGridVisible)
            {
                interProcess.SetIntermediateGridVisible(GridOptionControl.ViewModel.IsIntermediateGridVisible);
            }

            if (interProcess.GetColorHelpingGrid() != actualHelpingGridColor)
            {
                interProcess.SetColorHelpingGrid(actualHelpingGridColor);
            }
            if (interProcess.GetStepHelpingGrid() != GridOptionControl.ViewModel.HelpingLineStep)
            {
                interProcess.SetStepHelpingGrid(GridOptionControl.ViewModel.HelpingLineStep);
            }
            if (interProcess.GetHelpingGridVisible() != GridOptionControl.ViewModel.IsHelpingGridVisible)
            {
                interProcess.SetHelpingGridVisible(GridOptionControl.ViewModel.IsHelpingGridVisible);
            }
        }

        private void Init()
        {
            var interProcess = DependencyInjectionFactory.GetInstance<IInterProcessData>();

            ShapeLineReferenceColorOption = new ColorOption();
            SymbolViewBackgroundColorOption = new ColorOption();
            NeedleBedViewBackgroundColorOption = new ColorOption();
            FabricViewBackgroundColorOption = new ColorOption();
            SingleStitchNotationColorOption = new ColorOption();
            MultipleStitchNotationColorOption = new ColorOption();
            // This constructor sets InitialColor to the stored color, so both start the same.
            ModuleBorderColorOption = new ColorOption(interProcess.GetDefaultColorModuleFrontier());
            IsGridVisible = interProcess.GetGridVisible();

            // Assigning DataColor goes through its setter and raises change notifications for the
            // color controls.
            this.GridOptionControl.ViewModel.MainLineColorOption.DataColor = interProcess.GetColorMainGrid();
            // The stored step is cast to short; in an unchecked context a value outside that range
            // wraps, for example 40000 becomes -25536.
            this.GridOptionControl.ViewModel.MainLineStep = (short)interProcess.GetStepMainGrid();
            this.GridOptionControl.ViewModel.IsMainGridVisible = interProcess.GetMainGridVisible();

            this.GridOptionControl.ViewModel.IntermediateLineColorOption.DataColor = interProcess.GetColorIntermediateGrid();
            this.GridOptionControl.ViewModel.IntermediateLineStep = (short)interProcess.GetStepIntermediateGrid();
            this.GridOptionControl.ViewModel.IsIntermediateGridVisible = interProcess.GetIntermediateGridVisible();

            this.GridOptionControl.ViewModel.HelpingLineColorOption.DataColor = interProcess.GetColorHelpingGrid();
            this.GridOptionControl.ViewModel.HelpingLineStep = (short)interProcess.GetStepHelpingGrid();
            this.GridOptionControl.ViewModel.IsHelpingGridVisible = interProcess.GetHelpingGridVisible();
        }
        #endregion
    }
}
