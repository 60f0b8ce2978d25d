/*
 * Lists one item view model per value of the needle-kind enum for the tooltip settings. Each item
 * takes a translation key for its display text, one for its short text and an icon resource name
 * from a switch on its kind, and resolves both texts at construction. The repository builds its
 * items once, in its constructor, through CreateNewItem.
 */
using System;
using Lanvemex;
using Lanvemex.Components.Data;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.ViewModelFactory
{   public class ToolTipConfigurationNeedleKindItemViewModel : ToolTipRepositoryItem<ToolTipConfigurationNeedleKind>, IToolTipConfigurationNeedleKindItemViewModel
    {   public ToolTipConfigurationNeedleKindItemViewModel(ToolTipConfigurationNeedleKind toolTipConfigurationNeedleKind)
        {   this.Value = toolTipConfigurationNeedleKind;
            // Value must be set first, because SetDisplayName switches on it.
            this.SetDisplayName();
            this.SetIndicator();
        }

        #region ..

        protected sealed override void SetDisplayName()
        {   var displayName = string.Empty;
            var toolTip = string.Empty;
            // A kind with no case here leaves the icon resource unchanged.
            switch (this.Value)
            {   case ToolTipConfigurationNeedleKind.Color:
                    displayName = "PatternColor_NeedleDataFindReplaceDialog";
                    toolTip = "ColorDiaNewKEComboBox";
                    // The icon is chosen here and not in SetIndicator, which is left empty.
                    this.IndicatorIconResource = "YarnColor16";
                    break;
                case ToolTipConfigurationNeedleKind.StitchLengthFront:
                    displayName = "ShowStitchlengthFrontCdSubContextRowBar";
                    toolTip = "ToolTipConfigurationNeedleKind_StitchLengthFront_ShortText";
                    this.IndicatorIconResource = "StitchLengthFront16";
                    break;
                case ToolTipConfigurationNeedleKind.StitchLengthRear:
                    displayName = "ShowStitchlengthRearCdSubContextRowBar";
                    toolTip = "ToolTipConfigurationNeedleKind_StitchLengthRear_ShortText";
                    this.IndicatorIconResource = "StitchLengthRear16";
                    break;
                case ToolTipConfigurationNeedleKind.KnittingElementName:
                    displayName = "ToolTipConfigurationNeedleKind_KnittingElementName";
                    toolTip = "StartConfigControl_Combthread_Module";
                    this.IndicatorIconResource = "DrawingModule16";
                    break;
                case ToolTipConfigurationNeedleKind.RegionName:
                    displayName = "ToolTipConfigurationNeedleKind_RegionName";
                    toolTip = "RegionSelectorRibbonCommand";
                    this.IndicatorIconResource = "RegionManagerRibbonCommand16";
                    break;
                case ToolTipConfigurationNeedleKind.ShapeName:
                    displayName = "ToolTipConfigurationNeedleKind_ShapeName";
                    toolTip = "ShowRasterizedShapeRibbonCommand";
                    this.IndicatorIconResource = "ShapeCollection16";
                    break;
                case ToolTipConfigurationNeedleKind.NeedleData:
                    displayName = "JacquardTable_ToolWindow_Title";
                    toolTip = "JacquardTable_ToolWindow_Title";
                    this.IndicatorIconResource = "Jacquard16";
                    break;
            }

            // Texts are read once, so they keep the language that was active when the item was
            // built.
            this.DisplayText = Translation[displayName].ToString();
            this.ShortDisplayText = Translation[toolTip].ToString();
        }

        /// <summary>
        /// Empty because SetDisplayName already assigns the icon.
        /// </summary>
        protected sealed override void SetIndicator() {}

        #endregion ..
    }

    public class ToolTipConfigurationNeedleKindViewModel : StaticRepository<IToolTipConfigurationNeedleKindItemViewModel, ToolTipConfigurationNeedleKind>, IToolTipConfigurationNeedleKindViewModel
    {
        #region ctor ..
        public ToolTipConfigurationNeedleKindViewModel()
        {   this.InternalItems = new AsyncObservableCollection<IToolTipConfigurationNeedleKindItemViewModel>();
            // Enum.GetValues returns the values in ascending order of their underlying numbers,
            // which sets the list order.
            foreach (ToolTipConfigurationNeedleKind v in Enum.GetValues(typeof(ToolTipConfigurationNeedleKind)))
            {   this.InternalItems.Add(this.CreateNewItem(v));
            }
        }
        #endregion ..

        #region ..
        internal sealed override IToolTipConfigurationNeedleKindItemViewModel CreateNewItem(ToolTipConfigurationNeedleKind value)
        {   return new ToolTipConfigurationNeedleKindItemViewModel(value);
        }

        protected override void SetBaseInformation()
        {
        }
        #endregion ..
    }
}
