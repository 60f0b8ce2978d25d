/*
 * Defines a set of static properties on LanvemexCommands. Each returns a
 * CommandTranslationReference for one insert instruction, and all of them sit in command group
 * UI_GROUP_13202. Each getter first asks J for its own numeric key, running from 25739 to 25751.
 * If J has that key, the getter returns the stored object. If not, it builds the reference,
 * attaches one Settings ribbon page holding a single RibbonCommand, adds the reference to J under
 * the same key and returns it. A command is shown only when a fixed text key equals a Property
 * entry's StringValue. Its parameter carries two text keys and two needle action ids cast from
 * Property byte values.
 */
using ActiproSoftware.Windows.Controls.Ribbon.Input;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI
{
	public partial class LanvemexCommands
	{
		#region Notation Instructions

		/// <summary>
		/// Builds the reference held in J under 25739. RibbonTitle and Title sit on the outer
		/// reference, while the screen tip keys sit on the command's nested Translation.
		/// </summary>
		public static CommandTranslationReference NA_InsertNotDeliverAutoAdditionalCross
		{
			get
			{
				// Declared without a value because TryGetValue assigns it through the out
				// parameter on both the hit and the miss path.
				CommandTranslationReference instruction;
				// On a hit, instruction already holds the stored object and the whole build block
				// is skipped. On a miss, instruction is replaced by the new object below.
				if (!J.TryGetValue(25739, out instruction))
				{
					// Group and button ids here identify the ribbon entry. RibbonTitle
					// 800_Text_407 and Title 500_Text_408 are text keys passed through as
					// literals.
					instruction = new CommandTranslationReference
					{
						CommandGroupId = TranslationCommandIds.UI_GROUP_13202, 
						TranslationCmdId      = TranslationCommandIds.UI_BUTTON_12599,
						RibbonTitle    = "800_Text_407",//"Not deliver",
						Title          = "500_Text_408"//"Not deliver_auto additional_cross"
					};

					// One Settings page per instruction, created with key 500_Text_26816 and
					// typeof(LanvemexCommands). The braces that follow are a plain statement block
					// and create no object of their own.
					RibbonPage page_setting = new RibbonPage("500_Text_26816"/*Settings*/, typeof(LanvemexCommands));
					{
						// IsHidden and IsCollapsed both test 500_Text_408 against
						// Property.INSERT_NOT_DELIVER_AUTO_ADDTION_CROSS.StringValue. Any other
						// value, null included, leaves the command hidden and collapsed.
						// Commands.Add receives whatever AddCommandTranslationReference returns,
						// not the bare initializer result.
						page_setting.Commands.Add(
							new RibbonCommand("INS_NOT_DELIVER_AUTO_ADDTION_CROSS", typeof(LanvemexCommands))
							{
								IsHidden = !("500_Text_408"/*Not deliver_auto additional_cross*/ == Property.INSERT_NOT_DELIVER_AUTO_ADDTION_CROSS.StringValue),
								IsCollapsed    = !("500_Text_408"/*Not deliver_auto additional_cross*/ == Property.INSERT_NOT_DELIVER_AUTO_ADDTION_CROSS.StringValue),
								Translation    = new CommandTranslationReference
								{
									CommandGroupId   = TranslationCommandIds.UI_GROUP_13202,
									TranslationCmdId        = TranslationCommandIds.UI_BUTTON_12599,
									ScreenTipTitle   = "800_Text_407"/*"Not deliver",*/,
									ScreenTipContent = "500_Text_409"/*Not deliver auto addtion cross*/,
								},

								CommandParameter = new InstructionCommandParameter("500_Text_408"/*Not deliver_auto additional_cross*/, "500_Text_401"/*Not deliver*/,
									new NeedleActionIds
									{
										(NeedleActionId)Property.NOT_DELIVER_FOR_INSTRUCTION.ByteValue, 
										(NeedleActionId)Property.NOT_DELIVER_PERMANENT_STITCH_FOR_INSTRUCTION.ByteValue,
									}),
							}
							.AddCommandTranslationReference(TranslationCommandIds.WPF_COMMAND_2316,
							                                TranslationCommandIds.UI_TABPAGE_12632)
						);
					}
					// The page is attached only after its command is added, so the reference
					// stored next already carries a filled page.
					instruction.RibbonPages.Add(page_setting);
					// Stored under the same key that TryGetValue checked. While J reports 25739,
					// the flags and needle ids above are not recomputed, even if the Property
					// values later change.
					J.Add(25739, instruction);
				}
				// Returns either the object that came from J or the one just built and added.
				return instruction;
			}
		}


		/// <summary>
		/// Built under key 25740. Title and the visibility test share 500_Text_661, so the button
		/// shows only when INSERT_NOT_DELIVER_FLOATING holds that same key.
		/// </summary>
		public static CommandTranslationReference NA_InsertNotDeliverFloat
		{
			get
			{
				CommandTranslationReference instruction;
				if (!J.TryGetValue(25740, out instruction))
				{
					instruction = new CommandTranslationReference
					{
						CommandGroupId = TranslationCommandIds.UI_GROUP_13202, 
						TranslationCmdId      = TranslationCommandIds.UI_BUTTON_12593,
						RibbonTitle    = "800_Text_407",//"Not deliver",
						Title          = "500_Text_661"//Not deliver_floating
					};
					RibbonPage page_setting = new RibbonPage("500_Text_26816"/*Settings*/, typeof(LanvemexCommands));
					{
						// The needle ids are the same not-deliver and not-deliver permanent stitch
						// pair used under 25739. What tells these commands apart is the command
						// name, the text keys and button id 12593.
						page_setting.Commands.Add(
							new RibbonCommand("INS_NOT_DELIVER_FLOATING", typeof(LanvemexCommands))
							{
								IsHidden = !("500_Text_661"/*Not deliver_floating*/ == Property.INSERT_NOT_DELIVER_FLOATING.StringValue),
								IsCollapsed    = !("500_Text_661"/*Not deliver_floating*/ == Property.INSERT_NOT_DELIVER_FLOATING.StringValue),
								Translation = new CommandTranslationReference
								{
									CommandGroupId   = TranslationCommandIds.UI_GROUP_13202, 
									TranslationCmdId        = TranslationCommandIds.UI_BUTTON_12593,
									ScreenTipTitle   = "800_Text_407"/*Not deliver*/,
									ScreenTipContent = "800_Text_401"/*"Not deliver"*/,
								},
								CommandParameter = new InstructionCommandParameter("500_Text_661", "500_Text_409"/*Not deliver_floating*/,
									new NeedleActionIds
									{
										(NeedleActionId)Property.NOT_DELIVER_FOR_INSTRUCTION.ByteValue, 
										(NeedleActionId)Property.NOT_DELIVER_PERMANENT_STITCH_FOR_INSTRUCTION.ByteValue, 
									}),
							}
							.AddCommandTranslationReference(TranslationCommandIds.WPF_COMMAND_2316,
							                                TranslationCommandIds.UI_TABPAGE_12632)
						);
					}
					instruction.RibbonPages.Add(page_setting);
					// The key must match the 25740 checked above; a different number here would
					// send each read down the build path again.
					J.Add(25740, instruction);
				}
				return instruction;
			}
		}


		/// <summary>
		/// Built under 25741. RibbonTitle and Title share 800_Text_411, while the visibility test
		/// and the first parameter key use 500_Text_410. INSERT_NOT_LOOP_SINKING must hold
		/// 500_Text_410 for the command to show.
		/// </summary>
		public static CommandTranslationReference NA_InsertNotLoopSinking
		{
			get
			{
				CommandTranslationReference instruction;
				if (!J.TryGetValue(25741, out instruction))
				{
					instruction = new CommandTranslationReference
					{
						CommandGroupId = TranslationCommandIds.UI_GROUP_13202, 
						TranslationCmdId      = TranslationCommandIds.UI_BUTTON_12601,
						RibbonTitle    = "800_Text_411",//"Not loop_sinking",
						Title          = "800_Text_411"//"Not loop_sinking"
					};
					RibbonPage page_setting = new RibbonPage("500_Text_26816"/*Settings*/, typeof(LanvemexCommands));
					{
						// The first needle id added is LOOP_SINKING_IN_INSTRUCTION, then
						// NOT_DELIVER_FOR_INSTRUCTION. No permanent stitch id is included here,
						// unlike the deliver commands under 25739 and 25740.
						page_setting.Commands.Add(
							new RibbonCommand("INS_NOT_LOOP_SINKING", typeof(LanvemexCommands))
							{
								IsHidden = !("500_Text_410"/*Not loop_sinking */ == Property.INSERT_NOT_LOOP_SINKING.StringValue),
								IsCollapsed    = !("500_Text_410"/*Not loop_sinking */ == Property.INSERT_NOT_LOOP_SINKING.StringValue),
								Translation    = new CommandTranslationReference
								{
									CommandGroupId   = TranslationCommandIds.UI_GROUP_13202, 
									TranslationCmdId        = TranslationCommandIds.UI_BUTTON_12601,
									ScreenTipTitle   = "800_Text_411"/*"Not loop_sinking"*/,
									ScreenTipContent = "800_Text_405"/*"Not loop sinking"*/,
								},

								CommandParameter = new InstructionCommandParameter("500_Text_410"/*Not loop sinking*/,"500_Text_411"/*Not loop_sinking */, 
									new NeedleActionIds
									{
										(NeedleActionId)Property.LOOP_SINKING_IN_INSTRUCTION.ByteValue, 
										(NeedleActionId)Property.NOT_DELIVER_FOR_INSTRUCTION.ByteValue, 
									})
							}
							.AddCommandTranslationReference(TranslationCommandIds.WPF_COMMAND_2316,
							                                TranslationCommandIds.UI_TABPAGE_12632)
						);
					}
					instruction.RibbonPages.Add(page_setting);
					J.Add(25741, instruction);
				}
				return instruction;
			}
		}

		/// <summary>
		/// Built under 25742 with command name INS_NOT. Title 520_Text_9422 and RibbonTitle
		/// 500_Text_412 come from different key ranges. The visibility test and first parameter key
		/// follow Title, and the second parameter key reuses the RibbonTitle key.
		/// </summary>
		public static CommandTranslationReference NA_InsertNotNot
		{
			get
			{
				CommandTranslationReference instruction;
				if (!J.TryGetValue(25742, out instruction))
				{
					instruction = new CommandTranslationReference
					{
						CommandGroupId = TranslationCommandIds.UI_GROUP_13202, 
						TranslationCmdId      = TranslationCommandIds.UI_BUTTON_12600,
						RibbonTitle    = "500_Text_412",//"Turn off",
						Title          = "520_Text_9422"//But translate as "Not Clip" Refer to UI request#333
					};
					RibbonPage page_setting = new RibbonPage("500_Text_26816"/*Settings*/, typeof(LanvemexCommands));
					{
						// Shown only when INSERT_NOT equals 520_Text_9422. The needle ids repeat
						// the not-deliver and permanent stitch pair of 25739 and 25740.
						page_setting.Commands.Add(
							new RibbonCommand("INS_NOT", typeof(LanvemexCommands))
							{
								IsHidden = !("520_Text_9422"/*LanvemexText.translate*/ == Property.INSERT_NOT.StringValue),
								IsCollapsed    = !("520_Text_9422"/*LanvemexText.translate*/ == Property.INSERT_NOT.StringValue),
								Translation    = new CommandTranslationReference
								{
									CommandGroupId   = TranslationCommandIds.UI_GROUP_13202, 
									TranslationCmdId        = TranslationCommandIds.UI_BUTTON_12600,
									ScreenTipTitle   = "500_Text_412"/*"Not Clip"*/,
									ScreenTipContent = "500_Text_404"/*"Not turn A course off"*/,
								},
								CommandParameter = new InstructionCommandParameter("520_Text_9422"/*But translate as "Not Clip"*/, "500_Text_412"/*"Not Clip"*/,
									new NeedleActionIds
									{
										(NeedleActionId)Property.NOT_DELIVER_FOR_INSTRUCTION.ByteValue, 
										(NeedleActionId)Property.NOT_DELIVER_PERMANENT_STITCH_FOR_INSTRUCTION.ByteValue,
									})
							}
							.AddCommandTranslationReference(TranslationCommandIds.WPF_COMMAND_2316,
							                                TranslationCommandIds.UI_TABPAGE_12632)
						);
					}
					instruction.RibbonPages.Add(page_setting);
					// Key 25742 pairs with the TryGetValue above; each getter in this region uses
					// a distinct key, so no two properties share a stored object.
					J.Add(25742, instruction);
				}
				return instruction;
			}
		}


		/// <summary>
		/// Built under 25743 with button 12597. The screen tip content and the parameter's second
		/// key are both 800_Text_405, the key the 25741 command also uses for its screen tip
		/// content.
		/// </summary>
		public static CommandTranslationReference NA_InsertNotReceiveAdditionalCross
		{
			get
			{
				CommandTranslationReference instruction;
				if (!J.TryGetValue(25743, out instruction))
				{
					instruction = new CommandTranslationReference
					{
						CommandGroupId = TranslationCommandIds.UI_GROUP_13202, 
						TranslationCmdId      = TranslationCommandIds.UI_BUTTON_12597,
						RibbonTitle    = "800_Text_406",//"Don't receive",
						Title          = "500_Text_414"//"Don't receive additional cross"
					};
					RibbonPage page_setting = new RibbonPage("500_Text_26816"/*Settings*/, typeof(LanvemexCommands));
					{
						// The first needle id is NOT_RECEIVED_FOR_INSTRUCTION rather than the
						// not-deliver value, and it is paired with the permanent stitch value.
						// Visibility and the first parameter key use Title 500_Text_414.
						page_setting.Commands.Add(
							new RibbonCommand("INS_NOT_RECEIVE_ADDTIONAL_CROSS", typeof(LanvemexCommands))
							{
								IsHidden = !("500_Text_414"/*Don't receive additional cross*/ == Property.INSERT_NOT_RECEIVE_ADDTIONAL_CROSS.StringValue),
								IsCollapsed    = !("500_Text_414"/*Don't receive additional cross*/ == Property.INSERT_NOT_RECEIVE_ADDTIONAL_CROSS.StringValue),
								Translation    = new CommandTranslationReference
								{
									CommandGroupId   = TranslationCommandIds.UI_GROUP_13202, 
									TranslationCmdId        = TranslationCommandIds.UI_BUTTON_12597,
									ScreenTipTitle   = "800_Text_406"/*"Don't receive"*/,
									ScreenTipContent = "800_Text_405"/*Don't receive addtion cross*/,
								},
								CommandParameter = new InstructionCommandParameter("500_Text_414"/*Don't receive additional cross*/ ,"800_Text_405"/*Don't receive addtion cross*/, 
									new NeedleActionIds
									{
										(NeedleActionId)Property.NOT_RECEIVED_FOR_INSTRUCTION.ByteValue, 
										(NeedleActionId)Property.NOT_DELIVER_PERMANENT_STITCH_FOR_INSTRUCTION.ByteValue, 
									}),
							}
							.AddCommandTranslationReference(TranslationCommandIds.WPF_COMMAND_2316,
							                                TranslationCommandIds.UI_TABPAGE_12632)
						);
					}
					instruction.RibbonPages.Add(page_setting);
					J.Add(25743, instruction);
				}
				return instruction;
			}
		}

		/// <summary>
		/// Built under 25744. It shares ribbon title 800_Text_406 and both needle ids with the
		/// 25743 command. Title 500_Text_416, button 12596 and the gating entry
		/// INSERT_NOT_RECEIVE_AUTO_ADDTIONAL_CROSS tell the two apart.
		/// </summary>
		public static CommandTranslationReference NA_InsertNotReceiveAutoAdditionalCross
		{
			get
			{
				CommandTranslationReference instruction;
				if (!J.TryGetValue(25744, out instruction))
				{
					instruction = new CommandTranslationReference
					{
						CommandGroupId = TranslationCommandIds.UI_GROUP_13202, 
						TranslationCmdId      = TranslationCommandIds.UI_BUTTON_12596,
						RibbonTitle    = "800_Text_406",//"Don't receive",
						Title          = "500_Text_416"//"Don't receive auto additional cross"
					};
					RibbonPage page_setting = new RibbonPage("500_Text_26816"/*Settings*/, typeof(LanvemexCommands));
					{
						// AddCommandTranslationReference is chained straight onto the
						// initializer's closing brace here. It takes the same WPF command and tab
						// page ids as every other getter in this region.
						page_setting.Commands.Add(
							new RibbonCommand("INS_NOT_RECEIVE_AUTO_ADDTIONAL_CROSS", typeof(LanvemexCommands))
							{
								IsHidden = !("500_Text_416"/*Don't receive auto additional cross*/ == Property.INSERT_NOT_RECEIVE_AUTO_ADDTIONAL_CROSS.StringValue),
								IsCollapsed    = !("500_Text_416"/*Don't receive auto additional cross*/ == Property.INSERT_NOT_RECEIVE_AUTO_ADDTIONAL_CROSS.StringValue),
								Translation    = new CommandTranslationReference
								{
									CommandGroupId   = TranslationCommandIds.UI_GROUP_13202, 
									TranslationCmdId        = TranslationCommandIds.UI_BUTTON_12596,
									ScreenTipTitle   = "800_Text_406"/*"Don't receive"*/,
									ScreenTipContent = "500_Text_415"/*"Don't receive addtion cross"*/,
								},
								CommandParameter = new InstructionCommandParameter("500_Text_416"/* Don't receive auto additional cross */,"500_Text_415"/*"Don't receive addtion cross"*/, 
									new NeedleActionIds
									{
										(NeedleActionId)Property.NOT_RECEIVED_FOR_INSTRUCTION.ByteValue, 
										(NeedleActionId)Property.NOT_DELIVER_PERMANENT_STITCH_FOR_INSTRUCTION.ByteValue, 
									}),
							}.AddCommandTranslationReference(TranslationCommandIds.WPF_COMMAND_2316, 
							                                 TranslationCommandIds.UI_TABPAGE_12632)
						);
					}
					instruction.RibbonPages.Add(page_setting);
					// Added only after RibbonPages has its page, so anything reading key 25744
					// from J gets the reference with its Settings page in place.
					J.Add(25744, instruction);
				}
				return instruction;
			}
		}

		/// <summary>
		/// Built under 25745. The outer reference uses button 12564, but the nested Translation
		/// uses 12617, so the ribbon entry and the screen tip name different buttons. Visibility
		/// tests 500_Text_417, not Title 500_Text_419.
		/// </summary>
		public static CommandTranslationReference NA_InsertNotSplitStitch
		{
			get
			{
				CommandTranslationReference instruction;
				if (!J.TryGetValue(25745, out instruction))
				{
					instruction = new CommandTranslationReference
					{
						CommandGroupId = TranslationCommandIds.UI_GROUP_13202, 
						TranslationCmdId      = TranslationCommandIds.UI_BUTTON_12564,
						RibbonTitle    = "500_Text_418",//"Unknot_split_stitch",
						Title          = "500_Text_419"//"Unknot_split_stitch"
					};
					RibbonPage page_setting = new RibbonPage("500_Text_26816"/*Settings*/, typeof(LanvemexCommands));
					{
						// From this getter through key 25751, every needle id pair is
						// NOT_DELIVER_FOR_INSTRUCTION added first and NOT_RECEIVED_FOR_INSTRUCTION
						// second.
						page_setting.Commands.Add(
							new RibbonCommand("INS_NOT_SPLIT_STITCH", typeof(LanvemexCommands))
							{
								IsHidden = !("500_Text_417"/*Unknot split_stitch */ == Property.INSERT_NOT_SPLIT_STITCH.StringValue),
								IsCollapsed    = !("500_Text_417"/*Unknot split_stitch */ == Property.INSERT_NOT_SPLIT_STITCH.StringValue),
								Translation    = new CommandTranslationReference
								{
									CommandGroupId   = TranslationCommandIds.UI_GROUP_13202, 
									TranslationCmdId        = TranslationCommandIds.UI_BUTTON_12617,
									ScreenTipTitle   = "500_Text_419"/*"Unknot stitch"*/,
									ScreenTipContent = "500_Text_420"/*"Not split stitch"*/
								},
								CommandParameter = new InstructionCommandParameter("500_Text_417"/*"Unknot split_stitch"*/, "500_Text_421"/*Unknot split_stitch*/, 
									new NeedleActionIds
									{
										(NeedleActionId)Property.NOT_DELIVER_FOR_INSTRUCTION.ByteValue, 
										(NeedleActionId)Property.NOT_RECEIVED_FOR_INSTRUCTION.ByteValue,
									})
							}
							.AddCommandTranslationReference(TranslationCommandIds.WPF_COMMAND_2316,
							                                TranslationCommandIds.UI_TABPAGE_12632)
						);
					}
					instruction.RibbonPages.Add(page_setting);
					J.Add(25745, instruction);
				}
				return instruction;
			}
		}

		/// <summary>
		/// Built under 25746, sharing RibbonTitle 500_Text_418 with the 25745 command. Title, the
		/// visibility test and the first parameter key are all 500_Text_441.
		/// </summary>
		public static CommandTranslationReference NA_InsertNotSplitStitchWithTransferToThisSide
		{
			get
			{
				CommandTranslationReference instruction;
				if (!J.TryGetValue(25746, out instruction))
				{
					instruction = new CommandTranslationReference
					{
						CommandGroupId = TranslationCommandIds.UI_GROUP_13202, 
						TranslationCmdId      = TranslationCommandIds.UI_BUTTON_12565,
						RibbonTitle    = "500_Text_418",//"Unknot_split_stitch",
						Title          = "500_Text_441"//"Unknot_split_stitch_with transfer to this side"
					};
					RibbonPage page_setting = new RibbonPage("500_Text_26816"/*Settings*/, typeof(LanvemexCommands));
					{
						// The nested Translation uses button 12632, while the outer reference uses
						// 12565. The screen tip title key 520_Text_420 differs from 500_Text_420,
						// which 25745 and 25747 use as screen tip content.
						page_setting.Commands.Add(
							new RibbonCommand("INS_NOT_SPLIT_STITCH_WITH_TRANSFER_TO_THIS_SIDE", typeof(LanvemexCommands))
							{
								IsHidden = !("500_Text_441"/*Unknot split_stitch with transfer to this side*/ == Property.INSERT_NOT_SPLIT_STITCH_WITH_TRANSFER_TO_THIS_SIDE.StringValue),
								IsCollapsed    = !("500_Text_441"/*Unknot split_stitch with transfer to this side*/ == Property.INSERT_NOT_SPLIT_STITCH_WITH_TRANSFER_TO_THIS_SIDE.StringValue),
								Translation    = new CommandTranslationReference
								{
									CommandGroupId   = TranslationCommandIds.UI_GROUP_13202, 
									TranslationCmdId        = TranslationCommandIds.UI_BUTTON_12632,
									ScreenTipTitle   = "520_Text_420"/*"Not split stitch"*/,
									ScreenTipContent = "500_Text_422"/*"Not transfer stitch to this side"*/
								},
								CommandParameter = new InstructionCommandParameter("500_Text_441"/*"Unknot split_stitch with transfer to this side"*/, "520_Text_2022"/*The same as Ulay/LC system*/, 
									new NeedleActionIds
									{
										(NeedleActionId)Property.NOT_DELIVER_FOR_INSTRUCTION.ByteValue, 
										(NeedleActionId)Property.NOT_RECEIVED_FOR_INSTRUCTION.ByteValue,
									})
							}
							.AddCommandTranslationReference(TranslationCommandIds.WPF_COMMAND_2316,
							                                TranslationCommandIds.UI_TABPAGE_12632)
						);
					}
					instruction.RibbonPages.Add(page_setting);
					J.Add(25746, instruction);
				}
				return instruction;
			}
		}

		/// <summary>
		/// Built under 25747 with three different keys. 500_Text_424 serves as ribbon title and
		/// screen tip title, 500_Text_425 as Title, and 500_Text_423 as the visibility test and
		/// first parameter key.
		/// </summary>
		public static CommandTranslationReference NA_InsertNotStitch // "Unknot stitch"
		{
			get
			{
				CommandTranslationReference instruction;
				if (!J.TryGetValue(25747, out instruction))
				{
					instruction = new CommandTranslationReference
					{
						CommandGroupId = TranslationCommandIds.UI_GROUP_13202, 
						TranslationCmdId      = TranslationCommandIds.UI_BUTTON_12560,
						RibbonTitle    = "500_Text_424",//"Unknot_stitch",
						Title          = "500_Text_425"//"Unknot_stitch"
					};
					RibbonPage page_setting = new RibbonPage("500_Text_26816"/*Settings*/, typeof(LanvemexCommands));
					{
						// Screen tip content 500_Text_420 is the same key the 25745 command uses,
						// so both screen tips point at one text entry. The nested button id is
						// 12613, while the outer id is 12560.
						page_setting.Commands.Add(
							new RibbonCommand("INS_NOT_STITCH", typeof(LanvemexCommands))
							{
								IsHidden    = !("500_Text_423"/*Unknot stitch */ == Property.INSERT_NOT_STITCH.StringValue),
								IsCollapsed = !("500_Text_423"/*Unknot stitch */ == Property.INSERT_NOT_STITCH.StringValue),
								Translation = new CommandTranslationReference
								{
									CommandGroupId   = TranslationCommandIds.UI_GROUP_13202, 
									TranslationCmdId        = TranslationCommandIds.UI_BUTTON_12613,
									ScreenTipTitle   = "500_Text_424"/*"Unknot stitch"*/,
									ScreenTipContent = "500_Text_420"/*"Not split stitch"*/
								},
								CommandParameter = new InstructionCommandParameter("500_Text_423"/*"Unknot stitch"*/,  "500_Text_426"/*Unknot stitch*/, 
									new NeedleActionIds
									{
										(NeedleActionId)Property.NOT_DELIVER_FOR_INSTRUCTION.ByteValue, 
										(NeedleActionId)Property.NOT_RECEIVED_FOR_INSTRUCTION.ByteValue,
									})
							}
							.AddCommandTranslationReference(TranslationCommandIds.WPF_COMMAND_2316,
							                                TranslationCommandIds.UI_TABPAGE_12632)
						);
					}
					instruction.RibbonPages.Add(page_setting);
					J.Add(25747, instruction);
				}
				return instruction;
			}
		}

		/// <summary>
		/// Cached under 25748. IsHidden and IsCollapsed both compare the key "500_Text_434", so the
		/// command is visible and expanded together or hidden and collapsed together.
		/// </summary>
		public static CommandTranslationReference NA_InsertNotStitchWithTransferToOtherSide
		{
			// Shares RibbonTitle 500_Text_424 with the 25747 and 25749 commands. The outer button
			// id is 12561.
			get
			{
				CommandTranslationReference instruction;
				if (!J.TryGetValue(25748, out instruction))
				{
					instruction = new CommandTranslationReference
					{
						CommandGroupId = TranslationCommandIds.UI_GROUP_13202, 
						TranslationCmdId      = TranslationCommandIds.UI_BUTTON_12561,
						RibbonTitle    = "500_Text_424",//"Unknot_stitch",
						Title          = "500_Text_434"
					};
					RibbonPage page_setting = new RibbonPage("500_Text_26816"/*Settings*/, typeof(LanvemexCommands));
					{
						// The parameter keys come in a different order from the neighbouring
						// getters: 500_Text_424 comes first and the visibility key 500_Text_434
						// comes second. Elsewhere the visibility key comes first.
						page_setting.Commands.Add(
							new RibbonCommand("INS_NOT_STITCH_WITH_TRANSFER_TO_OTHER_SIDE", typeof(LanvemexCommands))
							{
								IsHidden    = !("500_Text_434"/*Unknot stitch with transfer to other side*/ == Property.INSERT_NOT_STITCH_WITH_TRANSFER_TO_OTHER_SIDE.StringValue),
								IsCollapsed = !("500_Text_434"/*Unknot stitch with transfer to other side*/ == Property.INSERT_NOT_STITCH_WITH_TRANSFER_TO_OTHER_SIDE.StringValue),
								CommandParameter = new InstructionCommandParameter("500_Text_424"/*"Unknot stitch"*/, "500_Text_434"/*"Unknot stitch with transfer to other side"*/, 
									new NeedleActionIds
									{
										(NeedleActionId)Property.NOT_DELIVER_FOR_INSTRUCTION.ByteValue, 
										(NeedleActionId)Property.NOT_RECEIVED_FOR_INSTRUCTION.ByteValue,
									})
							}.AddCommandTranslationReference(TranslationCommandIds.WPF_COMMAND_2316, 
							                                 TranslationCommandIds.UI_TABPAGE_12632)
						);
					}
					instruction.RibbonPages.Add(page_setting);
					J.Add(25748, instruction);
				}
				return instruction;
			}
		}

		/// <summary>
		/// Built under 25749. Title, the visibility test and both parameter keys are all
		/// 500_Text_442, so one key both gates and labels this command.
		/// </summary>
		public static CommandTranslationReference NA_InsertNotStitchWithTransferToThisSide
		{
			get
			{
				CommandTranslationReference instruction;
				if (!J.TryGetValue(25749, out instruction))
				{
					instruction = new CommandTranslationReference
					{
						CommandGroupId = TranslationCommandIds.UI_GROUP_13202, 
						TranslationCmdId      = TranslationCommandIds.UI_BUTTON_12562,
						RibbonTitle    = "500_Text_424",//"Unknot_stitch",
						Title          = "500_Text_442"//"Unknot_stitch_with transfer to this side"
					};
					RibbonPage page_setting = new RibbonPage("500_Text_26816"/*Settings*/, typeof(LanvemexCommands));
					{
						// The nested Translation reuses button 12617, the same id as the nested
						// Translation under 25745, while the outer id here is 12562. The screen
						// tip keys come from the 800 range.
						page_setting.Commands.Add(
							new RibbonCommand("INS_NOT_STITCH_WITH_TRANSFER_TO_THIS_SIDE", typeof(LanvemexCommands))
							{
								IsHidden    = !("500_Text_442"/*Unknot stitch with transfer to this_side */ == Property.INSERT_NOT_STITCH_WITH_TRANSFER_TO_THIS_SIDE.StringValue),
								IsCollapsed = !("500_Text_442"/*Unknot stitch with transfer to this_side */ == Property.INSERT_NOT_STITCH_WITH_TRANSFER_TO_THIS_SIDE.StringValue),
								Translation = new CommandTranslationReference
								{
									CommandGroupId   = TranslationCommandIds.UI_GROUP_13202, 
									TranslationCmdId        = TranslationCommandIds.UI_BUTTON_12617,
									ScreenTipTitle   = "800_Text_429"/*Unknot stich transfer to other side*/,
									ScreenTipContent = "800_Text_430"/*"Not transfer stitch to other side"*/
								},
								CommandParameter = new InstructionCommandParameter("500_Text_442"/*"Unknot stitch with transfer to this_side"*/, "500_Text_442"/*"Unknot stitch with transfer to this_side"*/, 
									new NeedleActionIds
									{
										(NeedleActionId)Property.NOT_DELIVER_FOR_INSTRUCTION.ByteValue, 
										(NeedleActionId)Property.NOT_RECEIVED_FOR_INSTRUCTION.ByteValue,
									})
							}
							.AddCommandTranslationReference(TranslationCommandIds.WPF_COMMAND_2316,
							                                TranslationCommandIds.UI_TABPAGE_12632)
						);
					}
					instruction.RibbonPages.Add(page_setting);
					J.Add(25749, instruction);
				}
				return instruction;
			}
		}

		/// <summary>
		/// Built under 25750. Visibility tests 500_Text_435, Title is 500_Text_436 and the
		/// parameter's second key is 500_Text_437. Three separate keys therefore label one command.
		/// </summary>
		public static CommandTranslationReference NA_InsertNotTuck // "Untuck"
		{
			get
			{
				CommandTranslationReference instruction;
				if (!J.TryGetValue(25750, out instruction))
				{
					instruction = new CommandTranslationReference
					{
						CommandGroupId = TranslationCommandIds.UI_GROUP_13202, 
						TranslationCmdId      = TranslationCommandIds.UI_BUTTON_12567,
						RibbonTitle    = "500_Text_428",//"Untuck",
						Title          = "500_Text_436"//"Untuck"
					};
					RibbonPage page_setting = new RibbonPage("500_Text_26816"/*Settings*/, typeof(LanvemexCommands));
					{
						// This nested Translation matches the one under 25751 field for field:
						// button 12640 and screen tip keys 500_Text_428 and 900_Text_137.
						page_setting.Commands.Add(
							new RibbonCommand("INS_NOT_TUCK", typeof(LanvemexCommands))
							{
								IsHidden    = !("500_Text_435" /*Untuck*/ == Property.INSERT_NOT_TUCK.StringValue),
								IsCollapsed = !("500_Text_435" /*Untuck*/ == Property.INSERT_NOT_TUCK.StringValue),
								Translation = new CommandTranslationReference
								{
									CommandGroupId   = TranslationCommandIds.UI_GROUP_13202, 
									TranslationCmdId        = TranslationCommandIds.UI_BUTTON_12640,
									ScreenTipTitle   = "500_Text_428"/*Untuck*/,
									ScreenTipContent = "900_Text_137"/*"Not tuck*/
								},
								CommandParameter = new InstructionCommandParameter("500_Text_435"  /*Untuck*/,"500_Text_437"/*Untuck*/, 
									new NeedleActionIds
									{
										(NeedleActionId)Property.NOT_DELIVER_FOR_INSTRUCTION.ByteValue, 
										(NeedleActionId)Property.NOT_RECEIVED_FOR_INSTRUCTION.ByteValue,
									})
							}.AddCommandTranslationReference(TranslationCommandIds.WPF_COMMAND_2316, 
							                                 TranslationCommandIds.UI_TABPAGE_12632)
						);
					}
					instruction.RibbonPages.Add(page_setting);
					J.Add(25750, instruction);
				}
				return instruction;
			}
		}

		/// <summary>
		/// Built under 25751, the last key in the run. It shares ribbon title 500_Text_428 and the
		/// whole nested Translation with the 25750 command. Title and visibility use 500_Text_438.
		/// </summary>
		public static CommandTranslationReference NA_InsertNotTuckWithTransferToThisSide
		{
			get
			{
				CommandTranslationReference instruction;
				if (!J.TryGetValue(25751, out instruction))
				{
					instruction = new CommandTranslationReference
					{
						CommandGroupId = TranslationCommandIds.UI_GROUP_13202, 
						TranslationCmdId      = TranslationCommandIds.UI_BUTTON_12568,
						RibbonTitle    = "500_Text_428",//"Untuck",
						Title          = "500_Text_438"//"Untuck_with transfer to this side"
					};
					RibbonPage page_setting = new RibbonPage("500_Text_26816"/*Settings*/, typeof(LanvemexCommands));
					{
						// Shown only when INSERT_NOT_TUCK_WITH_TRANSFER_TO_THIS_SIDE equals
						// 500_Text_438. The parameter pairs that key with 500_Text_439.
						page_setting.Commands.Add(
							new RibbonCommand("INS_NOT_TUCK_WITH_TRANSFER_TO_THIS_SIDE", typeof(LanvemexCommands))
							{
								IsHidden    = !("500_Text_438"/*Untuck_with transfer to this side*/ == Property.INSERT_NOT_TUCK_WITH_TRANSFER_TO_THIS_SIDE.StringValue),
								IsCollapsed = !("500_Text_438"/*Untuck_with transfer to this side*/ == Property.INSERT_NOT_TUCK_WITH_TRANSFER_TO_THIS_SIDE.StringValue),
								Translation = new CommandTranslationReference
								{
									CommandGroupId   = TranslationCommandIds.UI_GROUP_13202, 
									TranslationCmdId        = TranslationCommandIds.UI_BUTTON_12640,
									ScreenTipTitle   = "500_Text_428"/*Untuck*/,
									ScreenTipContent = "900_Text_137"/*"Not tuck*/
								},
								CommandParameter = new InstructionCommandParameter("500_Text_438"/*"Untuck_with transfer to this side"*/, "500_Text_439"/*"Untuck_with transfer to this side"*/, 
									new NeedleActionIds
									{
										(NeedleActionId)Property.NOT_DELIVER_FOR_INSTRUCTION.ByteValue, 
										(NeedleActionId)Property.NOT_RECEIVED_FOR_INSTRUCTION.ByteValue,
									})
							}
							.AddCommandTranslationReference(TranslationCommandIds.WPF_COMMAND_2316,
							                                TranslationCommandIds.UI_TABPAGE_12632)
						);
					}
					instruction.RibbonPages.Add(page_setting);
					// Once J holds 25751, each later read returns this object, and none of the
					// initializers above run again.
					J.Add(25751, instruction);
				}
				return instruction;
			}
		}

		#endregion
	}
}
