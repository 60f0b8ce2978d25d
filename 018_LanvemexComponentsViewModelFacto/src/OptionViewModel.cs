/*
 * Holds three tooltip configurations, named Dot, Comma and Minus, as ToolTipConfigurationViewModel
 * instances and moves them as XML text to and from the IInterProcessData store. The constructor
 * builds each one from its stored string and falls back to a built-in default when that string is
 * null or empty. SaveOptionsToInterProcessData serializes all three back to the store.
 * LoadOptionsFromInterProcessData refreshes them in place, and LoadDefaultSettings resets one of
 * them. TablePresenterViewModel is looked up again from the global status on every read rather
 * than stored.
 */
using System.ComponentModel;
using System.Xml.Linq;
using JetBrains.Annotations;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    public class OptionViewModel : RepositoryBase, IOptionViewModel
    {
        #region Fields

        /// <summary>
        /// Fallback for the Dot configuration, used when nothing is stored and again by
        /// LoadDefaultSettings. Its root has Unit Metric, TitleType Text, both thresholds 0 and
        /// reference StitchDensity, followed by 29 ControlData items with SortIndex 0 to 28. Every
        /// root attribute name must be a member of ToolTipConfigurationData's Properties enum,
        /// because Load throws on any other name. The 29 Type values are the same names the switch
        /// in ToolTipConfigurationControlKindItemViewModel.SetDisplayName handles.
        /// </summary>
        private const string DefaultDotConfig = @"
<ToolTipConfigurationData Version='V1' Name='CD' Unit='Metric' TitleType='Text' ThresholdNumeric='0' ThresholdStitch='0' ThresholdReferenceType='StitchDensity'>
  <ToolTipConfigurationItemData Version = 'V1' SortIndex='0' Category='ControlData' Type='SintralRowNo' />
  <ToolTipConfigurationItemData Version = 'V1' SortIndex='1' Category='ControlData' Type='StrokeNumber' />
  <ToolTipConfigurationItemData Version = 'V1' SortIndex='2' Category='ControlData' Type='CarriageDirection' />
  <ToolTipConfigurationItemData Version = 'V1' SortIndex='3' Category='ControlData' Type='KnittingSystem' />
  <ToolTipConfigurationItemData Version = 'V1' SortIndex='4' Category='ControlData' Type='HoldDownRear' />
  <ToolTipConfigurationItemData Version = 'V1' SortIndex='5' Category='ControlData' Type='HoldDownFront' />
  <ToolTipConfigurationItemData Version = 'V1' SortIndex='6' Category='ControlData' Type='PresserFoot' />
  <ToolTipConfigurationItemData Version = 'V1' SortIndex='7' Category='ControlData' Type='TakeDownMain' />
  <ToolTipConfigurationItemData Version = 'V1' SortIndex='8' Category='ControlData' Type='TakeDownMainOpen' />
  <ToolTipConfigurationItemData Version = 'V1' SortIndex='9' Category='ControlData' Type='TakeDownAuxiliary' />
  <ToolTipConfigurationItemData Version = 'V1' SortIndex='10' Category='ControlData' Type='Comb' />
  <ToolTipConfigurationItemData Version = 'V1' SortIndex='11' Category='ControlData' Type='CarriageSpeed' />
  <ToolTipConfigurationItemData Version = 'V1' SortIndex='12' Category='ControlData' Type='StitchLengthRear' />
  <ToolTipConfigurationItemData Version = 'V1' SortIndex='13' Category='ControlData' Type='StitchLengthFront' />
  <ToolTipConfigurationItemData Version = 'V1' SortIndex='14' Category='ControlData' Type='StitchLengthSecondRear' />
  <ToolTipConfigurationItemData Version = 'V1' SortIndex='15' Category='ControlData' Type='StitchLengthSecondFront' />
  <ToolTipConfigurationItemData Version = 'V1' SortIndex='16' Category='ControlData' Type='ReclaimingRear' />
  <ToolTipConfigurationItemData Version = 'V1' SortIndex='17' Category='ControlData' Type='ReclaimingFront' />
  <ToolTipConfigurationItemData Version = 'V1' SortIndex='18' Category='ControlData' Type='Cycles' />
  <ToolTipConfigurationItemData Version = 'V1' SortIndex='19' Category='ControlData' Type='RackingCorrection' />
  <ToolTipConfigurationItemData Version = 'V1' SortIndex='20' Category='ControlData' Type='RackingCorrectionAdditionalRear' />
  <ToolTipConfigurationItemData Version = 'V1' SortIndex='21' Category='ControlData' Type='RackingCorrectionAdditionalFront' />
  <ToolTipConfigurationItemData Version = 'V1' SortIndex='22' Category='ControlData' Type='RackingAdditionalRearValue' />
  <ToolTipConfigurationItemData Version = 'V1' SortIndex='23' Category='ControlData' Type='RackingAdditionalFrontValue' />
  <ToolTipConfigurationItemData Version = 'V1' SortIndex='24' Category='ControlData' Type='RackingAdditionalLeftValue' />
  <ToolTipConfigurationItemData Version = 'V1' SortIndex='25' Category='ControlData' Type='RackingAdditionalRightValue' />
  <ToolTipConfigurationItemData Version = 'V1' SortIndex='26' Category='ControlData' Type='Yci' />
  <ToolTipConfigurationItemData Version = 'V1' SortIndex='27' Category='ControlData' Type='Ypi' />
  <ToolTipConfigurationItemData Version = 'V1' SortIndex='28' Category='ControlData' Type='Ycs' />
</ToolTipConfigurationData>";

        /// <summary>
        /// Fallback for the Comma configuration: the same root settings as the Dot default, with
        /// seven NeedleData items sorted 0 to 6.
        /// </summary>
        private const string DefaultCommaConfig = @"
<ToolTipConfigurationData Version='V1' Name='Normal' Unit='Metric' TitleType='Text' ThresholdNumeric='0' ThresholdStitch='0' ThresholdReferenceType='StitchDensity'>
  <ToolTipConfigurationItemData Version='V1' SortIndex='0' Category='NeedleData' Type='Color' />
  <ToolTipConfigurationItemData Version='V1' SortIndex='1' Category='NeedleData' Type='StitchLengthRear' />
  <ToolTipConfigurationItemData Version='V1' SortIndex='2' Category='NeedleData' Type='StitchLengthFront' />
  <ToolTipConfigurationItemData Version='V1' SortIndex='3' Category='NeedleData' Type='KnittingElementName' />
  <ToolTipConfigurationItemData Version='V1' SortIndex='4' Category='NeedleData' Type='RegionName' />
  <ToolTipConfigurationItemData Version='V1' SortIndex='5' Category='NeedleData' Type='ShapeName' />
  <ToolTipConfigurationItemData Version='V1' SortIndex='6' Category='NeedleData' Type='Jacquard' />
</ToolTipConfigurationData>";

        /// <summary>
        /// Fallback for the Minus configuration: the same root settings, with 19 Drawing items
        /// sorted 0 to 18.
        /// </summary>
        private const string DefaultMinusConfig = @"
<ToolTipConfigurationData Version='V1' Name='Zeichnen' Unit='Metric' TitleType='Text' ThresholdNumeric='0' ThresholdStitch='0' ThresholdReferenceType='StitchDensity'>
  <ToolTipConfigurationItemData Version='V1' SortIndex='0' Category='Drawing' Type='DrawingTool' />
  <ToolTipConfigurationItemData Version='V1' SortIndex='1' Category='Drawing' Type='CurserPositionPatternRow' />
  <ToolTipConfigurationItemData Version='V1' SortIndex='2' Category='Drawing' Type='CurserPositionTechnicRow' />
  <ToolTipConfigurationItemData Version='V1' SortIndex='3' Category='Drawing' Type='CurserPositionNumeric' />
  <ToolTipConfigurationItemData Version='V1' SortIndex='4' Category='Drawing' Type='CurserPositionKnittingElementPatternRow' />
  <ToolTipConfigurationItemData Version='V1' SortIndex='5' Category='Drawing' Type='CurserPositionKnittingElementTechnicRow' />
  <ToolTipConfigurationItemData Version='V1' SortIndex='6' Category='Drawing' Type='NeedleBedCenterDistance' />
  <ToolTipConfigurationItemData Version='V1' SortIndex='7' Category='Drawing' Type='DrawingToolStartEndPositionStitch' />
  <ToolTipConfigurationItemData Version='V1' SortIndex='8' Category='Drawing' Type='DrawingToolStartEndPositionNumeric' />
  <ToolTipConfigurationItemData Version='V1' SortIndex='9' Category='Drawing' Type='DrawingToolLineLengthNumeric' />
  <ToolTipConfigurationItemData Version='V1' SortIndex='10' Category='Drawing' Type='DrawingToolSizeStitch' />
  <ToolTipConfigurationItemData Version='V1' SortIndex='11' Category='Drawing' Type='DrawingToolSizeNumeric' />
  <ToolTipConfigurationItemData Version='V1' SortIndex='12' Category='Drawing' Type='DrawingToolSizeKnittingElementCount' />
  <ToolTipConfigurationItemData Version='V1' SortIndex='13' Category='Drawing' Type='EchoDistanceStitch' />
  <ToolTipConfigurationItemData Version='V1' SortIndex='14' Category='Drawing' Type='EchoDistanceNumeric' />
  <ToolTipConfigurationItemData Version='V1' SortIndex='15' Category='Drawing' Type='SelectionDistanceStitch' />
  <ToolTipConfigurationItemData Version='V1' SortIndex='16' Category='Drawing' Type='SelectionDistanceNumeric' />
  <ToolTipConfigurationItemData Version='V1' SortIndex='17' Category='Drawing' Type='ThresholdStitch' />
  <ToolTipConfigurationItemData Version='V1' SortIndex='18' Category='Drawing' Type='ThresholdNumeric' />
</ToolTipConfigurationData>";

        #endregion Fields

        #region Constructors
        /// <summary>
        /// Runs the same three steps for Dot, Comma and Minus. It reads the stored XML string and
        /// loads it into a fresh ToolTipConfigurationData, or loads the matching default when the
        /// string is null or empty. It then wraps the data in a view model tagged with its
        /// ToolTipConfigurationType. A stored string that is not well-formed makes XElement.Parse
        /// throw and construction fails; the default is not used in that case.
        /// </summary>
        public OptionViewModel()
        {
            // Resolved once and reused for all three reads.
            var internalDataManager = DependencyInjectionFactory.GetInstance<IInterProcessData>();

            #region Dot
            {
                var configDotString = internalDataManager.GetDotToolTipConfiguration();
                var configDot = new ToolTipConfigurationData();
                // When the store gives back null or an empty string, the else branch loads
                // DefaultDotConfig and the tooltip starts with its 29 ControlData items.
                if (!string.IsNullOrEmpty(configDotString))
                {
                    // If the stored root is not named ToolTipConfigurationData, Load changes
                    // nothing, so the result is a configuration with no items rather than the
                    // default.
                    configDot.Load(XElement.Parse(configDotString));
                }
                else
                {
                    configDot.Load(XElement.Parse(DefaultDotConfig));
                }
                // The child is built with this instance and its ToolTipConfigurationType. The
                // concrete ToolTipConfigurationViewModel type matters, because the save and reload
                // methods below cast back to it.
                DotToolTipConfigurationViewModel = new ToolTipConfigurationViewModel(this, configDot, ToolTipConfigurationType.Dot);
            }
            #endregion

            #region Comma
            {
                // Same pattern as the Dot block, using the comma store entry and
                // DefaultCommaConfig.
                var configCommaString = internalDataManager.GetCommaToolTipConfiguration();
                var configComma = new ToolTipConfigurationData();
                if (!string.IsNullOrEmpty(configCommaString))
                {
                    configComma.Load(XElement.Parse(configCommaString));
                }
                else
                {
                    configComma.Load(XElement.Parse(DefaultCommaConfig));
                }
                CommaToolTipConfigurationViewModel = new ToolTipConfigurationViewModel(this, configComma, ToolTipConfigurationType.Comma);
            }
            #endregion

            #region Minus
            {
                // Same pattern as the Dot block, using the minus store entry and
                // DefaultMinusConfig.
                var configMinusString = internalDataManager.GetMinusToolTipConfiguration();
                var configMinus = new ToolTipConfigurationData();
                if (!string.IsNullOrEmpty(configMinusString))
                {
                    configMinus.Load(XElement.Parse(configMinusString));
                }
                else
                {
                    configMinus.Load(XElement.Parse(DefaultMinusConfig));
                }
                MinusToolTipConfigurationViewModel = new ToolTipConfigurationViewModel(this, configMinus, ToolTipConfigurationType.Minus);
            }
            #endregion
        }

        #endregion Constructors


        #region Properties

        #region PublicProperties

        /// <summary>
        /// All three are get-only and receive ToolTipConfigurationViewModel instances in the
        /// constructor. That is what lets the methods below cast them to that class without a type
        /// check.
        /// </summary>
        public IToolTipConfigurationViewModel CommaToolTipConfigurationViewModel { get; }
        public IToolTipConfigurationViewModel DotToolTipConfigurationViewModel { get; }
        public IToolTipConfigurationViewModel MinusToolTipConfigurationViewModel { get; }



        /// <summary>
        /// Computed on every read. It resolves IGlobalStatus and takes its TopLevelDataPresenter;
        /// only when that presenter is an ITableDataPresenter does it ask ViewModel.Factory for the
        /// matching table view model. It returns null when there is no top-level presenter or the
        /// presenter is of another kind.
        /// </summary>
        [CanBeNull]
        public ITablePresenterViewModel TablePresenterViewModel
        {
            get
            {
                var presenter = DependencyInjectionFactory.GetInstance<IGlobalStatus>().TopLevelDataPresenter as ITableDataPresenter;

                if (presenter != null)
                {
                    return ViewModel.Factory.GetTablePresenterViewModel(presenter);
                }

                return null;
            }
        }
        #endregion PublicProperties

        #region ProtectedProperties

        #endregion ProtectedProperties

        #region PrivateProperties

        #endregion PrivateProperties

        #endregion Properties


        #region Methods

        #region PublicMethods

        /// <summary>
        /// Writes each configuration's current ToolTipConfigurationData back to the store as the
        /// string form of its saved XElement, in Dot, Comma, Minus order. The constructor and
        /// LoadOptionsFromInterProcessData parse these strings again, so Save and Load must stay
        /// symmetric: every root attribute Save writes has to be accepted by Load.
        /// </summary>
        public void SaveOptionsToInterProcessData()
        {
            var internalDataManager = DependencyInjectionFactory.GetInstance<IInterProcessData>();

            #region Dot
            {
                var configDotString = ((ToolTipConfigurationViewModel)this.DotToolTipConfigurationViewModel).ToolTipConfigurationData.Save();
                // XElement.ToString yields the element's XML text, including all of its child item
                // elements.
                internalDataManager.SetDotToolTipConfiguration(configDotString.ToString());
            }
            #endregion

            #region Comma
            {
                var configString = ((ToolTipConfigurationViewModel)this.CommaToolTipConfigurationViewModel).ToolTipConfigurationData.Save();
                internalDataManager.SetCommaToolTipConfiguration(configString.ToString());
            }
            #endregion

            #region Minus
            {
                var configString = ((ToolTipConfigurationViewModel)this.MinusToolTipConfigurationViewModel).ToolTipConfigurationData.Save();
                internalDataManager.SetMinusToolTipConfiguration(configString.ToString());
            }
            #endregion
        }

        /// <summary>
        /// Resets one configuration by reparsing its built-in default and reloading the matching
        /// view model. The view models are checked in Comma, Dot, Minus order, and only the first
        /// whose Type equals the argument is reset; a value that matches none does nothing. Nothing
        /// is written to the store here, so the reset persists only if
        /// SaveOptionsToInterProcessData runs afterwards.
        /// </summary>
        public void LoadDefaultSettings(ToolTipConfigurationType toolTipConfigurationType)
        {
            if (this.CommaToolTipConfigurationViewModel.Type == toolTipConfigurationType)
            {
                ((ToolTipConfigurationViewModel)this.CommaToolTipConfigurationViewModel).Reload(XElement.Parse(DefaultCommaConfig));
            }
            else if (this.DotToolTipConfigurationViewModel.Type == toolTipConfigurationType)
            {
                ((ToolTipConfigurationViewModel)this.DotToolTipConfigurationViewModel).Reload(XElement.Parse(DefaultDotConfig));
            }
            else if (this.MinusToolTipConfigurationViewModel.Type == toolTipConfigurationType)
            {
                ((ToolTipConfigurationViewModel)this.MinusToolTipConfigurationViewModel).Reload(XElement.Parse(DefaultMinusConfig));
            }
        }

        /// <summary>
        /// Refreshes the existing view models in place instead of replacing them. Unlike the
        /// constructor, it skips a null or empty stored string, so that configuration keeps its
        /// current content rather than reverting to the default.
        /// </summary>
        public void LoadOptionsFromInterProcessData()
        {
            var internalDataManager = DependencyInjectionFactory.GetInstance<IInterProcessData>();

            #region Dot
            {
                var configDotString = internalDataManager.GetDotToolTipConfiguration();
                if (!string.IsNullOrEmpty(configDotString))
                {
                    ((ToolTipConfigurationViewModel)this.DotToolTipConfigurationViewModel).Reload(XElement.Parse(configDotString));
                }
            }
            #endregion

            #region Comma
            {
                var configString = internalDataManager.GetCommaToolTipConfiguration();
                if (!string.IsNullOrEmpty(configString))
                {
                    ((ToolTipConfigurationViewModel)this.CommaToolTipConfigurationViewModel).Reload(XElement.Parse(configString));
                }
            }
            #endregion

            #region Minus
            {
                var configString = internalDataManager.GetMinusToolTipConfiguration();
                if (!string.IsNullOrEmpty(configString))
                {
                    ((ToolTipConfigurationViewModel)this.MinusToolTipConfigurationViewModel).Reload(XElement.Parse(configString));
                }
            }
            #endregion
        }

        /// <summary>
        /// Has no body; no cleanup is done for the three configurations.
        /// </summary>
        public override void Cleanup()
        {

        }


        #endregion PublicMethods

        #region ProtectedMethods

        protected override void SetBaseInformation()
        {

        }

        #endregion ProtectedMethods

        #region PrivateMethods

        #endregion PrivateMethods

        #endregion Methods
    }
}
