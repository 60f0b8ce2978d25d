/*
 * Exposes the ribbon commands of the telrozo view and the handlers behind its drawing-tool
 * buttons. Each drawing-tool Executed method writes a tool kind into the shared
 * DrawingToolsController and turns IsMultiAction on. Each matching CanExecute method hands the
 * same kind to CanExecuteHandler. The command properties build their ActionRibbonCommand on the
 * first get and cache it in a backing field, so later gets return the cached instance while that
 * field stays non-null. Most display commands flip a boolean view property. Three of the four
 * debug flag setters skip unchanged values, raise a change notification and then call
 * UpdateMixedItems, while the fourth pushes its value to the fabric piece items.
 */
#region using directives

using System.Linq;
    using System.Windows.Media;
using Lanvemex.Components.Data;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.BasicControls;
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
using Lanvemex.Components.UI.TelrozoViews.Common.Interfaces;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.FabricPiece;
using Lanvemex.Components.UI.ITelrozoViews;
using Lanvemex.Components.UI.ITelrozoViews.DrawingTools;
using Lanvemex.ExtensionMethods;
using static Lanvemex.ImageLibrary;
using Lanvemex.TranslationMemory;
using Lanvemex.Vision;

#endregion

namespace Lanvemex.Components.UI.TelrozoViews.Common.ViewModels
{
    /// <summary>
    ///     The base view model for all telrozo views.
    /// </summary>
    public abstract partial class TelrozoViewViewModelBase 
        : ViewModelBase
        , IEventAggregatorConsumer<TelrozoTemplateChangeMessage>
        , IEventAggregatorConsumer<TransactionChangedMessage>
		, IFocuslessKeyboardEventReceiver
    {
        /// <summary>
        /// Both writes go to DrawingToolsController, the state that every tool handler in this
        /// class shares, so activating one tool overwrites whatever kind was active before. The
        /// kind is written first and IsMultiAction second.
        /// </summary>
        private void MakeAsymmetricalDrawingToolCommand_Executed()
        {
            DrawingToolsController.CurrentActiveDrawingToolKind = TelrozoDrawingToolKind.MakeAsymmetricalTool;
            DrawingToolsController.IsMultiAction = true;
        }

        /// <summary>
        /// Can-execute checks go through CanExecuteHandler with the same kind that the paired
        /// Executed method activates. Keep the two in step when adding or renaming a tool;
        /// otherwise a button could be enabled for one kind and switch to another.
        /// </summary>
        private bool MakeSymmetricalDrawingToolCommand_CanExecute(object obj)
        {
            return CanExecuteHandler(obj, TelrozoDrawingToolKind.MakeSymmetricalTool);
        }

        private void MakeSymmetricalDrawingToolCommand_Executed()
        {
            DrawingToolsController.CurrentActiveDrawingToolKind = TelrozoDrawingToolKind.MakeSymmetricalTool;
            DrawingToolsController.IsMultiAction = true;
        }

        /// <summary>
        /// Both this check and the Executed method below use
        /// TelrozoDrawingToolKind.MakeZweiPointsSymmetricalTool, while the method names are spelled
        /// ZwoPoints. A search for the enum member's spelling will not find these methods by their
        /// names.
        /// </summary>
        private bool MakeZwoPointsSymmetricalDrawingToolCommand_CanExecute(object obj)
        {
            return CanExecuteHandler(obj, TelrozoDrawingToolKind.MakeZweiPointsSymmetricalTool);
        }

        private void MakeZwoPointsSymmetricalDrawingToolCommand_Executed()
        {
            DrawingToolsController.CurrentActiveDrawingToolKind = TelrozoDrawingToolKind.MakeZweiPointsSymmetricalTool;
            DrawingToolsController.IsMultiAction = true;
        }

        /// <summary>
        /// The obj argument is the command parameter supplied by the caller. It is passed through
        /// unchanged, together with the tool kind.
        /// </summary>
        private bool NewAsymmetricalEndPointDrawingToolCommand_CanExecute(object obj)
        {
            return CanExecuteHandler(obj, TelrozoDrawingToolKind.AsymmetricalEndPoint);
        }

        private void NewAsymmetricalEndPointDrawingToolCommand_Executed()
        {
            DrawingToolsController.CurrentActiveDrawingToolKind = TelrozoDrawingToolKind.AsymmetricalEndPoint;
            DrawingToolsController.IsMultiAction = true;
        }

        private bool NewAsymmetricalMarkPointDrawingToolCommand_CanExecute(object obj)
        {
            return CanExecuteHandler(obj, TelrozoDrawingToolKind.AsymmetricalMarkPoint);
        }

        private void NewAsymmetricalMarkPointDrawingToolCommand_Executed()
        {
            DrawingToolsController.CurrentActiveDrawingToolKind = TelrozoDrawingToolKind.AsymmetricalMarkPoint;
            DrawingToolsController.IsMultiAction = true;
        }

        /// <summary>
        /// The control-dimension tools have their own kinds, HorizontalControlDimension and
        /// VerticalControlDimension, separate from the plain HorizontalDimension and
        /// VerticalDimension kinds further down. Each of the four buttons is therefore checked
        /// against, and activates, a different kind.
        /// </summary>
        private bool NewHorizontalControlDimensionDrawingToolCommand_CanExecute(object obj)
        {
            return CanExecuteHandler(obj, TelrozoDrawingToolKind.HorizontalControlDimension);
        }

        private void NewHorizontalControlDimensionDrawingToolCommand_Executed()
        {
            DrawingToolsController.CurrentActiveDrawingToolKind = TelrozoDrawingToolKind.HorizontalControlDimension;
            DrawingToolsController.IsMultiAction = true;
        }

        private bool NewHorizontalDimensionDrawingToolCommand_CanExecute(object obj)
        {
            return CanExecuteHandler(obj, TelrozoDrawingToolKind.HorizontalDimension);
        }

        private void NewHorizontalDimensionDrawingToolCommand_Executed()
        {
            DrawingToolsController.CurrentActiveDrawingToolKind = TelrozoDrawingToolKind.HorizontalDimension;
            DrawingToolsController.IsMultiAction = true;
        }

        private bool NewSymmetricalEndPointDrawingToolCommand_CanExecute(object obj)
        {
            return CanExecuteHandler(obj, TelrozoDrawingToolKind.SymmetricalEndPoint);
        }

        private void NewSymmetricalEndPointDrawingToolCommand_Executed()
        {
            DrawingToolsController.CurrentActiveDrawingToolKind = TelrozoDrawingToolKind.SymmetricalEndPoint;
            DrawingToolsController.IsMultiAction = true;
        }

        private bool NewSymmetricalMarkPointDrawingToolCommand_CanExecute(object obj)
        {
            return CanExecuteHandler(obj, TelrozoDrawingToolKind.SymmetricalMarkPoint);
        }

        private void NewSymmetricalMarkPointDrawingToolCommand_Executed()
        {
            DrawingToolsController.CurrentActiveDrawingToolKind = TelrozoDrawingToolKind.SymmetricalMarkPoint;
            DrawingToolsController.IsMultiAction = true;
        }

        private bool NewVerticalControlDimensionDrawingToolCommand_CanExecute(object obj)
        {
            return CanExecuteHandler(obj, TelrozoDrawingToolKind.VerticalControlDimension);
        }

        private void NewVerticalControlDimensionDrawingToolCommand_Executed()
        {
            DrawingToolsController.CurrentActiveDrawingToolKind = TelrozoDrawingToolKind.VerticalControlDimension;
            DrawingToolsController.IsMultiAction = true;
        }

        private bool NewVerticalDimensionDrawingToolCommand_CanExecute(object obj)
        {
            return CanExecuteHandler(obj, TelrozoDrawingToolKind.VerticalDimension);
        }

        private void NewVerticalDimensionDrawingToolCommand_Executed()
        {
            DrawingToolsController.CurrentActiveDrawingToolKind = TelrozoDrawingToolKind.VerticalDimension;
            DrawingToolsController.IsMultiAction = true;
        }

        /// <summary>
        /// This check is named PointerDrawingToolPointer_CanExecute while its execute handler is
        /// PointerDrawingTool_Executed. The pair is tied together only by the shared Pointer kind,
        /// not by a common name prefix.
        /// </summary>
        private bool PointerDrawingToolPointer_CanExecute(object obj)
        {
            return CanExecuteHandler(obj, TelrozoDrawingToolKind.Pointer);
        }

        /// <summary>
        /// Returning to the pointer takes the same path as the drawing tools. The kind becomes
        /// Pointer, and IsMultiAction is still set to true rather than cleared.
        /// </summary>
        private void PointerDrawingTool_Executed()
        {
            DrawingToolsController.CurrentActiveDrawingToolKind = TelrozoDrawingToolKind.Pointer;
            DrawingToolsController.IsMultiAction = true;
        }

        /// <summary>
        /// Gets the command for fabric pieces reposition.
        /// </summary>
        /// <value>
        /// The reposition fabric pieces command.
        /// </value>
        public ActionRibbonCommand RepositionFabricPiecesCommand
        {
            get
            {
                if (repositionFabricPiecesCommand == null)
                {
                    // The field is assigned before the helper call, and the helper receives the
                    // property rather than the field. Reading the property there runs this getter
                    // again, finds a non-null field and returns it. This order of the two
                    // statements is what keeps a second instance from being built.
                    repositionFabricPiecesCommand = new ActionRibbonCommand(
                        RepositionFabricPiecesCommand_Executed);
                    // The command is constructed with only an execute action, and no appearance
                    // properties are set in this getter; the rest of its configuration is
                    // delegated to ActionRibbonCommandHelper.
                    ActionRibbonCommandHelper.InitAsRepositionFabricPiecesCommand(
                        RepositionFabricPiecesCommand);
                }
                return repositionFabricPiecesCommand;
            }
        }

        public ActionRibbonCommand ShowAllSizesCommand
        {
            get
            {
                // The null-coalescing form does the same lazy caching in one expression. When the
                // field is null, the assignment runs and its value, the new command, is returned.
                // The object initializer finishes before the assignment, so the cached command
                // already carries its 16x16 image and screen-tip key. A click with
                // IsAllSizesVisible false sets it to true.
                return showAllSizesCommand
                    ?? (showAllSizesCommand = new ActionRibbonCommand(
                        () => IsAllSizesVisible = !IsAllSizesVisible, CanShowAllSizes)
                            {
                                ImageSourceSmall =
                                    LoadVectorGraphic("ShowAllSize16").CreateBitmap(16, 16),
                                ScreenTipHeaderTranslationKey = "ShowAllSizeShapeView",
                            });
            }
        }
        
        public ActionRibbonCommand ShowControlDimensioningsCommand
        {
            get
            {
                // The toggle lambda goes through the IsControlDimensionVisible property, not a
                // field, so that setter runs on every click. CanShowControlDimensionings is the
                // paired availability check.
                return showControlDimensioningsCommand
                    ?? (showControlDimensioningsCommand = new ActionRibbonCommand(
                        () => IsControlDimensionVisible = !IsControlDimensionVisible,
                            CanShowControlDimensionings)
                            {
                                ImageSourceSmall =
                                    LoadVectorGraphic("ControlDimensionShapeView16").
                                        CreateBitmap(16, 16),
                                ScreenTipHeaderTranslationKey =
                                    "ShapeGradingView_ShowControlDimensions",
                            });
            }
        }
        
        public ActionRibbonCommand ShowDimensioningMasterSlaveCommand
        {
            get
            {
                // The icon is loaded as a vector graphic and rasterized at 16x16 once, when the
                // command is first created, not on every get.
                return showDimensioningMasterSlaveCommand
                    ?? (showDimensioningMasterSlaveCommand = new ActionRibbonCommand(
                        () => IsGradingDimensionMastersVisible = !IsGradingDimensionMastersVisible,
                            CanShowDimensioningMasterSlave)
                            {
                                ImageSourceSmall =
                                    LoadVectorGraphic("MainDimensionShapeView16").
                                        CreateBitmap(16, 16),
                                ScreenTipHeaderTranslationKey =
                                    "ShapeGradingView_ShowMasterDimension",
                            });
            }
        }
        
        public ActionRibbonCommand ShowDimensioningValueCommand
        {
            get
            {
                // Like the other display commands above, this one sets a translation key rather
                // than a literal Label, so its shown text is not written in this file.
                return showDimensioningValueCommand
                    ?? (showDimensioningValueCommand = new ActionRibbonCommand(
                        () => IsGradingDimensionVisible = !IsGradingDimensionVisible,
                            CanShowDimensioningValues)
                            {
                                ImageSourceSmall =
                                    LoadVectorGraphic("MainAndSubDimensionShapeView16").
                                        CreateBitmap(16, 16),
                                ScreenTipHeaderTranslationKey =
                                    "ShowDimensionShapeViewOption",
                            });
            }
        }
        
        /// <summary>
        /// Gets the show symmetry axis command.
        /// </summary>
        /// <value>
        /// The show symmetry axis command.
        /// </value>
        public ActionRibbonCommand ShowSymmetryAxisCommand
        {
            get
            {
                // This command sets LabelTranslationKey instead of ScreenTipHeaderTranslationKey,
                // even though the key ends in _ScreenTipLabel. Its availability comes from
                // ShowSymmetryAxisCommand_CanExecute.
                return showSymmetryAxisCommand
                    ?? (showSymmetryAxisCommand = new ActionRibbonCommand(
                        () => IsSymmetryAxisVisible = !IsSymmetryAxisVisible, ShowSymmetryAxisCommand_CanExecute)
                            {
                                ImageSourceSmall =
                                    LoadVectorGraphic("ShowSymmetryAxis16").CreateBitmap(16, 16),
                                LabelTranslationKey = "ShowSymmyetryAxis_ScreenTipLabel",
                            });
            }
        }

        public ActionRibbonCommand ShowMixedItemBorderCommand  
        {
            get
            {
                // No image is set for this command or the header command below; each carries only
                // a label key. This one toggles IsMixedItemBorderAlwaysVisible.
                return showMixedItemBorderCommand
                    ?? (showMixedItemBorderCommand = new ActionRibbonCommand(
                        () => IsMixedItemBorderAlwaysVisible = !IsMixedItemBorderAlwaysVisible, ShowMixedItemBorderCommand_CanExecute)
                            {
                                LabelTranslationKey = "ShowFabricPieceBorder_ScreenTipLabel",
                            });
            }
        }

        public ActionRibbonCommand ShowFabricPieceHeaderCommand
        {
            get
            {
                // The command is named for fabric piece headers, but what it flips is
                // IsMixedItemHeaderAlwaysVisible.
                return showFabricPieceHeaderCommand
                    ?? (showFabricPieceHeaderCommand = new ActionRibbonCommand(
                        () => IsMixedItemHeaderAlwaysVisible = !IsMixedItemHeaderAlwaysVisible, ShowFabricPieceHeaderCommand_CanExecute)
                            {
                                LabelTranslationKey = "ShowFabricPieceHeader_ScreenTipLabel",
                            });
            }
        }

        public ActionRibbonCommand ShowDimensioningWithCorrectionCommand
        {
            get
            {
                // The backing field here is showCorrectionValuesCommand, not a field named after
                // the property; look for that name when searching for the cached instance. A click
                // flips IsGradingDimensionCorrectionValueVisible.
                return showCorrectionValuesCommand
                    ?? (showCorrectionValuesCommand = new ActionRibbonCommand(
                        () => IsGradingDimensionCorrectionValueVisible = !IsGradingDimensionCorrectionValueVisible,
                            CanShowDimensioningCorrectionValues)
                            {
                                ImageSourceSmall =
                                    LoadVectorGraphic("CorrectionDimensionShapeView16").
                                        CreateBitmap(16, 16),
                                ScreenTipHeaderTranslationKey =
                                    "ShowDimensionCorrectionShapeView",
                            });
            }
        }

        public ActionRibbonCommand ShowSteppingInfoCommand
        {
            get
            {
                // The command toggles IsSteppingInfoVisible, but its availability comes from
                // CanShowKnitSpecifications and its screen-tip key is ShowKnitSpecShapeView. All
                // three names differ, so each must be found when this command is changed.
                return showSteppingInfoCommand
                    ?? (showSteppingInfoCommand = new ActionRibbonCommand(
                        () => IsSteppingInfoVisible = !IsSteppingInfoVisible,
                            CanShowKnitSpecifications)
                            {
                                ImageSourceSmall =
                                    LoadVectorGraphic("SpecialShapeView16").CreateBitmap(16, 16),
                                ScreenTipHeaderTranslationKey = "ShowKnitSpecShapeView",
                            });
            }
        }

        public ActionRibbonCommand ShowKnittingRanges
        {
            get
            {
                // One vector graphic is rasterized twice, at 16x16 for the small image and at
                // 32x32 for the large one, so both sizes come from the same source. The cached
                // instance lives in showKnittingAreas.
                return showKnittingAreas
                       ?? (showKnittingAreas = new ActionRibbonCommand(
                           () => IsKnittingRangeVisible = !IsKnittingRangeVisible, CanShowKnittingRange)
                           {
                               LabelTranslationKey = "TelrozoView2_StatusBar_ShowKnittingAreas",
                               ImageSourceSmall = LoadVectorGraphic("KnittingRangeType16").CreateBitmap(16, 16),
                               ImageSourceLarge = LoadVectorGraphic("KnittingRangeType16").CreateBitmap(32, 32)
                           });
            }
        }

        public ActionRibbonCommand ShowMarkPointImages
        {
            get
            {
                // Same two-size image pattern as the knitting range command, here toggling
                // IsMarkPointImagesVisible, with ShowMarkPointImages_CanExecute as the paired
                // check.
                return showMarkPointImages
                       ?? (showMarkPointImages = new ActionRibbonCommand(
                           () => IsMarkPointImagesVisible = !IsMarkPointImagesVisible, ShowMarkPointImages_CanExecute)
                           {
                               LabelTranslationKey = "TelrozoView2_StatusBar_ShowMarkPointSymbols",
                               ImageSourceSmall = LoadVectorGraphic("KnittingElement16").CreateBitmap(16, 16),
                               ImageSourceLarge = LoadVectorGraphic("KnittingElement16").CreateBitmap(32, 32)
                           });
            }
        }

        public ActionRibbonCommand ShowMainLinesInSubColors
        {
            get
            {
                // This command and ViewInStitchUnit below set a literal Label instead of a
                // translation key, so their text is fixed as written here.
                return showMainLineInSubColors
                       ?? (showMainLineInSubColors = new ActionRibbonCommand(
                           () => IsMainLinesInSubColorsVisible = !IsMainLinesInSubColorsVisible, ShowMainLinesInSubLineColors_CanExecute)
                           {
                               Label = "Linien in Unterfarben darstellen",
                               ImageSourceSmall = LoadVectorGraphic("ShowYarnAndSubcolors16").CreateBitmap(16, 16),
                           });
            }
        }

        public ActionRibbonCommand ViewInStitchUnit
        {
            get
            {
                // A click flips IsViewInStitchUnit; the paired check is
                // IsViewInStitchUnit_CanExecute.
                return viewInStitchUnit
                    ?? (viewInStitchUnit = new ActionRibbonCommand(
                        () => IsViewInStitchUnit = !IsViewInStitchUnit, IsViewInStitchUnit_CanExecute)
                            {
                                Label = "Maschendarstellung",
                                ImageSourceSmall = LoadVectorGraphic("StitchTableHeader16").CreateBitmap(16, 16),
                            });
            }
        }

        public ActionRibbonCommand DebugShowLineInfoCommand
        {
            get
            {
                // The debug toggle commands flip properties defined further down in this class. A
                // click here flips IsDebugShowLineInfo, whose setter calls UpdateMixedItems only
                // when the value actually changes.
                return debugShowLineInfoCommand
                    ?? (debugShowLineInfoCommand = new ActionRibbonCommand(
                        () => IsDebugShowLineInfo = !IsDebugShowLineInfo, IsDebugShowLineInfo_CanExecute)
                            {
                                Label = "Line Info",
                                ImageSourceSmall = LoadVectorGraphic("Line16").CreateBitmap(16, 16),
                            });
            }
        }

        public ActionRibbonCommand DebugClearDebugOutputCommand
        {
            get
            {
                // Unlike the toggle commands, this one calls ClearDebugOutputCommand_Executed and
                // is created without a can-execute method.
                return debugClearDebugOutputCommand
                    ?? (debugClearDebugOutputCommand = new ActionRibbonCommand(
                        ClearDebugOutputCommand_Executed)
                            {
                                Label = "Clear Debug Output",
                                ImageSourceSmall = LoadVectorGraphic("Delete16").CreateBitmap(16, 16),
                            });
            }
        }

        public ActionRibbonCommand ShowShapeLineDetailsView
        {
            get
            {
                // Also created with only an execute handler,
                // ShowShapeLineDetailsViewCommand_Executed, and a literal label.
                return showShapeLineDetailsView
                    ?? (showShapeLineDetailsView = new ActionRibbonCommand(
                        ShowShapeLineDetailsViewCommand_Executed)
                            {
                                    Label = "Show shape line details view",
                                    ImageSourceSmall = LoadVectorGraphic("DrawingFrame1_16").CreateBitmap(16, 16),
                            });
            }
        }

        public ActionRibbonCommand DebugShowLineStepppingInfoCommand
        {
            get
            {
                // The property name has three p's in Steppping, while the field and the toggled
                // property use Stepping. Bindings must use the property name exactly as written.
                return debugShowLineSteppingInfoCommand
                    ?? (debugShowLineSteppingInfoCommand = new ActionRibbonCommand(
                        () => IsDebugShowLineSteppingInfo = !IsDebugShowLineSteppingInfo, IsDebugShowLineSteppingInfo_CanExecute)
                            {
                                Label = "LineStepping Info",
                                ImageSourceSmall = LoadVectorGraphic("Polyline16").CreateBitmap(16, 16),
                            });
            }
        }

        public ActionRibbonCommand DebugShowGradingPointInfoCommand
        {
            get
            {
                // A click that turns IsDebugShowGradingPointInfo from false to true changes the
                // value, so that setter stores it, raises the notification and calls
                // UpdateMixedItems.
                return debugShowGradingPointInfoCommand
                    ?? (debugShowGradingPointInfoCommand = new ActionRibbonCommand(
                        () => IsDebugShowGradingPointInfo = !IsDebugShowGradingPointInfo, IsDebugShowGradingPointInfo_CanExecute)
                            {
                                Label = "GradingPoint Info",
                                ImageSourceSmall = LoadVectorGraphic("DrawingToolShapePoint16").CreateBitmap(16, 16),
                            });
            }
        }

        public ActionRibbonCommand DebugShowDebugOutputCommand
        {
            get
            {
                // Of the four debug toggles, this is the only one whose setter does not call
                // UpdateMixedItems; it pushes the flag to fabric piece view models instead. No
                // image is set for it.
                return debugShowDebugOutputCommand
                    ?? (debugShowDebugOutputCommand = new ActionRibbonCommand(
                        () => IsDebugShowDebugOutput = !IsDebugShowDebugOutput, IsDebugShowDebugOutput_CanExecute)
                            {
                                Label = "D",
                            });
            }
        }
        
        public bool IsDebugShowLineInfo
        {
            get { return isDebugShowLineInfo; }
            set
            {
                // Assigning the current value returns here, so no change notification is raised
                // and UpdateMixedItems is not called. For example, writing true while the flag is
                // already true does nothing.
                if (isDebugShowLineInfo == value)
                {
                    return;
                }
                isDebugShowLineInfo = value;
                // The field is stored before the notification and before UpdateMixedItems, so both
                // see the new value.
                OnAutoPropertyChanged();

                // Each real change of this flag calls UpdateMixedItems.
                UpdateMixedItems();
            }
        }

        public bool IsDebugShowLineSteppingInfo
        {
            get { return isDebugShowLineSteppingInfo; }
            set
            {
                // Same guard, store, notify and refresh order as IsDebugShowLineInfo. Toggling
                // twice in a row gives two UpdateMixedItems calls, one per change.
                if (isDebugShowLineSteppingInfo == value)
                {
                    return;
                }
                isDebugShowLineSteppingInfo = value;
                OnAutoPropertyChanged();

                UpdateMixedItems();
            }
        }

        public bool IsDebugShowGradingPointInfo
        {
            get { return isDebugShowGradingPointInfo; }
            set
            {
                // If the ribbon turns this flag on and code then sets true again, only one refresh
                // happens, because the second assignment stops at this guard.
                if (isDebugShowGradingPointInfo == value)
                {
                    return;
                }
                isDebugShowGradingPointInfo = value;
                OnAutoPropertyChanged();

                UpdateMixedItems();
            }
        }

        public bool IsDebugShowDebugOutput
        {
            get { return isDebugShowDebugOutput; }
            set
            {
                // Without this guard, each redundant assignment would still raise a notification
                // and walk the fabric piece items.
                if (isDebugShowDebugOutput == value)
                {
                    return;
                }
                isDebugShowDebugOutput = value;
                OnAutoPropertyChanged();

                // Rather than rebuilding all items, this flag is pushed down to each
                // TelrozoFabricPieceViewModel only. Other mixed item types never receive it, and
                // pieces added after this assignment are not updated by this setter.
                MixedItems.OfType<TelrozoFabricPieceViewModel>().ForEach(c => c.IsDebugShowDebugOutput = value);
            }
        }

        public ActionRibbonCommand IsReferenceImageVisibleCommand
        {
            get
            {
                // This command is bound to named methods instead of a toggle lambda:
                // IsReferencImageVisibleCommand_Executed to run and
                // IsBackgroundImageVisible_CanExecute to check, spelled as they stand. It sets a
                // screen-tip description key but no header key.
                return isReferenceImageVisibleCommand ??
                       (isReferenceImageVisibleCommand = new ActionRibbonCommand(IsReferencImageVisibleCommand_Executed,
                                                                                 IsBackgroundImageVisible_CanExecute)
                       {
                           ImageSourceSmall = LoadVectorGraphic("ImageMode16").CreateBitmap(16, 16),
                           ScreenTipDescriptionTranslationKey = "Lanvemex_Components_UI_Views_ShapeGradingView_PictureMode"
                       });
            }
        }
        
        public ActionRibbonCommand ShowStitchRasterCommand
        {
            get
            {
                // This is also bound to a method pair, IsStitchRasterVisible_Executed and
                // IsStichRasterVisible_CanExecute, rather than to a lambda that flips a property.
                return showStitchRasterCommand
                       ?? (showStitchRasterCommand = new ActionRibbonCommand(IsStitchRasterVisible_Executed,
                                                                             IsStichRasterVisible_CanExecute)
                       {
                           ImageSourceSmall =
                               LoadVectorGraphic("TransparentAttribute16").CreateBitmap(16, 16),
                           ScreenTipHeaderTranslationKey = "ShapeGradingYarnView_ShowStitchDensity"
                       });
            }
        }

        public ActionRibbonCommand ShowYarnColorCommand
        {
            get
            {
                // A click flips IsYarnColorVisible, with CanShowYarnColor as the availability
                // check.
                return showYarnColorCommand
                       ?? (showYarnColorCommand = new ActionRibbonCommand(
                           () => IsYarnColorVisible = !IsYarnColorVisible,
                           CanShowYarnColor)
                       {
                           ImageSourceSmall =
                               LoadVectorGraphic("YarnColor16").CreateBitmap(16, 16),
                           ScreenTipHeaderTranslationKey = "ShapeGradingYarnView_ShowYarnColor"
                       });
            }
        }

        /// <summary>
        /// Gets the duplicate fabric piece command.
        /// </summary>
        /// <value>
        /// The duplicate fabric piece command.
        /// </value>
        public ActionRibbonCommand DuplicateFabricPieceCommand
        {
            get
            {
                // The helper-initialized commands from here on follow the reposition command's
                // pattern, but they pass the field to the helper, which is already assigned at
                // that point.
                if (duplicateFabricPieceCommand == null)
                {
                    duplicateFabricPieceCommand = new ActionRibbonCommand(
                        DuplicateFabricPieceCommand_Executed);
                    ActionRibbonCommandHelper.InitAsDuplicateFabricPieceCommand(duplicateFabricPieceCommand);
                }
                return duplicateFabricPieceCommand;
            }
        }

        /// <summary>
        /// Gets the divide fabric piece command.
        /// </summary>
        /// <value>
        /// The divide fabric piece command.
        /// </value>
        public ActionRibbonCommand DivideFabricPieceCommand
        {
            get
            {
                if (divideFabricPieceCommand == null)
                {
                    // This is the only helper-initialized command in this file created with a
                    // can-execute method, DivideFabricPieceCommand_CanExecute. The others pass
                    // only an execute handler.
                    divideFabricPieceCommand = new ActionRibbonCommand(
                        DivideFabricPieceCommand_Executed, DivideFabricPieceCommand_CanExecute);
                    ActionRibbonCommandHelper.InitAsDivideFabricPieceCommand(divideFabricPieceCommand);
                }
                return divideFabricPieceCommand;
            }
        }

        /// <summary>
        /// Gets the show shape line editor command.
        /// </summary>
        /// <value>
        /// The show shape line editor command.
        /// </value>
        public ActionRibbonCommand ShowShapeLineEditorCommand
        {
            get
            {
                if (showShapeLineEditorCommand == null)
                {
                    showShapeLineEditorCommand = new ActionRibbonCommand(
                        ShowShapeLineEditorCommand_Executed);
                    ActionRibbonCommandHelper.InitAsShowShapeLineEditorCommand(showShapeLineEditorCommand);
                }
                return showShapeLineEditorCommand;
            }
        }

        /// <summary>
        /// Gets the show raster view command.
        /// </summary>
        /// <value>
        /// The show raster view command.
        /// </value>
        public ActionRibbonCommand ShowRasterViewCommand
        {
            get
            {
                if (showRasterViewCommand == null)
                {
                    // It is built and configured in two steps behind the null check, so the helper
                    // runs once per cached instance.
                    showRasterViewCommand = new ActionRibbonCommand(ShowRasterViewCommand_Executed);
                    ActionRibbonCommandHelper.InitAsShowRasterViewCommand(showRasterViewCommand);
                }
                return showRasterViewCommand;
            }
        }

        /// <summary>
        /// Gets the mirror fabric piece vertical command.
        /// </summary>
        /// <value>
        /// The mirror fabric piece vertical command.
        /// </value>
        public ActionRibbonCommand MirrorFabricPieceVerticalCommand
        {
            get
            {
                if (mirrorFabricPieceVerticalCommand == null)
                {
                    // The vertical mirror command is wired to MirrorFabricPieceCommand_Executed, a
                    // handler whose name does not mention a direction.
                    mirrorFabricPieceVerticalCommand = new ActionRibbonCommand(
                        MirrorFabricPieceCommand_Executed);
                    ActionRibbonCommandHelper.InitAsMirrorFabricPieceVerticalCommand(mirrorFabricPieceVerticalCommand);
                }
                return mirrorFabricPieceVerticalCommand;
            }
        }
    }
}
