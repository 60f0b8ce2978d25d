/*
 * Fifteen static properties hand out CommandTranslationReference objects for ribbon commands:
 * shape options, text alignment, a WKT opener and needle-action inserts. Each getter asks J for
 * its own integer key. Only when that lookup fails does it build the reference and its
 * RibbonCommand, store it in J under the same key and return it. Thirteen of them repeat their
 * DescriptionText and Explanation verbatim as the checked and enabled CommandFragment texts and as
 * the first two CommandFragmentParameter arguments. The third argument is the payload: null, a
 * Type or a NeedleActionIds pair.
 */
using System;
using ActiproSoftware.Windows.Controls.Ribbon.Input;
using Lanvemex.Components.Business.Drawing;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Native;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI
{
  public partial class LanvemexCommands
  {
    #region . Static .

    #region Data-Fragment

    /// <summary>
    /// Burn-in command, enabled by the fragment text naming the Fill and FillConstricted shape
    /// states and checked by the 'Burn In' text. Its parameter repeats both texts with a null
    /// payload. Label and SourceTranslationCommandId share Commands_BurnInShape, while
    /// DefaultTranslationIdentifier points at a separate default-translation id.
    /// </summary>
    public static CommandTranslationReference BurnInShape
    {
      // A hit on key 30192 returns the stored object without building anything, and a miss builds,
      // stores and returns a new one. The key passed to TryGetValue and the key written into J
      // must stay equal, or the lookup would not see what was stored and every read would build
      // again.
      get
      {
        // v receives either the found reference from TryGetValue or the newly built one in the
        // branch below before it is returned.
        CommandTranslationReference v;
        // The test is negated, so the construction block runs only on a miss, and later reads do
        // not allocate new commands or fetch images again.
        if (!J.TryGetValue(30192, out v))
        {
          // The chained assignment keeps the new reference in v and stores it in J in one
          // expression, so the caller gets the very object placed under 30192.
          J[30192] = v = new CommandTranslationReference
                           {
                             Label = TranslationCommandIds.Commands_BurnInShape,
                             SourceTranslationCommandId = TranslationCommandIds.Commands_BurnInShape,
                             DefaultTranslationIdentifier = TranslationCommandIds.ShapeBurnInCommandItem_DefaultTranslation,
                             DescriptionText = "Burn In",
                             Explanation = "ShapeState is Fill OR FillConstricted",
                             Command = new RibbonCommand("&Burn Into Needles", typeof(LanvemexCommands))
                                         {
                                           EnabledFragmentBinding = new CommandFragmentBinding(new CommandFragment("ShapeState is Fill OR FillConstricted", false), 1, 0),
                                           CheckedFragmentBinding = new CommandFragmentBinding(new CommandFragment("Burn In", false), 1, 0),
                                           LargeImage = TranslationCommandImages.GetImage(TranslationCommandIds.Commands_BurnInShape),
                                           CommandParameter = new CommandFragmentParameter("Burn In", "ShapeState is Fill OR FillConstricted", null),
                                           Image = TranslationCommandImages.GetImage(TranslationCommandIds.Commands_BurnInShape),
                                           SmallImage = TranslationCommandImages.GetImage(TranslationCommandIds.Commands_BurnInShape)
                                         }
                           };
        }

        // Returns either the reference J already held for 30192 or the one built above.
        return v;
      }
    }
    
    /// <summary>
    /// Toggle with no DescriptionText, Explanation or fragment bindings. Its parameter carries
    /// String.Empty for both texts and a null payload, so nothing in this reference ties it to a
    /// fragment condition the way BurnInShape is tied to the shape state.
    /// </summary>
    public static CommandTranslationReference ToggleFadeoutAtShapeBorder
    {
      // Same lookup-then-build order as BurnInShape, keyed on 30248 instead.
      get
      {
        CommandTranslationReference v;
        // Key 30248 must not collide with any other key in this set, or two properties would hand
        // back one shared reference.
        if (!J.TryGetValue(30248, out v))
        {
          // On the RibbonCommand only the three image sizes and the empty-text parameter are set,
          // and no EnabledFragmentBinding or CheckedFragmentBinding is assigned. Image, SmallImage
          // and LargeImage each come from a separate GetImage call with the same command id.
          J[30248] = v = new CommandTranslationReference
                           {
                             Label = TranslationCommandIds.Commands_ToggleFadeoutAtShapeBorder,
                             SourceTranslationCommandId = TranslationCommandIds.Commands_ToggleFadeoutAtShapeBorder,
                             DefaultTranslationIdentifier = TranslationCommandIds.ShapeFadeOutAtBorderCommandItem_DefaultTranslation,
                             Command = new RibbonCommand("F&ade Out At Shape Border", typeof(LanvemexCommands))
                                         {
                                           LargeImage = TranslationCommandImages.GetImage(TranslationCommandIds.Commands_ToggleFadeoutAtShapeBorder),
                                           CommandParameter = new CommandFragmentParameter(String.Empty, String.Empty, null),
                                           Image = TranslationCommandImages.GetImage(TranslationCommandIds.Commands_ToggleFadeoutAtShapeBorder),
                                           SmallImage = TranslationCommandImages.GetImage(TranslationCommandIds.Commands_ToggleFadeoutAtShapeBorder)
                                         }
                           };
        }

        // After the first read this returns the instance stored under 30248, so anything later set
        // on its RibbonCommand is seen by every caller as long as J keeps the entry.
        return v;
      }
    }
    
    /// <summary>
    /// Built the same way as ToggleFadeoutAtShapeBorder, with its own command and
    /// default-translation ids; its visible command text is 'Use S&amp;hift'.
    /// </summary>
    public static CommandTranslationReference ToggleUsingStartInShape
    {
      get
      {
        CommandTranslationReference v;
        // Key 30280 drives both the lookup here and the store below.
        if (!J.TryGetValue(30280, out v))
        {
          // Label, SourceTranslationCommandId and all three images come from
          // Commands_ToggleUsingStartInShape; the parameter again has empty texts and no payload.
          J[30280] = v = new CommandTranslationReference
                           {
                             Label = TranslationCommandIds.Commands_ToggleUsingStartInShape,
                             SourceTranslationCommandId = TranslationCommandIds.Commands_ToggleUsingStartInShape,
                             DefaultTranslationIdentifier = TranslationCommandIds.ShapeUseStartInShapeCommandItem_DefaultTranslation,
                             Command = new RibbonCommand("Use S&hift", typeof(LanvemexCommands))
                                         {
                                           LargeImage = TranslationCommandImages.GetImage(TranslationCommandIds.Commands_ToggleUsingStartInShape),
                                           CommandParameter = new CommandFragmentParameter(String.Empty, String.Empty, null),
                                           Image = TranslationCommandImages.GetImage(TranslationCommandIds.Commands_ToggleUsingStartInShape),
                                           SmallImage = TranslationCommandImages.GetImage(TranslationCommandIds.Commands_ToggleUsingStartInShape)
                                         }
                           };
        }

        // Returns the reference held under 30280, or the one just stored there.
        return v;
      }
    }
    
    /// <summary>
    /// The three alignment options share one layout: each is enabled by its TextAlignmentHorizontal
    /// comparison text and checked by its 'Align ...' text, with a null payload. None sets a
    /// LargeImage or a DefaultTranslationIdentifier, unlike the shape commands above.
    /// </summary>
    public static CommandTranslationReference SetLeftTextAlignment_ToolOption
    {
      get
      {
        CommandTranslationReference v;
        // Key 30312; the Right and Center options use 30360 and 30408, and each key has to stay
        // unique to its property.
        if (!J.TryGetValue(30312, out v))
        {
          // Only Image and SmallImage are assigned here, both from
          // Commands_SetLeftTextAlignment_ToolOption.
          J[30312] = v = new CommandTranslationReference
                           {
                             Label = TranslationCommandIds.Commands_SetLeftTextAlignment_ToolOption,
                             SourceTranslationCommandId = TranslationCommandIds.Commands_SetLeftTextAlignment_ToolOption,
                             DescriptionText = "Align Left",
                             Explanation = "TextAlignmentHorizontal == Left",
                             Command = new RibbonCommand("Align Text Left", typeof(LanvemexCommands))
                                         {
                                           EnabledFragmentBinding = new CommandFragmentBinding(new CommandFragment("TextAlignmentHorizontal == Left", false), 1, 0),
                                           CheckedFragmentBinding = new CommandFragmentBinding(new CommandFragment("Align Left", false), 1, 0),
                                           CommandParameter = new CommandFragmentParameter("Align Left", "TextAlignmentHorizontal == Left", null),
                                           Image = TranslationCommandImages.GetImage(TranslationCommandIds.Commands_SetLeftTextAlignment_ToolOption),
                                           SmallImage = TranslationCommandImages.GetImage(TranslationCommandIds.Commands_SetLeftTextAlignment_ToolOption)
                                         }
                           };
        }

        // Returns the left-alignment reference for key 30312.
        return v;
      }
    }
    
    /// <summary>
    /// Right alignment, built like the left option with Right in the comparison text and 'Align
    /// Right' as the checked text.
    /// </summary>
    public static CommandTranslationReference SetRightTextAlignment_ToolOption
    {
      get
      {
        CommandTranslationReference v;
        // Lookup and store both use 30360.
        if (!J.TryGetValue(30360, out v))
        {
          J[30360] = v = new CommandTranslationReference
                           {
                             Label = TranslationCommandIds.Commands_SetRightTextAlignment_ToolOption,
                             SourceTranslationCommandId = TranslationCommandIds.Commands_SetRightTextAlignment_ToolOption,
                             DescriptionText = "Align Right",
                             Explanation = "TextAlignmentHorizontal == Right",
                             Command = new RibbonCommand("Align Text Right", typeof(LanvemexCommands))
                                         {
                                           EnabledFragmentBinding = new CommandFragmentBinding(new CommandFragment("TextAlignmentHorizontal == Right", false), 1, 0),
                                           CheckedFragmentBinding = new CommandFragmentBinding(new CommandFragment("Align Right", false), 1, 0),
                                           CommandParameter = new CommandFragmentParameter("Align Right", "TextAlignmentHorizontal == Right", null),
                                           Image = TranslationCommandImages.GetImage(TranslationCommandIds.Commands_SetRightTextAlignment_ToolOption),
                                           SmallImage = TranslationCommandImages.GetImage(TranslationCommandIds.Commands_SetRightTextAlignment_ToolOption)
                                         }
                           };
        }

        // Returns the right-alignment reference for key 30360.
        return v;
      }
    }

    /// <summary>
    /// Center alignment, enabled on 'TextAlignmentHorizontal == Center' and checked on 'Align
    /// Center'.
    /// </summary>
    public static CommandTranslationReference SetCenterTextAlignment_ToolOption
    {
      get
      {
        CommandTranslationReference v;
        // Lookup and store both use 30408.
        if (!J.TryGetValue(30408, out v))
        {
          J[30408] = v = new CommandTranslationReference
                           {
                             Label = TranslationCommandIds.Commands_SetCenterTextAlignment_ToolOption,
                             SourceTranslationCommandId = TranslationCommandIds.Commands_SetCenterTextAlignment_ToolOption,
                             DescriptionText = "Align Center",
                             Explanation = "TextAlignmentHorizontal == Center",
                             Command = new RibbonCommand("Align Text Center", typeof(LanvemexCommands))
                                         {
                                           EnabledFragmentBinding = new CommandFragmentBinding(new CommandFragment("TextAlignmentHorizontal == Center", false), 1, 0),
                                           CheckedFragmentBinding = new CommandFragmentBinding(new CommandFragment("Align Center", false), 1, 0),
                                           CommandParameter = new CommandFragmentParameter("Align Center", "TextAlignmentHorizontal == Center", null),
                                           Image = TranslationCommandImages.GetImage(TranslationCommandIds.Commands_SetCenterTextAlignment_ToolOption),
                                           SmallImage = TranslationCommandImages.GetImage(TranslationCommandIds.Commands_SetCenterTextAlignment_ToolOption)
                                         }
                           };
        }

        // Returns the center-alignment reference for key 30408.
        return v;
      }
    }
    
    /// <summary>
    /// The only reference in this set whose parameter payload is a Type, typeof(IDrawingMoveShape),
    /// instead of null or a NeedleActionIds pair. Its Explanation 'ToolMoveShape' becomes the
    /// enabled fragment text and 'Move Shape' the checked one.
    /// </summary>
    public static CommandTranslationReference DrawingToolMoveShape
    {
      get
      {
        CommandTranslationReference v;
        // Key 30456; on a miss the full reference, including LargeImage and the
        // default-translation id, is built once and stored.
        if (!J.TryGetValue(30456, out v))
        {
          // The Type payload is fixed into the parameter at construction time, so every caller
          // reading this property sees the same Type.
          J[30456] = v = new CommandTranslationReference
                           {
                             Label = TranslationCommandIds.Commands_DrawingToolMoveShape,
                             SourceTranslationCommandId = TranslationCommandIds.Commands_DrawingToolMoveShape,
                             DefaultTranslationIdentifier = TranslationCommandIds.ToolMoveShapeCommandItem_DefaultTranslation,
                             DescriptionText = "Move Shape",
                             Explanation = "ToolMoveShape",
                             Command = new RibbonCommand("M&ove Shape", typeof(LanvemexCommands))
                                         {
                                           EnabledFragmentBinding = new CommandFragmentBinding(new CommandFragment("ToolMoveShape", false), 1, 0),
                                           CheckedFragmentBinding = new CommandFragmentBinding(new CommandFragment("Move Shape", false), 1, 0),
                                           LargeImage = TranslationCommandImages.GetImage(TranslationCommandIds.Commands_DrawingToolMoveShape),
                                           CommandParameter = new CommandFragmentParameter("Move Shape", "ToolMoveShape", typeof(IDrawingMoveShape)),
                                           Image = TranslationCommandImages.GetImage(TranslationCommandIds.Commands_DrawingToolMoveShape),
                                           SmallImage = TranslationCommandImages.GetImage(TranslationCommandIds.Commands_DrawingToolMoveShape)
                                         }
                           };
        }

        // Returns the move-shape reference for key 30456.
        return v;
      }
    }
    
    /// <summary>
    /// WKT opener, enabled by the 'Open Well-Known-Text' fragment and checked by 'Open WKT', with a
    /// null payload. Like the alignment options, it sets no LargeImage and no
    /// DefaultTranslationIdentifier.
    /// </summary>
    public static CommandTranslationReference OpenExtractedWKT
    {
      get
      {
        CommandTranslationReference v;
        // Lookup and store both use 30512.
        if (!J.TryGetValue(30512, out v))
        {
          J[30512] = v = new CommandTranslationReference
                           {
                             Label = TranslationCommandIds.Commands_OpenExtractedWKT,
                             SourceTranslationCommandId = TranslationCommandIds.Commands_OpenExtractedWKT,
                             DescriptionText = "Open WKT",
                             Explanation = "Open Well-Known-Text",
                             Command = new RibbonCommand("Open WKT", typeof(LanvemexCommands))
                                         {
                                           EnabledFragmentBinding = new CommandFragmentBinding(new CommandFragment("Open Well-Known-Text", false), 1, 0),
                                           CheckedFragmentBinding = new CommandFragmentBinding(new CommandFragment("Open WKT", false), 1, 0),
                                           CommandParameter = new CommandFragmentParameter("Open WKT", "Open Well-Known-Text", null),
                                           Image = TranslationCommandImages.GetImage(TranslationCommandIds.Commands_OpenExtractedWKT),
                                           SmallImage = TranslationCommandImages.GetImage(TranslationCommandIds.Commands_OpenExtractedWKT)
                                         }
                           };
        }

        // Returns the WKT reference for key 30512.
        return v;
      }
    }
    
    /// <summary>
    /// All seven NA_ references below share InsertNeedleActionFragmentCommandItem as Label,
    /// SourceTranslationCommandId and image id, so they carry the same translation id and icons.
    /// They are told apart by their RibbonCommand text, their fragment strings and the
    /// NeedleActionIds payload. Here that payload pairs CastOffCastOffFront with
    /// CastOffCastOffBack.
    /// </summary>
    public static CommandTranslationReference NA_InsertCastOffCastOff
    {
      get
      {
        CommandTranslationReference v;
        // Lookup and store both use 30560.
        if (!J.TryGetValue(30560, out v))
        {
          // The NeedleActionIds payload is created inside this initializer, so it exists only once
          // a miss builds the reference; Front takes the front-side action and Rear the matching
          // back-side one.
          J[30560] = v = new CommandTranslationReference
                           {
                             Label = TranslationCommandIds.InsertNeedleActionFragmentCommandItem,
                             SourceTranslationCommandId = TranslationCommandIds.InsertNeedleActionFragmentCommandItem,
                             DescriptionText = "Cast Off",
                             Explanation = "NeedleMove_Type == CastOffOrMove && IsMove == false",
                             Command = new RibbonCommand("Cast Off", typeof(LanvemexCommands))
                                         {
                                           EnabledFragmentBinding = new CommandFragmentBinding(new CommandFragment("NeedleMove_Type == CastOffOrMove && IsMove == false", false), 1, 0),
                                           CheckedFragmentBinding = new CommandFragmentBinding(new CommandFragment("Cast Off", false), 1, 0),
                                           CommandParameter = new CommandFragmentParameter("Cast Off", "NeedleMove_Type == CastOffOrMove && IsMove == false",
                                                                                           new NeedleActionIds { Front = NeedleActionId.CastOffCastOffFront, Rear = NeedleActionId.CastOffCastOffBack }),
                                           Image = TranslationCommandImages.GetImage(TranslationCommandIds.InsertNeedleActionFragmentCommandItem),
                                           SmallImage = TranslationCommandImages.GetImage(TranslationCommandIds.InsertNeedleActionFragmentCommandItem)
                                         }
                           };
        }

        // Returns the cast-off reference for key 30560.
        return v;
      }
    }
    
    /// <summary>
    /// Enabled on the LiftedCastOffOrMove comparison text. Its command text reads 'Lifted Cast
    /// Off', while DescriptionText and the checked fragment use 'Cast Off Float Not'. The payload
    /// is LiftedCastOffFront and LiftedCastOffBack.
    /// </summary>
    public static CommandTranslationReference NA_InsertCastOffFloatNot
    {
      get
      {
        CommandTranslationReference v;
        // Lookup and store both use 30616.
        if (!J.TryGetValue(30616, out v))
        {
          J[30616] = v = new CommandTranslationReference
                           {
                             Label = TranslationCommandIds.InsertNeedleActionFragmentCommandItem,
                             SourceTranslationCommandId = TranslationCommandIds.InsertNeedleActionFragmentCommandItem,
                             DescriptionText = "Cast Off Float Not",
                             Explanation = "NeedleMove_Type == LiftedCastOffOrMove && IsMove == false",
                             Command = new RibbonCommand("Lifted Cast Off", typeof(LanvemexCommands))
                                         {
                                           EnabledFragmentBinding = new CommandFragmentBinding(new CommandFragment("NeedleMove_Type == LiftedCastOffOrMove && IsMove == false", false), 1, 0),
                                           CheckedFragmentBinding = new CommandFragmentBinding(new CommandFragment("Cast Off Float Not", false), 1, 0),
                                           CommandParameter = new CommandFragmentParameter("Cast Off Float Not", "NeedleMove_Type == LiftedCastOffOrMove && IsMove == false",
                                                                                           new NeedleActionIds { Front = NeedleActionId.LiftedCastOffFront, Rear = NeedleActionId.LiftedCastOffBack }),
                                           Image = TranslationCommandImages.GetImage(TranslationCommandIds.InsertNeedleActionFragmentCommandItem),
                                           SmallImage = TranslationCommandImages.GetImage(TranslationCommandIds.InsertNeedleActionFragmentCommandItem)
                                         }
                           };
        }

        // Returns the lifted cast-off reference for key 30616.
        return v;
      }
    }
    
    /// <summary>
    /// The only NA_ reference whose Explanation is not a NeedleMove_Type comparison.
    /// DescriptionText and Explanation are both 'Cast Off Loop Sinking', so the enabled and checked
    /// fragments and both parameter texts are the same string. The command text is 'Repeated Cast
    /// Off', and the payload is RepeatedCastOffFront and RepeatedCastOffBack.
    /// </summary>
    public static CommandTranslationReference NA_InsertCastOffLoopSinking
    {
      get
      {
        CommandTranslationReference v;
        // Lookup and store both use 30672.
        if (!J.TryGetValue(30672, out v))
        {
          J[30672] = v = new CommandTranslationReference
                           {
                             Label = TranslationCommandIds.InsertNeedleActionFragmentCommandItem,
                             SourceTranslationCommandId = TranslationCommandIds.InsertNeedleActionFragmentCommandItem,
                             DescriptionText = "Cast Off Loop Sinking",
                             Explanation = "Cast Off Loop Sinking",
                             Command = new RibbonCommand("Repeated Cast Off", typeof(LanvemexCommands))
                                         {
                                           EnabledFragmentBinding = new CommandFragmentBinding(new CommandFragment("Cast Off Loop Sinking", false), 1, 0),
                                           CheckedFragmentBinding = new CommandFragmentBinding(new CommandFragment("Cast Off Loop Sinking", false), 1, 0),
                                           CommandParameter = new CommandFragmentParameter("Cast Off Loop Sinking", "Cast Off Loop Sinking",
                                                                                           new NeedleActionIds { Front = NeedleActionId.RepeatedCastOffFront, Rear = NeedleActionId.RepeatedCastOffBack }),
                                           Image = TranslationCommandImages.GetImage(TranslationCommandIds.InsertNeedleActionFragmentCommandItem),
                                           SmallImage = TranslationCommandImages.GetImage(TranslationCommandIds.InsertNeedleActionFragmentCommandItem)
                                         }
                           };
        }

        // Returns the repeated cast-off reference for key 30672.
        return v;
      }
    }
    
    /// <summary>
    /// Same command text, DescriptionText, Explanation and fragments as NA_InsertCastOffCastOff.
    /// The two differ only in their key (30728 here, 30560 there) and payload, which here is
    /// CastOffFront and CastOffBack.
    /// </summary>
    public static CommandTranslationReference NA_InsertCastOffNot
    {
      get
      {
        CommandTranslationReference v;
        // Because the texts match NA_InsertCastOffCastOff, only this key and the payload keep the
        // two references apart in J and in the command parameter.
        if (!J.TryGetValue(30728, out v))
        {
          J[30728] = v = new CommandTranslationReference
                           {
                             Label = TranslationCommandIds.InsertNeedleActionFragmentCommandItem,
                             SourceTranslationCommandId = TranslationCommandIds.InsertNeedleActionFragmentCommandItem,
                             DescriptionText = "Cast Off",
                             Explanation = "NeedleMove_Type == CastOffOrMove && IsMove == false",
                             Command = new RibbonCommand("Cast Off", typeof(LanvemexCommands))
                                         {
                                           EnabledFragmentBinding = new CommandFragmentBinding(new CommandFragment("NeedleMove_Type == CastOffOrMove && IsMove == false", false), 1, 0),
                                           CheckedFragmentBinding = new CommandFragmentBinding(new CommandFragment("Cast Off", false), 1, 0),
                                           CommandParameter = new CommandFragmentParameter("Cast Off", "NeedleMove_Type == CastOffOrMove && IsMove == false",
                                                                                           new NeedleActionIds { Front = NeedleActionId.CastOffFront, Rear = NeedleActionId.CastOffBack }),
                                           Image = TranslationCommandImages.GetImage(TranslationCommandIds.InsertNeedleActionFragmentCommandItem),
                                           SmallImage = TranslationCommandImages.GetImage(TranslationCommandIds.InsertNeedleActionFragmentCommandItem)
                                         }
                           };
        }

        // Returns the cast-off reference for key 30728.
        return v;
      }
    }
    
    /// <summary>
    /// Enabled on 'NeedleMove_Type == DeliverAdditionalCross &amp;&amp; IsMove == false' and
    /// checked on 'Deliver Additional Cross'. The payload is DeliverAdditionalCrossFront and
    /// DeliverAdditionalCrossBack.
    /// </summary>
    public static CommandTranslationReference NA_InsertDeliverAdditionalCrossNot
    {
      get
      {
        CommandTranslationReference v;
        // Lookup and store both use 30784.
        if (!J.TryGetValue(30784, out v))
        {
          J[30784] = v = new CommandTranslationReference
                           {
                             Label = TranslationCommandIds.InsertNeedleActionFragmentCommandItem,
                             SourceTranslationCommandId = TranslationCommandIds.InsertNeedleActionFragmentCommandItem,
                             DescriptionText = "Deliver Additional Cross",
                             Explanation = "NeedleMove_Type == DeliverAdditionalCross && IsMove == false",
                             Command = new RibbonCommand("Deliver Additional Cross", typeof(LanvemexCommands))
                                         {
                                           EnabledFragmentBinding = new CommandFragmentBinding(new CommandFragment("NeedleMove_Type == DeliverAdditionalCross && IsMove == false", false), 1, 0),
                                           CheckedFragmentBinding = new CommandFragmentBinding(new CommandFragment("Deliver Additional Cross", false), 1, 0),
                                           CommandParameter = new CommandFragmentParameter("Deliver Additional Cross", "NeedleMove_Type == DeliverAdditionalCross && IsMove == false",
                                                                                           new NeedleActionIds { Front = NeedleActionId.DeliverAdditionalCrossFront, Rear = NeedleActionId.DeliverAdditionalCrossBack }),
                                           Image = TranslationCommandImages.GetImage(TranslationCommandIds.InsertNeedleActionFragmentCommandItem),
                                           SmallImage = TranslationCommandImages.GetImage(TranslationCommandIds.InsertNeedleActionFragmentCommandItem)
                                         }
                           };
        }

        // Returns the deliver-additional-cross reference for key 30784.
        return v;
      }
    }
    
    /// <summary>
    /// Its enabled fragment names DeliverAutoAdditionalCross, but DescriptionText, the checked
    /// fragment and the parameter's first text are 'Deliver Additional Cross', the same strings as
    /// NA_InsertDeliverAdditionalCrossNot. The command text, the enabled fragment and the
    /// DeliverAutoAdditionalCross front/back payload set it apart.
    /// </summary>
    public static CommandTranslationReference NA_InsertDeliverAutoAdditionalCrossNot
    {
      get
      {
        CommandTranslationReference v;
        // Lookup and store both use 30840.
        if (!J.TryGetValue(30840, out v))
        {
          J[30840] = v = new CommandTranslationReference
                           {
                             Label = TranslationCommandIds.InsertNeedleActionFragmentCommandItem,
                             SourceTranslationCommandId = TranslationCommandIds.InsertNeedleActionFragmentCommandItem,
                             DescriptionText = "Deliver Additional Cross",
                             Explanation = "NeedleMove_Type == DeliverAutoAdditionalCross && IsMove == false",
                             Command = new RibbonCommand("Deliver Auto Additional Cross", typeof(LanvemexCommands))
                                         {
                                           EnabledFragmentBinding = new CommandFragmentBinding(new CommandFragment("NeedleMove_Type == DeliverAutoAdditionalCross && IsMove == false", false), 1, 0),
                                           CheckedFragmentBinding = new CommandFragmentBinding(new CommandFragment("Deliver Additional Cross", false), 1, 0),
                                           CommandParameter = new CommandFragmentParameter("Deliver Additional Cross", "NeedleMove_Type == DeliverAutoAdditionalCross && IsMove == false",
                                                                                           new NeedleActionIds { Front = NeedleActionId.DeliverAutoAdditionalCrossFront, Rear = NeedleActionId.DeliverAutoAdditionalCrossBack }),
                                           Image = TranslationCommandImages.GetImage(TranslationCommandIds.InsertNeedleActionFragmentCommandItem),
                                           SmallImage = TranslationCommandImages.GetImage(TranslationCommandIds.InsertNeedleActionFragmentCommandItem)
                                         }
                           };
        }

        // Returns the auto additional-cross reference for key 30840.
        return v;
      }
    }
    
    /// <summary>
    /// Last needle-action insert: enabled on the DeliverAuto comparison, checked on 'Deliver Auto',
    /// with payload DeliverAutoFront and DeliverAutoBack.
    /// </summary>
    public static CommandTranslationReference NA_InsertDeliverAutoNot
    {
      get
      {
        CommandTranslationReference v;
        // Lookup and store both use 30896.
        if (!J.TryGetValue(30896, out v))
        {
          J[30896] = v = new CommandTranslationReference
                           {
                             Label = TranslationCommandIds.InsertNeedleActionFragmentCommandItem,
                             SourceTranslationCommandId = TranslationCommandIds.InsertNeedleActionFragmentCommandItem,
                             DescriptionText = "Deliver Auto",
                             Explanation = "NeedleMove_Type == DeliverAuto && IsMove == false",
                             Command = new RibbonCommand("Deliver Auto", typeof(LanvemexCommands))
                                         {
                                           EnabledFragmentBinding = new CommandFragmentBinding(new CommandFragment("NeedleMove_Type == DeliverAuto && IsMove == false", false), 1, 0),
                                           CheckedFragmentBinding = new CommandFragmentBinding(new CommandFragment("Deliver Auto", false), 1, 0),
                                           CommandParameter = new CommandFragmentParameter("Deliver Auto", "NeedleMove_Type == DeliverAuto && IsMove == false",
                                                                                           new NeedleActionIds { Front = NeedleActionId.DeliverAutoFront, Rear = NeedleActionId.DeliverAutoBack }),
                                           Image = TranslationCommandImages.GetImage(TranslationCommandIds.InsertNeedleActionFragmentCommandItem),
                                           SmallImage = TranslationCommandImages.GetImage(TranslationCommandIds.InsertNeedleActionFragmentCommandItem)
                                         }
                           };
        }

        // Returns the deliver-auto reference for key 30896.
        return v;
      }
    }
    #endregion
    #endregion
  }
}
