namespace Lanvemex.Components.UI.UserControls
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Windows;
    using System.Windows.Media;
    using Lanvemex.Components.Business;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Pattern;
    using Lanvemex.Components.Data.PatternData.Shape;
    using Lanvemex.Components.Data.PatternData.State;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.UI.BasicControls.Controls;
    using Lanvemex.Components.UI.Dialogs;
    using Lanvemex.Components.UI.Services;
    using Lanvemex.Translation;

    /// <summary>
    /// Represents a Shape in the ShapeList
    /// </summary>
    public class SingleShapeItem : BindingBase, IElementItem, ICleanup
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SingleShapeItem"/> class.
        /// </summary>
        /// <param name="shapeListControlViewModel">The shape list control view model.</param>
        public SingleShapeItem(ShapeListControlViewModel shapeListControlViewModel)
        {
            this.ParentViewModel = shapeListControlViewModel;

            this.ShapeElementItems = new Collection<ShapeElementItem>();
            this.DeleteSingleFloatingShapeCommand = new ActionCommand(this.OnDeleteSingleFloatingShapeCommandExecute);
            this.DeleteSingleShapeCommand = new ActionCommand(this.OnDeleteSingleShapeCommandExecute);
            this.SaveAsShapeCommand = new ActionCommand(this.OnSaveAsSingleShapeCommandExecute);
            this.NewShapeElement = new ActionCommand(this.OnNewShapeElementExecute);
        }

        /// <summary>
        /// Gets or sets the shape element items.
        /// </summary>
        /// <value>The shape element items.</value>
        public Collection<ShapeElementItem> ShapeElementItems
        {
            get => shapeElementItems;

            set
            {
                shapeElementItems = value;
                this.OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Gets the parent view model.
        /// </summary>
        /// <value>The parent view model.</value>
        public ShapeListControlViewModel ParentViewModel { get; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get => name;

            set
            {
                // The stored value is the result of GetTextByGID, so the getter returns the
                // translated text rather than what was assigned.
                name = TranslationManager.GetTextByGID(value);
                OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the name of the shape type.
        /// </summary>
        /// <value>The name of the shape type.</value>
        public string ShapeSizeName
        {
            get => shapeTypeDescription;

            set
            {
                shapeTypeDescription = value;
                OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// This is computed on every read and raises no change notification of its own. It depends
        /// on ShapeData and SingleShape.FabricPieceKey.
        /// </summary>
        public string ShapeTypeName
        {
            get
            {
                var fabricPieceItems = ShapeData?.Grading?.TableFabricPiece;
                // Returns an empty string when there is no grading, or when its fabric piece table
                // is missing or empty.
                if (fabricPieceItems != null && fabricPieceItems.Any())
                {
                    // When the table is non-empty, it must contain an entry whose key equals
                    // SingleShape.FabricPieceKey, because First throws if no entry matches.
                    return TranslationManager.GetTextByGID(fabricPieceItems
                        .First(item => item.Key.Equals(SingleShape.FabricPieceKey))
                        .Description );
                }
                return string.Empty;
            }
        }
          /// <summary>
        /// Gets or sets the shape data.
        /// </summary>
        /// <value>The shape data.</value>
        public IShapeData ShapeData
        {
            get => shapeData;

            set
            {
                shapeData = value;
                this.OnAutoPropertyChanged();
            }
        }


        /// <summary>
        /// Gets or sets the image.
        /// </summary>
        /// <value>The image.</value>
        public ImageSource Image
        {
            get => image;

            set
            {
                // Reassigning the same image instance raises no notification.
                if (image == value)
                {
                    return;
                }

                image = value;
                this.OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the base shape element.
        /// </summary>
        /// <value>The base shape element.</value>
        public ShapeElementItem BaseShapeElement { get; set; }

        /// <summary>
        /// Gets or sets the small image.
        /// </summary>
        /// <value>The small image.</value>
        public ImageSource SmallImage { get; set; }

        /// <summary>
        /// Gets or sets the base shape image.
        /// </summary>
        /// <value>The base shape image.</value>
        public ImageSource BaseShapeImage { get; set; }

        /// <summary>
        /// Gets or sets the type of the base shape.
        /// </summary>
        /// <value>The type of the base shape.</value>
        public string BaseShapeType { get; set; }

        /// <summary>
        /// Sagt aus, ob der SingleShape irgendwo genutzt wird (True)
        /// </summary>
        /// <value><c>true</c> if this instance is used; otherwise, <c>false</c>.</value>
        public bool IsUsed => this.SingleShape.IsUsed;

        /// <summary>
        /// Sagt aus, ob der SingleShape gültig ist.
        /// </summary>
        /// <value><c>true</c> if this instance is valid; otherwise, <c>false</c>.</value>
        public bool IsInvalid => !this.SingleShape.MetaData.IsChecked || !this.SingleShape.MetaData.IsValid;

        /// <summary>
        /// Gets or sets the single shape.
        /// </summary>
        /// <value>The single shape.</value>
        public ISingleShape SingleShape { get; set; }

        /// <summary>
        /// Gets the delete single shape command.
        /// </summary>
        /// <value>The delete single shape command.</value>
        public ActionCommand DeleteSingleShapeCommand { get; }

        /// <summary>
        /// Gets the delete single floating shape command.
        /// </summary>
        /// <value>The delete single floating shape command.</value>
        public ActionCommand DeleteSingleFloatingShapeCommand { get; }

        /// <summary>
        /// Gets the save as shape command.
        /// </summary>
        /// <value>The save as shape command.</value>
        public ActionCommand SaveAsShapeCommand { get; }

        /// <summary>
        /// Gets the new shape element command.
        /// </summary>
        /// <value>The new shape element command.</value>
        public ActionCommand NewShapeElement { get; }

        /// <summary>
        /// Gets or sets the shape size group id.
        /// </summary>
        /// <value>The shape size group id.</value>
        public Guid ShapeSizeGroupId { get; set; }

        private Collection<ShapeElementItem> shapeElementItems;

        /// <summary>
        /// The commands are rebuilt on every read, one per region of the current top-level pattern.
        /// The result is null when the top-level presenter is not an IPatternData. Thumbnails are
        /// 16x16 to match ImageSourceSmall.
        /// </summary>
        public IEnumerable<ActionRibbonCommand> ShapeGoesRegionCommands
        {
            get
            {
                var pattern = DependencyInjectionFactory.GetInstance<IGlobalStatus>().TopLevelDataPresenter as IPatternData;
                return pattern?.DesignStateData.Regions.Select(item =>
                    new ActionRibbonCommand(() => ShapeGoesRegion_Executed(item))
                    {
                        Label = item.Name,
                        ImageSourceSmall = item.SourceState.CreateColorThumbnail(item, new Dimension<int>(16, 16))
                    });
            }
        }

        /// <summary>
        /// Raising the change makes the context menu read the getter again, so regions added or
        /// renamed since the last opening are listed.
        /// </summary>
        public void OnContextMenuOpening()
        {
            OnPropertyChanged<IEnumerable<ActionRibbonCommand>>(() => ShapeGoesRegionCommands);
        }

        /// <summary>
        /// Update die PropertyView.
        /// </summary>
        /// <param name = "propName">
        /// Name of the property.
        /// </param>
        public void Update(string propName)
        {
            OnPropertyChanged(propName);
        }
        private string name;
        private ImageSource image;
        private string shapeTypeDescription;
        private IShapeData shapeData;

        private void OnDeleteSingleShapeCommandExecute()
        {
            var shapeData = SingleShape.ShapeData;
            if (shapeData.Grading != null)
            {
                LanvemexMessageBox.Show("#DEV Geht nicht mehr! Verhalten ist zu spezifizieren");
            }
            else
            {
                // Confirmation is asked only for a placed shape. Answering No leaves the shape,
                // its placements and IsUsed unchanged.
                if (SingleShape.IsUsed)
                {
                    if (LanvemexMessageBox.Show(
                            TranslationManager.Translation["ShapeList_MsgBox_ShapeDeleteButPlacedRequest"].ToString(),
                            TranslationManager.Translation["Warning"].ToString(),
                            MessageBoxButton.YesNo,
                            MessageBoxImage.Question) == MessageBoxResult.No)
                    {
                        return;
                    }
                }

                var pattern = DependencyInjectionFactory.GetInstance<IGlobalStatus>().TopLevelDataPresenter as IPatternData;
                if (pattern != null)
                {
                    // Placements in every region that reference this shape's key are removed
                    // before the shape itself leaves its size.
                    foreach (var region in pattern.DesignStateData.Regions)
                    {
                        // ToArray takes a snapshot, so RemoveFloatingShape does not change the
                        // sequence being enumerated.
                        foreach (var floatingShapeItem in
                            region.FloatingShapeItems.Where(floatingShapeItem =>
                                floatingShapeItem.SingleShapeKey.Key == SingleShape.MetaData.Key.Key).ToArray())
                        {
                            region.RemoveFloatingShape(floatingShapeItem);
                        }
                    }
                }

                // IsUsed is cleared only after all placements in the pattern are gone.
                SingleShape.IsUsed = false;

                // The owning size is found by containment. If no size holds the shape, nothing is
                // removed and no views are closed.
                var shapeSize = shapeData.ShapeSizes.FirstOrDefault(size => size.SingleShapes.Contains(SingleShape));
                if (shapeSize != null)
                {
                    shapeSize.RemoveSingleShape(SingleShape);
                    // Views still showing the removed shape are closed after it leaves its size.
                    DependencyInjectionFactory.GetInstance<IApplicationService>().ViewManagerService.CloseAllActiveViews(SingleShape);
                }
            }
        }

        /// <summary>
        /// This removes only the shape's placements in regions; the shape stays in its size. If the
        /// presenter is not an IPatternData, nothing happens. The TransactionUnit is disposed even
        /// if the service throws.
        /// </summary>
        private void OnDeleteSingleFloatingShapeCommandExecute()
        {
            using (new TransactionUnit(TransactionId.None))
            {
                if (SingleShape.ShapeData.Presenter is IPatternData patternData)
                {
                    DependencyInjectionFactory.GetInstance<IApplicationService>()
                                              .ShapeService.RemoveFloatingSingleShapeFromRegions(
                                                  patternData,
                                                  SingleShape);
                }
            }
        }

        /// <summary>
        /// Called when [save as single shape command execute].
        /// </summary>
        private void OnSaveAsSingleShapeCommandExecute()
        {
            // A null or empty name falls back to the translated "unnamed" text, so the default
            // file name never starts with the extension.
            var name = SingleShape.MetaData.Name;
            if (string.IsNullOrEmpty(name))
            {
                name = Translation["PatternData_String_LocalizerTextUnnamed"].ToString();
            }

            var dialog = new Microsoft.WindowsAPICodePack.Dialogs.CommonSaveFileDialog();
            dialog.Filters.Add(
                new Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialogFilter(
                    TranslationManager.Translation["ComponentControls_CommonSaveFileDialog_SingleShapeItemTextShapes"].ToString(),
                    ".ssf"));
            dialog.DefaultExtension = ".ssf";
            dialog.DefaultDirectory = DependencyInjectionFactory.GetInstance<IInterProcessData>().GetLastDirectory();
            dialog.DefaultFileName = name + ".ssf";
            // Any result other than Cancel goes on to save.
            if (dialog.ShowDialog() == Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialogResult.Cancel)
            {
                return;
            }

            // The directory is remembered before saving, so it is kept even when the save fails.
            DependencyInjectionFactory.GetInstance<IInterProcessData>()
                                      .SetLastDirectory(System.IO.Path.GetDirectoryName(dialog.FileName));

            // A false result is reported to the user with an error box. Exceptions from the
            // service are not caught here.
            if (!DependencyInjectionFactory.GetInstance<IApplicationService>()
                     .ShapeService.SaveLocalizedSingleShapeAsNewFile(SingleShape, dialog.FileName))
            {
                LanvemexMessageBox.Show(
                    Translation["ComponentControls_MsgBox_ErrorSaveShapeFile"].ToString(),
                    Translation["Error"].ToString(),
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Called when [new shape element execute].
        /// </summary>
        private void OnNewShapeElementExecute()
        {
            var sv = SingleShape.ShapeData;
            if (sv.Grading != null)
            {
                LanvemexMessageBox.Show("#DEV Geht nicht mehr! Verhalten ist zu spezifizieren");
                return;
            }
            // The dialog is modal to the main window. Cleanup runs only after DoModal returns.
            var dialog = DependencyInjectionFactory.GetInstance<INewShapeElementDialog>();
            dialog.SingleShape = this.SingleShape;
            dialog.DoModal(Application.Current.MainWindow);
            dialog.Cleanup();
        }

        /// <summary>
        /// This is async void because it is run from an action callback that cannot await. The
        /// TransactionUnit spans the await, so it is disposed only after AddSingleShapeToRegion
        /// completes.
        /// </summary>
        private async void ShapeGoesRegion_Executed(IDesignRegionData designRegionData)
        {
            using (new TransactionUnit(TransactionId.None))
            {
                if (!await DependencyInjectionFactory.GetInstance<IApplicationService>()
                                                     .RegionService.AddSingleShapeToRegion(
                                                         this.SingleShape,
                                                         designRegionData))
                {
                    LanvemexMessageBox.Show(
                        TranslationManager.Translation["ShapeToRegionErrorMessage"].ToString(),
                        TranslationManager.Translation["ShapeToRegionErrorTitle"].ToString(),
                        MessageBoxButton.OK,
                        MessageBoxImage.Error);
                }
            }
        }

        #region Implementation of ICleanup

        /// <summary>
        /// Cleanup forced by Unloaded_Event.
        /// </summary>
        /// <filename>SingleShapeItem.cs</filename>
        public void Cleanup()
        {
        }

        #endregion

    }

    /// <summary>
    /// LanvemexShapeElementItem
    /// </summary>
    public class ShapeElementItem
    {
        /// <summary>
        /// Gets or sets the image.
        /// </summary>
        /// <value>The image.</value>
        public ImageSource Image { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }
    }
}
