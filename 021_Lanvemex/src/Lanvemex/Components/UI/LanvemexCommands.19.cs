using System;
using System.Windows;
using ActiproSoftware.Windows.Controls.Ribbon.Input;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.UI;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI
{
    public partial class LanvemexCommands
    {
        #region act0001 - act0399

        //
        // act0001 - act0399
        //

        /// <summary>
        /// The command that is used for the Act0011 Insert Tuck [Not] Action
        /// </summary>
        public static CommandTranslationReference NA_InsertTuckNot
        {
            // Built on first read and cached in J under the Act0011 id, so later reads return the
            // same RibbonCommand instance instead of creating a new one.
            get
            {
                CommandTranslationReference ctr;
                // J is keyed by the integer value of ActionId, so two getters using the same id
                // would share one cached entry and the second getter's settings would never be
                // built.
                if (!J.TryGetValue((int)ActionId.Act0011, out ctr))
                {
                    // The translation ids and image keys are stored alongside the command so
                    // TranslateCommands and InitActionRibbonCommandFromLanvemexCommand can rebuild
                    // text and images later without this getter.
                    ctr = new CommandTranslationReference
                    {
                        LabelTextCommandId = TranslationCommandIds.UIActRibbonInsertTuckNotLabelText,
                        ScreenTipDescriptionCommandId = TranslationCommandIds.UIActRibbonInsertTuckNotScreenTipDescriptionId,
                        ImageSourceLargeKey = ImageKeys.ActInsertTuckNotLarge,
                        ImageSourceSmallKey = ImageKeys.ActInsertTuckNotSmall
                    };
                    // The medium image key doubles as the command name, so it needs to be distinct
                    // across commands of LanvemexCommands.
                    var cmd = new RibbonCommand(ImageKeys.ActInsertTuckNotMedium, typeof(LanvemexCommands));
                    // Images are looked up through the merged dictionaries of Application.Current,
                    // so the application and its resources must be loaded before this getter is
                    // first read.
                    cmd.ImageSourceSmall = UI.WpfExtenderMethods.FindResource<System.Windows.Media.ImageSource>(Application.Current.Resources.MergedDictionaries, ImageKeys.ActInsertTuckNotSmall);
                    cmd.ImageSourceLarge = UI.WpfExtenderMethods.FindResource<System.Windows.Media.ImageSource>(Application.Current.Resources.MergedDictionaries, ImageKeys.ActInsertTuckNotLarge);
                    // The Tag carries the needle action pair that inserting this action applies,
                    // here ST on the front bed and BT on the back bed.
                    cmd.Tag = new ActionRibbonCommand(ImageKeys.ActInsertTuckNotLarge,
                                                      ImageKeys.ActInsertTuckNotSmall,
                                                      new NeedleActionIds { Front = NeedleActionId.ST, Back = NeedleActionId.BT });
                    // Text is translated once at creation; a later language change reaches this
                    // command only through TranslateCommands.
                    cmd.LabelText = Translator.Translate(TranslationCommandIds.UIActRibbonInsertTuckNotLabelText);
                    cmd.ScreenTipDescription = Translator.Translate(TranslationCommandIds.UIActRibbonInsertTuckNotScreenTipDescriptionId);
                    // Cmd is set before the entry is added to J, so every cached entry has a
                    // non-null Cmd, which TranslateCommands depends on.
                    ctr.Cmd = cmd;
                    // Add throws on a duplicate key; with a check-then-add sequence, concurrent
                    // first reads from two threads could both get here, so first access is
                    // expected on one thread.
                    J.Add((int)ActionId.Act0011, ctr);
                }
                return ctr;
            }
        }

        /// <summary>
        /// The command that is used for the Act0012 Insert Tuck [Stitch] Action
        /// </summary>
        public static CommandTranslationReference NA_InsertTuckStitch
        {
            get
            {
                CommandTranslationReference ctr;
                if (!J.TryGetValue((int)ActionId.Act0012, out ctr))
                {
                    ctr = new CommandTranslationReference
                    {
                        LabelTextCommandId = TranslationCommandIds.UIActRibbonInsertTuckStitchLabelText,
                        ScreenTipDescriptionCommandId = TranslationCommandIds.UIActRibbonInsertTuckStitchScreenTipDescriptionId,
                        ImageSourceLargeKey = ImageKeys.ActInsertTuckStitchLarge,
                        ImageSourceSmallKey = ImageKeys.ActInsertTuckStitchSmall
                    };
                    var cmd = new RibbonCommand(ImageKeys.ActInsertTuckStitchMedium, typeof(LanvemexCommands));
                    cmd.ImageSourceSmall = UI.WpfExtenderMethods.FindResource<System.Windows.Media.ImageSource>(Application.Current.Resources.MergedDictionaries, ImageKeys.ActInsertTuckStitchSmall);
                    cmd.ImageSourceLarge = UI.WpfExtenderMethods.FindResource<System.Windows.Media.ImageSource>(Application.Current.Resources.MergedDictionaries, ImageKeys.ActInsertTuckStitchLarge);
                    // Only the front bed gets an action (ST); the back bed is left as None.
                    cmd.Tag = new ActionRibbonCommand(ImageKeys.ActInsertTuckStitchLarge,
                                                      ImageKeys.ActInsertTuckStitchSmall,
                                                      new NeedleActionIds { Front = NeedleActionId.ST, Back = NeedleActionId.None });
                    cmd.LabelText = Translator.Translate(TranslationCommandIds.UIActRibbonInsertTuckStitchLabelText);
                    cmd.ScreenTipDescription = Translator.Translate(TranslationCommandIds.UIActRibbonInsertTuckStitchScreenTipDescriptionId);
                    ctr.Cmd = cmd;
                    J.Add((int)ActionId.Act0012, ctr);
                }
                return ctr;
            }
        }

        /// <summary>
        /// The command that is used for the Act0013 Insert Tuck [Tuck] Action
        /// </summary>
        public static CommandTranslationReference NA_InsertTuckTuck
        {
            get
            {
                CommandTranslationReference ctr;
                if (!J.TryGetValue((int)ActionId.Act0013, out ctr))
                {
                    ctr = new CommandTranslationReference
                    {
                        LabelTextCommandId = TranslationCommandIds.UIActRibbonInsertTuckTuckLabelText,
                        ScreenTipDescriptionCommandId = TranslationCommandIds.UIActRibbonInsertTuckTuckScreenTipDescriptionId,
                        ImageSourceLargeKey = ImageKeys.ActInsertTuckTuckLarge,
                        ImageSourceSmallKey = ImageKeys.ActInsertTuckTuckSmall
                    };
                    var cmd = new RibbonCommand(ImageKeys.ActInsertTuckTuckMedium, typeof(LanvemexCommands));
                    cmd.ImageSourceSmall = UI.WpfExtenderMethods.FindResource<System.Windows.Media.ImageSource>(Application.Current.Resources.MergedDictionaries, ImageKeys.ActInsertTuckTuckSmall);
                    cmd.ImageSourceLarge = UI.WpfExtenderMethods.FindResource<System.Windows.Media.ImageSource>(Application.Current.Resources.MergedDictionaries, ImageKeys.ActInsertTuckTuckLarge);
                    cmd.Tag = new ActionRibbonCommand(ImageKeys.ActInsertTuckTuckLarge,
                                                      ImageKeys.ActInsertTuckTuckSmall,
                                                      new NeedleActionIds { Front = NeedleActionId.ST, Back = NeedleActionId.BT });
                    cmd.LabelText = Translator.Translate(TranslationCommandIds.UIActRibbonInsertTuckTuckLabelText);
                    cmd.ScreenTipDescription = Translator.Translate(TranslationCommandIds.UIActRibbonInsertTuckTuckScreenTipDescriptionId);
                    ctr.Cmd = cmd;
                    J.Add((int)ActionId.Act0013, ctr);
                }
                return ctr;
            }
        }

        /// <summary>
        /// The command that is used for the Act0014 Insert Tuck [With Transfer To This Side][Not] Action
        /// </summary>
        public static CommandTranslationReference NA_InsertTuckWithTransferToThisSideNot
        {
            get
            {
                CommandTranslationReference ctr;
                if (!J.TryGetValue((int)ActionId.Act0014, out ctr))
                {
                    ctr = new CommandTranslationReference
                    {
                        LabelTextCommandId = TranslationCommandIds.UIActRibbonInsertTuckWithTransferToThisSideNotLabelText,
                        ScreenTipDescriptionCommandId = TranslationCommandIds.UIActRibbonInsertTuckWithTransferToThisSideNotScreenTipDescriptionId,
                        ImageSourceLargeKey = ImageKeys.ActInsertTuckWithTransferToThisSideNotLarge,
                        ImageSourceSmallKey = ImageKeys.ActInsertTuckWithTransferToThisSideNotSmall
                    };
                    var cmd = new RibbonCommand(ImageKeys.ActInsertTuckWithTransferToThisSideNotMedium, typeof(LanvemexCommands));
                    cmd.ImageSourceSmall = UI.WpfExtenderMethods.FindResource<System.Windows.Media.ImageSource>(Application.Current.Resources.MergedDictionaries, ImageKeys.ActInsertTuckWithTransferToThisSideNotSmall);
                    cmd.ImageSourceLarge = UI.WpfExtenderMethods.FindResource<System.Windows.Media.ImageSource>(Application.Current.Resources.MergedDictionaries, ImageKeys.ActInsertTuckWithTransferToThisSideNotLarge);
                    cmd.Tag = new ActionRibbonCommand(ImageKeys.ActInsertTuckWithTransferToThisSideNotLarge,
                                                      ImageKeys.ActInsertTuckWithTransferToThisSideNotSmall,
                                                      new NeedleActionIds { Front = NeedleActionId.ST, Back = NeedleActionId.BT });
                    cmd.LabelText = Translator.Translate(TranslationCommandIds.UIActRibbonInsertTuckWithTransferToThisSideNotLabelText);
                    cmd.ScreenTipDescription = Translator.Translate(TranslationCommandIds.UIActRibbonInsertTuckWithTransferToThisSideNotScreenTipDescriptionId);
                    ctr.Cmd = cmd;
                    J.Add((int)ActionId.Act0014, ctr);
                }
                return ctr;
            }
        }

        /// <summary>
        /// The command that is used for the Act0015 Insert Tuck [With Transfer To This Side][Stitch] Action
        /// </summary>
        public static CommandTranslationReference NA_InsertTuckWithTransferToThisSideStitch
        {
            get
            {
                CommandTranslationReference ctr;
                if (!J.TryGetValue((int)ActionId.Act0015, out ctr))
                {
                    ctr = new CommandTranslationReference
                    {
                        LabelTextCommandId = TranslationCommandIds.UIActRibbonInsertTuckWithTransferToThisSideStitchLabelText,
                        ScreenTipDescriptionCommandId = TranslationCommandIds.UIActRibbonInsertTuckWithTransferToThisSideStitchScreenTipDescriptionId,
                        ImageSourceLargeKey = ImageKeys.ActInsertTuckWithTransferToThisSideStitchLarge,
                        ImageSourceSmallKey = ImageKeys.ActInsertTuckWithTransferToThisSideStitchSmall
                    };
                    var cmd = new RibbonCommand(ImageKeys.ActInsertTuckWithTransferToThisSideStitchMedium, typeof(LanvemexCommands));
                    cmd.ImageSourceSmall = UI.WpfExtenderMethods.FindResource<System.Windows.Media.ImageSource>(Application.Current.Resources.MergedDictionaries, ImageKeys.ActInsertTuckWithTransferToThisSideStitchSmall);
                    cmd.ImageSourceLarge = UI.WpfExtenderMethods.FindResource<System.Windows.Media.ImageSource>(Application.Current.Resources.MergedDictionaries, ImageKeys.ActInsertTuckWithTransferToThisSideStitchLarge);
                    // Only the front bed gets an action (ST); the back bed is left as None.
                    cmd.Tag = new ActionRibbonCommand(ImageKeys.ActInsertTuckWithTransferToThisSideStitchLarge,
                                                      ImageKeys.ActInsertTuckWithTransferToThisSideStitchSmall,
                                                      new NeedleActionIds { Front = NeedleActionId.ST, Back = NeedleActionId.None });
                    cmd.LabelText = Translator.Translate(TranslationCommandIds.UIActRibbonInsertTuckWithTransferToThisSideStitchLabelText);
                    cmd.ScreenTipDescription = Translator.Translate(TranslationCommandIds.UIActRibbonInsertTuckWithTransferToThisSideStitchScreenTipDescriptionId);
                    ctr.Cmd = cmd;
                    J.Add((int)ActionId.Act0015, ctr);
                }
                return ctr;
            }
        }

        /// <summary>
        /// The command that is used for the Act0022 Insert Transparent Body Action
        /// </summary>
        public static CommandTranslationReference NA_InsertTransparent
        {
            get
            {
                CommandTranslationReference ctr;
                if (!J.TryGetValue((int)ActionId.Act0022, out ctr))
                {
                    ctr = new CommandTranslationReference
                    {
                        LabelTextCommandId = TranslationCommandIds.UIActRibbonInsertTransparentLabelText,
                        ScreenTipDescriptionCommandId = TranslationCommandIds.UIActRibbonInsertTransparentScreenTipDescriptionId,
                        ImageSourceLargeKey = ImageKeys.ActInsertTransparentLarge,
                        ImageSourceSmallKey = ImageKeys.ActInsertTransparentSmall
                    };
                    var cmd = new RibbonCommand(ImageKeys.ActInsertTransparentMedium, typeof(LanvemexCommands));
                    cmd.ImageSourceSmall = UI.WpfExtenderMethods.FindResource<System.Windows.Media.ImageSource>(Application.Current.Resources.MergedDictionaries, ImageKeys.ActInsertTransparentSmall);
                    cmd.ImageSourceLarge = UI.WpfExtenderMethods.FindResource<System.Windows.Media.ImageSource>(Application.Current.Resources.MergedDictionaries, ImageKeys.ActInsertTransparentLarge);
                    // Both beds are None, so this action inserts no needle action on either side.
                    cmd.Tag = new ActionRibbonCommand(ImageKeys.ActInsertTransparentLarge,
                                                      ImageKeys.ActInsertTransparentSmall,
                                                      new NeedleActionIds { Front = NeedleActionId.None, Back = NeedleActionId.None });
                    cmd.LabelText = Translator.Translate(TranslationCommandIds.UIActRibbonInsertTransparentLabelText);
                    cmd.ScreenTipDescription = Translator.Translate(TranslationCommandIds.UIActRibbonInsertTransparentScreenTipDescriptionId);
                    ctr.Cmd = cmd;
                    J.Add((int)ActionId.Act0022, ctr);
                }
                return ctr;
            }
        }

        /// <summary>
        /// The command that is used for the Act0031 Insert Outside Shape Action
        /// </summary>
        public static CommandTranslationReference NA_InsertOutsideShape
        {
            get
            {
                CommandTranslationReference ctr;
                if (!J.TryGetValue((int)ActionId.Act0031, out ctr))
                {
                    ctr = new CommandTranslationReference
                    {
                        LabelTextCommandId = TranslationCommandIds.UIActRibbonInsertOutsideShapeLabelText,
                        ScreenTipDescriptionCommandId = TranslationCommandIds.UIActRibbonInsertOutsideShapeScreenTipDescriptionId,
                        ImageSourceLargeKey = ImageKeys.ActInsertOutsideShapeLarge,
                        ImageSourceSmallKey = ImageKeys.ActInsertOutsideShapeSmall
                    };
                    var cmd = new RibbonCommand(ImageKeys.ActInsertOutsideShapeMedium, typeof(LanvemexCommands));
                    cmd.ImageSourceSmall = UI.WpfExtenderMethods.FindResource<System.Windows.Media.ImageSource>(Application.Current.Resources.MergedDictionaries, ImageKeys.ActInsertOutsideShapeSmall);
                    cmd.ImageSourceLarge = UI.WpfExtenderMethods.FindResource<System.Windows.Media.ImageSource>(Application.Current.Resources.MergedDictionaries, ImageKeys.ActInsertOutsideShapeLarge);
                    // Both beds are None, so this action inserts no needle action on either side.
                    cmd.Tag = new ActionRibbonCommand(ImageKeys.ActInsertOutsideShapeLarge,
                                                      ImageKeys.ActInsertOutsideShapeSmall,
                                                      new NeedleActionIds { Front = NeedleActionId.None, Back = NeedleActionId.None });
                    cmd.LabelText = Translator.Translate(TranslationCommandIds.UIActRibbonInsertOutsideShapeLabelText);
                    cmd.ScreenTipDescription = Translator.Translate(TranslationCommandIds.UIActRibbonInsertOutsideShapeScreenTipDescriptionId);
                    ctr.Cmd = cmd;
                    J.Add((int)ActionId.Act0031, ctr);
                }
                return ctr;
            }
        }
        #endregion act0001 - act0399

        [Obsolete("This function must be removed, each command text should be translated on its creation, ACT002")]
        public static void TranslateCommands()
        {
            // Only commands already created through their getters are in J, so commands that have
            // not been read yet are not updated here.
            foreach (var ctr in J.Values)
            {
                // In translation-id mode the raw numeric ids are shown in place of the text, for
                // example a label showing its id number rather than its translated words.
                if (Lanvemex.Translation.Translator.ShowTranslationIds)
                {
                    ctr.Cmd.LabelText = ctr.LabelTextCommandId.ToString();
                    ctr.Cmd.ScreenTipDescription = ctr.ScreenTipDescriptionCommandId.ToString();
                    // A header id of zero means no header was set, so the existing ScreenTipHeader
                    // is left unchanged.
                    if (ctr.ScreenTipHeaderCommandId != 0)
                    {
                        ctr.Cmd.ScreenTipHeader = ctr.ScreenTipHeaderCommandId.ToString();
                    }
                }
                else
                {
                    ctr.Cmd.LabelText = Lanvemex.Translation.Translator.Translate(ctr.LabelTextCommandId);
                    ctr.Cmd.ScreenTipDescription = Lanvemex.Translation.Translator.Translate(ctr.ScreenTipDescriptionCommandId);
                    if (ctr.ScreenTipHeaderCommandId != 0)
                    {
                        ctr.Cmd.ScreenTipHeader = Lanvemex.Translation.Translator.Translate(ctr.ScreenTipHeaderCommandId);
                    }
                }
            }
        }

        /// <summary>
        /// Copies only the non-zero translation ids, so any id already set on dest is kept where
        /// src has none.
        /// </summary>
        public static void InitActionRibbonCommandFromLanvemexCommand(CommandTranslationReference src, ActionRibbonCommand dest)
        {
            if (src.LabelTextCommandId != 0)
            {
                dest.LabelTextCommandId = src.LabelTextCommandId;
            }

            if (src.ScreenTipDescriptionCommandId != 0)
            {
                dest.ScreenTipDescriptionCommandId = src.ScreenTipDescriptionCommandId;
            }

            if (src.ScreenTipHeaderCommandId != 0)
            {
                dest.ScreenTipHeaderCommandId = src.ScreenTipHeaderCommandId;
            }

            // Image keys are always copied, even when null or empty, but images are resolved only
            // for non-empty keys, so dest keeps its previous image objects in that case.
            dest.ImageSourceLargeKey = src.ImageSourceLargeKey;
            dest.ImageSourceSmallKey = src.ImageSourceSmallKey;

            if (string.IsNullOrEmpty(src.ImageSourceLargeKey) == false)
            {
                dest.ImageSourceLarge = UI.WpfExtenderMethods.FindResource<System.Windows.Media.ImageSource>(Application.Current.Resources.MergedDictionaries, src.ImageSourceLargeKey);
            }

            if (string.IsNullOrEmpty(src.ImageSourceSmallKey) == false)
            {
                dest.ImageSourceSmall = UI.WpfExtenderMethods.FindResource<System.Windows.Media.ImageSource>(Application.Current.Resources.MergedDictionaries, src.ImageSourceSmallKey);
            }
        }

        /// <summary>
        /// Same rules as the non-generic overload, for the typed ActionRibbonCommand.
        /// </summary>
        public static void InitActionRibbonCommandFromLanvemexCommand<T>(CommandTranslationReference src, ActionRibbonCommand<T> dest)
        {
            if (src.LabelTextCommandId != 0)
            {
                dest.LabelTextCommandId = src.LabelTextCommandId;
            }

            if (src.ScreenTipDescriptionCommandId != 0)
            {
                dest.ScreenTipDescriptionCommandId = src.ScreenTipDescriptionCommandId;
            }

            if (src.ScreenTipHeaderCommandId != 0)
            {
                dest.ScreenTipHeaderCommandId = src.ScreenTipHeaderCommandId;
            }

            dest.ImageSourceLargeKey = src.ImageSourceLargeKey;
            dest.ImageSourceSmallKey = src.ImageSourceSmallKey;

            if (string.IsNullOrEmpty(src.ImageSourceLargeKey) == false)
            {
                dest.ImageSourceLarge = UI.WpfExtenderMethods.FindResource<System.Windows.Media.ImageSource>(Application.Current.Resources.MergedDictionaries, src.ImageSourceLargeKey);
            }

            if (string.IsNullOrEmpty(src.ImageSourceSmallKey) == false)
            {
                dest.ImageSourceSmall = UI.WpfExtenderMethods.FindResource<System.Windows.Media.ImageSource>(Application.Current.Resources.MergedDictionaries, src.ImageSourceSmallKey);
            }
        }
    }   //  end class LanvemexCommands
}   //  end namespace Lanvemex.Components.UI
