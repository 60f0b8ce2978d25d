/*
 * Defines lazily built ribbon commands for the insert-tuck, transparent and outside-shape actions,
 * plus helpers that retranslate these commands and copy their settings into ActionRibbonCommand
 * objects. Each NA_ getter looks up its action id in J. On a miss, it builds a
 * CommandTranslationReference holding translation ids and image keys, attaches a RibbonCommand
 * with resolved images, translated text and a LanvemexCommandTag, and adds the result to J.
 * TranslateCommands later walks the entries in J to refresh their text, and
 * InitActionRibbonCommandFromLanvemexCommand reads the stored ids and keys. The getters need a
 * running WPF Application because they resolve images from Application.Current.Resources.
 */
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
            // On a first call with no Act0011 entry, TryGetValue fails and the object is built,
            // stored and returned. A second call finds the entry in J and returns that same
            // instance without touching resources or translations again, so changes made to its
            // command persist between reads.
            get
            {
                // Filled by TryGetValue when the entry exists; otherwise replaced by the newly
                // built object below.
                CommandTranslationReference ctr;
                // The key is the ActionId member cast to int, and each getter in this file looks
                // up its own ActionId member.
                if (!J.TryGetValue((int)ActionId.Act0011, out ctr))
                {
                    // The translation ids and image keys are stored alongside the command so
                    // TranslateCommands and InitActionRibbonCommandFromLanvemexCommand can rebuild
                    // text and images later without this getter.
                    ctr = new CommandTranslationReference
                    {
                        Label = TranslationCommandIds.UIActRibbonInsertTuckNotLabelText,
                        ToolTip = TranslationCommandIds.UIActRibbonInsertTuckNotScreenTipDescriptionId,
                        ImageSourceLargeKey = ImageKeys.ActInsertTuckNotLarge,
                        ImageSourceSmallKey = ImageKeys.ActInsertTuckNotSmall
                    };
                    // The medium image key doubles as the command name, so it needs to be distinct
                    // across commands of LanvemexCommands.
                    var cmd = new RibbonCommand(ImageKeys.ActInsertTuckNotMedium, typeof(LanvemexCommands));
                    // FindResource searches the merged dictionaries of the application resources
                    // for the key. Application.Current is dereferenced here, so calling the getter
                    // outside a running WPF application fails with a NullReferenceException.
                    cmd.ImageSourceSmall = UI.WpfExtenderMethods.FindResource<System.Windows.Media.ImageSource>(Application.Current.Resources.MergedDictionaries, ImageKeys.ActInsertTuckNotSmall);
                    cmd.ImageSourceLarge = UI.WpfExtenderMethods.FindResource<System.Windows.Media.ImageSource>(Application.Current.Resources.MergedDictionaries, ImageKeys.ActInsertTuckNotLarge);
                    // The tag repeats the small and large image keys and records the front and
                    // rear needle actions for this action: ST in front and BT at the rear.
                    cmd.Tag = new Business.LanvemexCommandTag(ImageKeys.ActInsertTuckNotSmall,
                                                      ImageKeys.ActInsertTuckNotLarge,
                                                      new NeedleActionIds { Front = NeedleActionId.ST, Rear = NeedleActionId.BT });
                    // Text is translated with GetTextById directly, regardless of
                    // TranslationManager.ShowTranslationIds. Only a later TranslateCommands call
                    // switches an existing command to show raw ids.
                    cmd.Label = TranslationManager.GetTextById(TranslationCommandIds.UIActRibbonInsertTuckNotLabelText);
                    cmd.ScreenTipDescription = TranslationManager.GetTextById(TranslationCommandIds.UIActRibbonInsertTuckNotScreenTipDescriptionId);
                    // Command is set before the entry is added to J, so every cached entry has a
                    // non-null Command, which TranslateCommands depends on.
                    ctr.Command = cmd;
                    // The entry is added only after every step above has succeeded. If a resource
                    // lookup or translation throws, J stays without the key and the next call
                    // rebuilds from scratch.
                    J.Add((int)ActionId.Act0011, ctr);
                }
                // Returns either the entry just built or the one already stored in J for Act0011.
                return ctr;
            }
        }

        /// <summary>
        /// The command that is used for the Act0012 Insert Tuck [Stitch] Action
        /// </summary>
        public static CommandTranslationReference NA_InsertTuckStitch
        {
            // Uses the same build-once pattern as NA_InsertTuckNot, keyed by Act0012, with its own
            // translation ids and image keys.
            get
            {
                CommandTranslationReference ctr;
                if (!J.TryGetValue((int)ActionId.Act0012, out ctr))
                {
                    ctr = new CommandTranslationReference
                    {
                        Label = TranslationCommandIds.UIActRibbonInsertTuckStitchLabelText,
                        ToolTip = TranslationCommandIds.UIActRibbonInsertTuckStitchScreenTipDescriptionId,
                        ImageSourceLargeKey = ImageKeys.ActInsertTuckStitchLarge,
                        ImageSourceSmallKey = ImageKeys.ActInsertTuckStitchSmall
                    };
                    // The medium key ActInsertTuckStitchMedium names this command, separate from
                    // the Act0011 command name.
                    var cmd = new RibbonCommand(ImageKeys.ActInsertTuckStitchMedium, typeof(LanvemexCommands));
                    cmd.ImageSourceSmall = UI.WpfExtenderMethods.FindResource<System.Windows.Media.ImageSource>(Application.Current.Resources.MergedDictionaries, ImageKeys.ActInsertTuckStitchSmall);
                    cmd.ImageSourceLarge = UI.WpfExtenderMethods.FindResource<System.Windows.Media.ImageSource>(Application.Current.Resources.MergedDictionaries, ImageKeys.ActInsertTuckStitchLarge);
                    // Only the front needle action is set (ST); the rear is None, whereas Act0011
                    // stores BT at the rear.
                    cmd.Tag = new Business.LanvemexCommandTag(ImageKeys.ActInsertTuckStitchSmall,
                                                      ImageKeys.ActInsertTuckStitchLarge,
                                                      new NeedleActionIds { Front = NeedleActionId.ST, Rear = NeedleActionId.None });
                    cmd.Label = TranslationManager.GetTextById(TranslationCommandIds.UIActRibbonInsertTuckStitchLabelText);
                    cmd.ScreenTipDescription = TranslationManager.GetTextById(TranslationCommandIds.UIActRibbonInsertTuckStitchScreenTipDescriptionId);
                    ctr.Command = cmd;
                    // Added with its Command already assigned, keeping the non-null Command rule
                    // that TranslateCommands relies on.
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
            // Keyed by Act0013, this getter builds its command in the same way as the two getters
            // above.
            get
            {
                CommandTranslationReference ctr;
                if (!J.TryGetValue((int)ActionId.Act0013, out ctr))
                {
                    ctr = new CommandTranslationReference
                    {
                        Label = TranslationCommandIds.UIActRibbonInsertTuckTuckLabelText,
                        ToolTip = TranslationCommandIds.UIActRibbonInsertTuckTuckScreenTipDescriptionId,
                        ImageSourceLargeKey = ImageKeys.ActInsertTuckTuckLarge,
                        ImageSourceSmallKey = ImageKeys.ActInsertTuckTuckSmall
                    };
                    var cmd = new RibbonCommand(ImageKeys.ActInsertTuckTuckMedium, typeof(LanvemexCommands));
                    cmd.ImageSourceSmall = UI.WpfExtenderMethods.FindResource<System.Windows.Media.ImageSource>(Application.Current.Resources.MergedDictionaries, ImageKeys.ActInsertTuckTuckSmall);
                    cmd.ImageSourceLarge = UI.WpfExtenderMethods.FindResource<System.Windows.Media.ImageSource>(Application.Current.Resources.MergedDictionaries, ImageKeys.ActInsertTuckTuckLarge);
                    // Front ST and rear BT: the same needle pair that Act0011 stores.
                    cmd.Tag = new Business.LanvemexCommandTag(ImageKeys.ActInsertTuckTuckSmall,
                                                      ImageKeys.ActInsertTuckTuckLarge,
                                                      new NeedleActionIds { Front = NeedleActionId.ST, Rear = NeedleActionId.BT });
                    cmd.Label = TranslationManager.GetTextById(TranslationCommandIds.UIActRibbonInsertTuckTuckLabelText);
                    cmd.ScreenTipDescription = TranslationManager.GetTextById(TranslationCommandIds.UIActRibbonInsertTuckTuckScreenTipDescriptionId);
                    ctr.Command = cmd;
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
            // Keyed by Act0014; apart from its ids and image keys, it matches NA_InsertTuckNot,
            // including ST in front and BT at the rear.
            get
            {
                CommandTranslationReference ctr;
                if (!J.TryGetValue((int)ActionId.Act0014, out ctr))
                {
                    ctr = new CommandTranslationReference
                    {
                        Label = TranslationCommandIds.UIActRibbonInsertTuckWithTransferToThisSideNotLabelText,
                        ToolTip = TranslationCommandIds.UIActRibbonInsertTuckWithTransferToThisSideNotScreenTipDescriptionId,
                        ImageSourceLargeKey = ImageKeys.ActInsertTuckWithTransferToThisSideNotLarge,
                        ImageSourceSmallKey = ImageKeys.ActInsertTuckWithTransferToThisSideNotSmall
                    };
                    var cmd = new RibbonCommand(ImageKeys.ActInsertTuckWithTransferToThisSideNotMedium, typeof(LanvemexCommands));
                    cmd.ImageSourceSmall = UI.WpfExtenderMethods.FindResource<System.Windows.Media.ImageSource>(Application.Current.Resources.MergedDictionaries, ImageKeys.ActInsertTuckWithTransferToThisSideNotSmall);
                    cmd.ImageSourceLarge = UI.WpfExtenderMethods.FindResource<System.Windows.Media.ImageSource>(Application.Current.Resources.MergedDictionaries, ImageKeys.ActInsertTuckWithTransferToThisSideNotLarge);
                    cmd.Tag = new Business.LanvemexCommandTag(ImageKeys.ActInsertTuckWithTransferToThisSideNotSmall,
                                                      ImageKeys.ActInsertTuckWithTransferToThisSideNotLarge,
                                                      new NeedleActionIds { Front = NeedleActionId.ST, Rear = NeedleActionId.BT });
                    cmd.Label = TranslationManager.GetTextById(TranslationCommandIds.UIActRibbonInsertTuckWithTransferToThisSideNotLabelText);
                    cmd.ScreenTipDescription = TranslationManager.GetTextById(TranslationCommandIds.UIActRibbonInsertTuckWithTransferToThisSideNotScreenTipDescriptionId);
                    ctr.Command = cmd;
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
                        Label = TranslationCommandIds.UIActRibbonInsertTuckWithTransferToThisSideStitchLabelText,
                        ToolTip = TranslationCommandIds.UIActRibbonInsertTuckWithTransferToThisSideStitchScreenTipDescriptionId,
                        ImageSourceLargeKey = ImageKeys.ActInsertTuckWithTransferToThisSideStitchLarge,
                        ImageSourceSmallKey = ImageKeys.ActInsertTuckWithTransferToThisSideStitchSmall
                    };
                    var cmd = new RibbonCommand(ImageKeys.ActInsertTuckWithTransferToThisSideStitchMedium, typeof(LanvemexCommands));
                    cmd.ImageSourceSmall = UI.WpfExtenderMethods.FindResource<System.Windows.Media.ImageSource>(Application.Current.Resources.MergedDictionaries, ImageKeys.ActInsertTuckWithTransferToThisSideStitchSmall);
                    cmd.ImageSourceLarge = UI.WpfExtenderMethods.FindResource<System.Windows.Media.ImageSource>(Application.Current.Resources.MergedDictionaries, ImageKeys.ActInsertTuckWithTransferToThisSideStitchLarge);
                    // Front ST and rear None: the same pair as Act0012.
                    cmd.Tag = new Business.LanvemexCommandTag(ImageKeys.ActInsertTuckWithTransferToThisSideStitchSmall,
                                                      ImageKeys.ActInsertTuckWithTransferToThisSideStitchLarge,
                                                      new NeedleActionIds { Front = NeedleActionId.ST, Rear = NeedleActionId.None });
                    cmd.Label = TranslationManager.GetTextById(TranslationCommandIds.UIActRibbonInsertTuckWithTransferToThisSideStitchLabelText);
                    cmd.ScreenTipDescription = TranslationManager.GetTextById(TranslationCommandIds.UIActRibbonInsertTuckWithTransferToThisSideStitchScreenTipDescriptionId);
                    ctr.Command = cmd;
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
            // Keyed by Act0022 and built like the getters above; its tag sets both the front and
            // rear needle actions to None.
            get
            {
                CommandTranslationReference ctr;
                if (!J.TryGetValue((int)ActionId.Act0022, out ctr))
                {
                    ctr = new CommandTranslationReference
                    {
                        Label = TranslationCommandIds.UIActRibbonInsertTransparentLabelText,
                        ToolTip = TranslationCommandIds.UIActRibbonInsertTransparentScreenTipDescriptionId,
                        ImageSourceLargeKey = ImageKeys.ActInsertTransparentLarge,
                        ImageSourceSmallKey = ImageKeys.ActInsertTransparentSmall
                    };
                    var cmd = new RibbonCommand(ImageKeys.ActInsertTransparentMedium, typeof(LanvemexCommands));
                    cmd.ImageSourceSmall = UI.WpfExtenderMethods.FindResource<System.Windows.Media.ImageSource>(Application.Current.Resources.MergedDictionaries, ImageKeys.ActInsertTransparentSmall);
                    cmd.ImageSourceLarge = UI.WpfExtenderMethods.FindResource<System.Windows.Media.ImageSource>(Application.Current.Resources.MergedDictionaries, ImageKeys.ActInsertTransparentLarge);
                    cmd.Tag = new Business.LanvemexCommandTag(ImageKeys.ActInsertTransparentSmall,
                                                      ImageKeys.ActInsertTransparentLarge,
                                                      new NeedleActionIds { Front = NeedleActionId.None, Rear = NeedleActionId.None });
                    cmd.Label = TranslationManager.GetTextById(TranslationCommandIds.UIActRibbonInsertTransparentLabelText);
                    cmd.ScreenTipDescription = TranslationManager.GetTextById(TranslationCommandIds.UIActRibbonInsertTransparentScreenTipDescriptionId);
                    ctr.Command = cmd;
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
            // Keyed by Act0031; like NA_InsertTransparent, its tag sets both needle actions to
            // None.
            get
            {
                CommandTranslationReference ctr;
                if (!J.TryGetValue((int)ActionId.Act0031, out ctr))
                {
                    ctr = new CommandTranslationReference
                    {
                        Label = TranslationCommandIds.UIActRibbonInsertOutsideShapeLabelText,
                        ToolTip = TranslationCommandIds.UIActRibbonInsertOutsideShapeScreenTipDescriptionId,
                        ImageSourceLargeKey = ImageKeys.ActInsertOutsideShapeLarge,
                        ImageSourceSmallKey = ImageKeys.ActInsertOutsideShapeSmall
                    };
                    var cmd = new RibbonCommand(ImageKeys.ActInsertOutsideShapeMedium, typeof(LanvemexCommands));
                    cmd.ImageSourceSmall = UI.WpfExtenderMethods.FindResource<System.Windows.Media.ImageSource>(Application.Current.Resources.MergedDictionaries, ImageKeys.ActInsertOutsideShapeSmall);
                    cmd.ImageSourceLarge = UI.WpfExtenderMethods.FindResource<System.Windows.Media.ImageSource>(Application.Current.Resources.MergedDictionaries, ImageKeys.ActInsertOutsideShapeLarge);
                    cmd.Tag = new Business.LanvemexCommandTag(ImageKeys.ActInsertOutsideShapeSmall,
                                                      ImageKeys.ActInsertOutsideShapeLarge,
                                                      new NeedleActionIds { Front = NeedleActionId.None, Rear = NeedleActionId.None });
                    cmd.Label = TranslationManager.GetTextById(TranslationCommandIds.UIActRibbonInsertOutsideShapeLabelText);
                    cmd.ScreenTipDescription = TranslationManager.GetTextById(TranslationCommandIds.UIActRibbonInsertOutsideShapeScreenTipDescriptionId);
                    ctr.Command = cmd;
                    J.Add((int)ActionId.Act0031, ctr);
                }
                return ctr;
            }
        }
        #endregion act0001 - act0399

        /// <summary>
        /// Refreshes the label, the screen-tip description and, when one is present, the screen-tip
        /// header of every command stored in J, using the translation ids kept in each
        /// CommandTranslationReference. Commands built earlier keep the text from their creation
        /// until this method runs.
        /// </summary>
        [Obsolete("This function must be removed, each command text should be translated on its creation, ACT002")]
        public static void TranslateCommands()
        {
            // Only entries already created by a getter are visited; a getter called later
            // translates its own command when it creates it.
            foreach (var ctr in J.Values)
            {
                // With ShowTranslationIds set, each text shows the translation id itself converted
                // with ToString, instead of the looked-up text.
                if (TranslationManager.ShowTranslationIds)
                {
                    ctr.Command.Label = ctr.Label.ToString();
                    ctr.Command.ScreenTipDescription = ctr.ToolTip.ToString();
                    // A ToolTipHeader of 0 means no header, so ScreenTipHeader is left unchanged;
                    // none of the getters in this file assign ToolTipHeader.
                    if (ctr.ToolTipHeader != 0)
                    {
                        ctr.Command.ScreenTipHeader = ctr.ToolTipHeader.ToString();
                    }
                }
                else
                {
                    // Otherwise, the same ids go through TranslationManager.GetTextById, matching
                    // what the getters do at creation.
                    ctr.Command.Label = TranslationManager.GetTextById(ctr.Label);
                    ctr.Command.ScreenTipDescription = TranslationManager.GetTextById(ctr.ToolTip);
                    if (ctr.ToolTipHeader != 0)
                    {
                        ctr.Command.ScreenTipHeader = TranslationManager.GetTextById(ctr.ToolTipHeader);
                    }
                }
            }
        }

        /// <summary>
        /// Copies a CommandTranslationReference into an ActionRibbonCommand. Translation ids are
        /// copied only when non-zero and image keys are always copied, while images are resolved
        /// from the application's merged resource dictionaries only for non-empty keys.
        /// </summary>
        public static void InitActionRibbonCommandFromLanvemexCommand(CommandTranslationReference src, ActionRibbonCommand dest)
        {
            // A zero id leaves the destination's existing id in place; for example, a src with
            // Label set and ToolTip 0 updates only LabelTextCommandId.
            if (src.Label != 0)
            {
                dest.LabelTextCommandId = src.Label;
            }

            if (src.ToolTip != 0)
            {
                dest.ScreenTipDescriptionCommandId = src.ToolTip;
            }

            if (src.ToolTipHeader != 0)
            {
                dest.ScreenTipHeaderCommandId = src.ToolTipHeader;
            }

            // Keys are copied even when null or empty, but the image lookups below are skipped for
            // such keys. So with an empty large key, dest ends with an empty ImageSourceLargeKey
            // but keeps whatever ImageSourceLarge it already had.
            dest.ImageSourceLargeKey = src.ImageSourceLargeKey;
            dest.ImageSourceSmallKey = src.ImageSourceSmallKey;

            // Like the getters, this lookup dereferences Application.Current and so needs a
            // running WPF application.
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
        /// Follows the same steps as the non-generic overload, for ActionRibbonCommand&lt;T&gt;. A
        /// change to one overload needs the same change in the other for both kinds of ribbon
        /// command to be initialised alike.
        /// </summary>
        public static void InitActionRibbonCommandFromLanvemexCommand<T>(CommandTranslationReference src, ActionRibbonCommand<T> dest)
        {
            if (src.Label != 0)
            {
                dest.LabelTextCommandId = src.Label;
            }

            if (src.ToolTip != 0)
            {
                dest.ScreenTipDescriptionCommandId = src.ToolTip;
            }

            if (src.ToolTipHeader != 0)
            {
                dest.ScreenTipHeaderCommandId = src.ToolTipHeader;
            }

            dest.ImageSourceLargeKey = src.ImageSourceLargeKey;
            dest.ImageSourceSmallKey = src.ImageSourceSmallKey;

            // Images are resolved at call time, so dest receives whatever resource the merged
            // dictionaries hold for the key at that moment.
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
