/*
 * Builds the right-click menus of the drawing view for whole shapes, grading point groups,
 * dimensions, knitting ranges, optional shape elements, shape marks and startup contours, all from
 * ActionRibbonCommand objects. Each builder empties the target ContextMenu, puts a single Actipro
 * Menu into it, and fills that Menu one entry at a time through
 * AddActionRibbonCommandToContextMenu. That method hands each command to CreateMenuItemTemplate,
 * which makes a Button for a command and a Separator for null. Submenus are PopupButtons whose
 * PopupContent is a nested Menu filled the same way. Entries appear in call order, and a key
 * lookup that finds nothing leaves a separator in that slot.
 */
using ActiproSoftware.Windows.Controls.Ribbon.Controls;
using ActiproSoftware.Windows.Controls.Ribbon.Controls.Primitives;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.ExtensionMethods;
using Lanvemex.Translation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace Lanvemex.Components.UI.TelrozoViews.Common.Helpers
{
    /// <summary>
    /// Holds no fields, so every call works only on the menus and view models passed in, and
    /// repeated calls rebuild a menu from scratch instead of adding to it.
    /// </summary>
    internal static class ContextMenuHelper
    {
        #region Public Functions

        /// <summary>
        /// Fills the ContextMenu of the group's own visual host. The group's commands come first,
        /// then the whole-shape entries from BuildSingleShapedContextMenu, all in one Menu.
        /// </summary>
        public static void CreateGradingPointsGroupContextMenu(ContextMenu contextMenu, GradingPointsGroup gradingPointsGroup)
        {
            var drawingVisualHost = gradingPointsGroup.TelrozoSingleShapeVisualHost;
            // Runs before the early returns, so the tooltip is closed even when no menu gets
            // built.
            drawingVisualHost.DrawingVisualToolTip.IsOpen = false;
            var singleShapeViewModel = SingleShapeHelper.GetSingleShapeViewModel(drawingVisualHost);
            // Without a shape view model or a host ContextMenu the method stops here, and the
            // host's existing menu items stay as they were.
            if (singleShapeViewModel == null)
                return;
            if (drawingVisualHost.ContextMenu == null)
                return;
            // Clearing first keeps a second right-click from stacking a second Menu under the
            // first.
            drawingVisualHost.ContextMenu.Items.Clear();

            var menu = new Menu();
            drawingVisualHost.ContextMenu.Items.Add(menu);

            // Each command is added in the collection's own order; a null entry in the collection
            // becomes a Separator.
            foreach (var actionRibbonCommand in gradingPointsGroup.GradingPointsGroupViewModel.ActionRibbonCommands)
            {
                menu.Items.Add(ContextMenuHelper.CreateMenuItemTemplate(actionRibbonCommand));
            }

            // The whole-shape entries continue in the same Menu, directly after the last group
            // command.
            BuildSingleShapedContextMenu(menu, singleShapeViewModel);
        }

        /// <summary>
        /// Add ActionRibbonCommand to a Menu, a null command adds a separator
        /// </summary>
        /// <param name="menu">Menu item that will be added to a ContextMenu</param>
        /// <param name="actionRibbonCommand">Command to add</param>
        internal static void AddActionRibbonCommandToContextMenu(Menu menu, ActionRibbonCommand actionRibbonCommand)
        {
            // Only the menu is checked here; a null command is valid and reaches
            // CreateMenuItemTemplate, which turns it into a Separator.
            if (menu == null)
            {
                throw new System.NullReferenceException("ContextMenu Reference is null");
            }

            menu.Items.Add(ContextMenuHelper.CreateMenuItemTemplate(actionRibbonCommand));
        }

        /// <summary>
        /// Create the ContextMenu
        /// </summary>
        /// <param name="contextMenu">ContextMenu to fill</param>
        /// <param name="actionRibbonCommands">All available actionRibbonCommands</param>
        internal static void CreateContextMenuOfActionRibbonCommands(ContextMenu contextMenu, IReadOnlyCollection<ActionRibbonCommand> actionRibbonCommands)
        {
            // Only contextMenu is checked; actionRibbonCommands is used as given.
            if (contextMenu == null)
            {
                throw new System.NullReferenceException("ContextMenu Reference is null");
            }

            // Whatever the menu held before is removed, so the result shows only the commands
            // passed in.
            contextMenu.Items.Clear();

            var menu = new Menu();
            var menuItems = menu.Items;

            // The lambda turns each command it receives into a Button, or into a Separator for
            // null, in the order the collection yields them.
            actionRibbonCommands.ForEach(command =>
            {
                menuItems.Add(ContextMenuHelper.CreateMenuItemTemplate(command));
            });

            // The filled Menu becomes the only item of the ContextMenu.
            contextMenu.Items.Add(menu);
        }

        /// <summary>
        /// Resulting layout: Edit, separator, Set master, separator, a Rotate dimension submenu,
        /// separator, Copy dimension, separator, Eraser. Each command is found by exact
        /// LabelTranslationKey match with FirstOrDefault, so when two commands share a key only the
        /// first is shown.
        /// </summary>
        internal static void CreateDimensionedContextMenu(ActiproSoftware.Windows.Controls.Ribbon.Controls.ContextMenu contextMenu, GradingDimension dimension)
        {
            contextMenu.Items.Clear();
            var menu = new Menu();
            contextMenu.Items.Add(menu);
            var actionRibbonCommands = dimension.SingleShapePartViewModel.ActionRibbonCommands;

            // menu is the outer Menu where all ContextMenuItems are defined
            // if the commands are found in the actionRibbonCommands they will be added to the context menu
            // if not, a separator is added instead
            AddActionRibbonCommandToContextMenu(menu, actionRibbonCommands.FirstOrDefault(command => command.LabelTranslationKey.Equals("TelrozoView2_EditCommand")));
            AddActionRibbonCommandToContextMenu(menu, null); // Adds separator
            AddActionRibbonCommandToContextMenu(menu, actionRibbonCommands.FirstOrDefault(command => command.LabelTranslationKey.Equals("SingleShapeBox_Dimension_SetMaster")));
            AddActionRibbonCommandToContextMenu(menu, null); // Adds separator
      
            

            // StaysOpenOnClick keeps the popup open when it is clicked, and its label text comes
            // from TranslationManager.
            PopupButton rotateDimensionPopupButton = new PopupButton()
            {
                StaysOpenOnClick = true,
                Label = TranslationManager.Translation["SingleShapeViewModel_RotateDimension"].ToString()
            };

            // This nested Menu only receives items after it is attached; it is the same object, so
            // the entries added below still show in the popup.
            Menu rotateDimensionContextMenu = new Menu()
            {
            };

            rotateDimensionPopupButton.PopupContent = rotateDimensionContextMenu;
            menu.Items.Add(rotateDimensionPopupButton);

            // rotateDimensionContextMenu is the inner Menu in the submenu, the rotate Dimension ContextMenuItem
            AddActionRibbonCommandToContextMenu(rotateDimensionContextMenu, actionRibbonCommands.FirstOrDefault(command => command.LabelTranslationKey.Equals("SingleShapeBox_Dimension_InvertPoints")));
            // Inside the popup the entries form three groups: invert points, then the two up/down
            // flips, then the two left/right flips.
            AddActionRibbonCommandToContextMenu(rotateDimensionContextMenu, null); // Adds separator
            AddActionRibbonCommandToContextMenu(rotateDimensionContextMenu, actionRibbonCommands.FirstOrDefault(command => command.LabelTranslationKey.Equals("SingleShapeBox_Dimension_FlipDownOverUp")));
            AddActionRibbonCommandToContextMenu(rotateDimensionContextMenu, actionRibbonCommands.FirstOrDefault(command => command.LabelTranslationKey.Equals("SingleShapeBox_Dimension_FlipUpOverDown")));
            AddActionRibbonCommandToContextMenu(rotateDimensionContextMenu, null); // Adds separator
            AddActionRibbonCommandToContextMenu(rotateDimensionContextMenu, actionRibbonCommands.FirstOrDefault(command => command.LabelTranslationKey.Equals("SingleShapeBox_Dimension_FlipLeftOverRight")));
            AddActionRibbonCommandToContextMenu(rotateDimensionContextMenu, actionRibbonCommands.FirstOrDefault(command => command.LabelTranslationKey.Equals("SingleShapeBox_Dimension_FlipRightOverLeft")));

            // This separator and the two commands after it go back to the outer menu, below the
            // Rotate popup.
            AddActionRibbonCommandToContextMenu(menu, null); // Adds separator
            AddActionRibbonCommandToContextMenu(menu, actionRibbonCommands.FirstOrDefault(command => command.LabelTranslationKey.Equals("ShapeGradingViewModel_DrawingToolCopyDimension_Label")));
            AddActionRibbonCommandToContextMenu(menu, null); // Adds separator
            AddActionRibbonCommandToContextMenu(menu, actionRibbonCommands.FirstOrDefault(command => command.LabelTranslationKey.Equals("ShapeGradingViewModel_DrawingToolEraser_Label")));
        }

        /// <summary>
        /// Resulting layout: Edit, separator, the Arrange objects submenu with its trailing
        /// separator, Eraser.
        /// </summary>
        internal static void CreateKnittingRangeContextMenu(ContextMenu contextMenu, KnittingRangePlacement knittingRange)
        {

            contextMenu.Items.Clear();
            var menu = new Menu();
            contextMenu.Items.Add(menu);

            // Null entries are dropped first so the lookup lambdas below never read
            // LabelTranslationKey from a null command; ToList gives
            // AddRearrangeMenuItemsToContextMenu the List type it requires.
            var actionRibbonCommands = knittingRange.SingleShapePartViewModel.ActionRibbonCommands.Where(command => command != null).ToList();


            AddActionRibbonCommandToContextMenu(menu, actionRibbonCommands.FirstOrDefault(command => command.LabelTranslationKey.Equals("TelrozoView2_EditCommand")));
            AddActionRibbonCommandToContextMenu(menu, null); // Adds separator


            // No separator is added before this call or after it here, because
            // AddRearrangeMenuItemsToContextMenu appends its own separator after the popup.
            AddRearrangeMenuItemsToContextMenu(menu, actionRibbonCommands);

            AddActionRibbonCommandToContextMenu(menu, actionRibbonCommands.FirstOrDefault(command => command.LabelTranslationKey.Equals("ShapeGradingViewModel_DrawingToolEraser_Label")));

        }

        /// <summary>
        /// Create a menu entry for a command, a null command creates a separator
        /// </summary>
        /// <param name="actionRibbonCommand">Command of the menu entry</param>
        internal static ControlBase CreateMenuItemTemplate(ActionRibbonCommand actionRibbonCommand)
        {
            // A null command is how every builder in this class asks for a divider, whether it
            // passes null on purpose or its lookup found no match.
            if (actionRibbonCommand == null)
            {
                return new Separator();
            }

            // A new Button is made on every call, so no control is shared between two menus; the
            // command's own properties supply what the Button shows.
            Button button = new Button()
            {
                Command = actionRibbonCommand,
                Context = (ControlContext)15
            };

            return button;
        }

        /// <summary>
        /// Resulting layout: Duplicate, Copy dimension, separator, Mirror horizontal, Mirror
        /// vertical, separator, the Arrange objects submenu with its trailing separator, Delete,
        /// separator, Properties.
        /// </summary>
        internal static void CreateOptionalShapeElementedContextMenu(ContextMenu contextMenu, AdditionalShapeElementBase additionalShapeElementBase)
        {
            contextMenu.Items.Clear();
            var menu = new Menu();
            contextMenu.Items.Add(menu);
            // Null entries are filtered out for the same reason as in the knitting range menu: the
            // lookups read LabelTranslationKey from every remaining command.
            var actionRibbonCommands = additionalShapeElementBase.SingleShapePartViewModel.ActionRibbonCommands.Where(command => command != null).ToList();


            #region Commands in the contextMenu
            AddActionRibbonCommandToContextMenu(menu, actionRibbonCommands.FirstOrDefault(command => command.LabelTranslationKey.Equals("SingleShapeBox_DuplicateShapeElement")));
            AddActionRibbonCommandToContextMenu(menu, actionRibbonCommands.FirstOrDefault(command => command.LabelTranslationKey.Equals("CopyDimensionAction_CopyDimension")));
            AddActionRibbonCommandToContextMenu(menu, null); // Adds separator

            AddActionRibbonCommandToContextMenu(menu, actionRibbonCommands.FirstOrDefault(command => command.LabelTranslationKey.Equals("SingleShapeBox_MirrorShapeElementHorizontal")));
            AddActionRibbonCommandToContextMenu(menu, actionRibbonCommands.FirstOrDefault(command => command.LabelTranslationKey.Equals("SingleShapeBox_MirrorShapeElementVertical")));

            AddActionRibbonCommandToContextMenu(menu, null); // Adds separator

            AddRearrangeMenuItemsToContextMenu(menu, actionRibbonCommands);

            AddActionRibbonCommandToContextMenu(menu, actionRibbonCommands.FirstOrDefault(command => command.LabelTranslationKey.Equals("SingleShapeBox_DeleteShapeElement")));
            AddActionRibbonCommandToContextMenu(menu, null); // Adds separator
            AddActionRibbonCommandToContextMenu(menu, actionRibbonCommands.FirstOrDefault(command => command.LabelTranslationKey.Equals("SingleShapeBox_ShapeElementProperties")));
            #endregion
        }

        /// <summary>
        /// Resulting layout for most marks: four dimension commands in two pairs, then symmetry
        /// commands, Arrange objects, positioning, Eraser, and the properties entries, with
        /// separators between the groups.
        /// </summary>
        internal static void CreateShapeMarkPointedContextMenu(ContextMenu contextMenu, ShapeMarkBase shapeMark)
        {
            contextMenu.Items.Clear();
            var menu = new Menu();
            contextMenu.Items.Add(menu);
            var actionRibbonCommands = shapeMark.SingleShapePartViewModel.ActionRibbonCommands.Where(command => command != null).ToList();
            AddActionRibbonCommandToContextMenu(menu, actionRibbonCommands.FirstOrDefault(command => command.LabelTranslationKey.Equals("ShapeGradingViewModel_DrawingToolAddDimensionHorizontal_Label")));
            AddActionRibbonCommandToContextMenu(menu, actionRibbonCommands.FirstOrDefault(command => command.LabelTranslationKey.Equals("ShapeGradingViewModel_DrawingToolAddDimensionVertical_Label")));
            // This call passes null directly to insert a separator between the plain and the
            // control dimension commands.
            AddActionRibbonCommandToContextMenu(menu, null);
            AddActionRibbonCommandToContextMenu(menu, actionRibbonCommands.FirstOrDefault(command => command.LabelTranslationKey.Equals("ShapeGradingViewModel_DrawingToolAddControlDimensionHorizontal_Label")));
            AddActionRibbonCommandToContextMenu(menu, actionRibbonCommands.FirstOrDefault(command => command.LabelTranslationKey.Equals("ShapeGradingViewModel_DrawingToolAddControlDimensionVertical_Label")));
            // For a mark on the origin grading point the menu ends here with only the four
            // dimension entries; the return comes before the next separator, so no trailing
            // separator is left.
            if (shapeMark.TelrozoGradingPoint.TableItemGradingPointViewModel.IsOrigin)
                return;
            AddActionRibbonCommandToContextMenu(menu, null);
            AddActionRibbonCommandToContextMenu(menu, actionRibbonCommands.FirstOrDefault(command => command.LabelTranslationKey.Equals("ShapeGradingViewModel_DrawingToolCreateSymmetry_Label")));
            AddActionRibbonCommandToContextMenu(menu, actionRibbonCommands.FirstOrDefault(command => command.LabelTranslationKey.Equals("ShapeGradingViewModel_DrawingToolRemoveSymmetry_Label")));
            AddActionRibbonCommandToContextMenu(menu, actionRibbonCommands.FirstOrDefault(command => command.LabelTranslationKey.Equals("ShapeGradingViewModel_DrawingToolRemoveJointOfPoints_Label")));

            AddActionRibbonCommandToContextMenu(menu, null); // Adds separator

            // Its trailing separator separates the Arrange popup from the two positioning commands
            // that follow.
            AddRearrangeMenuItemsToContextMenu(menu, actionRibbonCommands);

            AddActionRibbonCommandToContextMenu(menu, actionRibbonCommands.FirstOrDefault(command => command.LabelTranslationKey.Equals("SingleShapeBox_Y_Position_Setzen")));
            AddActionRibbonCommandToContextMenu(menu, actionRibbonCommands.FirstOrDefault(command => command.LabelTranslationKey.Equals("SingleShapeBox_SetToMiddleOfSymmetry")));

            AddActionRibbonCommandToContextMenu(menu, null); // Adds separator

            AddActionRibbonCommandToContextMenu(menu, actionRibbonCommands.FirstOrDefault(command => command.LabelTranslationKey.Equals("ShapeGradingViewModel_DrawingToolEraser_Label")));

            AddActionRibbonCommandToContextMenu(menu, null); // Adds separator

            AddActionRibbonCommandToContextMenu(menu, actionRibbonCommands.FirstOrDefault(command => command.LabelTranslationKey.Equals("ShapeGradingViewModel_DrawingMoveProperties_Label")));
            // This command comes straight from the mark's FreeShapeMarkViewModel instead of a key
            // lookup; if that property is null a Separator ends the menu.
            AddActionRibbonCommandToContextMenu(menu, shapeMark.FreeShapeMarkViewModel.ShowShapeMarkPropertiesCommand);
        }

        /// <summary>
        /// Same steps as CreateGradingPointsGroupContextMenu, but the Menu holds only the
        /// whole-shape entries from BuildSingleShapedContextMenu.
        /// </summary>
        internal static void CreateSingleShapedContextMenu(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost)
        {
            // Closed before the checks below, so the tooltip is closed even if no menu is built.
            telrozoSingleShapeVisualHost.DrawingVisualToolTip.IsOpen = false;




            var singleShapeViewModel = SingleShapeHelper.GetSingleShapeViewModel(telrozoSingleShapeVisualHost);
            if (singleShapeViewModel == null)
                return;

            // Hosts without a ContextMenu get no menu; the method returns without error.
            if (telrozoSingleShapeVisualHost.ContextMenu == null)
                return;
            telrozoSingleShapeVisualHost.ContextMenu.Items.Clear();

            var menu = new Menu();
            telrozoSingleShapeVisualHost.ContextMenu.Items.Add(menu);


            BuildSingleShapedContextMenu(menu, singleShapeViewModel);

        }

        /// <summary>
        /// Builds a menu with a single entry, the remove-startup-mapping command. If no command has
        /// that key the list holds null and the menu shows just one Separator.
        /// </summary>
        internal static void CreateStartupContourContextMenu(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost)
        {
            telrozoSingleShapeVisualHost.DrawingVisualToolTip.IsOpen = false;
            var singleShapeViewModel = SingleShapeHelper.GetSingleShapeViewModel(telrozoSingleShapeVisualHost);
            if (singleShapeViewModel == null)
                return;
            // This collection is not null-filtered before the lookup, unlike the element menus
            // above.
            var command = singleShapeViewModel.ActionRibbonCommands.FirstOrDefault(c => c.LabelTranslationKey.Equals("SingleShape_RemoveStartupMapping"));

            // The "as" cast gives null when the host's menu is not an Actipro ContextMenu, and
            // CreateContextMenuOfActionRibbonCommands then throws its NullReferenceException.
            ContextMenuHelper.CreateContextMenuOfActionRibbonCommands(telrozoSingleShapeVisualHost.ContextMenu as ContextMenu, new List<ActionRibbonCommand>() {command});
           
        }

        #endregion

        #region Private Unctions

        /// <summary>
        /// Adds an Arrange objects popup to the outer menu, holding bring forward and bring to
        /// front, a separator, then send backward and send to back. It ends by adding a separator
        /// to the outer menu, which callers count on to separate the popup from the next entry.
        /// </summary>
        private static void AddRearrangeMenuItemsToContextMenu(Menu menu, List<ActionRibbonCommand> actionRibbonCommands)
        {
            PopupButton arrangePopupButton = new PopupButton()
            {
                StaysOpenOnClick = true,
                Label = TranslationManager.Translation["SingleShapeBox_ArrangeObjects"].ToString()
            };

            // The empty initializer creates a default Menu; all its entries are added below.
            Menu arrangePopupContextMenu = new Menu()
            {
            };

            arrangePopupButton.PopupContent = arrangePopupContextMenu;
            menu.Items.Add(arrangePopupButton);

            // arrangePopupContextMenu is the inner Menu in the submenu, the arrange objects ContextMenuItem

            AddActionRibbonCommandToContextMenu(arrangePopupContextMenu, actionRibbonCommands.FirstOrDefault(command => command.LabelTranslationKey.Equals("SingleShapeBox_ArrangeObjectBringForwardCommand")));
            AddActionRibbonCommandToContextMenu(arrangePopupContextMenu, actionRibbonCommands.FirstOrDefault(command => command.LabelTranslationKey.Equals("SingleShapeBox_ArrangeObjectBringToFrontCommand")));
            AddActionRibbonCommandToContextMenu(arrangePopupContextMenu, null); // Adds separator
            AddActionRibbonCommandToContextMenu(arrangePopupContextMenu, actionRibbonCommands.FirstOrDefault(command => command.LabelTranslationKey.Equals("SingleShapeBox_ArrangeObjectSendBackwardCommand")));
            AddActionRibbonCommandToContextMenu(arrangePopupContextMenu, actionRibbonCommands.FirstOrDefault(command => command.LabelTranslationKey.Equals("SingleShapeBox_ArrangeObjectSendToBackCommand")));

            // Goes to the outer menu, not the popup, so it lands directly after the Arrange
            // objects button.
            AddActionRibbonCommandToContextMenu(menu, null); // Adds separator

        }

        /// <summary>
        /// Shared tail of the whole-shape and grading-points-group menus. Mark point commands and
        /// symmetry removal come first, then a Restore symmetry submenu, a New shape element
        /// submenu with one popup per element type, Load background image, the Insert move tool,
        /// Delete all dimensions, and finally the fabric piece entries. Some commands are looked up
        /// by key and others are created here bound to singleShapeViewModel.
        /// </summary>
        private static void BuildSingleShapedContextMenu(ActiproSoftware.Windows.Controls.Ribbon.Controls.Menu menu, TelrozoSingleShapeViewModel singleShapeViewModel)
        {
            #region commands
            #region MarkPoints
            AddActionRibbonCommandToContextMenu(menu, singleShapeViewModel.ActionRibbonCommands.FirstOrDefault(command => command.LabelTranslationKey.Equals("ShapeGradingViewModel_DrawingToolAddShapeMarkPointMirrored_Label")));
            AddActionRibbonCommandToContextMenu(menu, singleShapeViewModel.ActionRibbonCommands.FirstOrDefault(command => command.LabelTranslationKey.Equals("ShapeGradingViewModel_DrawingToolAddShapeMarkPointUnmirrored_Label")));
            AddActionRibbonCommandToContextMenu(menu, null); // Adds separator
            #endregion
            #region Mirror
            AddActionRibbonCommandToContextMenu(menu, singleShapeViewModel.ActionRibbonCommands.FirstOrDefault(command => command.LabelTranslationKey.Equals("SingleShapeBox_RemoveSymmetryFromAllGradingPoints")));
            AddActionRibbonCommandToContextMenu(menu, singleShapeViewModel.ActionRibbonCommands.FirstOrDefault(command => command.LabelTranslationKey.Equals("SingleShapeBox_RemoveSymmetryFromAllMarkPoints")));
            AddActionRibbonCommandToContextMenu(menu, null); // Adds separator

            // Restore symmetry submenu: grading points left-to-right and right-to-left, a
            // separator, then mark points in both directions.
            PopupButton restoreSymmetryPopupButton = new PopupButton()
            {
                StaysOpenOnClick = true,
                Label = TranslationManager.Translation["SingleShapeBox_RestoreSymmetry"].ToString()
            };

            Menu restoreSymmetryContextMenu = new Menu()
            {
            };

            restoreSymmetryPopupButton.PopupContent = restoreSymmetryContextMenu;
            menu.Items.Add(restoreSymmetryPopupButton);

            AddActionRibbonCommandToContextMenu(restoreSymmetryContextMenu, singleShapeViewModel.ActionRibbonCommands.FirstOrDefault(command => command.LabelTranslationKey.Equals("SingleShapeBox_RestoreSymmetryFromAllGradingPointsLeftToRight")));
            AddActionRibbonCommandToContextMenu(restoreSymmetryContextMenu, singleShapeViewModel.ActionRibbonCommands.FirstOrDefault(command => command.LabelTranslationKey.Equals("SingleShapeBox_RestoreSymmetryFromAllGradingPointsRightToLeft")));
            AddActionRibbonCommandToContextMenu(restoreSymmetryContextMenu, null);
            AddActionRibbonCommandToContextMenu(restoreSymmetryContextMenu, singleShapeViewModel.ActionRibbonCommands.FirstOrDefault(command => command.LabelTranslationKey.Equals("SingleShapeBox_RestoreSymmetryFromAllMarkPointsLeftToRight")));
            AddActionRibbonCommandToContextMenu(restoreSymmetryContextMenu, singleShapeViewModel.ActionRibbonCommands.FirstOrDefault(command => command.LabelTranslationKey.Equals("SingleShapeBox_RestoreSymmetryFromAllMarkPointsRightToLeft")));
            AddActionRibbonCommandToContextMenu(menu, null); // Adds separator
            #endregion
            #region Shape
            // The element type list comes from the view model factory each time the menu is built,
            // so the submenu follows the current list of types.
            IShapeElementTypeViewModel shapeElementTypeViewModel = Lanvemex.Components.ViewModelFactory.ViewModel.Factory.GetShapeElementTypeViewModel();

            PopupButton singleShapePopupButton = new PopupButton()
            {
                StaysOpenOnClick = true,
                Label = TranslationManager.Translation["SingleShapeBox_NewSingleShapeElement"].ToString()
            };

            Menu singleShapeContextMenu = new Menu()
            {
            };

            singleShapePopupButton.PopupContent = singleShapeContextMenu;
            menu.Items.Add(singleShapePopupButton);
            // Border, contour and folding line types are left out, so only the remaining types get
            // an entry here. With five types in the list, two would get popups.
            foreach (var item in shapeElementTypeViewModel.Items.Where(item => !item.Value.Equals(Lanvemex.Components.Data.PatternData.Shape.ShapeElementType.ShapeBorder) && !item.Value.Equals(Lanvemex.Components.Data.PatternData.Shape.ShapeElementType.ShapeContour) && !item.Value.Equals(Lanvemex.Components.Data.PatternData.Shape.ShapeElementType.ShapeFoldingLine)))
            {
                // Each type's popup shows the type's display text and its indicator icon loaded
                // from ImageLibrary and rendered at 16 by 16 pixels.
                PopupButton typePopupButton = new PopupButton()
                {
                    StaysOpenOnClick = true,
                    Label = item.DisplayText,
                    ImageSourceSmall = ImageLibrary.LoadVectorGraphic(item.IndicatorIconResource).CreateBitmap(16, 16)
                };

                Menu asymmetricalSingleShapeContextMenu = new Menu()
                {
                };

                typePopupButton.PopupContent = asymmetricalSingleShapeContextMenu;
                singleShapeContextMenu.Items.Add(typePopupButton);

                // The lambdas capture the foreach variable, which C# scopes per iteration, so each
                // popup's commands pass their own item.Value. The second argument makes both
                // commands always executable.
                AddActionRibbonCommandToContextMenu(asymmetricalSingleShapeContextMenu, new ActionRibbonCommand(() => singleShapeViewModel.NewSymmetricalShapeElement_Executed(item.Value), _ => true, true) { LabelTranslationKey = "SingleShapeBox_NewSingleShapeElement_Symmetrical" });
                AddActionRibbonCommandToContextMenu(asymmetricalSingleShapeContextMenu, new ActionRibbonCommand(() => singleShapeViewModel.NewAsymmetricalShapeElement_Executed(item.Value), _ => true, true) { LabelTranslationKey = "SingleShapeBox_NewSingleShapeElement_Asymmetrical" });
            }

            AddActionRibbonCommandToContextMenu(menu, null); // Adds separator


            // Built here on every menu build instead of being looked up, so this entry is never
            // missing; it calls LoadBackgroundImageCommand_Executed on the current shape view
            // model.
            AddActionRibbonCommandToContextMenu(menu, new ActionRibbonCommand(() => singleShapeViewModel.LoadBackgroundImageCommand_Executed(), _ => true, true) { LabelTranslationKey = "SingleShapeTypeViewModel_LoadBackgroundImage" });


            AddActionRibbonCommandToContextMenu(menu, null); // Adds separator

            // The Insert move tool is looked up by key; if no command matches, this slot becomes a
            // separator next to the ones around it.
            AddActionRibbonCommandToContextMenu(menu, singleShapeViewModel.ActionRibbonCommands.FirstOrDefault(command => command.LabelTranslationKey.Equals("DrawingOptions_MoveTool_Insert")));

            #endregion

            AddActionRibbonCommandToContextMenu(menu, null); // Adds separator
            // Created on each build, always executable, with the same Delete16 vector graphic
            // rendered at 16 pixels for the small image and 32 pixels for the large one.
            AddActionRibbonCommandToContextMenu(menu, new ActionRibbonCommand(() => singleShapeViewModel.DeleteAllDimensions_Executed(), _ => true, true)
            {
                ImageSourceSmall = BrushExtension.CreateBitmap(ImageLibrary.LoadVectorGraphic("Delete16"), 16, 16),
                ImageSourceLarge = BrushExtension.CreateBitmap(ImageLibrary.LoadVectorGraphic("Delete16"), 32, 32),
                LabelTranslationKey = "SingleShapeBox_DeleteAllDimensions"
            });

            AddActionRibbonCommandToContextMenu(menu, null); // Adds separator
            // The fabric piece properties and combine commands come last, after their own separator.
            AddActionRibbonCommandToContextMenu(menu, singleShapeViewModel.TelrozoFabricPieceViewModel.ShowFabricPiecePropertiesDialogCommand);
            // Both fabric piece entries are taken from TelrozoFabricPieceViewModel as they are,
            // with no key lookup; a null property becomes a Separator.
            AddActionRibbonCommandToContextMenu(menu, singleShapeViewModel.TelrozoFabricPieceViewModel.CombineFabricPieceCommand);
            #endregion
        }
        #endregion
    }
}
