/*
 * Backs a dialog that shows a shape file's name, its single shapes, a thumbnail, a description and
 * a modification history, and lets the user edit the thumbnail and description. Assigning
 * ShapeData fills the editable properties from the shape's metadata, picks the first single shape
 * and feeds each history entry into a lazily resolved history control. Edits stay in this view
 * model until OnOk copies the thumbnail and description back into the metadata. Until then the
 * metadata keeps its old values. OnThumbnailBrowse lets the user pick an image file, and a file
 * that fails to load leaves the current thumbnail in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.UserControls;
using Lanvemex.Components.UI;
using Lanvemex.Translation;
using Lanvemex.Components.UI.BasicControls;
using Lanvemex;

namespace Lanvemex.Components.UI.Dialogs
{
    /// <summary>
    /// View model for the shape file properties dialog, built on DialogViewModelBase, which
    /// supplies translation, the event aggregator and the OK handling.
    /// </summary>
    public class ShapeFilePropertiesDialogViewModel : DialogViewModelBase
    {
        /// <summary>
        /// Created once in the constructor and exposed through ThumbnailBrowseCommand so the view
        /// can bind a browse button to OnThumbnailBrowse.
        /// </summary>
        private readonly ActionCommand thumbnailBrowseCommand;
        private IModificationHistoryControl control;
        private FabricType selectedFabricType;
        private ISingleShape selectedSingleShape;
        private IShapeData shapeData;
        private string shapeDataDescription;
        private ImageSource shapeDataThumbnail;
        /// <summary>
        /// Each entry pairs a translated display label with the FabricType it selects, so the
        /// view's dropdown can show text while SelectedFabricType holds the enum value.
        /// </summary>
        private readonly List<ObjectToText<FabricType>> fabricTypes = new List<ObjectToText<FabricType>>();            
        public ShapeFilePropertiesDialogViewModel()
        {
            this.thumbnailBrowseCommand = new ActionCommand(new Action(this.OnThumbnailBrowse));
            // Two choices are offered, FullyFashion and Kw, with labels looked up through the
            // translation table at construction time.
            this.fabricTypes.Add(new ObjectToText<FabricType>(base.Translation["AllNeedlesPatternTypePatternPropsDiaTextBoxDropdown"].ToString(), FabricType.FullyFashion));
            this.fabricTypes.Add(new ObjectToText<FabricType>(base.Translation["KWOneByOnePatternTypePatternPropsDiaTextBoxDropdown"].ToString(), FabricType.Kw));
        }
        public string Description
        {
            get { return shapeDataDescription; }
            set
            {
                // Notifies only on a real change, so bindings are not refreshed when the same text
                // is assigned again.
                if (shapeDataDescription != value)
                {
                    shapeDataDescription = value;
                    OnPropertyChanged(() => Description);
                }
            }
        }
        public IEnumerable<ObjectToText<FabricType>> FabricTypes
        {
            get
            {
                return fabricTypes;
            }
        }
        public string InputFormat
        {
            get
            {
                return string.Empty;
            }
        }
        public UserControl ModificationHistoryControl
        {
            get
            {
                // The control is resolved from the dependency injection container on first read
                // and then reused, so the view and later AddHistory and Cleanup calls all use the
                // same instance.
                if (control == null)
                {
                    control = DependencyInjectionFactory.GetInstance<IModificationHistoryControl>();
                }                
                return control as UserControl;
            }
        }        
        public FabricType SelectedFabricType
        {
            get
            {
                return selectedFabricType;
            }
            set
            {
                if (selectedFabricType != value)
                {
                    selectedFabricType = value;
                    OnPropertyChanged(() => SelectedFabricType);
                }
            }
        }
        public ISingleShape SelectedSingleShape
        {
            get
            {
                return selectedSingleShape;
            }
            set
            {
                if (value != selectedSingleShape)
                {
                    selectedSingleShape = value;
                    OnPropertyChanged(() => SelectedSingleShape);
                }
            }
        }
        public IShapeData ShapeData
        {
            get
            {
                return shapeData;
            }
            set
            {
                // The setter raises no change notification for ShapeData itself; it pushes values
                // into the notifying properties below instead.
                shapeData = value;
                // Selects the first single shape across all groups, or null when there is no shape
                // data or it holds no shapes.
                if (shapeData != null && shapeData.GetSingleShapesOfAllGroups().Any())
                {
                    SelectedSingleShape = shapeData.GetSingleShapesOfAllGroups().FirstOrDefault();
                }
                else
                {
                    SelectedSingleShape = null;
                }
                // Thumbnail and Description are copied here so the user edits view-model values,
                // and the metadata changes only in OnOk.
                if (shapeData != null && shapeData.MetaData != null)
                {
                    Thumbnail = shapeData.MetaData.Thumbnail;
                    Description = shapeData.MetaData.Description;
                    // Each stored history entry is appended to the shared history control in
                    // metadata order.
                    foreach (IShapeModificationHistoryItem entry in value.MetaData.ModificationHistory)
                    {
                        control.AddHistory(entry);                        
                    }
                }
                else
                {
                    // Without metadata the editable fields are reset, so values from a previously
                    // assigned shape do not remain.
                    Thumbnail = null;
                    Description = string.Empty;
                }
            }
        }
        public string ShapeFileName
        {
            get
            {
                // Computed on each read, so it yields an empty string whenever there is no shape
                // data or no metadata.
                if ((ShapeData == null) || (ShapeData.MetaData == null))
                {
                    return string.Empty;
                }
                return ShapeData.MetaData.Name;
            }
        }
        public IEnumerable<ISingleShape> SingleShapes
        {
            get
            {
                if (ShapeData == null)
                {
                    return null;
                }
                // Returns null rather than an empty sequence when no shape data is set.
                return ShapeData.GetSingleShapesOfAllGroups();
            }
        }        
        public ImageSource Thumbnail
        {
            get
            {
                return shapeDataThumbnail;
            }
            set
            {
                if (value != shapeDataThumbnail)
                {
                    shapeDataThumbnail = value;
                    OnPropertyChanged(() => Thumbnail);
                }
            }
        }
        public ActionCommand ThumbnailBrowseCommand
        {
            get
            {
                return thumbnailBrowseCommand;
            }
        }
        public override void Cleanup()
        {
            // Lets the history control release its own resources before the base view model cleans
            // up.
            control.Cleanup();
            base.Cleanup();
        }
        public void OnThumbnailBrowse()
        {
            // The filter offers any file under a translated label, so the format is only checked
            // when the image is decoded.
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog
            {
                Filter = TranslationManager.Translation["Properties_Pictures"].ToString() + " (*.*)|*.*||"
            };
            // ShowDialog returns a nullable bool, and only an explicit true, meaning the user
            // confirmed a file, leads to loading.
            if (dlg.ShowDialog().Value == true)
            {
                try
                {
                    // BeginInit and EndInit bracket the property assignments, so UriSource and the
                    // options take effect together when EndInit runs.
                    BitmapImage bitmapImage = new BitmapImage();
                    bitmapImage.BeginInit();
                    bitmapImage.UriSource = new Uri(dlg.FileName, UriKind.Absolute);
                    bitmapImage.CreateOptions = BitmapCreateOptions.None;
                    bitmapImage.CacheOption = BitmapCacheOption.Default;
                    bitmapImage.EndInit();
                    // Reached only if loading succeeded, so a failed load leaves the previous
                    // thumbnail unchanged.
                    Thumbnail = bitmapImage;
                }
                catch (Exception)
                {
                    // Any exception while building the image is reported through an error message
                    // box published on the event aggregator instead of being rethrown.
                    EventAggregator.Publish(new MessageBoxMessage
                    {
                        Title = base.Translation["NotSupportedImageFormatImageImportMessage"].ToString(),
                        Text = base.Translation["ImageImport_MessageBoxText_NotSupportedImageFormat"].ToString(),
                        Image = MessageBoxMessageImage.Error
                    });
                }
            }
        }
        protected override bool OnOk()
        {
            // Edited values are written back only when metadata exists, and the method always
            // returns true, so OK is accepted in every case.
            if (shapeData.MetaData != null)
            {
                // The cast requires Thumbnail to be a BitmapSource. Both a BitmapImage from
                // OnThumbnailBrowse and the metadata's own thumbnail satisfy this.
                shapeData.MetaData.Thumbnail = (BitmapSource)Thumbnail;
                shapeData.MetaData.Description = Description;
            }
            return true;
        }
    }
}
