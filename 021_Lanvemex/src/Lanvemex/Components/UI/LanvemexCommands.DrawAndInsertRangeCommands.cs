/*
 * Builds and caches the command entries for the drawing tools, shape grading, range insertion,
 * exit and expand commands, each stored in J under its own integer key on first read. An entry
 * holds translation ids for its label, menu, status and tooltip text, 32- and 16-pixel images
 * loaded when it is built, and a factory lambda that makes a ribbon RibbonCommand with images,
 * pin, priorities and a registered command parameter. The getters never run that factory
 * themselves. The lambda reads SelectedConfig.Current.UseLargeRibbonIcons each time it runs, so
 * ribbon commands made later follow the current setting, while the entry's own images stay as
 * first loaded.
 */
using System;
using System.Collections.Generic;
using ActiproSoftware.Windows.Controls.Ribbon.Input;
using Lanvemex.Components.Business;
using Lanvemex.Components.Business.Drawing;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI
{
	public partial class LanvemexCommands
	{
		/// <summary>
		/// Each property below follows one pattern: look up its numeric key in J, and on a miss
		/// build the entry once, store it under that key and return it. Later reads return the same
		/// instance, so changes made to a returned entry are seen by every caller. The key is a
		/// plain integer literal, not the translation id, so two properties given the same literal
		/// would share one cached entry.
		/// </summary>
		public static CommandTranslationReference DrawText
		{
			// The object initializer below runs only on the first read of DrawText. On every later
			// read TryGetValue hits and control goes straight to the return, so LoadImage is not
			// called again for Due and Small.
			get
			{
				// TryGetValue assigns results in both outcomes; on a miss it holds the default
				// value and is overwritten by the new entry before the return.
				CommandTranslationReference results;
				// DrawText sets no StatusCommandId or ToolTipCommandId, and no Pin, so those keep
				// their defaults on this entry and its ribbon command.
				if (!J.TryGetValue(100475, out results))
				{
					// Initializer assignments run in the order written, so the 32-pixel image for
					// Due loads before the 16-pixel one for Small. If LoadImage or any setter
					// throws, J.Add is never reached, nothing is cached, and the next read of
					// DrawText starts over.
					results = new CommandTranslationReference
					{
						Label = TranslationCommandIds.DrawText,
						MenuCommandId = TranslationCommandIds.DrawTextMenuRibbon,
						Due = LoadImage("Draw.Text.32.png"),
						Small = LoadImage("Draw.Text.16.png"),
						RibbonCommandsFactory = (() => new RibbonCommand("DrawText", typeof(LanvemexCommands))
						{
							ImageSourceLarge = (SelectedConfig.Current.UseLargeRibbonIcons ? LoadImage("Draw.Text.32.png") : LoadImage("Draw.Text.16.png")),
							ImageSourceSmall = LoadImage("Draw.Text.16.png"),
							CommandParameter = CreateRegisteredRibbonCommand(TranslationCommandIds.DrawText, typeof(IDrawingText)),
							StablePriority = InputCommandStablePriority.Normal,
							Priority = LanvemexInputCommandPriority.Operational
						})
					};
					// This Add runs only after TryGetValue missed. Adding a key that is already
					// present throws, so the lookup must come first.
					J.Add(100475, results);
				}
				// A hit returns the stored instance itself. Its RibbonCommandsFactory, by
				// contrast, builds a new RibbonCommand and calls CreateRegisteredRibbonCommand
				// again each time it is invoked, so two invocations give two distinct ribbon
				// commands.
				return results;
			}
		}

		public static CommandTranslationReference DrawMultiCopy
		{
			get
			{
				CommandTranslationReference results;
				// Key 100754 lies outside the 100464–100489 run used by the other getters in this
				// file. This entry's ribbon command is pinned to OperationalSode with Low
				// StablePriority, a level no other getter here uses.
				if (!J.TryGetValue(100754, out results))
				{
					// DrawMultiCopy is the only entry here that also sets ToolTipCommandId.
					results = new CommandTranslationReference
					{
						Label = TranslationCommandIds.DrawMultiCopy,
						MenuCommandId = TranslationCommandIds.DrawMultiCopyMenuRibbon,
						StatusCommandId = TranslationCommandIds.DrawMultiCopyStatusRibbon,
						ToolTip = TranslationCommandIds.DrawMultiCopyToolTipRibbon,
						Due = LoadImage("Draw.MultiCopy.32.png"),
						Small = LoadImage("Draw.MultiCopy.16.png"),
						RibbonCommandsFactory = (() => new RibbonCommand("DrawMultiCopy", typeof(LanvemexCommands))
						{
							ImageSourceLarge = (SelectedConfig.Current.UseLargeRibbonIcons ? LoadImage("Draw.MultiCopy.32.png") : LoadImage("Draw.MultiCopy.16.png")),
							ImageSourceSmall = LoadImage("Draw.MultiCopy.16.png"),
							Pin = OperationalCommandsPins.OperationalSode,
							CommandParameter = CreateRegisteredRibbonCommand(TranslationCommandIds.DrawMultiCopy, typeof(IDrawingMultiCopy)),
							StablePriority = InputCommandStablePriority.Low,
							Priority = LanvemexInputCommandPriority.Operational
						})
					};
					J.Add(100754, results);
				}
				return results;
			}
		}

		/// <summary>
		/// Pencil is the only tool here pinned to LigneSode, and it has ExtremelyLow StablePriority
		/// while the shape tools below use Normal; both values are set inside the factory on the
		/// ribbon command, not on the cached entry itself.
		/// </summary>
		public static CommandTranslationReference DrawPencil
		{
			get
			{
				CommandTranslationReference results;
				if (!J.TryGetValue(100464, out results))
				{
					// CreateRegisteredRibbonCommand receives the translation id together with
					// typeof(IDrawingPencil). Each drawing getter passes its own IDrawing
					// interface this way, whereas GradingShapeToPattern, Expand and the
					// InsertRange getters pass the id alone, and Exit passes nothing.
					results = new CommandTranslationReference
					{
						Label = TranslationCommandIds.DrawPencil,
						MenuCommandId = TranslationCommandIds.DrawPencilMenuRibbon,
						StatusCommandId = TranslationCommandIds.DrawPencilStatusRibbon,
						Due = LoadImage("Draw.Pencil.32.png"),
						Small = LoadImage("Draw.Pencil.16.png"),
						RibbonCommandsFactory = (() => new RibbonCommand("DrawPencil", typeof(LanvemexCommands))
						{
							ImageSourceLarge = (SelectedConfig.Current.UseLargeRibbonIcons ? LoadImage("Draw.Pencil.32.png") : LoadImage("Draw.Pencil.16.png")),
							ImageSourceSmall = LoadImage("Draw.Pencil.16.png"),
							Pin = OperationalCommandsPins.LigneSode,
							CommandParameter = CreateRegisteredRibbonCommand(TranslationCommandIds.DrawPencil, typeof(IDrawingPencil)),
							StablePriority = InputCommandStablePriority.ExtremelyLow,
							Priority = LanvemexInputCommandPriority.Operational
						})
					};
					J.Add(100464, results);
				}
				return results;
			}
		}

		/// <summary>
		/// Polygon, Rectangle, Filling and FillingLine build entries that match field for field
		/// apart from translation ids, image names and the IDrawing type: all four use the
		/// FormeSode pin, Normal StablePriority and Operational Priority, so a change meant for the
		/// whole group must be repeated in each.
		/// </summary>
		public static CommandTranslationReference DrawPolygon
		{
			get
			{
				CommandTranslationReference results;
				if (!J.TryGetValue(100466, out results))
				{
					// With UseLargeRibbonIcons false, ImageSourceLarge and ImageSourceSmall both
					// get Draw.Polygon.16.png through two separate LoadImage calls; with it true,
					// the large slot gets Draw.Polygon.32.png. The same conditional appears in
					// every getter that sets ribbon images.
					results = new CommandTranslationReference
					{
						Label = TranslationCommandIds.DrawPolygon,
						MenuCommandId = TranslationCommandIds.DrawPolygonMenuRibbon,
						StatusCommandId = TranslationCommandIds.DrawPolygonStatusRibbon,
						Due = LoadImage("Draw.Polygon.32.png"),
						Small = LoadImage("Draw.Polygon.16.png"),
						RibbonCommandsFactory = (() => new RibbonCommand("DrawPolygon", typeof(LanvemexCommands))
						{
							ImageSourceLarge = (SelectedConfig.Current.UseLargeRibbonIcons ? LoadImage("Draw.Polygon.32.png") : LoadImage("Draw.Polygon.16.png")),
							ImageSourceSmall = LoadImage("Draw.Polygon.16.png"),
							Pin = OperationalCommandsPins.FormeSode,
							CommandParameter = CreateRegisteredRibbonCommand(TranslationCommandIds.DrawPolygon, typeof(IDrawingPolygon)),
							StablePriority = InputCommandStablePriority.Normal,
							Priority = LanvemexInputCommandPriority.Operational
						})
					};
					J.Add(100466, results);
				}
				return results;
			}
		}

		public static CommandTranslationReference DrawRectangle
		{
			get
			{
				CommandTranslationReference results;
				if (!J.TryGetValue(100468, out results))
				{
					// The ribbon name "DrawRectangle" matches the property name, and Label and the
					// registered command parameter both use TranslationCommandIds.DrawRectangle,
					// so replacing that translation id means changing it in both places.
					results = new CommandTranslationReference
					{
						Label = TranslationCommandIds.DrawRectangle,
						MenuCommandId = TranslationCommandIds.DrawRectangleMenuRibbon,
						StatusCommandId = TranslationCommandIds.DrawRectangleStatusRibbon,
						Due = LoadImage("Draw.Rectangle.32.png"),
						Small = LoadImage("Draw.Rectangle.16.png"),
						RibbonCommandsFactory = (() => new RibbonCommand("DrawRectangle", typeof(LanvemexCommands))
						{
							ImageSourceLarge = (SelectedConfig.Current.UseLargeRibbonIcons ? LoadImage("Draw.Rectangle.32.png") : LoadImage("Draw.Rectangle.16.png")),
							ImageSourceSmall = LoadImage("Draw.Rectangle.16.png"),
							Pin = OperationalCommandsPins.FormeSode,
							CommandParameter = CreateRegisteredRibbonCommand(TranslationCommandIds.DrawRectangle, typeof(IDrawingRectangle)),
							StablePriority = InputCommandStablePriority.Normal,
							Priority = LanvemexInputCommandPriority.Operational
						})
					};
					J.Add(100468, results);
				}
				return results;
			}
		}

		/// <summary>
		/// From 100472 through 100480 the keys in this file run without gaps: Filling, FillingLine,
		/// GradingShapeToPattern, DrawText, then the five InsertRange getters.
		/// </summary>
		public static CommandTranslationReference DrawFilling
		{
			get
			{
				CommandTranslationReference results;
				if (!J.TryGetValue(100472, out results))
				{
					results = new CommandTranslationReference
					{
						Label = TranslationCommandIds.DrawFilling,
						MenuCommandId = TranslationCommandIds.DrawFillingMenuRibbon,
						StatusCommandId = TranslationCommandIds.DrawFillingStatusRibbon,
						Due = LoadImage("Draw.Filling.32.png"),
						Small = LoadImage("Draw.Filling.16.png"),
						RibbonCommandsFactory = (() => new RibbonCommand("DrawFilling", typeof(LanvemexCommands))
						{
							ImageSourceLarge = (SelectedConfig.Current.UseLargeRibbonIcons ? LoadImage("Draw.Filling.32.png") : LoadImage("Draw.Filling.16.png")),
							ImageSourceSmall = LoadImage("Draw.Filling.16.png"),
							Pin = OperationalCommandsPins.FormeSode,
							CommandParameter = CreateRegisteredRibbonCommand(TranslationCommandIds.DrawFilling, typeof(IDrawingFilling)),
							StablePriority = InputCommandStablePriority.Normal,
							Priority = LanvemexInputCommandPriority.Operational
						})
					};
					J.Add(100472, results);
				}
				return results;
			}
		}

		public static CommandTranslationReference DrawFillingLine
		{
			get
			{
				CommandTranslationReference results;
				if (!J.TryGetValue(100473, out results))
				{
					// The line variant's image files carry an extra segment,
					// Draw.Filling.Line.32.png and Draw.Filling.Line.16.png, while its ribbon name
					// stays "DrawFillingLine"; resource names and command names are not derived
					// from each other, so each must be edited by hand.
					results = new CommandTranslationReference
					{
						Label = TranslationCommandIds.DrawFillingLine,
						MenuCommandId = TranslationCommandIds.DrawFillingLineMenuRibbon,
						StatusCommandId = TranslationCommandIds.DrawFillingLineStatusRibbon,
						Due = LoadImage("Draw.Filling.Line.32.png"),
						Small = LoadImage("Draw.Filling.Line.16.png"),
						RibbonCommandsFactory = (() => new RibbonCommand("DrawFillingLine", typeof(LanvemexCommands))
						{
							ImageSourceLarge = (SelectedConfig.Current.UseLargeRibbonIcons ? LoadImage("Draw.Filling.Line.32.png") : LoadImage("Draw.Filling.Line.16.png")),
							ImageSourceSmall = LoadImage("Draw.Filling.Line.16.png"),
							Pin = OperationalCommandsPins.FormeSode,
							CommandParameter = CreateRegisteredRibbonCommand(TranslationCommandIds.DrawFillingLine, typeof(IDrawingFillingLine)),
							StablePriority = InputCommandStablePriority.Normal,
							Priority = LanvemexInputCommandPriority.Operational
						})
					};
					J.Add(100473, results);
				}
				return results;
			}
		}

		/// <summary>
		/// This entry sits among the drawing tools but is built like the InsertRange group:
		/// VeryHigh StablePriority, a command parameter registered from the translation id alone,
		/// and image names without the "Draw." prefix. Its pin is GradingShapeSode.
		/// </summary>
		public static CommandTranslationReference GradingShapeToPattern
		{
			get
			{
				CommandTranslationReference results;
				if (!J.TryGetValue(100474, out results))
				{
					results = new CommandTranslationReference
					{
						Label = TranslationCommandIds.GradingShapeToPattern,
						MenuCommandId = TranslationCommandIds.GradingShapeToPatternMenuRibbon,
						StatusCommandId = TranslationCommandIds.GradingShapeToPatternStatusRibbon,
						Due = LoadImage("GradingShapeToPattern.32.png"),
						Small = LoadImage("GradingShapeToPattern.16.png"),
						RibbonCommandsFactory = (() => new RibbonCommand("GradingShapeToPattern", typeof(LanvemexCommands))
						{
							ImageSourceLarge = (SelectedConfig.Current.UseLargeRibbonIcons ? LoadImage("GradingShapeToPattern.32.png") : LoadImage("GradingShapeToPattern.16.png")),
							ImageSourceSmall = LoadImage("GradingShapeToPattern.16.png"),
							Pin = OperationalCommandsPins.GradingShapeSode,
							CommandParameter = CreateRegisteredRibbonCommand(TranslationCommandIds.GradingShapeToPattern),
							StablePriority = InputCommandStablePriority.VeryHigh,
							Priority = LanvemexInputCommandPriority.Operational
						})
					};
					J.Add(100474, results);
				}
				return results;
			}
		}

		/// <summary>
		/// InsertRange and its Left, Right, Up and Down variants differ only in translation ids,
		/// image names and pin. Their keys run consecutively from 100476 to 100480.
		/// </summary>
		public static CommandTranslationReference InsertRange
		{
			// Apart from ids and images, only the pin separates the directions: WorkSpaceSode
			// here, then WorkSpaceLeftSode, WorkSpaceRightSode, WorkSpaceUpSode and
			// WorkSpaceDownSode for the variants.
			get
			{
				CommandTranslationReference results;
				if (!J.TryGetValue(100476, out results))
				{
					results = new CommandTranslationReference
					{
						Label = TranslationCommandIds.InsertRange,
						MenuCommandId = TranslationCommandIds.InsertRangeMenuRibbon,
						StatusCommandId = TranslationCommandIds.InsertRangeStatusRibbon,
						Due = LoadImage("Insert.Range.32.png"),
						Small = LoadImage("Insert.Range.16.png"),
						RibbonCommandsFactory = (() => new RibbonCommand("InsertRange", typeof(LanvemexCommands))
						{
							ImageSourceLarge = (SelectedConfig.Current.UseLargeRibbonIcons ? LoadImage("Insert.Range.32.png") : LoadImage("Insert.Range.16.png")),
							ImageSourceSmall = LoadImage("Insert.Range.16.png"),
							Pin = OperationalCommandsPins.WorkSpaceSode,
							CommandParameter = CreateRegisteredRibbonCommand(TranslationCommandIds.InsertRange),
							StablePriority = InputCommandStablePriority.VeryHigh,
							Priority = LanvemexInputCommandPriority.Operational
						})
					};
					J.Add(100476, results);
				}
				return results;
			}
		}

		public static CommandTranslationReference InsertRangeLeft
		{
			get
			{
				CommandTranslationReference results;
				// A further direction would need a key outside 100476–100480 and other than 100488
				// or 100489, which Exit and Expand hold, because these getters tell entries apart
				// only by that integer.
				if (!J.TryGetValue(100477, out results))
				{
					results = new CommandTranslationReference
					{
						Label = TranslationCommandIds.InsertRangeLeft,
						MenuCommandId = TranslationCommandIds.InsertRangeLeftMenuRibbon,
						StatusCommandId = TranslationCommandIds.InsertRangeLeftStatusRibbon,
						Due = LoadImage("Insert.Range.Left.32.png"),
						Small = LoadImage("Insert.Range.Left.16.png"),
						RibbonCommandsFactory = (() => new RibbonCommand("InsertRangeLeft", typeof(LanvemexCommands))
						{
							ImageSourceLarge = (SelectedConfig.Current.UseLargeRibbonIcons ? LoadImage("Insert.Range.Left.32.png") : LoadImage("Insert.Range.Left.16.png")),
							ImageSourceSmall = LoadImage("Insert.Range.Left.16.png"),
							Pin = OperationalCommandsPins.WorkSpaceLeftSode,
							CommandParameter = CreateRegisteredRibbonCommand(TranslationCommandIds.InsertRangeLeft),
							StablePriority = InputCommandStablePriority.VeryHigh,
							Priority = LanvemexInputCommandPriority.Operational
						})
					};
					J.Add(100477, results);
				}
				return results;
			}
		}

		public static CommandTranslationReference InsertRangeRight
		{
			get
			{
				CommandTranslationReference results;
				if (!J.TryGetValue(100478, out results))
				{
					results = new CommandTranslationReference
					{
						Label = TranslationCommandIds.InsertRangeRight,
						MenuCommandId = TranslationCommandIds.InsertRangeRightMenuRibbon,
						StatusCommandId = TranslationCommandIds.InsertRangeRightStatusRibbon,
						Due = LoadImage("Insert.Range.Right.32.png"),
						Small = LoadImage("Insert.Range.Right.16.png"),
						RibbonCommandsFactory = (() => new RibbonCommand("InsertRangeRight", typeof(LanvemexCommands))
						{
							ImageSourceLarge = (SelectedConfig.Current.UseLargeRibbonIcons ? LoadImage("Insert.Range.Right.32.png") : LoadImage("Insert.Range.Right.16.png")),
							ImageSourceSmall = LoadImage("Insert.Range.Right.16.png"),
							Pin = OperationalCommandsPins.WorkSpaceRightSode,
							CommandParameter = CreateRegisteredRibbonCommand(TranslationCommandIds.InsertRangeRight),
							StablePriority = InputCommandStablePriority.VeryHigh,
							Priority = LanvemexInputCommandPriority.Operational
						})
					};
					J.Add(100478, results);
				}
				return results;
			}
		}

		public static CommandTranslationReference InsertRangeUp
		{
			get
			{
				CommandTranslationReference results;
				if (!J.TryGetValue(100479, out results))
				{
					results = new CommandTranslationReference
					{
						Label = TranslationCommandIds.InsertRangeUp,
						MenuCommandId = TranslationCommandIds.InsertRangeUpMenuRibbon,
						StatusCommandId = TranslationCommandIds.InsertRangeUpStatusRibbon,
						Due = LoadImage("Insert.Range.Up.32.png"),
						Small = LoadImage("Insert.Range.Up.16.png"),
						RibbonCommandsFactory = (() => new RibbonCommand("InsertRangeUp", typeof(LanvemexCommands))
						{
							ImageSourceLarge = (SelectedConfig.Current.UseLargeRibbonIcons ? LoadImage("Insert.Range.Up.32.png") : LoadImage("Insert.Range.Up.16.png")),
							ImageSourceSmall = LoadImage("Insert.Range.Up.16.png"),
							Pin = OperationalCommandsPins.WorkSpaceUpSode,
							CommandParameter = CreateRegisteredRibbonCommand(TranslationCommandIds.InsertRangeUp),
							StablePriority = InputCommandStablePriority.VeryHigh,
							Priority = LanvemexInputCommandPriority.Operational
						})
					};
					J.Add(100479, results);
				}
				return results;
			}
		}

		public static CommandTranslationReference InsertRangeDown
		{
			get
			{
				CommandTranslationReference results;
				if (!J.TryGetValue(100480, out results))
				{
					// Like its siblings, this initializer runs once; the Due and Small images
					// loaded here are kept unless the entry is removed from J.
					results = new CommandTranslationReference
					{
						Label = TranslationCommandIds.InsertRangeDown,
						MenuCommandId = TranslationCommandIds.InsertRangeDownMenuRibbon,
						StatusCommandId = TranslationCommandIds.InsertRangeDownStatusRibbon,
						Due = LoadImage("Insert.Range.Down.32.png"),
						Small = LoadImage("Insert.Range.Down.16.png"),
						RibbonCommandsFactory = (() => new RibbonCommand("InsertRangeDown", typeof(LanvemexCommands))
						{
							ImageSourceLarge = (SelectedConfig.Current.UseLargeRibbonIcons ? LoadImage("Insert.Range.Down.32.png") : LoadImage("Insert.Range.Down.16.png")),
							ImageSourceSmall = LoadImage("Insert.Range.Down.16.png"),
							Pin = OperationalCommandsPins.WorkSpaceDownSode,
							CommandParameter = CreateRegisteredRibbonCommand(TranslationCommandIds.InsertRangeDown),
							StablePriority = InputCommandStablePriority.VeryHigh,
							Priority = LanvemexInputCommandPriority.Operational
						})
					};
					J.Add(100480, results);
				}
				return results;
			}
		}

		public static CommandTranslationReference Exit
		{
			get
			{
				// Exit sets no StatusCommandId, no Pin and no CommandParameter, so
				// CreateRegisteredRibbonCommand is never called for it. Its Priority is Primary
				// rather than Operational, paired with ExtremelyLow StablePriority.
				CommandTranslationReference results;
				if (!J.TryGetValue(100488, out results))
				{
					// Exit uses "Exit.*" images for Due and Small but "Toolbutton.Exit.*" images
					// for the ribbon command. Both image sets must exist as resources.
					results = new CommandTranslationReference
					{
						Label = TranslationCommandIds.Exit,
						MenuCommandId = TranslationCommandIds.ExitMenuRibbon,
						Due = LoadImage("Exit.32.png"),
						Small = LoadImage("Exit.16.png"),
						RibbonCommandsFactory = (() => new RibbonCommand("Exit", typeof(LanvemexCommands))
						{
							ImageSourceLarge = (SelectedConfig.Current.UseLargeRibbonIcons ? LoadImage("Toolbutton.Exit.32.png") : LoadImage("Toolbutton.Exit.16.png")),
							ImageSourceSmall = LoadImage("Toolbutton.Exit.16.png"),
							StablePriority = InputCommandStablePriority.ExtremelyLow,
							Priority = LanvemexInputCommandPriority.Primary
						})
					};
					J.Add(100488, results);
				}
				return results;
			}
		}

		public static CommandTranslationReference Expand
		{
			// Expand shares Exit's Primary Priority and ExtremelyLow StablePriority and likewise
			// sets no StatusCommandId or Pin, but unlike Exit it registers a command parameter
			// from its translation id.
			get
			{
				CommandTranslationReference results;
				if (!J.TryGetValue(100489, out results))
				{
					// Expand loads no images, so Due and Small stay unset. Its ribbon command is
					// named "DataExpander", not "Expand", so lookups by the ribbon name must use
					// that string.
					results = new CommandTranslationReference
					{
						Label = TranslationCommandIds.Expand,
						MenuCommandId = TranslationCommandIds.ExpandMenuRibbon,
						RibbonCommandsFactory = (() => new RibbonCommand("DataExpander", typeof(LanvemexCommands))
						{
							CommandParameter = CreateRegisteredRibbonCommand(TranslationCommandIds.Expand),
							StablePriority = InputCommandStablePriority.ExtremelyLow,
							Priority = LanvemexInputCommandPriority.Primary
						})
					};
					J.Add(100489, results);
				}
				// Callers receive this entry with Due and Small never assigned, so code that reads
				// its images gets whatever defaults CommandTranslationReference gives those
				// properties.
				return results;
			}
		}
	}
}
