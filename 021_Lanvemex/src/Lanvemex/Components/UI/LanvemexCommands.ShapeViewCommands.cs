/*
 * Lazily builds the static ribbon commands of LanvemexCommands: the yarn, color assignment and
 * shape commands, plus start page, stitch density, tool window reset, undo and yarn carrier. Each
 * getter calls TryGetValue on J with its own integer key. Only when that fails does it create a
 * CommandTranslationReference, fill it with translation ids and image keys, and attach a
 * RibbonCommand. The command's texts are resolved through TranslationManager and its icons are
 * rendered from vector graphics by ImageLibrary. The getter then adds the reference to J under the
 * same key. The getters take no arguments and never call one another, so any of them may be read
 * first.
 */
using System.Windows.Media;
using ActiproSoftware.Windows.Controls.Ribbon.Input;
using Lanvemex.Components.Business;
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
            // A new instance is built only when TryGetValue reports no entry for key 4. Otherwise
            // the reference it produced is returned unchanged, so the translation lookups and
            // image rendering below do not run again on that path.
            get
            {
                // Assigned on both paths before the return: by TryGetValue on a hit, or by the
                // freshly built reference at the end of the block on a miss.
                CommandTranslationReference commandTranslationReference;
                if (!J.TryGetValue(4, out commandTranslationReference))
                {
                    // The reference stores translation ids, not texts. Its Label, Description and
                    // KeyTipTranslationId hold the ShowYarnConsumption ids, and the command's
                    // Label, Description and KeyTipAccessText further down are resolved from those
                    // same three ids.
                    var translationReference = new CommandTranslationReference();
                    translationReference.Label = TranslationCommandIds.ShowYarnConsumptionCaption;
                    translationReference.Description = TranslationCommandIds.ShowYarnConsumptionDescription;
                    translationReference.KeyTipTranslationId = TranslationCommandIds.ShowYarnConsumptionKeyTip;
                    // These two image keys are the same pair later passed to ImageLibrary and to
                    // the LanvemexCommandTag, so the reference, the rendered icons and the tag all
                    // name one pair of graphics. Changing one occurrence without the others would
                    // make them disagree.
                    translationReference.ImageSourceSmallKey = LanvemexCommandViewResources.ShowYarnConsumption_SmallImageKey;
                    translationReference.ImageSourceLargeKey = LanvemexCommandViewResources.ShowYarnConsumption_LargeImageKey;
                    // The first constructor argument is a value from LanvemexCommandViewResources;
                    // the second makes LanvemexCommands the owner type of the command.
                    var command = new RibbonCommand(LanvemexCommandViewResources.ShowYarnConsumption_SmallImage, typeof(LanvemexCommands));
                    // Each vector graphic is loaded with false as the second argument and then
                    // rendered at a fixed pixel size: the large key at 32 by 32 and the small key
                    // at 16 by 16. Swapping the keys would render the small graphic at 32 pixels
                    // and the large one at 16.
                    command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic(LanvemexCommandViewResources.ShowYarnConsumption_LargeImageKey, false).CreateBitmap(32, 32);
                    command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic(LanvemexCommandViewResources.ShowYarnConsumption_SmallImageKey, false).CreateBitmap(16, 16);
                    // GetTextById runs once, at creation, so KeyTipAccessText, Label and
                    // Description hold the text returned at that moment. The ids kept in the
                    // reference remain the link back to where those texts came from.
                    command.KeyTipAccessText = TranslationManager.GetTextById(TranslationCommandIds.ShowYarnConsumptionKeyTip);
                    // The tag repeats the small and large image keys in that order and passes null
                    // as its third argument.
                    command.Tag = new LanvemexCommandTag(LanvemexCommandViewResources.ShowYarnConsumption_SmallImageKey, LanvemexCommandViewResources.ShowYarnConsumption_LargeImageKey, null);
                    command.Label = TranslationManager.GetTextById(TranslationCommandIds.ShowYarnConsumptionCaption);
                    command.Description = TranslationManager.GetTextById(TranslationCommandIds.ShowYarnConsumptionDescription);
                    // The command is attached before the reference goes into J, so the reference
                    // is complete when it is added. If any image load, bitmap creation or text
                    // lookup above throws, the Add is never reached, and the next read attempts
                    // the whole build again.
                    translationReference.Command = command;
                    // Key 4 is used by this getter alone in this file. Across the file the keys
                    // run 4 through 43 in steps of 3, then 47, and a new getter needs a key
                    // distinct from all of them.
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
            // Same lazy pattern under key 7. The texts come from the ShowTableColorAssignment ids
            // and the icons from the TcaFolder keys, not from identifiers spelled like the
            // property name.
            get
            {
                CommandTranslationReference commandTranslationReference;
                // A hit for key 7 skips the whole block, so none of the image loads or
                // translations below repeat on later reads.
                if (!J.TryGetValue(7, out commandTranslationReference))
                {
                    var translationReference = new CommandTranslationReference();
                    translationReference.Label = TranslationCommandIds.ShowTableColorAssignmentCaption;
                    translationReference.Description = TranslationCommandIds.ShowTableColorAssignmentDescription;
                    translationReference.KeyTipTranslationId = TranslationCommandIds.ShowTableColorAssignmentKeyTip;
                    // The small and large keys are TcaFolder_SmallImageKey and
                    // TcaFolder_LargeImageKey. This pair also goes into the tag and into the two
                    // CreateBitmap calls below.
                    translationReference.ImageSourceSmallKey = LanvemexCommandViewResources.TcaFolder_SmallImageKey;
                    translationReference.ImageSourceLargeKey = LanvemexCommandViewResources.TcaFolder_LargeImageKey;
                    // The constructor receives TcaFolder_SmallImage, a different member from the
                    // TcaFolder_SmallImageKey used for the reference, the bitmap and the tag.
                    var command = new RibbonCommand(LanvemexCommandViewResources.TcaFolder_SmallImage, typeof(LanvemexCommands));
                    command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic(LanvemexCommandViewResources.TcaFolder_LargeImageKey, false).CreateBitmap(32, 32);
                    command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic(LanvemexCommandViewResources.TcaFolder_SmallImageKey, false).CreateBitmap(16, 16);
                    // The key tip text resolves ShowTableColorAssignmentKeyTip, the same id stored
                    // as KeyTipTranslationId above.
                    command.KeyTipAccessText = TranslationManager.GetTextById(TranslationCommandIds.ShowTableColorAssignmentKeyTip);
                    command.Tag = new LanvemexCommandTag(LanvemexCommandViewResources.TcaFolder_SmallImageKey, LanvemexCommandViewResources.TcaFolder_LargeImageKey, null);
                    command.Label = TranslationManager.GetTextById(TranslationCommandIds.ShowTableColorAssignmentCaption);
                    command.Description = TranslationManager.GetTextById(TranslationCommandIds.ShowTableColorAssignmentDescription);
                    translationReference.Command = command;
                    // Added under key 7 only after the command carries its texts and both bitmaps.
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
            // Builds the key 10 entry from the ShapeMeasurement caption, description and key tip
            // ids and the ShapeMeasurement image keys.
            get
            {
                CommandTranslationReference commandTranslationReference;
                // On a miss, execution falls into the block; on a hit, it goes straight to the
                // return with the earlier instance.
                if (!J.TryGetValue(10, out commandTranslationReference))
                {
                    var translationReference = new CommandTranslationReference();
                    translationReference.Label = TranslationCommandIds.ShapeMeasurementCaption;
                    translationReference.Description = TranslationCommandIds.ShapeMeasurementDescription;
                    translationReference.KeyTipTranslationId = TranslationCommandIds.ShapeMeasurementKeyTip;
                    translationReference.ImageSourceSmallKey = LanvemexCommandViewResources.ShapeMeasurement_SmallImageKey;
                    translationReference.ImageSourceLargeKey = LanvemexCommandViewResources.ShapeMeasurement_LargeImageKey;
                    // The constructor gets LanvemexCommandViewResources.ShapeMeasurement itself,
                    // not a member ending in _SmallImage as in the yarn consumption getter.
                    var command = new RibbonCommand(LanvemexCommandViewResources.ShapeMeasurement, typeof(LanvemexCommands));
                    // As in every getter that renders images, the large key becomes a 32 by 32
                    // bitmap and the small key a 16 by 16 bitmap.
                    command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic(LanvemexCommandViewResources.ShapeMeasurement_LargeImageKey, false).CreateBitmap(32, 32);
                    command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic(LanvemexCommandViewResources.ShapeMeasurement_SmallImageKey, false).CreateBitmap(16, 16);
                    command.KeyTipAccessText = TranslationManager.GetTextById(TranslationCommandIds.ShapeMeasurementKeyTip);
                    command.Tag = new LanvemexCommandTag(LanvemexCommandViewResources.ShapeMeasurement_SmallImageKey, LanvemexCommandViewResources.ShapeMeasurement_LargeImageKey, null);
                    command.Label = TranslationManager.GetTextById(TranslationCommandIds.ShapeMeasurementCaption);
                    command.Description = TranslationManager.GetTextById(TranslationCommandIds.ShapeMeasurementDescription);
                    translationReference.Command = command;
                    // Key 10 is used only after every property of the command has been set.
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
            // Key 13 entry built from the ShapeMeasurementLink ids and keys. It is a separate
            // object from the key 10 measurement command, even though both share the
            // ShapeMeasurement prefix.
            get
            {
                CommandTranslationReference commandTranslationReference;
                if (!J.TryGetValue(13, out commandTranslationReference))
                {
                    var translationReference = new CommandTranslationReference();
                    // These ids are resolved again for the command further down, so editing one
                    // place without the other would leave the reference and the displayed text out
                    // of step.
                    translationReference.Label = TranslationCommandIds.ShapeMeasurementLinkCaption;
                    translationReference.Description = TranslationCommandIds.ShapeMeasurementLinkDescription;
                    translationReference.KeyTipTranslationId = TranslationCommandIds.ShapeMeasurementLinkKeyTip;
                    translationReference.ImageSourceSmallKey = LanvemexCommandViewResources.ShapeMeasurementLink_SmallImageKey;
                    translationReference.ImageSourceLargeKey = LanvemexCommandViewResources.ShapeMeasurementLink_LargeImageKey;
                    // The constructor takes ShapeMeasurementLink, with no _SmallImage suffix.
                    var command = new RibbonCommand(LanvemexCommandViewResources.ShapeMeasurementLink, typeof(LanvemexCommands));
                    command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic(LanvemexCommandViewResources.ShapeMeasurementLink_LargeImageKey, false).CreateBitmap(32, 32);
                    command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic(LanvemexCommandViewResources.ShapeMeasurementLink_SmallImageKey, false).CreateBitmap(16, 16);
                    // KeyTipAccessText comes from the same ShapeMeasurementLinkKeyTip id stored as
                    // KeyTipTranslationId.
                    command.KeyTipAccessText = TranslationManager.GetTextById(TranslationCommandIds.ShapeMeasurementLinkKeyTip);
                    command.Tag = new LanvemexCommandTag(LanvemexCommandViewResources.ShapeMeasurementLink_SmallImageKey, LanvemexCommandViewResources.ShapeMeasurementLink_LargeImageKey, null);
                    command.Label = TranslationManager.GetTextById(TranslationCommandIds.ShapeMeasurementLinkCaption);
                    command.Description = TranslationManager.GetTextById(TranslationCommandIds.ShapeMeasurementLinkDescription);
                    translationReference.Command = command;
                    // Adding under 13 makes later reads of this property return this instance
                    // without rebuilding it.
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
                // Key 16. A hit returns at once; a miss builds the ShapeLineProperties command.
                if (!J.TryGetValue(16, out commandTranslationReference))
                {
                    var translationReference = new CommandTranslationReference();
                    translationReference.Label = TranslationCommandIds.ShowShapeLinePropertiesCaption;
                    translationReference.Description = TranslationCommandIds.ShowShapeLinePropertiesDescription;
                    translationReference.KeyTipTranslationId = TranslationCommandIds.ShowShapeLinePropertiesKeyTip;
                    // The ShapeLineProperties image keys are reused for the tag and for both
                    // rendered bitmaps.
                    translationReference.ImageSourceSmallKey = LanvemexCommandViewResources.ShapeLineProperties_SmallImageKey;
                    translationReference.ImageSourceLargeKey = LanvemexCommandViewResources.ShapeLineProperties_LargeImageKey;
                    // The constructor gets ShapeLineProperties_SmallImage, following the
                    // _SmallImage form of the yarn consumption getter.
                    var command = new RibbonCommand(LanvemexCommandViewResources.ShapeLineProperties_SmallImage, typeof(LanvemexCommands));
                    command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic(LanvemexCommandViewResources.ShapeLineProperties_LargeImageKey, false).CreateBitmap(32, 32);
                    command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic(LanvemexCommandViewResources.ShapeLineProperties_SmallImageKey, false).CreateBitmap(16, 16);
                    // The key tip text resolves ShowShapeLinePropertiesKeyTip, the same id stored
                    // in KeyTipTranslationId above.
                    command.KeyTipAccessText = TranslationManager.GetTextById(TranslationCommandIds.ShowShapeLinePropertiesKeyTip);
                    command.Tag = new LanvemexCommandTag(LanvemexCommandViewResources.ShapeLineProperties_SmallImageKey, LanvemexCommandViewResources.ShapeLineProperties_LargeImageKey, null);
                    command.Label = TranslationManager.GetTextById(TranslationCommandIds.ShowShapeLinePropertiesCaption);
                    command.Description = TranslationManager.GetTextById(TranslationCommandIds.ShowShapeLinePropertiesDescription);
                    translationReference.Command = command;
                    // Stored under 16 only after the command is complete, so a throw during the
                    // build leaves no entry for this key.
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
                // Key 19, built from the ShowShapeMarkProperties ids and the ShapeMarkProperties
                // image keys.
                if (!J.TryGetValue(19, out commandTranslationReference))
                {
                    var translationReference = new CommandTranslationReference();
                    translationReference.Label = TranslationCommandIds.ShowShapeMarkPropertiesCaption;
                    translationReference.Description = TranslationCommandIds.ShowShapeMarkPropertiesDescription;
                    translationReference.KeyTipTranslationId = TranslationCommandIds.ShowShapeMarkPropertiesKeyTip;
                    translationReference.ImageSourceSmallKey = LanvemexCommandViewResources.ShapeMarkProperties_SmallImageKey;
                    translationReference.ImageSourceLargeKey = LanvemexCommandViewResources.ShapeMarkProperties_LargeImageKey;
                    // ShapeMarkProperties_SmallImage is the constructor's first argument and
                    // LanvemexCommands the owner type.
                    var command = new RibbonCommand(LanvemexCommandViewResources.ShapeMarkProperties_SmallImage, typeof(LanvemexCommands));
                    command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic(LanvemexCommandViewResources.ShapeMarkProperties_LargeImageKey, false).CreateBitmap(32, 32);
                    command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic(LanvemexCommandViewResources.ShapeMarkProperties_SmallImageKey, false).CreateBitmap(16, 16);
                    command.KeyTipAccessText = TranslationManager.GetTextById(TranslationCommandIds.ShowShapeMarkPropertiesKeyTip);
                    // The tag again receives the small key first, the large key second and null
                    // third.
                    command.Tag = new LanvemexCommandTag(LanvemexCommandViewResources.ShapeMarkProperties_SmallImageKey, LanvemexCommandViewResources.ShapeMarkProperties_LargeImageKey, null);
                    command.Label = TranslationManager.GetTextById(TranslationCommandIds.ShowShapeMarkPropertiesCaption);
                    command.Description = TranslationManager.GetTextById(TranslationCommandIds.ShowShapeMarkPropertiesDescription);
                    translationReference.Command = command;
                    // Key 19 ties this reference to this property alone.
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
            // The property name speaks of a dimension shape view, but the code uses the
            // ShowShapeDimensionShapeRelation ids and the ShapeDimensionShapeRelation images,
            // stored under key 22.
            get
            {
                CommandTranslationReference commandTranslationReference;
                if (!J.TryGetValue(22, out commandTranslationReference))
                {
                    var translationReference = new CommandTranslationReference();
                    // The reference's three translation ids all share the
                    // ShowShapeDimensionShapeRelation prefix, and the command's texts below
                    // resolve the same three.
                    translationReference.Label = TranslationCommandIds.ShowShapeDimensionShapeRelationCaption;
                    translationReference.Description = TranslationCommandIds.ShowShapeDimensionShapeRelationDescription;
                    translationReference.KeyTipTranslationId = TranslationCommandIds.ShowShapeDimensionShapeRelationKeyTip;
                    translationReference.ImageSourceSmallKey = LanvemexCommandViewResources.ShapeDimensionShapeRelation_SmallImageKey;
                    translationReference.ImageSourceLargeKey = LanvemexCommandViewResources.ShapeDimensionShapeRelation_LargeImageKey;
                    // The constructor takes ShapeDimensionShapeRelation_SmallImage.
                    var command = new RibbonCommand(LanvemexCommandViewResources.ShapeDimensionShapeRelation_SmallImage, typeof(LanvemexCommands));
                    command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic(LanvemexCommandViewResources.ShapeDimensionShapeRelation_LargeImageKey, false).CreateBitmap(32, 32);
                    command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic(LanvemexCommandViewResources.ShapeDimensionShapeRelation_SmallImageKey, false).CreateBitmap(16, 16);
                    command.KeyTipAccessText = TranslationManager.GetTextById(TranslationCommandIds.ShowShapeDimensionShapeRelationKeyTip);
                    command.Tag = new LanvemexCommandTag(LanvemexCommandViewResources.ShapeDimensionShapeRelation_SmallImageKey, LanvemexCommandViewResources.ShapeDimensionShapeRelation_LargeImageKey, null);
                    command.Label = TranslationManager.GetTextById(TranslationCommandIds.ShowShapeDimensionShapeRelationCaption);
                    command.Description = TranslationManager.GetTextById(TranslationCommandIds.ShowShapeDimensionShapeRelationDescription);
                    translationReference.Command = command;
                    // The entry is added under 22 only once the lookup has failed.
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
            // Key 25, built from the ShowShapeDimensionShapeCorrectionRelation ids. It differs
            // from the key 22 getter only in the Correction part of every id and image key.
            get
            {
                CommandTranslationReference commandTranslationReference;
                if (!J.TryGetValue(25, out commandTranslationReference))
                {
                    var translationReference = new CommandTranslationReference();
                    translationReference.Label = TranslationCommandIds.ShowShapeDimensionShapeCorrectionRelationCaption;
                    translationReference.Description = TranslationCommandIds.ShowShapeDimensionShapeCorrectionRelationDescription;
                    translationReference.KeyTipTranslationId = TranslationCommandIds.ShowShapeDimensionShapeCorrectionRelationKeyTip;
                    // Both image keys carry the ShapeDimensionShapeCorrectionRelation prefix,
                    // matching the tag and the two bitmaps below.
                    translationReference.ImageSourceSmallKey = LanvemexCommandViewResources.ShapeDimensionShapeCorrectionRelation_SmallImageKey;
                    translationReference.ImageSourceLargeKey = LanvemexCommandViewResources.ShapeDimensionShapeCorrectionRelation_LargeImageKey;
                    // The constructor receives ShapeDimensionShapeCorrectionRelation_SmallImage.
                    var command = new RibbonCommand(LanvemexCommandViewResources.ShapeDimensionShapeCorrectionRelation_SmallImage, typeof(LanvemexCommands));
                    command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic(LanvemexCommandViewResources.ShapeDimensionShapeCorrectionRelation_LargeImageKey, false).CreateBitmap(32, 32);
                    command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic(LanvemexCommandViewResources.ShapeDimensionShapeCorrectionRelation_SmallImageKey, false).CreateBitmap(16, 16);
                    command.KeyTipAccessText = TranslationManager.GetTextById(TranslationCommandIds.ShowShapeDimensionShapeCorrectionRelationKeyTip);
                    command.Tag = new LanvemexCommandTag(LanvemexCommandViewResources.ShapeDimensionShapeCorrectionRelation_SmallImageKey, LanvemexCommandViewResources.ShapeDimensionShapeCorrectionRelation_LargeImageKey, null);
                    command.Label = TranslationManager.GetTextById(TranslationCommandIds.ShowShapeDimensionShapeCorrectionRelationCaption);
                    command.Description = TranslationManager.GetTextById(TranslationCommandIds.ShowShapeDimensionShapeCorrectionRelationDescription);
                    translationReference.Command = command;
                    // Key 25 is added after the command and its texts are in place.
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
            // Key 28. The property is named for an all-size shape view, but its ids and images use
            // ShowShapeSizeSetup and ShapeSizeSetup.
            get
            {
                CommandTranslationReference commandTranslationReference;
                if (!J.TryGetValue(28, out commandTranslationReference))
                {
                    var translationReference = new CommandTranslationReference();
                    translationReference.Label = TranslationCommandIds.ShowShapeSizeSetupCaption;
                    translationReference.Description = TranslationCommandIds.ShowShapeSizeSetupDescription;
                    translationReference.KeyTipTranslationId = TranslationCommandIds.ShowShapeSizeSetupKeyTip;
                    translationReference.ImageSourceSmallKey = LanvemexCommandViewResources.ShapeSizeSetup_SmallImageKey;
                    translationReference.ImageSourceLargeKey = LanvemexCommandViewResources.ShapeSizeSetup_LargeImageKey;
                    // The constructor gets ShapeSizeSetup directly rather than a _SmallImage
                    // member.
                    var command = new RibbonCommand(LanvemexCommandViewResources.ShapeSizeSetup, typeof(LanvemexCommands));
                    command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic(LanvemexCommandViewResources.ShapeSizeSetup_LargeImageKey, false).CreateBitmap(32, 32);
                    command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic(LanvemexCommandViewResources.ShapeSizeSetup_SmallImageKey, false).CreateBitmap(16, 16);
                    // KeyTipAccessText comes from ShowShapeSizeSetupKeyTip, the id also stored in
                    // KeyTipTranslationId.
                    command.KeyTipAccessText = TranslationManager.GetTextById(TranslationCommandIds.ShowShapeSizeSetupKeyTip);
                    command.Tag = new LanvemexCommandTag(LanvemexCommandViewResources.ShapeSizeSetup_SmallImageKey, LanvemexCommandViewResources.ShapeSizeSetup_LargeImageKey, null);
                    command.Label = TranslationManager.GetTextById(TranslationCommandIds.ShowShapeSizeSetupCaption);
                    command.Description = TranslationManager.GetTextById(TranslationCommandIds.ShowShapeSizeSetupDescription);
                    translationReference.Command = command;
                    // Stored under 28.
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
            // Key 31. The property name mentions a knit spec shape view, while the ids and images
            // use ShowShapeFit and ShapeFit.
            get
            {
                CommandTranslationReference commandTranslationReference;
                if (!J.TryGetValue(31, out commandTranslationReference))
                {
                    var translationReference = new CommandTranslationReference();
                    translationReference.Label = TranslationCommandIds.ShowShapeFitCaption;
                    translationReference.Description = TranslationCommandIds.ShowShapeFitDescription;
                    translationReference.KeyTipTranslationId = TranslationCommandIds.ShowShapeFitKeyTip;
                    translationReference.ImageSourceSmallKey = LanvemexCommandViewResources.ShapeFit_SmallImageKey;
                    translationReference.ImageSourceLargeKey = LanvemexCommandViewResources.ShapeFit_LargeImageKey;
                    // The constructor receives ShapeFit.
                    var command = new RibbonCommand(LanvemexCommandViewResources.ShapeFit, typeof(LanvemexCommands));
                    // The ShapeFit large key is rendered at 32 pixels square and the small key at
                    // 16 pixels square.
                    command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic(LanvemexCommandViewResources.ShapeFit_LargeImageKey, false).CreateBitmap(32, 32);
                    command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic(LanvemexCommandViewResources.ShapeFit_SmallImageKey, false).CreateBitmap(16, 16);
                    command.KeyTipAccessText = TranslationManager.GetTextById(TranslationCommandIds.ShowShapeFitKeyTip);
                    command.Tag = new LanvemexCommandTag(LanvemexCommandViewResources.ShapeFit_SmallImageKey, LanvemexCommandViewResources.ShapeFit_LargeImageKey, null);
                    command.Label = TranslationManager.GetTextById(TranslationCommandIds.ShowShapeFitCaption);
                    command.Description = TranslationManager.GetTextById(TranslationCommandIds.ShowShapeFitDescription);
                    translationReference.Command = command;
                    // Stored under 31 after the build succeeds.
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
                // Key 34, built from the ShowStartPage ids and StartPage image keys.
                if (!J.TryGetValue(34, out commandTranslationReference))
                {
                    var translationReference = new CommandTranslationReference();
                    translationReference.Label = TranslationCommandIds.ShowStartPageCaption;
                    translationReference.Description = TranslationCommandIds.ShowStartPageDescription;
                    translationReference.KeyTipTranslationId = TranslationCommandIds.ShowStartPageKeyTip;
                    translationReference.ImageSourceSmallKey = LanvemexCommandViewResources.StartPage_SmallImageKey;
                    translationReference.ImageSourceLargeKey = LanvemexCommandViewResources.StartPage_LargeImageKey;
                    // The constructor gets StartPage_Small, which is neither the _SmallImage form
                    // nor the small image key.
                    var command = new RibbonCommand(LanvemexCommandViewResources.StartPage_Small, typeof(LanvemexCommands));
                    command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic(LanvemexCommandViewResources.StartPage_LargeImageKey, false).CreateBitmap(32, 32);
                    command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic(LanvemexCommandViewResources.StartPage_SmallImageKey, false).CreateBitmap(16, 16);
                    command.KeyTipAccessText = TranslationManager.GetTextById(TranslationCommandIds.ShowStartPageKeyTip);
                    // The tag uses StartPage_SmallImageKey and StartPage_LargeImageKey, the same
                    // pair set on the reference.
                    command.Tag = new LanvemexCommandTag(LanvemexCommandViewResources.StartPage_SmallImageKey, LanvemexCommandViewResources.StartPage_LargeImageKey, null);
                    command.Label = TranslationManager.GetTextById(TranslationCommandIds.ShowStartPageCaption);
                    command.Description = TranslationManager.GetTextById(TranslationCommandIds.ShowStartPageDescription);
                    translationReference.Command = command;
                    // Added under 34 only once the lookup has failed.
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
                // Key 37. This getter loads no vector graphics at all.
                if (!J.TryGetValue(37, out commandTranslationReference))
                {
                    var translationReference = new CommandTranslationReference();
                    // Caption, description and key tip ids are set, but ImageSourceSmallKey and
                    // ImageSourceLargeKey are left unassigned, so the reference keeps whatever
                    // values its type starts with.
                    translationReference.Label = TranslationCommandIds.StitchDensityCaption;
                    translationReference.Description = TranslationCommandIds.StitchDensityDescription;
                    translationReference.KeyTipTranslationId = TranslationCommandIds.StitchDensityKeyTip;
                    // The constructor receives StitchDensity_CommandName instead of an image
                    // resource, and ImageSourceLarge and ImageSourceSmall are never assigned on
                    // the command.
                    var command = new RibbonCommand(LanvemexCommandViewResources.StitchDensity_CommandName, typeof(LanvemexCommands));
                    command.KeyTipAccessText = TranslationManager.GetTextById(TranslationCommandIds.StitchDensityKeyTip);
                    // With no dedicated image keys, the tag gets WindowIcon for both its small and
                    // large arguments.
                    command.Tag = new LanvemexCommandTag(LanvemexCommandViewResources.WindowIcon, LanvemexCommandViewResources.WindowIcon, null);
                    command.Label = TranslationManager.GetTextById(TranslationCommandIds.StitchDensityCaption);
                    command.Description = TranslationManager.GetTextById(TranslationCommandIds.StitchDensityDescription);
                    translationReference.Command = command;
                    // Stored under 37 after its texts are resolved.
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
                // Key 40. Like the stitch density getter, it renders no bitmaps and sets no image
                // keys on the reference.
                if (!J.TryGetValue(40, out commandTranslationReference))
                {
                    var translationReference = new CommandTranslationReference();
                    // Only the caption and description ids are stored. Neither KeyTipTranslationId
                    // nor KeyTipAccessText is assigned here, so this getter gives the command no
                    // translated key tip.
                    translationReference.Label = TranslationCommandIds.ToolWindowsDefaultPositionCaption;
                    translationReference.Description = TranslationCommandIds.ToolWindowsDefaultPositionDescription;
                    // The constructor gets ToolWindowsDefaultPosition_CommandName.
                    var command = new RibbonCommand(LanvemexCommandViewResources.ToolWindowsDefaultPosition_CommandName, typeof(LanvemexCommands));
                    // The tag falls back to WindowIcon for both image arguments, as in the stitch
                    // density getter.
                    command.Tag = new LanvemexCommandTag(LanvemexCommandViewResources.WindowIcon, LanvemexCommandViewResources.WindowIcon, null);
                    command.Label = TranslationManager.GetTextById(TranslationCommandIds.ToolWindowsDefaultPositionCaption);
                    command.Description = TranslationManager.GetTextById(TranslationCommandIds.ToolWindowsDefaultPositionDescription);
                    translationReference.Command = command;
                    // Stored under 40.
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
                // Key 43. This getter renders images but sets no key tip.
                if (!J.TryGetValue(43, out commandTranslationReference))
                {
                    var translationReference = new CommandTranslationReference();
                    // Only the ShowUndo caption and description ids are stored, followed by the
                    // Undo image keys. KeyTipTranslationId stays unset, and KeyTipAccessText is
                    // never assigned below.
                    translationReference.Label = TranslationCommandIds.ShowUndoCaption;
                    translationReference.Description = TranslationCommandIds.ShowUndoDescription;
                    translationReference.ImageSourceSmallKey = LanvemexCommandViewResources.Undo_SmallImageKey;
                    translationReference.ImageSourceLargeKey = LanvemexCommandViewResources.Undo_LargeImageKey;
                    // The constructor receives UndoImage.
                    var command = new RibbonCommand(LanvemexCommandViewResources.UndoImage, typeof(LanvemexCommands));
                    // The Undo large key is rendered at 32 by 32 and the small key at 16 by 16,
                    // matching the keys in the tag.
                    command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic(LanvemexCommandViewResources.Undo_LargeImageKey, false).CreateBitmap(32, 32);
                    command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic(LanvemexCommandViewResources.Undo_SmallImageKey, false).CreateBitmap(16, 16);
                    command.Tag = new LanvemexCommandTag(LanvemexCommandViewResources.Undo_SmallImageKey, LanvemexCommandViewResources.Undo_LargeImageKey, null);
                    command.Label = TranslationManager.GetTextById(TranslationCommandIds.ShowUndoCaption);
                    command.Description = TranslationManager.GetTextById(TranslationCommandIds.ShowUndoDescription);
                    translationReference.Command = command;
                    // Stored under 43.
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
                // Key 47 breaks the step of 3 used by the other keys. The key only has to be the
                // same in TryGetValue and Add here and differ from the keys of the other getters.
                if (!J.TryGetValue(47, out commandTranslationReference))
                {
                    var translationReference = new CommandTranslationReference();
                    // Built from the ShowYarnCarrier caption, description and key tip ids and the
                    // YarnCarrier image keys.
                    translationReference.Label = TranslationCommandIds.ShowYarnCarrierCaption;
                    translationReference.Description = TranslationCommandIds.ShowYarnCarrierDescription;
                    translationReference.KeyTipTranslationId = TranslationCommandIds.ShowYarnCarrierKeyTip;
                    translationReference.ImageSourceSmallKey = LanvemexCommandViewResources.YarnCarrier_SmallImageKey;
                    translationReference.ImageSourceLargeKey = LanvemexCommandViewResources.YarnCarrier_LargeImageKey;
                    // The constructor takes YarnCarrier, with no suffix.
                    var command = new RibbonCommand(LanvemexCommandViewResources.YarnCarrier, typeof(LanvemexCommands));
                    command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic(LanvemexCommandViewResources.YarnCarrier_LargeImageKey, false).CreateBitmap(32, 32);
                    command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic(LanvemexCommandViewResources.YarnCarrier_SmallImageKey, false).CreateBitmap(16, 16);
                    // KeyTipAccessText resolves ShowYarnCarrierKeyTip, the same id held in
                    // KeyTipTranslationId.
                    command.KeyTipAccessText = TranslationManager.GetTextById(TranslationCommandIds.ShowYarnCarrierKeyTip);
                    command.Tag = new LanvemexCommandTag(LanvemexCommandViewResources.YarnCarrier_SmallImageKey, LanvemexCommandViewResources.YarnCarrier_LargeImageKey, null);
                    command.Label = TranslationManager.GetTextById(TranslationCommandIds.ShowYarnCarrierCaption);
                    command.Description = TranslationManager.GetTextById(TranslationCommandIds.ShowYarnCarrierDescription);
                    translationReference.Command = command;
                    // Added under 47. The last getter in the file follows the same order of build,
                    // attach, add and return.
                    J.Add(47, translationReference);
                    commandTranslationReference = translationReference;
                }
                return commandTranslationReference;
            }
        }
    }
}
