using ActiproSoftware.Windows.Controls.Ribbon.Input;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// WPF commands
    /// </summary>
    public partial class LanvemexCommands
    {
        /// <summary>
        /// Get the command to open the YarnConsumption view
        /// </summary>
        public static CommandTranslationReference ShowYarnConsumption
        {
            get
            {
                // The command is built only on the first get. Later gets return the same reference
                // and the same RibbonCommand, so ribbon bindings share one instance.
                CommandTranslationReference commandTranslationReference;
                // The same key is used in TryGetValue and Add. Each property here uses its own key
                // (4, 7, 10 … 43, 47), and a new property needs one that none of the others use.
                if (!J.TryGetValue(4, out commandTranslationReference))
                {
                    // The reference keeps the translation ids and image keys next to the built
                    // command, so the source of each text and icon can still be looked up after
                    // creation.
                    var translationReference = new CommandTranslationReference();
                    translationReference.LabelTranslationId = TranslationCommandIds.ShowYarnConsumptionCaption;
                    translationReference.DescriptionTranslationId = TranslationCommandIds.ShowYarnConsumptionDescription;
                    translationReference.KeyTipTranslationId = TranslationCommandIds.ShowYarnConsumptionKeyTip;
                    translationReference.SmallImageKey = LanvemexCommandViewResources.ShowYarnConsumption_SmallImageKey;
                    translationReference.LargeImageKey = LanvemexCommandViewResources.ShowYarnConsumption_LargeImageKey;
                    var command = new RibbonCommand(LanvemexCommandViewResources.ShowYarnConsumption_SmallImage, typeof(LanvemexCommands));
                    // Both icons are loaded from their keys and scaled to the ribbon sizes, 32 by
                    // 32 pixels for large buttons and 16 by 16 for small ones, whatever size the
                    // source image has.
                    command.ImageSourceLarge = LanvemexImageLoader.Resize(LanvemexImageLoader.Load(LanvemexCommandViewResources.ShowYarnConsumption_LargeImageKey, false), 32, 32);
                    command.ImageSourceSmall = LanvemexImageLoader.Resize(LanvemexImageLoader.Load(LanvemexCommandViewResources.ShowYarnConsumption_SmallImageKey, false), 16, 16);
                    // Label, description and key tip are translated once, here, when the command
                    // is built. Later reads return the text translated at that moment.
                    command.KeyTipAccessText = CommandTranslator.Translate(TranslationCommandIds.ShowYarnConsumptionKeyTip);
                    // The Tag holds the small and large image keys in that order, with the third
                    // argument null. Every command in this file keeps that order, and
                    // StitchDensity and ToolWindowsDefaultPosition pass the same key twice.
                    command.Tag = new RibbonCommandImageKeys(LanvemexCommandViewResources.ShowYarnConsumption_SmallImageKey, LanvemexCommandViewResources.ShowYarnConsumption_LargeImageKey, null);
                    command.Label = CommandTranslator.Translate(TranslationCommandIds.ShowYarnConsumptionCaption);
                    command.Description = CommandTranslator.Translate(TranslationCommandIds.ShowYarnConsumptionDescription);
                    translationReference.Command = command;
                    // Command is set before the entry is added, so anyone who later reads it under
                    // key 4 gets a fully built reference. The key must stay equal to the one
                    // passed to TryGetValue above, or a new command is built on every get.
                    J.Add(4, translationReference);
                    commandTranslationReference = translationReference;
                }
                return commandTranslationReference;
            }
        }

        /// <summary>
        /// Get the command to open the Table Yarn To Color Assignment view
        /// </summary>
        public static CommandTranslationReference ShowTableYarnToColorAssignment
        {
            get
            {
                CommandTranslationReference commandTranslationReference;
                // Key 7 belongs only to this command. It must match the Add below.
                if (!J.TryGetValue(7, out commandTranslationReference))
                {
                    var translationReference = new CommandTranslationReference();
                    translationReference.LabelTranslationId = TranslationCommandIds.ShowTableColorAssignmentCaption;
                    translationReference.DescriptionTranslationId = TranslationCommandIds.ShowTableColorAssignmentDescription;
                    translationReference.KeyTipTranslationId = TranslationCommandIds.ShowTableColorAssignmentKeyTip;
                    // The image keys come from the TcaFolder resources, while the translation ids
                    // use the ShowTableColorAssignment names.
                    translationReference.SmallImageKey = LanvemexCommandViewResources.TcaFolder_SmallImageKey;
                    translationReference.LargeImageKey = LanvemexCommandViewResources.TcaFolder_LargeImageKey;
                    var command = new RibbonCommand(LanvemexCommandViewResources.TcaFolder_SmallImage, typeof(LanvemexCommands));
                    command.ImageSourceLarge = LanvemexImageLoader.Resize(LanvemexImageLoader.Load(LanvemexCommandViewResources.TcaFolder_LargeImageKey, false), 32, 32);
                    command.ImageSourceSmall = LanvemexImageLoader.Resize(LanvemexImageLoader.Load(LanvemexCommandViewResources.TcaFolder_SmallImageKey, false), 16, 16);
                    command.KeyTipAccessText = CommandTranslator.Translate(TranslationCommandIds.ShowTableColorAssignmentKeyTip);
                    command.Tag = new RibbonCommandImageKeys(LanvemexCommandViewResources.TcaFolder_SmallImageKey, LanvemexCommandViewResources.TcaFolder_LargeImageKey, null);
                    command.Label = CommandTranslator.Translate(TranslationCommandIds.ShowTableColorAssignmentCaption);
                    command.Description = CommandTranslator.Translate(TranslationCommandIds.ShowTableColorAssignmentDescription);
                    translationReference.Command = command;
                    // Command is set first, so the stored entry under key 7 is complete.
                    J.Add(7, translationReference);
                    commandTranslationReference = translationReference;
                }
                return commandTranslationReference;
            }
        }

        /// <summary>
        /// Get the command to open the ShapeMeasurement view
        /// </summary>
        public static CommandTranslationReference ShapeMeasureView
        {
            get
            {
                CommandTranslationReference commandTranslationReference;
                // Key 10 belongs only to this command. It must match the Add below.
                if (!J.TryGetValue(10, out commandTranslationReference))
                {
                    var translationReference = new CommandTranslationReference();
                    translationReference.LabelTranslationId = TranslationCommandIds.ShapeMeasurementCaption;
                    translationReference.DescriptionTranslationId = TranslationCommandIds.ShapeMeasurementDescription;
                    translationReference.KeyTipTranslationId = TranslationCommandIds.ShapeMeasurementKeyTip;
                    translationReference.SmallImageKey = LanvemexCommandViewResources.ShapeMeasurement_SmallImageKey;
                    translationReference.LargeImageKey = LanvemexCommandViewResources.ShapeMeasurement_LargeImageKey;
                    // The name passed here is ShapeMeasurement itself, not a _SmallImage member as
                    // in some other commands.
                    var command = new RibbonCommand(LanvemexCommandViewResources.ShapeMeasurement, typeof(LanvemexCommands));
                    command.ImageSourceLarge = LanvemexImageLoader.Resize(LanvemexImageLoader.Load(LanvemexCommandViewResources.ShapeMeasurement_LargeImageKey, false), 32, 32);
                    command.ImageSourceSmall = LanvemexImageLoader.Resize(LanvemexImageLoader.Load(LanvemexCommandViewResources.ShapeMeasurement_SmallImageKey, false), 16, 16);
                    command.KeyTipAccessText = CommandTranslator.Translate(TranslationCommandIds.ShapeMeasurementKeyTip);
                    command.Tag = new RibbonCommandImageKeys(LanvemexCommandViewResources.ShapeMeasurement_SmallImageKey, LanvemexCommandViewResources.ShapeMeasurement_LargeImageKey, null);
                    command.Label = CommandTranslator.Translate(TranslationCommandIds.ShapeMeasurementCaption);
                    command.Description = CommandTranslator.Translate(TranslationCommandIds.ShapeMeasurementDescription);
                    translationReference.Command = command;
                    // The stored entry under key 10 already holds its command.
                    J.Add(10, translationReference);
                    commandTranslationReference = translationReference;
                }
                return commandTranslationReference;
            }
        }

        /// <summary>
        /// Get the command to open the ShapeMeasurement linking mode view
        /// </summary>
        public static CommandTranslationReference ShapeMeasureLinkingView
        {
            get
            {
                CommandTranslationReference commandTranslationReference;
                // Key 13 belongs to linking mode. It stays separate from the plain measurement
                // command under key 10, so the two get separate RibbonCommand instances.
                if (!J.TryGetValue(13, out commandTranslationReference))
                {
                    var translationReference = new CommandTranslationReference();
                    translationReference.LabelTranslationId = TranslationCommandIds.ShapeMeasurementLinkCaption;
                    translationReference.DescriptionTranslationId = TranslationCommandIds.ShapeMeasurementLinkDescription;
                    translationReference.KeyTipTranslationId = TranslationCommandIds.ShapeMeasurementLinkKeyTip;
                    translationReference.SmallImageKey = LanvemexCommandViewResources.ShapeMeasurementLink_SmallImageKey;
                    translationReference.LargeImageKey = LanvemexCommandViewResources.ShapeMeasurementLink_LargeImageKey;
                    var command = new RibbonCommand(LanvemexCommandViewResources.ShapeMeasurementLink, typeof(LanvemexCommands));
                    command.ImageSourceLarge = LanvemexImageLoader.Resize(LanvemexImageLoader.Load(LanvemexCommandViewResources.ShapeMeasurementLink_LargeImageKey, false), 32, 32);
                    command.ImageSourceSmall = LanvemexImageLoader.Resize(LanvemexImageLoader.Load(LanvemexCommandViewResources.ShapeMeasurementLink_SmallImageKey, false), 16, 16);
                    command.KeyTipAccessText = CommandTranslator.Translate(TranslationCommandIds.ShapeMeasurementLinkKeyTip);
                    command.Tag = new RibbonCommandImageKeys(LanvemexCommandViewResources.ShapeMeasurementLink_SmallImageKey, LanvemexCommandViewResources.ShapeMeasurementLink_LargeImageKey, null);
                    command.Label = CommandTranslator.Translate(TranslationCommandIds.ShapeMeasurementLinkCaption);
                    command.Description = CommandTranslator.Translate(TranslationCommandIds.ShapeMeasurementLinkDescription);
                    translationReference.Command = command;
                    // The key must match the lookup above.
                    J.Add(13, translationReference);
                    commandTranslationReference = translationReference;
                }
                return commandTranslationReference;
            }
        }

        /// <summary>
        /// Get the command to open the ShapeLineProperties view
        /// </summary>
        public static CommandTranslationReference ShowShapeLineProperties
        {
            get
            {
                CommandTranslationReference commandTranslationReference;
                // Key 16 belongs only to this command. It must match the Add below.
                if (!J.TryGetValue(16, out commandTranslationReference))
                {
                    var translationReference = new CommandTranslationReference();
                    translationReference.LabelTranslationId = TranslationCommandIds.ShowShapeLinePropertiesCaption;
                    translationReference.DescriptionTranslationId = TranslationCommandIds.ShowShapeLinePropertiesDescription;
                    translationReference.KeyTipTranslationId = TranslationCommandIds.ShowShapeLinePropertiesKeyTip;
                    translationReference.SmallImageKey = LanvemexCommandViewResources.ShapeLineProperties_SmallImageKey;
                    translationReference.LargeImageKey = LanvemexCommandViewResources.ShapeLineProperties_LargeImageKey;
                    var command = new RibbonCommand(LanvemexCommandViewResources.ShapeLineProperties_SmallImage, typeof(LanvemexCommands));
                    command.ImageSourceLarge = LanvemexImageLoader.Resize(LanvemexImageLoader.Load(LanvemexCommandViewResources.ShapeLineProperties_LargeImageKey, false), 32, 32);
                    command.ImageSourceSmall = LanvemexImageLoader.Resize(LanvemexImageLoader.Load(LanvemexCommandViewResources.ShapeLineProperties_SmallImageKey, false), 16, 16);
                    command.KeyTipAccessText = CommandTranslator.Translate(TranslationCommandIds.ShowShapeLinePropertiesKeyTip);
                    command.Tag = new RibbonCommandImageKeys(LanvemexCommandViewResources.ShapeLineProperties_SmallImageKey, LanvemexCommandViewResources.ShapeLineProperties_LargeImageKey, null);
                    command.Label = CommandTranslator.Translate(TranslationCommandIds.ShowShapeLinePropertiesCaption);
                    command.Description = CommandTranslator.Translate(TranslationCommandIds.ShowShapeLinePropertiesDescription);
                    translationReference.Command = command;
                    // Command is set first, so the stored entry under key 16 is complete.
                    J.Add(16, translationReference);
                    commandTranslationReference = translationReference;
                }
                return commandTranslationReference;
            }
        }

        /// <summary>
        /// Get the command to open the ShapeMarkProperties view
        /// </summary>
        public static CommandTranslationReference ShowShapeMarkProperties
        {
            get
            {
                CommandTranslationReference commandTranslationReference;
                // Key 19 belongs only to this command. It must match the Add below.
                if (!J.TryGetValue(19, out commandTranslationReference))
                {
                    var translationReference = new CommandTranslationReference();
                    translationReference.LabelTranslationId = TranslationCommandIds.ShowShapeMarkPropertiesCaption;
                    translationReference.DescriptionTranslationId = TranslationCommandIds.ShowShapeMarkPropertiesDescription;
                    translationReference.KeyTipTranslationId = TranslationCommandIds.ShowShapeMarkPropertiesKeyTip;
                    translationReference.SmallImageKey = LanvemexCommandViewResources.ShapeMarkProperties_SmallImageKey;
                    translationReference.LargeImageKey = LanvemexCommandViewResources.ShapeMarkProperties_LargeImageKey;
                    var command = new RibbonCommand(LanvemexCommandViewResources.ShapeMarkProperties_SmallImage, typeof(LanvemexCommands));
                    command.ImageSourceLarge = LanvemexImageLoader.Resize(LanvemexImageLoader.Load(LanvemexCommandViewResources.ShapeMarkProperties_LargeImageKey, false), 32, 32);
                    command.ImageSourceSmall = LanvemexImageLoader.Resize(LanvemexImageLoader.Load(LanvemexCommandViewResources.ShapeMarkProperties_SmallImageKey, false), 16, 16);
                    command.KeyTipAccessText = CommandTranslator.Translate(TranslationCommandIds.ShowShapeMarkPropertiesKeyTip);
                    command.Tag = new RibbonCommandImageKeys(LanvemexCommandViewResources.ShapeMarkProperties_SmallImageKey, LanvemexCommandViewResources.ShapeMarkProperties_LargeImageKey, null);
                    command.Label = CommandTranslator.Translate(TranslationCommandIds.ShowShapeMarkPropertiesCaption);
                    command.Description = CommandTranslator.Translate(TranslationCommandIds.ShowShapeMarkPropertiesDescription);
                    translationReference.Command = command;
                    // The stored entry under key 19 already holds its command.
                    J.Add(19, translationReference);
                    commandTranslationReference = translationReference;
                }
                return commandTranslationReference;
            }
        }

        /// <summary>
        /// Get the command to open the ShapeDimensionShapeView
        /// </summary>
        public static CommandTranslationReference ShowDimensionShapeView
        {
            get
            {
                CommandTranslationReference commandTranslationReference;
                // Key 22 belongs only to this command. It must match the Add below.
                if (!J.TryGetValue(22, out commandTranslationReference))
                {
                    var translationReference = new CommandTranslationReference();
                    translationReference.LabelTranslationId = TranslationCommandIds.ShowShapeDimensionShapeRelationCaption;
                    translationReference.DescriptionTranslationId = TranslationCommandIds.ShowShapeDimensionShapeRelationDescription;
                    translationReference.KeyTipTranslationId = TranslationCommandIds.ShowShapeDimensionShapeRelationKeyTip;
                    translationReference.SmallImageKey = LanvemexCommandViewResources.ShapeDimensionShapeRelation_SmallImageKey;
                    translationReference.LargeImageKey = LanvemexCommandViewResources.ShapeDimensionShapeRelation_LargeImageKey;
                    var command = new RibbonCommand(LanvemexCommandViewResources.ShapeDimensionShapeRelation_SmallImage, typeof(LanvemexCommands));
                    command.ImageSourceLarge = LanvemexImageLoader.Resize(LanvemexImageLoader.Load(LanvemexCommandViewResources.ShapeDimensionShapeRelation_LargeImageKey, false), 32, 32);
                    command.ImageSourceSmall = LanvemexImageLoader.Resize(LanvemexImageLoader.Load(LanvemexCommandViewResources.ShapeDimensionShapeRelation_SmallImageKey, false), 16, 16);
                    command.KeyTipAccessText = CommandTranslator.Translate(TranslationCommandIds.ShowShapeDimensionShapeRelationKeyTip);
                    command.Tag = new RibbonCommandImageKeys(LanvemexCommandViewResources.ShapeDimensionShapeRelation_SmallImageKey, LanvemexCommandViewResources.ShapeDimensionShapeRelation_LargeImageKey, null);
                    command.Label = CommandTranslator.Translate(TranslationCommandIds.ShowShapeDimensionShapeRelationCaption);
                    command.Description = CommandTranslator.Translate(TranslationCommandIds.ShowShapeDimensionShapeRelationDescription);
                    translationReference.Command = command;
                    // Command is set first, so the stored entry under key 22 is complete.
                    J.Add(22, translationReference);
                    commandTranslationReference = translationReference;
                }
                return commandTranslationReference;
            }
        }

        /// <summary>
        /// Get the command to open the ShapeDimensionCorrectionRelation
        /// </summary>
        public static CommandTranslationReference ShowDimensionCorrectionShapeView
        {
            get
            {
                CommandTranslationReference commandTranslationReference;
                // Key 25 is kept apart from the dimension shape relation command under key 22, so
                // each has its own instance, icons and texts.
                if (!J.TryGetValue(25, out commandTranslationReference))
                {
                    var translationReference = new CommandTranslationReference();
                    translationReference.LabelTranslationId = TranslationCommandIds.ShowShapeDimensionShapeCorrectionRelationCaption;
                    translationReference.DescriptionTranslationId = TranslationCommandIds.ShowShapeDimensionShapeCorrectionRelationDescription;
                    translationReference.KeyTipTranslationId = TranslationCommandIds.ShowShapeDimensionShapeCorrectionRelationKeyTip;
                    translationReference.SmallImageKey = LanvemexCommandViewResources.ShapeDimensionShapeCorrectionRelation_SmallImageKey;
                    translationReference.LargeImageKey = LanvemexCommandViewResources.ShapeDimensionShapeCorrectionRelation_LargeImageKey;
                    var command = new RibbonCommand(LanvemexCommandViewResources.ShapeDimensionShapeCorrectionRelation_SmallImage, typeof(LanvemexCommands));
                    command.ImageSourceLarge = LanvemexImageLoader.Resize(LanvemexImageLoader.Load(LanvemexCommandViewResources.ShapeDimensionShapeCorrectionRelation_LargeImageKey, false), 32, 32);
                    command.ImageSourceSmall = LanvemexImageLoader.Resize(LanvemexImageLoader.Load(LanvemexCommandViewResources.ShapeDimensionShapeCorrectionRelation_SmallImageKey, false), 16, 16);
                    command.KeyTipAccessText = CommandTranslator.Translate(TranslationCommandIds.ShowShapeDimensionShapeCorrectionRelationKeyTip);
                    command.Tag = new RibbonCommandImageKeys(LanvemexCommandViewResources.ShapeDimensionShapeCorrectionRelation_SmallImageKey, LanvemexCommandViewResources.ShapeDimensionShapeCorrectionRelation_LargeImageKey, null);
                    command.Label = CommandTranslator.Translate(TranslationCommandIds.ShowShapeDimensionShapeCorrectionRelationCaption);
                    command.Description = CommandTranslator.Translate(TranslationCommandIds.ShowShapeDimensionShapeCorrectionRelationDescription);
                    translationReference.Command = command;
                    // The key must match the lookup above.
                    J.Add(25, translationReference);
                    commandTranslationReference = translationReference;
                }
                return commandTranslationReference;
            }
        }

        /// <summary>
        /// Get the command to open the ShapeAllSizeShapeView
        /// </summary>
        public static CommandTranslationReference ShowAllSizeShapeView
        {
            get
            {
                CommandTranslationReference commandTranslationReference;
                // Key 28 belongs only to this command. The translation ids and images use the
                // ShapeSizeSetup names, not the property name.
                if (!J.TryGetValue(28, out commandTranslationReference))
                {
                    var translationReference = new CommandTranslationReference();
                    translationReference.LabelTranslationId = TranslationCommandIds.ShowShapeSizeSetupCaption;
                    translationReference.DescriptionTranslationId = TranslationCommandIds.ShowShapeSizeSetupDescription;
                    translationReference.KeyTipTranslationId = TranslationCommandIds.ShowShapeSizeSetupKeyTip;
                    translationReference.SmallImageKey = LanvemexCommandViewResources.ShapeSizeSetup_SmallImageKey;
                    translationReference.LargeImageKey = LanvemexCommandViewResources.ShapeSizeSetup_LargeImageKey;
                    var command = new RibbonCommand(LanvemexCommandViewResources.ShapeSizeSetup, typeof(LanvemexCommands));
                    command.ImageSourceLarge = LanvemexImageLoader.Resize(LanvemexImageLoader.Load(LanvemexCommandViewResources.ShapeSizeSetup_LargeImageKey, false), 32, 32);
                    command.ImageSourceSmall = LanvemexImageLoader.Resize(LanvemexImageLoader.Load(LanvemexCommandViewResources.ShapeSizeSetup_SmallImageKey, false), 16, 16);
                    command.KeyTipAccessText = CommandTranslator.Translate(TranslationCommandIds.ShowShapeSizeSetupKeyTip);
                    command.Tag = new RibbonCommandImageKeys(LanvemexCommandViewResources.ShapeSizeSetup_SmallImageKey, LanvemexCommandViewResources.ShapeSizeSetup_LargeImageKey, null);
                    command.Label = CommandTranslator.Translate(TranslationCommandIds.ShowShapeSizeSetupCaption);
                    command.Description = CommandTranslator.Translate(TranslationCommandIds.ShowShapeSizeSetupDescription);
                    translationReference.Command = command;
                    // Command is set first, so the stored entry under key 28 is complete.
                    J.Add(28, translationReference);
                    commandTranslationReference = translationReference;
                }
                return commandTranslationReference;
            }
        }

        /// <summary>
        /// Get the command to open the KnitSpecShapeView
        /// </summary>
        public static CommandTranslationReference ShowKnitSpecShapeView
        {
            get
            {
                CommandTranslationReference commandTranslationReference;
                // Key 31 belongs only to this command. The translation ids and images use the
                // ShapeFit names, not the property name.
                if (!J.TryGetValue(31, out commandTranslationReference))
                {
                    var translationReference = new CommandTranslationReference();
                    translationReference.LabelTranslationId = TranslationCommandIds.ShowShapeFitCaption;
                    translationReference.DescriptionTranslationId = TranslationCommandIds.ShowShapeFitDescription;
                    translationReference.KeyTipTranslationId = TranslationCommandIds.ShowShapeFitKeyTip;
                    translationReference.SmallImageKey = LanvemexCommandViewResources.ShapeFit_SmallImageKey;
                    translationReference.LargeImageKey = LanvemexCommandViewResources.ShapeFit_LargeImageKey;
                    var command = new RibbonCommand(LanvemexCommandViewResources.ShapeFit, typeof(LanvemexCommands));
                    command.ImageSourceLarge = LanvemexImageLoader.Resize(LanvemexImageLoader.Load(LanvemexCommandViewResources.ShapeFit_LargeImageKey, false), 32, 32);
                    command.ImageSourceSmall = LanvemexImageLoader.Resize(LanvemexImageLoader.Load(LanvemexCommandViewResources.ShapeFit_SmallImageKey, false), 16, 16);
                    command.KeyTipAccessText = CommandTranslator.Translate(TranslationCommandIds.ShowShapeFitKeyTip);
                    command.Tag = new RibbonCommandImageKeys(LanvemexCommandViewResources.ShapeFit_SmallImageKey, LanvemexCommandViewResources.ShapeFit_LargeImageKey, null);
                    command.Label = CommandTranslator.Translate(TranslationCommandIds.ShowShapeFitCaption);
                    command.Description = CommandTranslator.Translate(TranslationCommandIds.ShowShapeFitDescription);
                    translationReference.Command = command;
                    // The stored entry under key 31 already holds its command.
                    J.Add(31, translationReference);
                    commandTranslationReference = translationReference;
                }
                return commandTranslationReference;
            }
        }

        /// <summary>
        /// Get the command to open the StartPage
        /// </summary>
        public static CommandTranslationReference StartPage
        {
            get
            {
                CommandTranslationReference commandTranslationReference;
                // Key 34 belongs only to this command. It must match the Add below.
                if (!J.TryGetValue(34, out commandTranslationReference))
                {
                    var translationReference = new CommandTranslationReference();
                    translationReference.LabelTranslationId = TranslationCommandIds.ShowStartPageCaption;
                    translationReference.DescriptionTranslationId = TranslationCommandIds.ShowStartPageDescription;
                    translationReference.KeyTipTranslationId = TranslationCommandIds.ShowStartPageKeyTip;
                    translationReference.SmallImageKey = LanvemexCommandViewResources.StartPage_SmallImageKey;
                    translationReference.LargeImageKey = LanvemexCommandViewResources.StartPage_LargeImageKey;
                    // The name passed here is the StartPage_Small member.
                    var command = new RibbonCommand(LanvemexCommandViewResources.StartPage_Small, typeof(LanvemexCommands));
                    command.ImageSourceLarge = LanvemexImageLoader.Resize(LanvemexImageLoader.Load(LanvemexCommandViewResources.StartPage_LargeImageKey, false), 32, 32);
                    command.ImageSourceSmall = LanvemexImageLoader.Resize(LanvemexImageLoader.Load(LanvemexCommandViewResources.StartPage_SmallImageKey, false), 16, 16);
                    command.KeyTipAccessText = CommandTranslator.Translate(TranslationCommandIds.ShowStartPageKeyTip);
                    command.Tag = new RibbonCommandImageKeys(LanvemexCommandViewResources.StartPage_SmallImageKey, LanvemexCommandViewResources.StartPage_LargeImageKey, null);
                    command.Label = CommandTranslator.Translate(TranslationCommandIds.ShowStartPageCaption);
                    command.Description = CommandTranslator.Translate(TranslationCommandIds.ShowStartPageDescription);
                    translationReference.Command = command;
                    // Command is set first, so the stored entry under key 34 is complete.
                    J.Add(34, translationReference);
                    commandTranslationReference = translationReference;
                }
                return commandTranslationReference;
            }
        }

        /// <summary>
        /// Get the command for the stitch density
        /// </summary>
        public static CommandTranslationReference StitchDensity
        {
            get
            {
                CommandTranslationReference commandTranslationReference;
                // Key 37 belongs only to this command. It must match the Add below.
                if (!J.TryGetValue(37, out commandTranslationReference))
                {
                    // No image keys are set on this reference, and no image sources are set on the
                    // command, so it has no 32 or 16 pixel icons of its own. Only the Tag names an
                    // icon.
                    var translationReference = new CommandTranslationReference();
                    translationReference.LabelTranslationId = TranslationCommandIds.StitchDensityCaption;
                    translationReference.DescriptionTranslationId = TranslationCommandIds.StitchDensityDescription;
                    translationReference.KeyTipTranslationId = TranslationCommandIds.StitchDensityKeyTip;
                    // The first argument is a command name from resources, not an image member as
                    // in the commands above.
                    var command = new RibbonCommand(LanvemexCommandViewResources.StitchDensity_CommandName, typeof(LanvemexCommands));
                    command.KeyTipAccessText = CommandTranslator.Translate(TranslationCommandIds.StitchDensityKeyTip);
                    // The same WindowIcon key is given as both the small and the large image key.
                    command.Tag = new RibbonCommandImageKeys(LanvemexCommandViewResources.WindowIcon, LanvemexCommandViewResources.WindowIcon, null);
                    command.Label = CommandTranslator.Translate(TranslationCommandIds.StitchDensityCaption);
                    command.Description = CommandTranslator.Translate(TranslationCommandIds.StitchDensityDescription);
                    translationReference.Command = command;
                    // The stored entry under key 37 already holds its command.
                    J.Add(37, translationReference);
                    commandTranslationReference = translationReference;
                }
                return commandTranslationReference;
            }
        }

        /// <summary>
        /// Get the command for the default position of all open tool windows
        /// </summary>
        public static CommandTranslationReference ToolWindowsDefaultPosition
        {
            get
            {
                CommandTranslationReference commandTranslationReference;
                // Key 40 belongs only to this command. It must match the Add below.
                if (!J.TryGetValue(40, out commandTranslationReference))
                {
                    // Only label and description ids are set. There is no key tip id, no key tip
                    // text and no image key on the reference.
                    var translationReference = new CommandTranslationReference();
                    translationReference.LabelTranslationId = TranslationCommandIds.ToolWindowsDefaultPositionCaption;
                    translationReference.DescriptionTranslationId = TranslationCommandIds.ToolWindowsDefaultPositionDescription;
                    var command = new RibbonCommand(LanvemexCommandViewResources.ToolWindowsDefaultPosition_CommandName, typeof(LanvemexCommands));
                    // Like StitchDensity, the Tag carries WindowIcon as both the small and the
                    // large key, and no image sources are set.
                    command.Tag = new RibbonCommandImageKeys(LanvemexCommandViewResources.WindowIcon, LanvemexCommandViewResources.WindowIcon, null);
                    command.Label = CommandTranslator.Translate(TranslationCommandIds.ToolWindowsDefaultPositionCaption);
                    command.Description = CommandTranslator.Translate(TranslationCommandIds.ToolWindowsDefaultPositionDescription);
                    translationReference.Command = command;
                    // Command is set first, so the stored entry under key 40 is complete.
                    J.Add(40, translationReference);
                    commandTranslationReference = translationReference;
                }
                return commandTranslationReference;
            }
        }

        /// <summary>
        /// Get the command to open the Undo
        /// </summary>
        public static CommandTranslationReference Undo
        {
            get
            {
                CommandTranslationReference commandTranslationReference;
                // Key 43 belongs only to this command. It must match the Add below.
                if (!J.TryGetValue(43, out commandTranslationReference))
                {
                    // No key tip id is set and KeyTipAccessText stays unset, so this command is
                    // built without a translated key tip.
                    var translationReference = new CommandTranslationReference();
                    translationReference.LabelTranslationId = TranslationCommandIds.ShowUndoCaption;
                    translationReference.DescriptionTranslationId = TranslationCommandIds.ShowUndoDescription;
                    translationReference.SmallImageKey = LanvemexCommandViewResources.Undo_SmallImageKey;
                    translationReference.LargeImageKey = LanvemexCommandViewResources.Undo_LargeImageKey;
                    var command = new RibbonCommand(LanvemexCommandViewResources.UndoImage, typeof(LanvemexCommands));
                    // The icons are scaled to 32 and 16 pixels, as for the view commands.
                    command.ImageSourceLarge = LanvemexImageLoader.Resize(LanvemexImageLoader.Load(LanvemexCommandViewResources.Undo_LargeImageKey, false), 32, 32);
                    command.ImageSourceSmall = LanvemexImageLoader.Resize(LanvemexImageLoader.Load(LanvemexCommandViewResources.Undo_SmallImageKey, false), 16, 16);
                    command.Tag = new RibbonCommandImageKeys(LanvemexCommandViewResources.Undo_SmallImageKey, LanvemexCommandViewResources.Undo_LargeImageKey, null);
                    command.Label = CommandTranslator.Translate(TranslationCommandIds.ShowUndoCaption);
                    command.Description = CommandTranslator.Translate(TranslationCommandIds.ShowUndoDescription);
                    translationReference.Command = command;
                    // The stored entry under key 43 already holds its command.
                    J.Add(43, translationReference);
                    commandTranslationReference = translationReference;
                }
                return commandTranslationReference;
            }
        }

        /// <summary>
        /// Get the command to open the YarnCarrierView
        /// </summary>
        public static CommandTranslationReference OpenYarnCarrierView
        {
            get
            {
                CommandTranslationReference commandTranslationReference;
                // Key 47 breaks the step of three used by the keys above. Only its uniqueness and
                // its match with the Add below matter to this code.
                if (!J.TryGetValue(47, out commandTranslationReference))
                {
                    var translationReference = new CommandTranslationReference();
                    translationReference.LabelTranslationId = TranslationCommandIds.ShowYarnCarrierCaption;
                    translationReference.DescriptionTranslationId = TranslationCommandIds.ShowYarnCarrierDescription;
                    translationReference.KeyTipTranslationId = TranslationCommandIds.ShowYarnCarrierKeyTip;
                    translationReference.SmallImageKey = LanvemexCommandViewResources.YarnCarrier_SmallImageKey;
                    translationReference.LargeImageKey = LanvemexCommandViewResources.YarnCarrier_LargeImageKey;
                    // The name passed here is the YarnCarrier member itself.
                    var command = new RibbonCommand(LanvemexCommandViewResources.YarnCarrier, typeof(LanvemexCommands));
                    command.ImageSourceLarge = LanvemexImageLoader.Resize(LanvemexImageLoader.Load(LanvemexCommandViewResources.YarnCarrier_LargeImageKey, false), 32, 32);
                    command.ImageSourceSmall = LanvemexImageLoader.Resize(LanvemexImageLoader.Load(LanvemexCommandViewResources.YarnCarrier_SmallImageKey, false), 16, 16);
                    command.KeyTipAccessText = CommandTranslator.Translate(TranslationCommandIds.ShowYarnCarrierKeyTip);
                    command.Tag = new RibbonCommandImageKeys(LanvemexCommandViewResources.YarnCarrier_SmallImageKey, LanvemexCommandViewResources.YarnCarrier_LargeImageKey, null);
                    command.Label = CommandTranslator.Translate(TranslationCommandIds.ShowYarnCarrierCaption);
                    command.Description = CommandTranslator.Translate(TranslationCommandIds.ShowYarnCarrierDescription);
                    translationReference.Command = command;
                    // Command is set first, so the stored entry under key 47 is complete. The key
                    // must equal the lookup above.
                    J.Add(47, translationReference);
                    commandTranslationReference = translationReference;
                }
                return commandTranslationReference;
            }
        }
    }
}
