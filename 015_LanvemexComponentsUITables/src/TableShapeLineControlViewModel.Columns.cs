/*
 * Builds the column definitions for the shape-line table grid, one wrapper object per column, in
 * the left-to-right order in which they are added. Each wrapper binds its cell to a property path
 * on the row view model, with optional paths that enable or disable the cell and fixed limits,
 * decimals and step sizes for number input. Two values settle which columns appear: IsTelrozo
 * drops or moves several columns, and the MxccTableSecurityRight adds read-only and developer
 * columns. The finished list replaces ColumnsSource in one assignment at the end.
 */
using ActiproSoftware.Windows;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.BasicControls.Controls;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using Lanvemex.Components.UI.Tables.Resources;
using Lanvemex.Components.ViewModelFactory;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Lanvemex.Components.UI.Tables
{
	public partial class TableShapeLineControlViewModel : ViewModelBase
	{
		/// <summary>
		/// Creates the columns.
		/// </summary>
		private void CreateColumns()
		{
			// Columns are collected in a local list and only handed to ColumnsSource after the
			// last Add, so the property never holds a half-built set. The order of Add calls is
			// the display order, so moving a block moves the column on screen.
			ObservableCollection<NewColumnPropertyWrapper> columnsSource = new ObservableCollection<NewColumnPropertyWrapper>();

			bool hasMxccSecurityRight = AccessSecurity.IsRightGranted(SecurityRights.MxccTableSecurityRight);
			// This stays null. It appears only inside lambdas given to Property.NameOf, which
			// turns member access such as dummyItem.ItemViewModel.SortIndex into a binding path.
			// Because the paths come from real members, renaming a row property breaks compilation
			// here instead of leaving a binding that silently finds nothing.
			TableItemShapeLineWrapperViewModel dummyItem = null;

			#region Status Column

			// The expand-subitems column is left out of TELROZO tables entirely, so there the first
			// column is the running number or the colour column. The toggle is enabled only while
			// the row has subitems it can show.
			if (!IsTelrozo)
			{
				// The expand toggle binds to IsShownSubItems and has a fixed shape: it cannot be
				// resized, sorted or copied, and the header context menu does not list it, so
				// users cannot hide it.
				columnsSource.Add(new ShowSubItemsColumnPropertyWrapper(DataGridCellTemplate.ShowSubItemsTemplate)
				{
					Binding = Property.NameOf(() => dummyItem.IsShownSubItems),
					CellProperties =
					{
						IsEnabledBindingPath = Property.NameOf(() => dummyItem.HasShowAbleSubItems),
					},
					ColumnProperties =
					{
						CanUserResize = false,
						CanCopyContent = false,
						CanUserSort = false,
						TranslationToolTipKey = "Tables_ColumnHeaderProperties_ExpandLineTooltip",
						IsAvailableInHeaderContextMenu = false,
					}
				});
			}

			#endregion Status Column

			#region Column A, I, K

			if (hasMxccSecurityRight)
			{
				#region Column A

				// The running number shows the item's SortIndex, right-aligned like the other
				// numbers, and cannot be edited. It is kept out of the header context menu, so it
				// cannot be hidden while the right is granted.
				columnsSource.Add(new TextColumnPropertyWrapper(DataGridCellTemplate.TextCellTemplate)
				{
					Binding = Property.NameOf(() => dummyItem.ItemViewModel.SortIndex),
					CellProperties =
					{
						CanUserEdit = false,
						HorizontalAlignment = HorizontalAlignment.Right,
					},
					ColumnProperties =
					{
						LocalizedName = "#",
						TranslationToolTipKey = "Tables_ColumnHeaderProperties_RunningNumberTooltip",
						IsAvailableInHeaderContextMenu = false
					}
				});

				#endregion Column A

				#region Column I

				// Shows LineLocationForMainLine as read-only text; unlike A and K this column has
				// default alignment and stays in the header context menu.
				columnsSource.Add(new TextColumnPropertyWrapper(DataGridCellTemplate.TextCellTemplate)
				{
					Binding = Property.NameOf(() => dummyItem.ItemViewModel.LineLocationForMainLine),
					CellProperties =
					{
						CanUserEdit = false,
					},
					ColumnProperties =
					{
						LocalizedName = "LineLocation",
					}
				});

				#endregion Column I

				#region Column K

				// SortMemberPath repeats the Key path, so sorting this column orders rows by the
				// same value the cell displays.
				columnsSource.Add(new TextColumnPropertyWrapper(DataGridCellTemplate.TextCellTemplate)
				{
					Binding = Property.NameOf(() => dummyItem.ItemViewModel.Key),
					CellProperties =
					{
						CanUserEdit = false,
						HorizontalAlignment = HorizontalAlignment.Right,
					},
					ColumnProperties =
					{
						SortMemberPath = Property.NameOf(() => dummyItem.ItemViewModel.Key),
						LocalizedName = "KEY",
						IsAvailableInHeaderContextMenu = false
					}
				});

				#endregion Column K
			}

			#endregion Column A, I, K

			#region Column B

			// The colour column has no Binding of its own: the cell is drawn by
			// ColorMeasurementTableDataTemplate and edited through the colour picker popup. The
			// button is enabled only on main lines. Sorting uses IsUsed, not the colour, so
			// clicking the header groups used and unused lines. Width is fixed at 34
			// device-independent pixels and cannot be resized.
			columnsSource.Add(new PopupButtonColumnPropertyWrapper(DataGridCellTemplate.PopupButtonTemplate)
			{
				CustomDataTemplateRef = PopupButtonResource.ColorMeasurementTableDataTemplate,
				PopupTemplateRef = PopupButtonResource.ColorPickerParameterPopupDataTemplate,
				CellProperties =
				{
					IsEnabledBindingPath = Property.NameOf(() => dummyItem.ItemViewModel.IsMainLine),
				},
				ColumnProperties =
				{
					CanUserResize = false,
					CanCopyContent = false,
					CanUserSort = true,
					SortMemberPath = Property.NameOf(() => dummyItem.ItemViewModel.IsUsed),
					TranslationToolTipKey = "ColorTooltipTables",
					Width = new DataGridLength(34),
					IsAvailableInHeaderContextMenu = false
				}
			});

			#endregion Column B

			#region Column C

			// The curve preview is an image-only, read-only column bound to ShapeCurvePreview; its
			// header uses an icon and it is excluded from copy, since an image has no text to
			// copy.
			if (!IsTelrozo)
			{
				columnsSource.Add(new IconColumnPropertyWrapper(DataGridCellTemplate.IconTemplate)
				{
					Binding = Property.NameOf(() => dummyItem.ShapeCurvePreview),
					CellProperties =
					{
						CanUserEdit = false,
					},
					ColumnProperties =
					{
						CanCopyContent = false,
						HeaderIconResource = "CurveTypeShapeLine16",
						TranslationKey = "CurveTypeHeaderTables",
						TranslationToolTipKey = "CurveTypeSublineTooltipTables",
						Width = new DataGridLength(30),
					}
				});
			}

			#endregion Column C

			#region Column D

			// This column is built once and added in only one of two places: here when IsTelrozo is
			// false, or after the rest-stepping columns when IsTelrozo is true. So a TELROZO table shows
			// grouping further right, and it never gets the column twice. Any change to the
			// wrapper applies to both positions.
			CustomTemplateColumnPropertyWrapper groupFactorColumnPropertyWrapper =
				   new CustomTemplateColumnPropertyWrapper(DataGridCellTemplate.CustomTemplate)
				   {
					   Binding = Property.NameOf(() => dummyItem.GroupFactor),
					   CustomDataTemplate = "ShapeLineCellGroupingDataTemplate",
					   CustomEditDataTemplate = "EditableShapeLineCellGroupingDataTemplate",
					   CellProperties =
					   {
						   IsEnabledBindingPath = Property.NameOf(() => dummyItem.IsEnabledFactorRepeat)
					   },
					   ColumnProperties =
					   {
						   TranslationKey = "FactorGroupHeaderTables",
						   TranslationToolTipKey = "FactorGroupTooltipTables",
						   HeaderIconResource = "GroupFactorLineAttrib16",
						   IsVisible = true,
						   CanUserSort = false
					   }
				   };
			// When IsTelrozo is false, grouping sits here, just before the cm columns. When IsTelrozo is
			// true, the same wrapper is added later instead.
			if (!IsTelrozo)
			{
				columnsSource.Add(groupFactorColumnPropertyWrapper);
			}

			#endregion Column D

			#region Column E and F

			// E and F show the raw grouping data behind column D. E binds to the same GroupFactor
			// as the grouping template column, so both show one value, once as a plain number and
			// once through the custom template; F shows the item's GroupFactorId.
			if (hasMxccSecurityRight)
			{
				#region Column E

				// Read-only, so GroupFactor can only be changed through the grouping column, which
				// has its own enable rule IsEnabledFactorRepeat.
				columnsSource.Add(new NumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
				{
					Binding = Property.NameOf(() => dummyItem.GroupFactor),
					CellProperties =
					{
						CanUserEdit = false,
					},
					ColumnProperties =
					{
						LocalizedName = "GFAC",
						LocalizedToolTip = "dev: FactorRepeat",
					}
				});

				#endregion Column E

				#region Column F

				columnsSource.Add(new TextColumnPropertyWrapper(DataGridCellTemplate.TextCellTemplate)
				{
					Binding = Property.NameOf(() => dummyItem.ItemViewModel.GroupFactorId),
					CellProperties =
					{
						CanUserEdit = false,
					},
					ColumnProperties =
					{
						LocalizedName = "GID",
						LocalizedToolTip = "dev: FactorRepeatGroupId",
					}
				});

				#endregion Column F
			}

			#endregion Column E and F

			#region Column G

			// The next four columns are one size entered in two units: height then width in
			// centimetres, then height then width in inches. All four share the enable path
			// IsEnabledLine. Centimetres use one decimal and a 0.1 step, so a spinner click moves
			// 12.3 to 12.4.
			columnsSource.Add(new ShapeLineNumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
			{
				ShapeInputType = ShapeInputType.Lines,
				ShapeInputUnit = ShapeInputUnit.cm,
				Binding = Property.NameOf(() => dummyItem.LineSizeYInCm),
				DecimalPlaces = 1,
				MinValue = ValueRanges.Table_ShapeLine_CoordinateY_MinValue,
				MaxValue = ValueRanges.Table_ShapeLine_CoordinateY_MaxValue,
				StepSize = 0.1,
				CanBeNull = false,
				CellProperties =
				{
					IsEnabledBindingPath = Property.NameOf(() => dummyItem.IsEnabledLine),
					HorizontalAlignment = HorizontalAlignment.Right,
				},
				ColumnProperties =
				{
					TranslationKey = "HeightcmHeaderTables",
					TranslationToolTipKey = "HeightcmTooltipTables",
					TranslationHeaderNameKey = "cmUnitItem",
					IsVisible = true,
					CanUserSort = false,
				}
			});

			#endregion Column G

			#region Column H

			// Width in centimetres. Every X column in this method, whatever its unit, takes the
			// same CoordinateX_MinValue and CoordinateX_MaxValue limits, so changing those
			// constants changes the limits of all of them at once.
			columnsSource.Add(new ShapeLineNumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
			{
				ShapeInputType = ShapeInputType.Lines,
				ShapeInputUnit = ShapeInputUnit.cm,
				Binding = Property.NameOf(() => dummyItem.LineSizeXInCm),
				DecimalPlaces = 1,
				MinValue = ValueRanges.Table_ShapeLine_CoordinateX_MinValue,
				MaxValue = ValueRanges.Table_ShapeLine_CoordinateX_MaxValue,
				StepSize = 0.1,
				CanBeNull = false,
				CellProperties =
				{
					IsEnabledBindingPath = Property.NameOf(() => dummyItem.IsEnabledLine),
					HorizontalAlignment = HorizontalAlignment.Right,
				},
				ColumnProperties =
				{
					TranslationKey = "WidthcmHeaderTables",
					TranslationToolTipKey = "WidthcmTooltipTables",
					TranslationHeaderNameKey = "cmUnitItem",
					IsVisible = true,
					CanUserSort = false,
				}
			});

			#endregion Column H

			#region Column BA

			// Inches use two decimals and a 0.01 step, so one click moves 2.50 to 2.51. The limits
			// are the same CoordinateY constants as the centimetre, stitch, step and hand-knitting
			// height columns.
			columnsSource.Add(new ShapeLineNumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
			{
				ShapeInputType = ShapeInputType.Lines,
				ShapeInputUnit = ShapeInputUnit.inch,
				Binding = Property.NameOf(() => dummyItem.LineSizeYInInch),
				DecimalPlaces = 2,
				MinValue = ValueRanges.Table_ShapeLine_CoordinateY_MinValue,
				MaxValue = ValueRanges.Table_ShapeLine_CoordinateY_MaxValue,
				StepSize = 0.01,
				CanBeNull = false,
				CellProperties =
				{
					IsEnabledBindingPath = Property.NameOf(() => dummyItem.IsEnabledLine),
					HorizontalAlignment = HorizontalAlignment.Right,
				},
				ColumnProperties =
				{
					TranslationKey = "HeightInchHeaderTables",
					TranslationToolTipKey = "HeightInchTooltipTables",
					TranslationHeaderNameKey = "InchUnitItem",
					IsVisible = true,
					CanUserSort = false,
				}
			});

			#endregion Column BA

			#region Column BB

			// Width in inches, the inch counterpart of column H; CanBeNull is false here as in all
			// four size columns, so the cell cannot be cleared.
			columnsSource.Add(new ShapeLineNumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
			{
				ShapeInputType = ShapeInputType.Lines,
				ShapeInputUnit = ShapeInputUnit.inch,
				Binding = Property.NameOf(() => dummyItem.LineSizeXInInch),
				DecimalPlaces = 2,
				MinValue = ValueRanges.Table_ShapeLine_CoordinateX_MinValue,
				MaxValue = ValueRanges.Table_ShapeLine_CoordinateX_MaxValue,
				StepSize = 0.01,
				CanBeNull = false,
				CellProperties =
				{
					IsEnabledBindingPath = Property.NameOf(() => dummyItem.IsEnabledLine),
					HorizontalAlignment = HorizontalAlignment.Right,
				},
				ColumnProperties =
				{
					TranslationKey = "WidthInchHeaderTables",
					TranslationToolTipKey = "WidthInchTooltipTables",
					TranslationHeaderNameKey = "InchUnitItem",
					IsVisible = true,
					CanUserSort = false,
				}
			});

			#endregion Column BB

			#region Stitches

			#region Column L

			// The stitch columns take whole numbers only (no decimals, step 1) and are enabled by
			// IsEnabledStitch, separate from the IsEnabledLine rule on the cm and inch columns.
			// The wrapper gets ShapeInputType.Stitches and no ShapeInputUnit, unlike the cm and
			// inch columns.
			columnsSource.Add(new ShapeLineNumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
			{
				ShapeInputType = ShapeInputType.Stitches,
				Binding = Property.NameOf(() => dummyItem.LineSizeYInStitches),
				MinValue = ValueRanges.Table_ShapeLine_CoordinateY_MinValue,
				MaxValue = ValueRanges.Table_ShapeLine_CoordinateY_MaxValue,
				DecimalPlaces = 0,
				StepSize = 1,
				CanBeNull = false,
				CellProperties =
				{
					IsEnabledBindingPath = Property.NameOf(() => dummyItem.IsEnabledStitch),
					HorizontalAlignment = HorizontalAlignment.Right,
				},
				ColumnProperties =
				{
					TranslationKey = "HeightStitchHeaderTables",
					TranslationToolTipKey = "HeightStitchTooltipTables",
					TranslationHeaderNameKey = "StitchUnitItem",
					IsVisible = true,
					CanUserSort = false,
				}
			});

			#endregion Column L

			#region Column M

			// Width in stitches, with the same whole-number input as column L.
			columnsSource.Add(new ShapeLineNumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
			{
				ShapeInputType = ShapeInputType.Stitches,
				Binding = Property.NameOf(() => dummyItem.LineSizeXInStitches),
				MinValue = ValueRanges.Table_ShapeLine_CoordinateX_MinValue,
				MaxValue = ValueRanges.Table_ShapeLine_CoordinateX_MaxValue,
				DecimalPlaces = 0,
				StepSize = 1,
				CanBeNull = false,
				CellProperties =
				{
					IsEnabledBindingPath = Property.NameOf(() => dummyItem.IsEnabledStitch),
					HorizontalAlignment = HorizontalAlignment.Right,
				},
				ColumnProperties =
				{
					TranslationKey = "WidthStitchHeaderTables",
					TranslationToolTipKey = "WidthStitchTooltipTables",
					TranslationHeaderNameKey = "StitchUnitItem",
					IsVisible = true,
					CanUserSort = false,
				}
			});

			#endregion Column M

			#endregion Stitches

			#region Stepping

			#region Column N

			// The stepping pair uses ShapeInputType.Steps with whole numbers and its own enable
			// path IsEnabledStepping, so a row can allow stepping input while stitch input is off,
			// or the other way round.
			columnsSource.Add(new ShapeLineNumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
			{
				ShapeInputType = ShapeInputType.Steps,
				Binding = Property.NameOf(() => dummyItem.LineSteppingYInStitches),
				MinValue = ValueRanges.Table_ShapeLine_CoordinateY_MinValue,
				MaxValue = ValueRanges.Table_ShapeLine_CoordinateY_MaxValue,
				DecimalPlaces = 0,
				StepSize = 1,
				CanBeNull = false,
				CellProperties =
				{
					IsEnabledBindingPath = Property.NameOf(() => dummyItem.IsEnabledStepping),
					HorizontalAlignment = HorizontalAlignment.Right,
				},
				ColumnProperties =
				{
					TranslationKey = "HeightStepHeaderTables",
					TranslationToolTipKey = "HeightStepTooltipTables",
					TranslationHeaderNameKey = "StepHeaderTables",
					IsVisible = true,
					CanUserSort = false
				}
			});

			#endregion Column N

			#region Column O

			// Width of a step, with the same whole-number input and enable rule as column N.
			columnsSource.Add(new ShapeLineNumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
			{
				ShapeInputType = ShapeInputType.Steps,
				Binding = Property.NameOf(() => dummyItem.LineSteppingXInStitches),
				MinValue = ValueRanges.Table_ShapeLine_CoordinateX_MinValue,
				MaxValue = ValueRanges.Table_ShapeLine_CoordinateX_MaxValue,
				DecimalPlaces = 0,
				StepSize = 1,
				CanBeNull = false,
				CellProperties =
				{
					IsEnabledBindingPath = Property.NameOf(() => dummyItem.IsEnabledStepping),
					HorizontalAlignment = HorizontalAlignment.Right,
				},
				ColumnProperties =
				{
					TranslationKey = "WidthStepHeaderTables",
					TranslationToolTipKey = "WidthStepTooltipTables",
					TranslationHeaderNameKey = "StepHeaderTables",
					IsVisible = true,
					CanUserSort = false
				}
			});

			#endregion Column O

			#region Column Z

			// The stepping factor uses its own SteppingFactor range constants, not the coordinate
			// limits. IsHandKnittingFactor false tells this wrapper apart from the hand-knitting
			// factor column BE, which uses the same wrapper type.
			columnsSource.Add(new FactorColumnColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
			{
				IsHandKnittingFactor = false,
				Binding = Property.NameOf(() => dummyItem.SteppingFactor),
				MinValue = ValueRanges.Table_ShapeLine_Coordinate_SteppingFactor_MinValue,
				MaxValue = ValueRanges.Table_ShapeLine_Coordinate_SteppingFactor_MaxValue,
				DecimalPlaces = 0,
				StepSize = 1,
				CanBeNull = false,
				CellProperties =
				{
					IsEnabledBindingPath = Property.NameOf(() => dummyItem.IsEnabledSteppingFactor),
					HorizontalAlignment = HorizontalAlignment.Right,
				},
				ColumnProperties =
				{
					TranslationKey = "FactorStepHeaderTables",
					TranslationToolTipKey = "FactorStepTooltipTables",
					HeaderIconResource = "RegularFactorRow16",
					IsVisible = true,
					CanUserSort = false,
				}
			});

			#endregion Column Z

			#endregion Stepping

			#region HandKnitting

			#region Column BC

			// The hand-knitting height is counted in courses and accepts halves: one decimal with
			// a 0.5 step, so a click moves 3.0 to 3.5. This header has only an icon and a group
			// name; no TranslationKey is set.
			columnsSource.Add(new ShapeLineNumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
			{
				ShapeInputType = ShapeInputType.HandKnitting,
				Binding = Property.NameOf(() => dummyItem.LineHandKnittingYInCourses),
				MinValue = ValueRanges.Table_ShapeLine_CoordinateY_MinValue,
				MaxValue = ValueRanges.Table_ShapeLine_CoordinateY_MaxValue,
				DecimalPlaces = 1,
				StepSize = 0.5,
				CanBeNull = false,
				CellProperties =
				{
					IsEnabledBindingPath = Property.NameOf(() => dummyItem.IsEnabledHandKnitting),
					HorizontalAlignment = HorizontalAlignment.Right,
				},
				ColumnProperties =
				{
					HeaderIconResource = "HandKnitStepRiser16",
					TranslationToolTipKey = "HeightHandKnittingTooltipTables",
					TranslationHeaderNameKey = "StepHandKnittingHeaderTables",
					IsVisible = true,
					CanUserSort = false
				}
			});

			#endregion Column BC

			#region Column BD

			// The hand-knitting width is in whole stitches, so unlike column BC it takes no
			// halves. Both hand-knitting size columns share the IsEnabledHandKnitting enable path.
			columnsSource.Add(new ShapeLineNumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
			{
				ShapeInputType = ShapeInputType.HandKnitting,
				Binding = Property.NameOf(() => dummyItem.LineHandKnittingXInStitches),
				MinValue = ValueRanges.Table_ShapeLine_CoordinateX_MinValue,
				MaxValue = ValueRanges.Table_ShapeLine_CoordinateX_MaxValue,
				DecimalPlaces = 0,
				StepSize = 1,
				CanBeNull = false,
				CellProperties =
				{
					IsEnabledBindingPath = Property.NameOf(() => dummyItem.IsEnabledHandKnitting),
					HorizontalAlignment = HorizontalAlignment.Right,
				},
				ColumnProperties =
				{
					HeaderIconResource = "HandKnitStepTread16",
					TranslationToolTipKey = "WidthHandKnittingTooltipTables",
					TranslationHeaderNameKey = "StepHandKnittingHeaderTables",
					IsVisible = true,
					CanUserSort = false
				}
			});

			#endregion Column BD

			#region Column BE

			// The lower limit is the literal 1, so the hand-knitting factor cannot be zero or
			// negative; the upper limit borrows the CoordinateY maximum. IsHandKnittingFactor true
			// marks this as the hand-knitting variant of the factor wrapper.
			columnsSource.Add(new FactorColumnColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
			{
				IsHandKnittingFactor = true,
				Binding = Property.NameOf(() => dummyItem.SteppingFactorHandKnitting),
				MaxValue = ValueRanges.Table_ShapeLine_CoordinateY_MaxValue,
				MinValue = 1,
				DecimalPlaces = 0,
				StepSize = 1,
				CanBeNull = false,
				CellProperties =
				{
					IsEnabledBindingPath = Property.NameOf(() => dummyItem.IsEnabledHandKnittingFactor),
					HorizontalAlignment = HorizontalAlignment.Right,
				},
				ColumnProperties =
				{
					TranslationKey = "FactorStepHeaderTables",
					TranslationToolTipKey = "FactorStepHandKnittingHeaderTables",
					HeaderIconResource = "HandKnittingFactorTour16",
					IsVisible = true,
					CanUserSort = false
				}
			});

			#endregion Column BE

			#region Column BH

			if (hasMxccSecurityRight)
			{
				// BH is the only editable column gated by the right: a check box bound to
				// IsHandKnittingSuppressFirstYForSubLine, with a literal header and tooltip
				// instead of translation keys.
				columnsSource.Add(new CheckBoxColumnPropertyWrapper(DataGridCellTemplate.CheckBoxCellTemplate)
				{
					Binding = Property.NameOf(() => dummyItem.IsHandKnittingSuppressFirstYForSubLine),
					CellProperties =
					{
						CanUserEdit = true,
					},
					ColumnProperties =
					{
						CanUserSort = false,
						LocalizedName = "SY",
						LocalizedToolTip = "dev: suppress first y?",
					}
				});
			}

			#endregion Column BH

			#endregion Hand Knitting

			#region Rest Stepping

			#region Column P

			// The remaining-stepping columns are read-only results and are omitted for TELROZO tables.
			if (!IsTelrozo)
			{
				// Remaining height after stepping. It has no enable path and no limits, since it
				// cannot be edited and only shows a computed value.
				columnsSource.Add(new NumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
				{
					Binding = Property.NameOf(() => dummyItem.LineSteppingRemainingYInStitches),
					CellProperties =
					{
						CanUserEdit = false,
						HorizontalAlignment = HorizontalAlignment.Right,
					},
					ColumnProperties =
					{
						CanUserSort = false,
						TranslationKey = "HeightStepRestHeaderTables",
						TranslationToolTipKey = "HeightStepRestTooltipTables",
						TranslationHeaderNameKey = "RestHeaderTables",
					}
				});
			}

			#endregion Column P

			#region Column Q

			if (!IsTelrozo)
			{
				// Remaining width after stepping, the width counterpart of column P, with the same
				// read-only setup.
				columnsSource.Add(new NumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
				{
					Binding = Property.NameOf(() => dummyItem.LineSteppingRemainingXInStitches),
					CellProperties =
					{
						CanUserEdit = false,
						HorizontalAlignment = HorizontalAlignment.Right,
					},
					ColumnProperties =
					{
						CanUserSort = false,
						TranslationKey = "WidthStepRestHeaderTables",
						TranslationToolTipKey = "WidthStepRestTooltipTables",
						TranslationHeaderNameKey = "RestHeaderTables",
					}
				});
			}

			#endregion Column Q

			#endregion Rest Stepping

			#region Column R

			// This adds the group factor wrapper that was built for column D. IsTelrozo is tested at
			// both places, so exactly one of the two Add calls runs.
			if (IsTelrozo)
			{
				columnsSource.Add(groupFactorColumnPropertyWrapper);
			}

			// Gives the type for SelectedValuePath in the function column below, just as dummyItem
			// does for row paths; it stays null.
			IShapeMainLineTypeItemViewModel dummyItem2 = null;

			#endregion Column R

			#region Column S

			// The line function list comes from each row's ShapeMainLineTypes, so rows can offer
			// different choices. The cell stores the selected item's Value in ShapeLineType, not
			// the item itself.
			columnsSource.Add(new ComboBoxColumnPropertyWrapper(DataGridCellTemplate.ComboBoxCellTemplate)
			{
				Binding = Property.NameOf(() => dummyItem.ShapeLineType),
				ComboBoxItemTemplateSelectorRef = ComboBoxSelectorResource.ShapeLineFunctionTemplateSelector,
				ItemsSourceBindingPath = Property.NameOf(() => dummyItem.ShapeMainLineTypes),
				SelectedValuePath = Property.NameOf(() => dummyItem2.Value),
				CellProperties =
				{
					IsEnabledBindingPath = Property.NameOf(() => dummyItem.IsEnabledFunction)
				},
				ColumnProperties =
				{
					CanUserSort = false,
					TranslationKey = "FunctionLineTableHeader",
					TranslationToolTipKey = "FunctionLineTableTooltip",
				}
			});

			#endregion Column S

			#region Column T

			// Function width may be left empty (CanBeNull true). DefaultValueBindingPath points
			// the column at the row's DefaultFunctionWidth as the value that goes with an empty
			// cell. The cell is enabled by IsEnabledFunctionWidth, separate from the function
			// combo's own IsEnabledFunction.
			columnsSource.Add(new NumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
			{
				Binding = Property.NameOf(() => dummyItem.FunctionWidth),
				DecimalPlaces = 0,
				DefaultValueBindingPath = Property.NameOf(() => dummyItem.DefaultFunctionWidth),
				CanBeNull = true,
				MaxValue = ValueRanges.Table_ShapeLine_NarrowingWidth_MaxValue,
				MinValue = ValueRanges.Table_ShapeLine_NarrowingWidth_MinValue,
				StepSize = 1,
				CellProperties =
				{
					HorizontalAlignment = HorizontalAlignment.Right,
					IsEnabledBindingPath = Property.NameOf(() => dummyItem.IsEnabledFunctionWidth)
				},
				ColumnProperties =
				{
					CanUserSort = false,
					TranslationKey = "ShapeLineTable_ColumnName_FunctionWidth",
					TranslationToolTipKey = "ShapeLineTable_ColumnToolTip_FunctionWidth",
					TranslationHeaderNameKey = "FunctionLineTableHeader"
				}
			});

			#endregion Column T

			#region Column U

			// Gives the type for the KeyOrId selected-value path; like the other dummies it is
			// never given a value.
			IKnittingElementSelectionItemViewModel dummy2 = null;
			// The list comes from the row's FunctionKeComboBoxHelper.KnittingElementView, and the
			// cell stores the chosen element's KeyOrId in FunctionKeAssignment.
			// CopyPasteBindingPath is set to that same path, so copy and paste go through the
			// stored assignment. The enable path is spelled IsEnableFunctionModule.
			columnsSource.Add(new ComboBoxColumnPropertyWrapper(DataGridCellTemplate.ComboBoxCellTemplate)
			{
				Binding = Property.NameOf(() => dummyItem.FunctionKeAssignment),
				ComboBoxItemContainerStyleSelectorRef = KnittingElementComboBoxSelectorResource.KnittingElementContainerTemplateSelector,
				ComboBoxItemTemplateSelectorRef = KnittingElementComboBoxSelectorResource.KnittingElementComboBoxWithSelectedInfoDataTemplateSelector,
				ItemsSourceBindingPath = Property.NameOf(() => dummyItem.FunctionKeComboBoxHelper.KnittingElementView),
				SelectedValuePath = Property.NameOf(() => dummy2.KeyOrId),
				CellProperties =
				{
				   IsEnabledBindingPath = Property.NameOf(() => dummyItem.IsEnableFunctionModule)
				},
				ColumnProperties =
				{
					CanUserSort = false,
					TranslationKey = "ShapeLineTable_ColumnName_FunctionModule",
					TranslationToolTipKey = "ShapeLineTable_ColumnToolTip_FunctionModule",
					CopyPasteBindingPath = Property.NameOf(() => dummyItem.FunctionKeAssignment),
					TranslationHeaderNameKey = "FunctionLineTableHeader"
				}
			});

			#endregion Column U

			#region Narrowing/Widening

			// Narrowing and widening are left out for TELROZO. Because of that, the IsNotTelrozo enable
			// bindings inside this block are always true whenever these columns exist.
			if (!IsTelrozo)
			{
				#region Column V

				// Narrowing increase is an optional attribute that may be left empty; unlike W and
				// X it has no enable path, so it is editable whenever it is shown.
				// CanDefineByDefaultRow is set here and on the other attribute columns.
				columnsSource.Add(new ShapeLineNumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
				{
					IsAttribute = true,
					IsOptionalAttribute = true,
					Binding = Property.NameOf(() => dummyItem.NarrowingIncrease),
					CanBeNull = true,
					MaxValue = ValueRanges.Table_ShapeLine_NarrowingIncrDecr_MaxValue,
					MinValue = ValueRanges.Table_ShapeLine_NarrowingIncrDecr_MinValue,
					DecimalPlaces = 0,
					StepSize = 1,
					CellProperties =
					{
						HorizontalAlignment = HorizontalAlignment.Right,
					},
					ColumnProperties =
					{
						TranslationKey = "PlusMinusNarrowLineTableHeader",
						TranslationToolTipKey = "PlusMinusNarrowLineTableTooltip",
						TranslationHeaderNameKey = "NarrowLineTableHeader",
						IsVisible = true,
						CanUserSort = false,
						CanDefineByDefaultRow = true
					}
				});

				#endregion Column V

				#region Column W

				// Gives the type for the Value path of the narrowing look list; it stays null.
				ShapeNarrowingLookItemWrapperViewModel dummy3 = null;
				// The narrowing look list comes from the row's ShapeNarrowingLookItems, and the
				// cell stores the chosen item's Value in NarrowingShapeNarrowingLook.
				columnsSource.Add(new ShapeLineComboBoxColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
				{
					IsAttribute = true,
					Binding = Property.NameOf(() => dummyItem.NarrowingShapeNarrowingLook),
					ItemsSourceBindingPath = Property.NameOf(() => dummyItem.ShapeNarrowingLookItems),
					SelectedValuePath = Property.NameOf(() => dummy3.Value),
					ComboBoxItemTemplateSelectorRef = ComboBoxSelectorResource.ShapeNarrowingLookWrapperTemplateSelector,
					CellProperties =
					{
						IsEnabledBindingPath = Property.NameOf(() => dummyItem.IsNotTelrozo)
					},
					ColumnProperties =
					{
						TranslationKey = "NarrowLookWidthLineEditLabel",
						TranslationToolTipKey = "NarrowLookWidthLineEditTooltip",
						TranslationHeaderNameKey = "NarrowLineTableHeader",
						IsVisible = true,
						CanUserSort = false,
						CanDefineByDefaultRow = true
					}
				});

				#endregion Column W

				#region Column X

				// Widening increase is also an optional attribute with whole-number input inside
				// the WideningIncrDecr limits; CanBeNull is not set here, unlike on column V.
				columnsSource.Add(new ShapeLineNumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
				{
					IsAttribute = true,
					IsOptionalAttribute = true,
					Binding = Property.NameOf(() => dummyItem.WideningIncrease),
					MaxValue = ValueRanges.Table_ShapeLine_WideningIncrDecr_MaxValue,
					MinValue = ValueRanges.Table_ShapeLine_WideningIncrDecr_MinValue,
					DecimalPlaces = 0,
					StepSize = 1,
					CellProperties =
					{
						IsEnabledBindingPath = Property.NameOf(() => dummyItem.IsNotTelrozo),
						HorizontalAlignment = HorizontalAlignment.Right,
					},
					ColumnProperties =
					{
						TranslationKey = "PlusMinusWidenLineTableHeader",
						TranslationToolTipKey = "PlusMinusWidenLineTableTooltip",
						TranslationHeaderNameKey = "WidenLineTableHeader",
						IsVisible = true,
						CanUserSort = false,
						CanDefineByDefaultRow = true
					}
				});

				#endregion Column X
			}

			#endregion Narrowing/Widening

			#region Column Y

			// Fade-out appears in every table, TELROZO included. When empty, it shows the fade-out
			// view model's DefaultWidth.
			columnsSource.Add(new ShapeLineNumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
			{
				IsAttribute = true,
				IsOptionalAttribute = true,
				Binding = Property.NameOf(() => dummyItem.FadeOutWidth),
				DefaultValueBindingPath = Property.NameOf(() => dummyItem.ItemViewModel.FadeOutViewModel.DefaultWidth),
				MaxValue = ValueRanges.Table_ShapeLine_FadeOutWidth_MaxValue,
				MinValue = ValueRanges.Table_ShapeLine_FadeOutWidth_MinValue,
				DecimalPlaces = 0,
				StepSize = 1,
				CellProperties =
				{
					HorizontalAlignment = HorizontalAlignment.Right,
					IsEnabledBindingPath = Property.NameOf(() => dummyItem.IsEnabledFadeOutWidth)
				},
				ColumnProperties =
				{
					TranslationKey = "FadeOutWidthLineTableHeader",
					TranslationToolTipKey = "FadeOutWidthLineTableTooltip",
					TranslationHeaderNameKey = "FadeOutLineTableHeader",
					IsVisible = true,
					CanUserSort = false,
					CanDefineByDefaultRow = true
				}
			});

			#endregion Column Y

			// Stitch length and range attribute columns are added only when IsTelrozo is false. Their
			// IsNotTelrozo enable bindings therefore never disable them.
			if (!IsTelrozo)
			{
				#region Stitchlength

				#region Column AA

				// Gives the type for the Key path shared by the front and rear stitch-length
				// lists; it stays null.
				ITableItemStitchLengthViewModel dummy4 = null;
				// Front stitch length border: the list is the row's StitchLengthItems and the cell
				// stores the chosen item's Key. HeadLineBinding reaches from the row through
				// ParentViewModel.ShapeDataViewModel to the table's stitch-length view model,
				// which the head-line template uses. Width is fixed at 75.
				columnsSource.Add(new ShapeLineHeadLineComboBoxColumnPropertyWrapper(DataGridCellTemplate.HeadLineComboBoxCellTemplate)
				{
					IsAttribute = true,
					Binding = Property.NameOf(() => dummyItem.StitchLengthBorderKeyFront),
					ItemsSourceBindingPath = Property.NameOf(() => dummyItem.StitchLengthItems),
					SelectedValuePath = Property.NameOf(() => dummy4.Key),
					ComboBoxItemTemplateSelector = "StitchLengthTemplateSelector",
					HeadLineComboBoxTemplate = "StitchLengthHeadLineDataTemplate",
					HeadLineBinding = Property.NameOf(() => dummyItem.ParentViewModel.ShapeDataViewModel.TableStitchLengthViewModel),
					CellProperties =
					{
						IsEnabledBindingPath = Property.NameOf(() => dummyItem.IsNotTelrozo),
					},
					ColumnProperties =
					{
						Width = new DataGridLength(75),
						TranslationKey = "ShapeLineTable_HeaderTooltip_IndexStitchLength",
						TranslationToolTipKey = "IndexLineTableTooltip",
						TranslationHeaderNameKey = "StitchLengthFrontLineTableHeader",
						IsVisible = true,
						CanUserSort = false,
						CanDefineByDefaultRow = true
					}
				});

				#endregion Column AA

				#region Column AB

				// Front border width is required (CanBeNull false) and whole-numbered within the
				// StitchLengthBorderWidth limits. It has no enable path, so it stays editable
				// whenever it is shown.
				columnsSource.Add(new ShapeLineNumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
				{
					IsAttribute = true,
					Binding = Property.NameOf(() => dummyItem.StitchLengthBorderWidthFront),
					MaxValue = ValueRanges.Table_ShapeLine_StitchLengthBorderWidth_MaxValue,
					MinValue = ValueRanges.Table_ShapeLine_StitchLengthBorderWidth_MinValue,
					DecimalPlaces = 0,
					StepSize = 1,
					CanBeNull = false,
					CellProperties =
					{
						HorizontalAlignment = HorizontalAlignment.Right,
					},
					ColumnProperties =
					{
						TranslationKey = "StitchLengthWidthLineTableHeader",
						TranslationToolTipKey = "StitchLengthWidthLineTableTooltip",
						TranslationHeaderNameKey = "StitchLengthFrontLineTableHeader",
						IsVisible = true,
						CanUserSort = false,
						CanDefineByDefaultRow = true
					}
				});

				#endregion Column AB

				#region Column AC

				// Rear stitch length border, built the same way as the front one (same items,
				// template, head line and width); only the bound key and the group header differ.
				columnsSource.Add(new ShapeLineHeadLineComboBoxColumnPropertyWrapper(DataGridCellTemplate.HeadLineComboBoxCellTemplate)
				{
					IsAttribute = true,
					Binding = Property.NameOf(() => dummyItem.StitchLengthBorderKeyRear),
					ItemsSourceBindingPath = Property.NameOf(() => dummyItem.StitchLengthItems),
					SelectedValuePath = Property.NameOf(() => dummy4.Key),
					ComboBoxItemTemplateSelector = "StitchLengthTemplateSelector",
					HeadLineComboBoxTemplate = "StitchLengthHeadLineDataTemplate",
					HeadLineBinding = Property.NameOf(() => dummyItem.ParentViewModel.ShapeDataViewModel.TableStitchLengthViewModel),
					CellProperties =
					{
						IsEnabledBindingPath = Property.NameOf(() => dummyItem.IsNotTelrozo),
					},
					ColumnProperties =
					{
						Width = new DataGridLength(75),
						TranslationKey = "ShapeLineTable_HeaderTooltip_IndexStitchLength",
						TranslationToolTipKey = "IndexLineTableTooltip",
						TranslationHeaderNameKey = "StitchLengthRearLineTableHeader",
						IsVisible = true,
						CanUserSort = false,
						CanDefineByDefaultRow = true
					}
				});

				#endregion Column AC

				#region Column AD

				// Rear border width, the rear counterpart of column AB with the same limits and
				// rules.
				columnsSource.Add(new ShapeLineNumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
				{
					IsAttribute = true,
					Binding = Property.NameOf(() => dummyItem.StitchLengthBorderWidthRear),
					MaxValue = ValueRanges.Table_ShapeLine_StitchLengthBorderWidth_MaxValue,
					MinValue = ValueRanges.Table_ShapeLine_StitchLengthBorderWidth_MinValue,
					DecimalPlaces = 0,
					StepSize = 1,
					CanBeNull = false,
					CellProperties =
					{
						HorizontalAlignment = HorizontalAlignment.Right,
					},
					ColumnProperties =
					{
						TranslationKey = "StitchLengthWidthLineTableHeader",
						TranslationToolTipKey = "StitchLengthWidthLineTableTooltip",
						TranslationHeaderNameKey = "StitchLengthRearLineTableHeader",
						IsVisible = true,
						CanUserSort = false,
						CanDefineByDefaultRow = true
					}
				});
				#endregion Column AD

				#endregion Stitchlength

				#region Range Attribute

				// Gives the type for the Key path of the range attribute list; it stays null.
				ITableItemRangeAttributeViewModel dummy5 = null;
				// A TELROZO table never gets this column. The value stored is the range attribute
				// item's Key.
				columnsSource.Add(new ShapeLineComboBoxColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
				{
					IsAttribute = true,
					Binding = Property.NameOf(() => dummyItem.RangeAttributeKey),
					ItemsSourceBindingPath = Property.NameOf(() => dummyItem.RangeAttributeItems),
					SelectedValuePath = Property.NameOf(() => dummy5.Key),
					ComboBoxItemTemplateSelectorRef = ComboBoxSelectorResource.RangeAttributeTemplateSelector,
					CellProperties =
					{
						IsEnabledBindingPath = Property.NameOf(() => dummyItem.IsNotTelrozo),
					},
					ColumnProperties =
					{
						TranslationKey = "RangeAttributeLineTableHeader",
						TranslationToolTipKey = "RangeAttributeLineTableTooltip",
						IsVisible = true,
						CanUserSort = false,
						CanDefineByDefaultRow = true,
						Width = new DataGridLength(65)
					}
				});
				#endregion Range Attribute
			}

			// Replaces the whole column set in one assignment; calling the method again builds a
			// new list instead of changing the old one, so IsTelrozo or the security right must
			// already hold their final values before this runs.
			ColumnsSource = columnsSource;
		}
	}
}
