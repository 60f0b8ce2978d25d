namespace Lanvemex.Components.UI.UserControls
{
    using Lanvemex.Components.Business;
    using Lanvemex.Components.Data.PatternData;
    using Lanvemex.Components.Data.PatternData.KnittingElement;
    using Lanvemex.Components.Data.PatternData.Pattern;
    using Lanvemex.Components.Infrastructure;
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Media;

    /// <summary>
    /// View model for the ShapeAttributeSymbols.
    /// </summary>
    [HelpTopic(HelpTopicId.Control_ShapeAttributeSymbols)]
    internal class ShapeAttributeSymbolsViewModel : ViewModelBase
    {
        #region Fields

        /// <summary>
        /// Flag showing whether the align left function is applied.
        /// </summary>
        private bool isAlignLeftChecked;

        /// <summary>
        /// Flag showing whether the align right function is applied.
        /// </summary>
        private bool isAlignRightChecked;

        /// <summary>
        /// Flag showing whether the suspend top function is applied.
        /// </summary>
        private bool isSuspendTopChecked;

        /// <summary>
        /// Flag showing whether the suspend bottom function is applied.
        /// </summary>
        private bool isSuspendBottomChecked;

        /// <summary>
        /// Flag showing whether the gore function is applied.
        /// </summary>
        private bool isGoreChecked;

        /// <summary>
        /// Flag showing whether the separate function is applied.
        /// </summary>
        private bool isSeparateChecked;

        /// <summary>
        /// Flag showing whether the delete function is applied.
        /// </summary>
        private bool isDeleteChecked;

        /// <summary>
        /// Flag showing whether the shape separation function is applied.
        /// </summary>
        private bool isShapeSeparationChecked;

        private bool isKnitThroughNeckLeftChecked;

        private bool isKnitThroughNeckRightChecked;

        /// <summary>
        /// Set only in the constructor from the top-level presenter's fabric type. It is false in
        /// design mode and when the presenter has no matching metadata.
        /// </summary>
        private readonly bool isKw;

        #endregion

        #region Properties

        /// <summary>
        /// Holds the combined flags between a setter and SetGsAttribute, and the flags read back by
        /// GsChanged.
        /// </summary>
        public ShapeFlags ShapeFlags { get; set; }

        public void GsChanged()
        {
            // Reads the single ShapeAttribute slot. If it is empty or holds something other than
            // shape needle data, the flags come from a fresh injected instance, so every toggle
            // shows that instance's default state.
            IDrawingAttributeShapeNeedleData gsShapeFormat = null;
            if (globalStatus.DrawingAttributes.TryGetValue(DrawingAttributeKind.ShapeAttribute, out object drawingAttribute))
            {
                if (drawingAttribute is IDrawingAttributeShapeNeedleData dan)
                {
                    gsShapeFormat = dan;
                }
            }

            if (gsShapeFormat == null)
            {
                gsShapeFormat = DependencyInjectionFactory.GetInstance<IDrawingAttributeShapeNeedleData>();
            }

            // Fields are written directly rather than through the IsXxxChecked setters, so syncing
            // from global status never fires the setters' Remove/Add calls, which would raise
            // DrawingAttributesChanged again and re-enter this method.
            ShapeFlags = gsShapeFormat.ShapeFlags;
            isAlignLeftChecked = ShapeFlagsEncoder.IsDockingLeft(gsShapeFormat.ShapeFlags);
            isAlignRightChecked = ShapeFlagsEncoder.IsDockingRight(gsShapeFormat.ShapeFlags);
            isSuspendTopChecked = ShapeFlagsEncoder.IsSuspendUp(gsShapeFormat.ShapeFlags);
            isSuspendBottomChecked = ShapeFlagsEncoder.IsSuspendDown(gsShapeFormat.ShapeFlags);
            isSeparateChecked = ShapeFlagsEncoder.IsSeparation(gsShapeFormat.ShapeFlags);
            isShapeSeparationChecked = ShapeFlagsEncoder.IsShapeSeparation(gsShapeFormat.ShapeFlags);
            isGoreChecked = ShapeFlagsEncoder.IsGore(gsShapeFormat.ShapeFlags);
            isKnitThroughNeckLeftChecked = ShapeFlagsEncoder.IsKnitThroughNeckLeft(gsShapeFormat.ShapeFlags);
            isKnitThroughNeckRightChecked = ShapeFlagsEncoder.IsKnitThroughNeckRight(gsShapeFormat.ShapeFlags);
            // Delete shares the ShapeAttribute slot with the shape flags. If TryGetValue failed,
            // drawingAttribute is null and the "is" test gives false, so Delete only shows checked
            // when a delete attribute is actually stored there.
            isDeleteChecked = drawingAttribute is IDrawingAttributeDelete;
        }

        /// <summary>
        /// Get the current GS attribute when Ctrl key is pressed while enabling this function
        /// Else create a new GS attribute.
        /// </summary>
        /// <returns>A IDrawingAttributeShapeNeedleData.</returns>
        private IDrawingAttributeShapeNeedleData GetGsAttribute()
        {
            // Only while Ctrl is held is the stored attribute reused, so the new flag is added to
            // the ones already set. Without Ctrl a fresh attribute starts from its own flags and
            // the other toggles are dropped.
            if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
            {
                if (globalStatus.DrawingAttributes.TryGetValue(DrawingAttributeKind.ShapeAttribute, out object drawingAttribute))
                {
                    var drawingAttributeShape = drawingAttribute as IDrawingAttributeShapeNeedleData;
                    // A stored attribute with no KnittingElementHost is never reused; a fresh
                    // instance is returned instead.
                    if (drawingAttributeShape?.KnittingElementHost != null)
                    {
                        return drawingAttributeShape;
                    }
                }
            }

            return DependencyInjectionFactory.GetInstance<IDrawingAttributeShapeNeedleData>();
        }

        /// <summary>
        /// Set a new GS attribute into drawing attribute.
        /// </summary>
        /// <param name="drawingAttributeShape">a IDrawingAttributeShapeNeedleData.</param>
        private void SetGsAttribute(IDrawingAttributeShapeNeedleData drawingAttributeShape)
        {
            // Relies on the caller having assigned ShapeFlags first; the setters compute it from
            // this same attribute just before this call.
            drawingAttributeShape.CheckAndSetShapeFlags(ShapeFlags);
            // Add is used both for a first entry and for replacing the existing entry in the slot.
            globalStatus.DrawingAttributes.Add(DrawingAttributeKind.ShapeAttribute, drawingAttributeShape);
        }

        /// <summary>
        /// Gets the small AllignLeftSymbol image.
        /// </summary>
        public ImageSource AlignLeftSmall
        {
            get
            {
                // Each read loads the vector graphic and renders a new 16 by 16 bitmap. The
                // "_White" variant marks the checked state. The other icon getters work the same
                // way.
                if (!IsAlignLeftChecked)
                {
                    return ImageLibrary.LoadVectorGraphic("AllignLeftToolwin16", false).CreateBitmap(16, 16);
                }
                else
                {
                    return ImageLibrary.LoadVectorGraphic("AllignLeftToolwin16_White", false).CreateBitmap(16, 16);
                }
            }
        }

        /// <summary>
        /// Gets the small AlignRightSymbol image.
        /// </summary>
        public ImageSource AlignRightSmall
        {
            get
            {
                if (!IsAlignRightChecked)
                {
                    return ImageLibrary.LoadVectorGraphic("AllignRightToolwin16", false).CreateBitmap(16, 16);
                }
                else
                {
                    return ImageLibrary.LoadVectorGraphic("AllignRightToolwin16_White", false).CreateBitmap(16, 16);
                }
            }
        }

        /// <summary>
        /// Gets the small SuspendTopSymbol image.
        /// </summary>
        public ImageSource SuspendTopSmall
        {
            get
            {
                if (!IsSuspendTopChecked)
                {
                    return ImageLibrary.LoadVectorGraphic("SuspendBottomToolwin16", false).CreateBitmap(16, 16);
                }
                else
                {
                    return ImageLibrary.LoadVectorGraphic("SuspendBottomToolwin16_White", false).CreateBitmap(16, 16);
                }
            }
        }

        /// <summary>
        /// Gets the small SuspendBottomSymbol image.
        /// </summary>
        public ImageSource SuspendBottomSmall
        {
            get
            {
                if (!IsSuspendBottomChecked)
                {
                    return ImageLibrary.LoadVectorGraphic("SuspendTopToolwin16", false).CreateBitmap(16, 16);
                }
                else
                {
                    return ImageLibrary.LoadVectorGraphic("SuspendTopToolwin16_White", false).CreateBitmap(16, 16);
                }
            }
        }

        /// <summary>
        /// Gets the small GoreSymbol image.
        /// </summary>
        public ImageSource GoreSmall
        {
            get
            {
                if (!IsGoreChecked)
                {
                    return ImageLibrary.LoadVectorGraphic("GoreToolwinIcon16", false).CreateBitmap(16, 16);
                }
                else
                {
                    return ImageLibrary.LoadVectorGraphic("GoreToolwinIcon16_White", false).CreateBitmap(16, 16);
                }
            }
        }

        /// <summary>
        /// Gets the small SeparateSymbol image.
        /// </summary>
        public ImageSource SeparateSmall
        {
            get
            {
                if (!IsSeparateChecked)
                {
                    return ImageLibrary.LoadVectorGraphic("SeparateToolwinIcon16", false).CreateBitmap(16, 16);
                }
                else
                {
                    return ImageLibrary.LoadVectorGraphic("SeparateToolwinIcon16_White", false).CreateBitmap(16, 16);
                }
            }
        }

        /// <summary>
        /// Gets the small SeparateShapePartSymbol image.
        /// </summary>
        public ImageSource SeparateShapePartSmall
        {
            get
            {
                if (!IsShapeSeparationChecked)
                {
                    return ImageLibrary.LoadVectorGraphic("SeparateShapePartToolwinIcon16", false).CreateBitmap(16, 16);
                }
                else
                {
                    return ImageLibrary.LoadVectorGraphic("SeparateShapePartToolwinIcon16_White", false).CreateBitmap(16, 16);
                }
            }
        }

        /// <summary>
        /// Gets the small DeleteSymbol image.
        /// </summary>
        public ImageSource DeleteSmall
        {
            get
            {
                if (!IsDeleteChecked)
                {
                    return ImageLibrary.LoadVectorGraphic("DeleteShapeSymbol16", false).CreateBitmap(16, 16);
                }
                else
                {
                    return ImageLibrary.LoadVectorGraphic("DeleteShapeSymbol16_White", false).CreateBitmap(16, 16);
                }
            }
        }

        /// <summary>
        /// Gets the small image for IsKnitThroughNeckLeft.
        /// </summary>
        public ImageSource KnitThroughNeckLeftSmallImage
        {
            get
            {
                if (!IsKnitThroughNeckLeftChecked)
                {
                    return ImageLibrary.LoadVectorGraphic("KnitThroughNeckLeft16", false).CreateBitmap(16, 16);
                }
                else
                {
                    return ImageLibrary.LoadVectorGraphic("KnitThroughNeckLeft16_White", false).CreateBitmap(16, 16);
                }
            }
        }

        /// <summary>
        /// Gets the small image for IsKnitThroughNeckRight.
        /// </summary>
        public ImageSource KnitThroughNeckRightSmallImage
        {
            get
            {
                if (!IsKnitThroughNeckRightChecked)
                {
                    return ImageLibrary.LoadVectorGraphic("KnitThroughNeckRight16", false).CreateBitmap(16, 16);
                }
                else
                {
                    return ImageLibrary.LoadVectorGraphic("KnitThroughNeckRight16_White", false).CreateBitmap(16, 16);
                }
            }
        }
        #endregion

        #region Checked Flag Properties

        /// <summary>
        /// Gets or sets a value indicating whether the align left function is enabled.
        /// </summary>
        public bool IsAlignLeftChecked
        {
            get => isAlignLeftChecked;

            set
            {
                if (value == isAlignLeftChecked)
                {
                    return;
                }

                isAlignLeftChecked = value;
                // Unchecking removes the whole ShapeAttribute slot, so every other shape flag and
                // a stored delete attribute are cleared too, not only this flag. The same holds
                // for every toggle below.
                if (value == false)
                {
                    globalStatus.DrawingAttributes.Remove(DrawingAttributeKind.ShapeAttribute);
                }
                else
                {
                    var gsShapeFormat = GetGsAttribute();
                    // The order matters: ShapeFlags must hold the combined value before
                    // SetGsAttribute, which writes ShapeFlags into the attribute.
                    ShapeFlags = ShapeFlagsEncoder.SetDockingLeft(gsShapeFormat.ShapeFlags, true);
                    SetGsAttribute(gsShapeFormat);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the align right function is enabled.
        /// </summary>
        public bool IsAlignRightChecked
        {
            get
            {
                return isAlignRightChecked;
            }

            set
            {
                if (value == isAlignRightChecked)
                {
                    return;
                }

                isAlignRightChecked = value;
                if (value == false)
                {
                    globalStatus.DrawingAttributes.Remove(DrawingAttributeKind.ShapeAttribute);
                }
                else
                {
                    var gsShapeFormat = GetGsAttribute();
                    ShapeFlags = ShapeFlagsEncoder.SetDockingRight(gsShapeFormat.ShapeFlags, true);
                    SetGsAttribute(gsShapeFormat);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the suspend top function is enabled.
        /// </summary>
        public bool IsSuspendTopChecked
        {
            get
            {
                return isSuspendTopChecked;
            }

            set
            {
                if (value == isSuspendTopChecked)
                {
                    return;
                }

                isSuspendTopChecked = value;
                if (value == false)
                {
                    globalStatus.DrawingAttributes.Remove(DrawingAttributeKind.ShapeAttribute);
                }
                else
                {
                    var gsShapeFormat = GetGsAttribute();
                    ShapeFlags = ShapeFlagsEncoder.SetSuspendUp(gsShapeFormat.ShapeFlags, true);
                    SetGsAttribute(gsShapeFormat);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the suspend bottom function is enabled.
        /// </summary>
        public bool IsSuspendBottomChecked
        {
            get
            {
                return isSuspendBottomChecked;
            }

            set
            {
                if (value == isSuspendBottomChecked)
                {
                    return;
                }

                isSuspendBottomChecked = value;
                if (value == false)
                {
                    globalStatus.DrawingAttributes.Remove(DrawingAttributeKind.ShapeAttribute);
                }
                else
                {
                    var gsShapeFormat = GetGsAttribute();
                    ShapeFlags = ShapeFlagsEncoder.SetSuspendDown(gsShapeFormat.ShapeFlags, true);
                    SetGsAttribute(gsShapeFormat);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the gore function is enabled.
        /// </summary>
        public bool IsGoreChecked
        {
            get
            {
                return isGoreChecked;
            }

            set
            {
                if (value == isGoreChecked)
                {
                    return;
                }

                isGoreChecked = value;
                if (value == false)
                {
                    globalStatus.DrawingAttributes.Remove(DrawingAttributeKind.ShapeAttribute);
                }
                else
                {
                    var gsShapeFormat = GetGsAttribute();
                    ShapeFlags = ShapeFlagsEncoder.SetGore(gsShapeFormat.ShapeFlags, true);
                    SetGsAttribute(gsShapeFormat);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the separate function is enabled.
        /// </summary>
        public bool IsSeparateChecked
        {
            get
            {
                return isSeparateChecked;
            }

            set
            {
                if (value == isSeparateChecked)
                {
                    return;
                }

                isSeparateChecked = value;
                if (value == false)
                {
                    globalStatus.DrawingAttributes.Remove(DrawingAttributeKind.ShapeAttribute);
                }
                else
                {
                    var gsShapeFormat = GetGsAttribute();
                    ShapeFlags = ShapeFlagsEncoder.SetSeparation(gsShapeFormat.ShapeFlags, true);
                    SetGsAttribute(gsShapeFormat);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the delete function is enabled.
        /// </summary>
        public bool IsDeleteChecked
        {
            get
            {
                return isDeleteChecked;
            }

            set
            {
                if (value == isDeleteChecked)
                {
                    return;
                }

                isDeleteChecked = value;
                if (value == false)
                {
                    globalStatus.DrawingAttributes.Remove(DrawingAttributeKind.ShapeAttribute);
                }
                else
                {
                    // Delete does not combine with other flags: it puts a delete attribute into
                    // the ShapeAttribute slot and so replaces any stored shape needle data.
                    // GsChanged then reads all shape flags as unset.
                    var dad = DependencyInjectionFactory.GetInstance<IDrawingAttributeDelete>();
                    globalStatus.DrawingAttributes.Add(DrawingAttributeKind.ShapeAttribute, dad);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the shape separation function is enabled.
        /// </summary>
        public bool IsShapeSeparationChecked
        {
            get
            {
                return isShapeSeparationChecked;
            }

            set
            {
                if (value == isShapeSeparationChecked)
                {
                    return;
                }

                isShapeSeparationChecked = value;
                if (value == false)
                {
                    globalStatus.DrawingAttributes.Remove(DrawingAttributeKind.ShapeAttribute);
                }
                else
                {
                    var gsShapeFormat = GetGsAttribute();
                    ShapeFlags = ShapeFlagsEncoder.SetShapeSeparation(gsShapeFormat.ShapeFlags, true);
                    SetGsAttribute(gsShapeFormat);
                }
            }
        }

        public bool IsKnitThroughNeckLeftChecked
        {
            get
            {
                return isKnitThroughNeckLeftChecked;
            }

            set
            {
                if (value == isKnitThroughNeckLeftChecked)
                {
                    return;
                }

                isKnitThroughNeckLeftChecked = value;
                if (value == false)
                {
                    globalStatus.DrawingAttributes.Remove(DrawingAttributeKind.ShapeAttribute);
                }
                else
                {
                    var gsShapeFormat = GetGsAttribute();
                    ShapeFlags = ShapeFlagsEncoder.SetKnitThroughNeckLeft(gsShapeFormat.ShapeFlags, true);
                    SetGsAttribute(gsShapeFormat);
                }
            }
        }

        public bool IsKnitThroughNeckRightChecked
        {
            get
            {
                return isKnitThroughNeckRightChecked;
            }

            set
            {
                if (value == isKnitThroughNeckRightChecked)
                {
                    return;
                }

                isKnitThroughNeckRightChecked = value;
                if (value == false)
                {
                    globalStatus.DrawingAttributes.Remove(DrawingAttributeKind.ShapeAttribute);
                }
                else
                {
                    var gsShapeFormat = GetGsAttribute();
                    ShapeFlags = ShapeFlagsEncoder.SetKnitThroughNeckRight(gsShapeFormat.ShapeFlags, true);
                    SetGsAttribute(gsShapeFormat);
                }
            }
        }
        #endregion

        /// <summary>
        /// This field is assigned again in the constructor; both values come from the same factory
        /// call.
        /// </summary>
        private readonly IGlobalStatus globalStatus = DependencyInjectionFactory.GetInstance<IGlobalStatus>();

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="ShapeAttributeSymbolsViewModel"/> class.
        /// </summary>
        public ShapeAttributeSymbolsViewModel()
        {
            globalStatus = DependencyInjectionFactory.GetInstance<IGlobalStatus>();

            // In the designer the constructor stops here, so it never subscribes to global status
            // and never creates the commands.
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                return;
            }

            if (DependencyInjectionFactory.GetInstance<IGlobalStatus>().TopLevelDataPresenter is IPatternData iPatternData)
            {
                isKw = iPatternData.MetaData.FabricType == FabricType.Kw;
            }

            // If the top-level presenter matches both interfaces, this second check wins and sets
            // isKw.
            if (DependencyInjectionFactory.GetInstance<IGlobalStatus>().TopLevelDataPresenter is IKnittingElementData iKnittingElementData)
            {
                isKw = iKnittingElementData.MetaData.FabricType == FabricType.Kw;
            }

            // The subscription keeps this view model reachable from global status until Cleanup
            // removes it.
            globalStatus.DrawingAttributesChanged += GlobalStatus_DrawingAttributesChanged;

            // Commands are created only for a table data presenter. For any other presenter every
            // command property stays null and the buttons bound to them have no action.
            if (!(globalStatus.TopLevelDataPresenter is Data.PatternData.Tables.ITableDataPresenter))
            {
                return;
            }

            InitOthers();
        }

        public override void Cleanup()
        {
            // Must run before the view model is dropped; otherwise the global event keeps calling
            // GsChanged on a dead panel.
            globalStatus.DrawingAttributesChanged -= GlobalStatus_DrawingAttributesChanged;
            base.Cleanup();
        }

        /// <summary>
        /// Returns a Visibility rather than a bool so XAML can bind to it directly: Visible for kw
        /// fabric, Collapsed otherwise.
        /// </summary>
        public Visibility IsKw
        {
            get
            {
                return isKw ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        #endregion

        /// <summary>
        /// Called when [drawing attributes changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs{TValue}"/> instance containing the event data.</param>
        private void GlobalStatus_DrawingAttributesChanged(object sender, EventArgs<DrawingAttributeKind> e)
        {
            GsChanged();
            // An empty property name tells WPF to refresh every binding, so the checked states and
            // every icon property reread the fields just set by GsChanged.
            OnPropertyChanged(string.Empty);
        }

        #region Commands

        /// <summary>
        /// Gets the AlignLeftCommand.
        /// </summary>
        public ActionCommand AlignLeftCommand { get; private set; }

        /// <summary>
        /// Gets the AlignRightCommand.
        /// </summary>
        public ActionCommand AlignRightCommand { get; private set; }

        /// <summary>
        /// Gets the SuspendTopCommand.
        /// </summary>
        public ActionCommand SuspendTopCommand { get; private set; }

        /// <summary>
        /// Gets the SuspendBottomCommand.
        /// </summary>
        public ActionCommand SuspendBottomCommand { get; private set; }

        /// <summary>
        /// Gets the GoreCommand.
        /// </summary>
        public ActionCommand GoreCommand { get; private set; }

        /// <summary>
        /// Gets the SeparateCommand.
        /// </summary>
        public ActionCommand SeparateCommand { get; private set; }

        /// <summary>
        /// Gets the DeleteCommand.
        /// </summary>
        public ActionCommand DeleteCommand { get; private set; }

        /// <summary>
        /// Gets the ShapeSeparationCommand.
        /// </summary>
        public ActionCommand ShapeSeparationCommand { get; private set; }

        /// <summary>
        /// Gets the KnitThroughNeckLeftCommand.
        /// </summary>
        public ActionCommand KnitThroughNeckLeftCommand { get; private set; }

        /// <summary>
        /// Gets the KnitThroughNeckRightCommand.
        /// </summary>
        public ActionCommand KnitThroughNeckRightCommand { get; private set; }

        #endregion

        /// <summary>
        /// Initializes the shape attribute commands.
        /// </summary>
        internal void InitOthers()
        {
            // Each command only inverts its checked property. The setter does the storing or
            // removing, and the icon refresh follows from the DrawingAttributesChanged event, not
            // from the command itself.
            this.AlignLeftCommand = new ActionCommand(
                () => this.IsAlignLeftChecked = !this.IsAlignLeftChecked,
                canExecuteHandler: null);

            this.AlignRightCommand = new ActionCommand(
                () => this.IsAlignRightChecked = !this.IsAlignRightChecked,
                canExecuteHandler: null);

            this.SuspendTopCommand = new ActionCommand(
                () => this.IsSuspendTopChecked = !this.IsSuspendTopChecked,
                canExecuteHandler: null);

            this.SuspendBottomCommand = new ActionCommand(
                () => this.IsSuspendBottomChecked = !this.IsSuspendBottomChecked,
                canExecuteHandler: null);

            this.GoreCommand = new ActionCommand(
                () => this.IsGoreChecked = !this.IsGoreChecked,
                canExecuteHandler: null);

            this.SeparateCommand = new ActionCommand(
                () => this.IsSeparateChecked = !this.IsSeparateChecked,
                canExecuteHandler: null);

            this.DeleteCommand = new ActionCommand(
                () => this.IsDeleteChecked = !this.IsDeleteChecked,
                canExecuteHandler: null);

            this.ShapeSeparationCommand = new ActionCommand(
                () => this.IsShapeSeparationChecked = !this.IsShapeSeparationChecked,
                canExecuteHandler: null);

            this.KnitThroughNeckLeftCommand = new ActionCommand(
                () => this.IsKnitThroughNeckLeftChecked = !this.IsKnitThroughNeckLeftChecked,
                canExecuteHandler: null);

            this.KnitThroughNeckRightCommand = new ActionCommand(
                () => this.IsKnitThroughNeckRightChecked = !this.IsKnitThroughNeckRightChecked,
                canExecuteHandler: null);
        }
    }
}
