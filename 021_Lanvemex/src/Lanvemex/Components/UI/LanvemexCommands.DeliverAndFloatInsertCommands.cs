/*
 * Builds and caches the ribbon command descriptors for thirteen variants of the NA_Insert command,
 * each exposed as a static property of the partial LanvemexCommands class. Every getter follows
 * the same lazy path. It looks up its own integer key in the dictionary J. On a miss it builds a
 * CommandTranslationReference, attaches a freshly configured RibbonCommand, stores the result
 * under that key and returns it. All variants share the same label, key tip and description keys
 * and the same enabled and disabled mode translations. They differ only in their pane and
 * translation command ids, the third RelativeKeyTip argument and the second needle action id. Each
 * getter's key must not be used by any other getter reading J, or this getter would return that
 * other entry instead of building its own.
 */
using System.Collections.Generic;
using ActiproSoftware.Windows.Controls.Ribbon.Input;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI
{
  public partial class LanvemexCommands
  {
    /// <summary>
    /// Gets the insert command for the PCM_Pane_GrSchB pane. It is created on the first read and
    /// reused afterwards, so every caller receives the same instance.
    /// </summary>
    public static CommandTranslationReference NA_InsertDeliverFloatNot
    {
      get
      {
        // TryGetValue fills result on a hit. On a miss it leaves result null until the newly built
        // entry is assigned below, so the single return serves both paths.
        CommandTranslationReference result;
        // 60707 is this property's key in J. A hit skips all construction, so the Translate calls
        // below run only on the first read of this key.
        if (!J.TryGetValue(60707, out result))
        {
          // This local alias of J is used only once, to add the entry after the object is fully
          // configured.
          Dictionary<int, CommandTranslationReference> cache = J;
          // This key must match the literal passed to TryGetValue. Suppose the lookup used 60707
          // and the add used 60708. The first read would store 60708. The second read would miss
          // 60707 again, rebuild everything, and Dictionary.Add(60708) would throw
          // ArgumentException.
          int num = 60707;
          CommandTranslationReference commandTranslationReference = new CommandTranslationReference();
          // The pane and translation ids are the only part of the reference that varies between
          // getters. The label and key tip keys below are identical in every variant.
          commandTranslationReference.PaneTranslationCommandId = TranslationCommandIds.PCM_Pane_GrSchB;
          commandTranslationReference.TranslationCmdId = TranslationCommandIds.PCM_GrSchB;
          commandTranslationReference.LabelKey = "Commands.NA_Insert.Label";
          commandTranslationReference.KeyTipKey = "Commands.NA_Insert.KeyTip";
          // point and commandTranslationReference refer to the same object. Everything below
          // configures and caches it through point.
          CommandTranslationReference point = commandTranslationReference;
          // The description key and the owning type LanvemexCommands are the same for every command
          // in this file.
          RibbonCommand ribbonCommand = new RibbonCommand("Commands.NA_Insert.Description", typeof(LanvemexCommands));
          // The key tip reference and the label reference on the next line receive the same two
          // numbers, here 22 and 1. Across this file the first number stays 22. The second runs 1,
          // 2, 3, 5 and on up to 14 in declaration order.
          ribbonCommand.RelativeKeyTips = new RelativeKeyTip(new KeyTipReference("Commands.NA_Insert.KeyTip", true), 22, 1);
          ribbonCommand.RelativeKeys = new RelativeKeyTip(new KeyTipReference("Commands.NA_Insert.Label", true), 22, 1);
          // Each variant's needle action list holds two ids in this order: NER_Insert, common to
          // all of them, then the variant's own id, Insert_5 here.
          NeedleActionIds needleActionIds = new NeedleActionIds();
          needleActionIds.Add(NeedleActionId.NER_Insert);
          needleActionIds.Add(NeedleActionId.Insert_5);
          // The license content combines the same label and key tip keys with the two needle
          // action ids just added.
          ribbonCommand.LicenseNeedleActionIds = new LicenseableContent("Commands.NA_Insert.Label", "Commands.NA_Insert.KeyTip", needleActionIds);
          // Both mode strings are produced once, when the entry is built, and stored on the
          // command. Later reads return the cached entry without calling Translate again. The
          // enabled and disabled ids are the same in all thirteen getters.
          ribbonCommand.ModeEnabled = new SampleCommandTranslation(TranslationCommandIds.NA_Insert_I_N).Translate();
          ribbonCommand.ModeDisabled = new SampleCommandTranslation(TranslationCommandIds.NA_Insert_I_N_KeyTip_Disabled).Translate();
          // The command is attached before the entry enters the cache, so a reference read from J
          // always carries its RibbonCommand.
          point.Command = ribbonCommand;
          result = point;
          // TryGetValue has just reported this key absent, so Add succeeds on this path and the
          // next read takes the hit branch.
          cache.Add(num, point);
        }
        // On the first read this is the new object. On later reads it is the same object fetched
        // from J.
        return result;
      }
    }

    /// <summary>
    /// Same lazy build as NA_InsertDeliverFloatNot, stored under key 18454. It uses the
    /// PCM_Pane_GrSSB pane pair, third RelativeKeyTip argument 2, and Insert_6 after NER_Insert.
    /// </summary>
    public static CommandTranslationReference NA_InsertDeliverNot
    {
      get
      {
        CommandTranslationReference result;
        if (!J.TryGetValue(18454, out result))
        {
          Dictionary<int, CommandTranslationReference> cache = J;
          int num = 18454;
          CommandTranslationReference commandTranslationReference = new CommandTranslationReference();
          // NA_InsertNotDeliver further down uses this same pane and translation id pair. The two
          // remain separate entries because their cache keys, 18454 and 58630, differ, and they
          // also carry different needle action ids.
          commandTranslationReference.PaneTranslationCommandId = TranslationCommandIds.PCM_Pane_GrSSB;
          commandTranslationReference.TranslationCmdId = TranslationCommandIds.PCM_GrSSB;
          commandTranslationReference.LabelKey = "Commands.NA_Insert.Label";
          commandTranslationReference.KeyTipKey = "Commands.NA_Insert.KeyTip";
          CommandTranslationReference point = commandTranslationReference;
          RibbonCommand ribbonCommand = new RibbonCommand("Commands.NA_Insert.Description", typeof(LanvemexCommands));
          ribbonCommand.RelativeKeyTips = new RelativeKeyTip(new KeyTipReference("Commands.NA_Insert.KeyTip", true), 22, 2);
          ribbonCommand.RelativeKeys = new RelativeKeyTip(new KeyTipReference("Commands.NA_Insert.Label", true), 22, 2);
          NeedleActionIds needleActionIds = new NeedleActionIds();
          needleActionIds.Add(NeedleActionId.NER_Insert);
          needleActionIds.Add(NeedleActionId.Insert_6);
          ribbonCommand.LicenseNeedleActionIds = new LicenseableContent("Commands.NA_Insert.Label", "Commands.NA_Insert.KeyTip", needleActionIds);
          ribbonCommand.ModeEnabled = new SampleCommandTranslation(TranslationCommandIds.NA_Insert_I_N).Translate();
          ribbonCommand.ModeDisabled = new SampleCommandTranslation(TranslationCommandIds.NA_Insert_I_N_KeyTip_Disabled).Translate();
          point.Command = ribbonCommand;
          result = point;
          cache.Add(num, point);
        }
        return result;
      }
    }

    /// <summary>
    /// Built once under key 59107 for the PCM_Pane_GrSSF pane pair, with third RelativeKeyTip
    /// argument 3 and needle actions NER_Insert and Insert_8.
    /// </summary>
    public static CommandTranslationReference NA_InsertFloatNot
    {
      get
      {
        CommandTranslationReference result;
        if (!J.TryGetValue(59107, out result))
        {
          Dictionary<int, CommandTranslationReference> cache = J;
          int num = 59107;
          CommandTranslationReference commandTranslationReference = new CommandTranslationReference();
          commandTranslationReference.PaneTranslationCommandId = TranslationCommandIds.PCM_Pane_GrSSF;
          commandTranslationReference.TranslationCmdId = TranslationCommandIds.PCM_GrSSF;
          commandTranslationReference.LabelKey = "Commands.NA_Insert.Label";
          commandTranslationReference.KeyTipKey = "Commands.NA_Insert.KeyTip";
          CommandTranslationReference point = commandTranslationReference;
          RibbonCommand ribbonCommand = new RibbonCommand("Commands.NA_Insert.Description", typeof(LanvemexCommands));
          ribbonCommand.RelativeKeyTips = new RelativeKeyTip(new KeyTipReference("Commands.NA_Insert.KeyTip", true), 22, 3);
          ribbonCommand.RelativeKeys = new RelativeKeyTip(new KeyTipReference("Commands.NA_Insert.Label", true), 22, 3);
          NeedleActionIds needleActionIds = new NeedleActionIds();
          needleActionIds.Add(NeedleActionId.NER_Insert);
          needleActionIds.Add(NeedleActionId.Insert_8);
          ribbonCommand.LicenseNeedleActionIds = new LicenseableContent("Commands.NA_Insert.Label", "Commands.NA_Insert.KeyTip", needleActionIds);
          ribbonCommand.ModeEnabled = new SampleCommandTranslation(TranslationCommandIds.NA_Insert_I_N).Translate();
          ribbonCommand.ModeDisabled = new SampleCommandTranslation(TranslationCommandIds.NA_Insert_I_N_KeyTip_Disabled).Translate();
          point.Command = ribbonCommand;
          result = point;
          // On any later read, TryGetValue(59107) hits and this whole block, including both
          // Translate calls, is skipped.
          cache.Add(num, point);
        }
        return result;
      }
    }

    /// <summary>
    /// Cached under 29750 for the PCM_Pane_GrSSUFi pane pair, with third RelativeKeyTip argument 5
    /// and NER_Insert followed by Insert_12.
    /// </summary>
    public static CommandTranslationReference NA_InsertNotFloatWithTransferFront
    {
      get
      {
        CommandTranslationReference result;
        if (!J.TryGetValue(29750, out result))
        {
          Dictionary<int, CommandTranslationReference> cache = J;
          int num = 29750;
          CommandTranslationReference commandTranslationReference = new CommandTranslationReference();
          commandTranslationReference.PaneTranslationCommandId = TranslationCommandIds.PCM_Pane_GrSSUFi;
          commandTranslationReference.TranslationCmdId = TranslationCommandIds.PCM_GrSSUFi;
          commandTranslationReference.LabelKey = "Commands.NA_Insert.Label";
          commandTranslationReference.KeyTipKey = "Commands.NA_Insert.KeyTip";
          CommandTranslationReference point = commandTranslationReference;
          RibbonCommand ribbonCommand = new RibbonCommand("Commands.NA_Insert.Description", typeof(LanvemexCommands));
          // As in every variant, the key tip and label references receive identical numbers, here
          // 22 and 5. Changing only one of the two lines would make them differ for this command
          // alone.
          ribbonCommand.RelativeKeyTips = new RelativeKeyTip(new KeyTipReference("Commands.NA_Insert.KeyTip", true), 22, 5);
          ribbonCommand.RelativeKeys = new RelativeKeyTip(new KeyTipReference("Commands.NA_Insert.Label", true), 22, 5);
          NeedleActionIds needleActionIds = new NeedleActionIds();
          needleActionIds.Add(NeedleActionId.NER_Insert);
          needleActionIds.Add(NeedleActionId.Insert_12);
          ribbonCommand.LicenseNeedleActionIds = new LicenseableContent("Commands.NA_Insert.Label", "Commands.NA_Insert.KeyTip", needleActionIds);
          ribbonCommand.ModeEnabled = new SampleCommandTranslation(TranslationCommandIds.NA_Insert_I_N).Translate();
          ribbonCommand.ModeDisabled = new SampleCommandTranslation(TranslationCommandIds.NA_Insert_I_N_KeyTip_Disabled).Translate();
          point.Command = ribbonCommand;
          result = point;
          cache.Add(num, point);
        }
        return result;
      }
    }

    /// <summary>
    /// Cached under 32380 for the PCM_Pane_GrSSUFe pane pair, with third RelativeKeyTip argument 6
    /// and NER_Insert followed by Insert_13.
    /// </summary>
    public static CommandTranslationReference NA_InsertFloatWithTransferRearNot
    {
      get
      {
        CommandTranslationReference result;
        if (!J.TryGetValue(32380, out result))
        {
          Dictionary<int, CommandTranslationReference> cache = J;
          int num = 32380;
          CommandTranslationReference commandTranslationReference = new CommandTranslationReference();
          commandTranslationReference.PaneTranslationCommandId = TranslationCommandIds.PCM_Pane_GrSSUFe;
          commandTranslationReference.TranslationCmdId = TranslationCommandIds.PCM_GrSSUFe;
          commandTranslationReference.LabelKey = "Commands.NA_Insert.Label";
          commandTranslationReference.KeyTipKey = "Commands.NA_Insert.KeyTip";
          CommandTranslationReference point = commandTranslationReference;
          RibbonCommand ribbonCommand = new RibbonCommand("Commands.NA_Insert.Description", typeof(LanvemexCommands));
          ribbonCommand.RelativeKeyTips = new RelativeKeyTip(new KeyTipReference("Commands.NA_Insert.KeyTip", true), 22, 6);
          ribbonCommand.RelativeKeys = new RelativeKeyTip(new KeyTipReference("Commands.NA_Insert.Label", true), 22, 6);
          NeedleActionIds needleActionIds = new NeedleActionIds();
          needleActionIds.Add(NeedleActionId.NER_Insert);
          needleActionIds.Add(NeedleActionId.Insert_13);
          ribbonCommand.LicenseNeedleActionIds = new LicenseableContent("Commands.NA_Insert.Label", "Commands.NA_Insert.KeyTip", needleActionIds);
          ribbonCommand.ModeEnabled = new SampleCommandTranslation(TranslationCommandIds.NA_Insert_I_N).Translate();
          ribbonCommand.ModeDisabled = new SampleCommandTranslation(TranslationCommandIds.NA_Insert_I_N_KeyTip_Disabled).Translate();
          point.Command = ribbonCommand;
          result = point;
          cache.Add(num, point);
        }
        return result;
      }
    }

    /// <summary>
    /// Cached under 60412 for the PCM_Pane_GrSRC pane pair, with third argument 7 and Insert_15.
    /// NA_InsertNotDeliverAdditionalCross reuses this pane pair under key 26791, so the two getters
    /// return distinct objects for the same pane.
    /// </summary>
    public static CommandTranslationReference NA_InsertLoopSinkingCastOff
    {
      get
      {
        CommandTranslationReference result;
        if (!J.TryGetValue(60412, out result))
        {
          Dictionary<int, CommandTranslationReference> cache = J;
          int num = 60412;
          CommandTranslationReference commandTranslationReference = new CommandTranslationReference();
          commandTranslationReference.PaneTranslationCommandId = TranslationCommandIds.PCM_Pane_GrSRC;
          commandTranslationReference.TranslationCmdId = TranslationCommandIds.PCM_GrSRC;
          commandTranslationReference.LabelKey = "Commands.NA_Insert.Label";
          commandTranslationReference.KeyTipKey = "Commands.NA_Insert.KeyTip";
          CommandTranslationReference point = commandTranslationReference;
          RibbonCommand ribbonCommand = new RibbonCommand("Commands.NA_Insert.Description", typeof(LanvemexCommands));
          ribbonCommand.RelativeKeyTips = new RelativeKeyTip(new KeyTipReference("Commands.NA_Insert.KeyTip", true), 22, 7);
          ribbonCommand.RelativeKeys = new RelativeKeyTip(new KeyTipReference("Commands.NA_Insert.Label", true), 22, 7);
          NeedleActionIds needleActionIds = new NeedleActionIds();
          needleActionIds.Add(NeedleActionId.NER_Insert);
          needleActionIds.Add(NeedleActionId.Insert_15);
          ribbonCommand.LicenseNeedleActionIds = new LicenseableContent("Commands.NA_Insert.Label", "Commands.NA_Insert.KeyTip", needleActionIds);
          ribbonCommand.ModeEnabled = new SampleCommandTranslation(TranslationCommandIds.NA_Insert_I_N).Translate();
          ribbonCommand.ModeDisabled = new SampleCommandTranslation(TranslationCommandIds.NA_Insert_I_N_KeyTip_Disabled).Translate();
          point.Command = ribbonCommand;
          result = point;
          cache.Add(num, point);
        }
        return result;
      }
    }

    /// <summary>
    /// Cached under 29074 for the PCM_Pane_GrSRS pane pair, with third RelativeKeyTip argument 8
    /// and needle actions NER_Insert and Insert_16.
    /// </summary>
    public static CommandTranslationReference NA_InsertLoopSinkingLoopSinking
    {
      get
      {
        CommandTranslationReference result;
        if (!J.TryGetValue(29074, out result))
        {
          Dictionary<int, CommandTranslationReference> cache = J;
          int num = 29074;
          CommandTranslationReference commandTranslationReference = new CommandTranslationReference();
          commandTranslationReference.PaneTranslationCommandId = TranslationCommandIds.PCM_Pane_GrSRS;
          commandTranslationReference.TranslationCmdId = TranslationCommandIds.PCM_GrSRS;
          commandTranslationReference.LabelKey = "Commands.NA_Insert.Label";
          commandTranslationReference.KeyTipKey = "Commands.NA_Insert.KeyTip";
          CommandTranslationReference point = commandTranslationReference;
          RibbonCommand ribbonCommand = new RibbonCommand("Commands.NA_Insert.Description", typeof(LanvemexCommands));
          ribbonCommand.RelativeKeyTips = new RelativeKeyTip(new KeyTipReference("Commands.NA_Insert.KeyTip", true), 22, 8);
          ribbonCommand.RelativeKeys = new RelativeKeyTip(new KeyTipReference("Commands.NA_Insert.Label", true), 22, 8);
          NeedleActionIds needleActionIds = new NeedleActionIds();
          needleActionIds.Add(NeedleActionId.NER_Insert);
          needleActionIds.Add(NeedleActionId.Insert_16);
          ribbonCommand.LicenseNeedleActionIds = new LicenseableContent("Commands.NA_Insert.Label", "Commands.NA_Insert.KeyTip", needleActionIds);
          ribbonCommand.ModeEnabled = new SampleCommandTranslation(TranslationCommandIds.NA_Insert_I_N).Translate();
          ribbonCommand.ModeDisabled = new SampleCommandTranslation(TranslationCommandIds.NA_Insert_I_N_KeyTip_Disabled).Translate();
          point.Command = ribbonCommand;
          result = point;
          // From here on the dictionary entry is what later reads return. The two local names for
          // the object are not used again.
          cache.Add(num, point);
        }
        return result;
      }
    }

    /// <summary>
    /// Cached under 29463 for the PCM_Pane_GrSRB pane pair, with third RelativeKeyTip argument 9
    /// and needle actions NER_Insert and Insert_17.
    /// </summary>
    public static CommandTranslationReference NA_InsertLoopSinkingNot
    {
      get
      {
        CommandTranslationReference result;
        if (!J.TryGetValue(29463, out result))
        {
          Dictionary<int, CommandTranslationReference> cache = J;
          int num = 29463;
          CommandTranslationReference commandTranslationReference = new CommandTranslationReference();
          commandTranslationReference.PaneTranslationCommandId = TranslationCommandIds.PCM_Pane_GrSRB;
          commandTranslationReference.TranslationCmdId = TranslationCommandIds.PCM_GrSRB;
          commandTranslationReference.LabelKey = "Commands.NA_Insert.Label";
          commandTranslationReference.KeyTipKey = "Commands.NA_Insert.KeyTip";
          CommandTranslationReference point = commandTranslationReference;
          RibbonCommand ribbonCommand = new RibbonCommand("Commands.NA_Insert.Description", typeof(LanvemexCommands));
          ribbonCommand.RelativeKeyTips = new RelativeKeyTip(new KeyTipReference("Commands.NA_Insert.KeyTip", true), 22, 9);
          ribbonCommand.RelativeKeys = new RelativeKeyTip(new KeyTipReference("Commands.NA_Insert.Label", true), 22, 9);
          NeedleActionIds needleActionIds = new NeedleActionIds();
          needleActionIds.Add(NeedleActionId.NER_Insert);
          needleActionIds.Add(NeedleActionId.Insert_17);
          ribbonCommand.LicenseNeedleActionIds = new LicenseableContent("Commands.NA_Insert.Label", "Commands.NA_Insert.KeyTip", needleActionIds);
          ribbonCommand.ModeEnabled = new SampleCommandTranslation(TranslationCommandIds.NA_Insert_I_N).Translate();
          ribbonCommand.ModeDisabled = new SampleCommandTranslation(TranslationCommandIds.NA_Insert_I_N_KeyTip_Disabled).Translate();
          point.Command = ribbonCommand;
          result = point;
          cache.Add(num, point);
        }
        return result;
      }
    }

    /// <summary>
    /// Cached under 33748 for the PCM_Pane_GrSSC pane pair, with third RelativeKeyTip argument 10
    /// and Insert_21 after NER_Insert.
    /// </summary>
    public static CommandTranslationReference NA_InsertNotCastOff
    {
      get
      {
        CommandTranslationReference result;
        if (!J.TryGetValue(33748, out result))
        {
          Dictionary<int, CommandTranslationReference> cache = J;
          int num = 33748;
          CommandTranslationReference commandTranslationReference = new CommandTranslationReference();
          commandTranslationReference.PaneTranslationCommandId = TranslationCommandIds.PCM_Pane_GrSSC;
          commandTranslationReference.TranslationCmdId = TranslationCommandIds.PCM_GrSSC;
          commandTranslationReference.LabelKey = "Commands.NA_Insert.Label";
          commandTranslationReference.KeyTipKey = "Commands.NA_Insert.KeyTip";
          CommandTranslationReference point = commandTranslationReference;
          RibbonCommand ribbonCommand = new RibbonCommand("Commands.NA_Insert.Description", typeof(LanvemexCommands));
          ribbonCommand.RelativeKeyTips = new RelativeKeyTip(new KeyTipReference("Commands.NA_Insert.KeyTip", true), 22, 10);
          ribbonCommand.RelativeKeys = new RelativeKeyTip(new KeyTipReference("Commands.NA_Insert.Label", true), 22, 10);
          NeedleActionIds needleActionIds = new NeedleActionIds();
          needleActionIds.Add(NeedleActionId.NER_Insert);
          needleActionIds.Add(NeedleActionId.Insert_21);
          ribbonCommand.LicenseNeedleActionIds = new LicenseableContent("Commands.NA_Insert.Label", "Commands.NA_Insert.KeyTip", needleActionIds);
          ribbonCommand.ModeEnabled = new SampleCommandTranslation(TranslationCommandIds.NA_Insert_I_N).Translate();
          ribbonCommand.ModeDisabled = new SampleCommandTranslation(TranslationCommandIds.NA_Insert_I_N_KeyTip_Disabled).Translate();
          point.Command = ribbonCommand;
          result = point;
          cache.Add(num, point);
        }
        return result;
      }
    }

    /// <summary>
    /// Cached under 88103 for the PCM_Pane_GrSSFD pane pair, with third RelativeKeyTip argument 11
    /// and Insert_22 after NER_Insert.
    /// </summary>
    public static CommandTranslationReference NA_InsertNotCastOffFloat
    {
      get
      {
        CommandTranslationReference result;
        if (!J.TryGetValue(88103, out result))
        {
          Dictionary<int, CommandTranslationReference> cache = J;
          int num = 88103;
          CommandTranslationReference commandTranslationReference = new CommandTranslationReference();
          commandTranslationReference.PaneTranslationCommandId = TranslationCommandIds.PCM_Pane_GrSSFD;
          commandTranslationReference.TranslationCmdId = TranslationCommandIds.PCM_GrSSFD;
          commandTranslationReference.LabelKey = "Commands.NA_Insert.Label";
          commandTranslationReference.KeyTipKey = "Commands.NA_Insert.KeyTip";
          CommandTranslationReference point = commandTranslationReference;
          RibbonCommand ribbonCommand = new RibbonCommand("Commands.NA_Insert.Description", typeof(LanvemexCommands));
          ribbonCommand.RelativeKeyTips = new RelativeKeyTip(new KeyTipReference("Commands.NA_Insert.KeyTip", true), 22, 11);
          ribbonCommand.RelativeKeys = new RelativeKeyTip(new KeyTipReference("Commands.NA_Insert.Label", true), 22, 11);
          NeedleActionIds needleActionIds = new NeedleActionIds();
          needleActionIds.Add(NeedleActionId.NER_Insert);
          needleActionIds.Add(NeedleActionId.Insert_22);
          ribbonCommand.LicenseNeedleActionIds = new LicenseableContent("Commands.NA_Insert.Label", "Commands.NA_Insert.KeyTip", needleActionIds);
          ribbonCommand.ModeEnabled = new SampleCommandTranslation(TranslationCommandIds.NA_Insert_I_N).Translate();
          ribbonCommand.ModeDisabled = new SampleCommandTranslation(TranslationCommandIds.NA_Insert_I_N_KeyTip_Disabled).Translate();
          point.Command = ribbonCommand;
          result = point;
          cache.Add(num, point);
        }
        return result;
      }
    }

    /// <summary>
    /// Cached under 58630. It shares the PCM_Pane_GrSSB pair with NA_InsertDeliverNot but has third
    /// argument 12 and Insert_23. The two commands therefore point at the same pane but differ in
    /// their RelativeKeyTip values and needle action lists.
    /// </summary>
    public static CommandTranslationReference NA_InsertNotDeliver
    {
      get
      {
        CommandTranslationReference result;
        if (!J.TryGetValue(58630, out result))
        {
          Dictionary<int, CommandTranslationReference> cache = J;
          int num = 58630;
          CommandTranslationReference commandTranslationReference = new CommandTranslationReference();
          commandTranslationReference.PaneTranslationCommandId = TranslationCommandIds.PCM_Pane_GrSSB;
          commandTranslationReference.TranslationCmdId = TranslationCommandIds.PCM_GrSSB;
          commandTranslationReference.LabelKey = "Commands.NA_Insert.Label";
          commandTranslationReference.KeyTipKey = "Commands.NA_Insert.KeyTip";
          CommandTranslationReference point = commandTranslationReference;
          RibbonCommand ribbonCommand = new RibbonCommand("Commands.NA_Insert.Description", typeof(LanvemexCommands));
          ribbonCommand.RelativeKeyTips = new RelativeKeyTip(new KeyTipReference("Commands.NA_Insert.KeyTip", true), 22, 12);
          ribbonCommand.RelativeKeys = new RelativeKeyTip(new KeyTipReference("Commands.NA_Insert.Label", true), 22, 12);
          NeedleActionIds needleActionIds = new NeedleActionIds();
          needleActionIds.Add(NeedleActionId.NER_Insert);
          needleActionIds.Add(NeedleActionId.Insert_23);
          ribbonCommand.LicenseNeedleActionIds = new LicenseableContent("Commands.NA_Insert.Label", "Commands.NA_Insert.KeyTip", needleActionIds);
          ribbonCommand.ModeEnabled = new SampleCommandTranslation(TranslationCommandIds.NA_Insert_I_N).Translate();
          ribbonCommand.ModeDisabled = new SampleCommandTranslation(TranslationCommandIds.NA_Insert_I_N_KeyTip_Disabled).Translate();
          point.Command = ribbonCommand;
          result = point;
          cache.Add(num, point);
        }
        return result;
      }
    }

    /// <summary>
    /// Cached under 26791 for the PCM_Pane_GrSRC pair also used by NA_InsertLoopSinkingCastOff,
    /// with third RelativeKeyTip argument 13 and Insert_24.
    /// </summary>
    public static CommandTranslationReference NA_InsertNotDeliverAdditionalCross
    {
      get
      {
        CommandTranslationReference result;
        if (!J.TryGetValue(26791, out result))
        {
          Dictionary<int, CommandTranslationReference> cache = J;
          int num = 26791;
          CommandTranslationReference commandTranslationReference = new CommandTranslationReference();
          commandTranslationReference.PaneTranslationCommandId = TranslationCommandIds.PCM_Pane_GrSRC;
          commandTranslationReference.TranslationCmdId = TranslationCommandIds.PCM_GrSRC;
          commandTranslationReference.LabelKey = "Commands.NA_Insert.Label";
          commandTranslationReference.KeyTipKey = "Commands.NA_Insert.KeyTip";
          CommandTranslationReference point = commandTranslationReference;
          RibbonCommand ribbonCommand = new RibbonCommand("Commands.NA_Insert.Description", typeof(LanvemexCommands));
          ribbonCommand.RelativeKeyTips = new RelativeKeyTip(new KeyTipReference("Commands.NA_Insert.KeyTip", true), 22, 13);
          ribbonCommand.RelativeKeys = new RelativeKeyTip(new KeyTipReference("Commands.NA_Insert.Label", true), 22, 13);
          NeedleActionIds needleActionIds = new NeedleActionIds();
          needleActionIds.Add(NeedleActionId.NER_Insert);
          needleActionIds.Add(NeedleActionId.Insert_24);
          ribbonCommand.LicenseNeedleActionIds = new LicenseableContent("Commands.NA_Insert.Label", "Commands.NA_Insert.KeyTip", needleActionIds);
          ribbonCommand.ModeEnabled = new SampleCommandTranslation(TranslationCommandIds.NA_Insert_I_N).Translate();
          ribbonCommand.ModeDisabled = new SampleCommandTranslation(TranslationCommandIds.NA_Insert_I_N_KeyTip_Disabled).Translate();
          point.Command = ribbonCommand;
          result = point;
          cache.Add(num, point);
        }
        return result;
      }
    }

    /// <summary>
    /// Cached under 22179 for the PCM_Pane_GrSSA pane pair, with third RelativeKeyTip argument 14
    /// and Insert_25. A further variant would repeat these steps with a key not yet used in J, its
    /// own pane pair and its own needle action id.
    /// </summary>
    public static CommandTranslationReference NA_InsertNotDeliverAuto
    {
      get
      {
        CommandTranslationReference result;
        if (!J.TryGetValue(22179, out result))
        {
          Dictionary<int, CommandTranslationReference> cache = J;
          int num = 22179;
          CommandTranslationReference commandTranslationReference = new CommandTranslationReference();
          commandTranslationReference.PaneTranslationCommandId = TranslationCommandIds.PCM_Pane_GrSSA;
          commandTranslationReference.TranslationCmdId = TranslationCommandIds.PCM_GrSSA;
          commandTranslationReference.LabelKey = "Commands.NA_Insert.Label";
          commandTranslationReference.KeyTipKey = "Commands.NA_Insert.KeyTip";
          CommandTranslationReference point = commandTranslationReference;
          RibbonCommand ribbonCommand = new RibbonCommand("Commands.NA_Insert.Description", typeof(LanvemexCommands));
          ribbonCommand.RelativeKeyTips = new RelativeKeyTip(new KeyTipReference("Commands.NA_Insert.KeyTip", true), 22, 14);
          ribbonCommand.RelativeKeys = new RelativeKeyTip(new KeyTipReference("Commands.NA_Insert.Label", true), 22, 14);
          NeedleActionIds needleActionIds = new NeedleActionIds();
          needleActionIds.Add(NeedleActionId.NER_Insert);
          needleActionIds.Add(NeedleActionId.Insert_25);
          ribbonCommand.LicenseNeedleActionIds = new LicenseableContent("Commands.NA_Insert.Label", "Commands.NA_Insert.KeyTip", needleActionIds);
          ribbonCommand.ModeEnabled = new SampleCommandTranslation(TranslationCommandIds.NA_Insert_I_N).Translate();
          ribbonCommand.ModeDisabled = new SampleCommandTranslation(TranslationCommandIds.NA_Insert_I_N_KeyTip_Disabled).Translate();
          point.Command = ribbonCommand;
          result = point;
          cache.Add(num, point);
        }
        // Every read after the first returns this same cached instance, so these references can be
        // compared by identity.
        return result;
      }
    }
  }
}
