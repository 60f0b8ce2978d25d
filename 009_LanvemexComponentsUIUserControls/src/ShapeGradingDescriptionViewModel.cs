/*
 * Backs a view that shows a shape's grading description: fabric type, creation date, the gauge
 * chosen from the gauge definition, a modification history list and two article images. Setting
 * ShapeDataViewModel rebuilds the history control from the shape's metadata, subscribes to the
 * grading definition's ItemChanged event and loads both images; Cleanup releases the history
 * control and removes that subscription. Images flow both ways: a picture picked through the
 * browse command is scaled into a 300 by 200 Bitmap and written to the grading definition, and
 * image changes reported by the grading definition are converted back into BitmapImage objects for
 * display. Gauge reads and writes the grading definition's GaugeId directly.
 */
using System;

using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Media.Imaging;

using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Grading;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.UserControls
{
    [HelpTopic(HelpTopicId.Control_ShapeGradingDescription)]
    public class ShapeGradingDescriptionViewModel : ViewModelBase
    {
        #region Members

        /// <summary>
        /// Bounding box for stored and displayed article images; larger pictures are scaled to fit
        /// and centred on a canvas of exactly this size, while smaller ones keep their own size.
        /// </summary>
        const int MAX_IMAGE_WIDTH = 300;
        const int MAX_IMAGE_HEIGHT = 200;

        /// <summary>
        /// Display copies of the two images; the grading definition holds the Bitmap versions that
        /// the setters produce.
        /// </summary>
        BitmapImage articleImage1;

        BitmapImage articleImage2;

        IModificationHistoryControl modificationHistoryControl;

        /// <summary>
        /// Used by Cleanup to reach the grading definition whose ItemChanged event UpdateProperties
        /// subscribed to; it follows whatever ShapeDataViewModel holds at the time of the call.
        /// </summary>
        IGradingDefinitionViewModel GradingDefinitionViewModel => ShapeDataViewModel.GradingDataViewModel.GradingDefinitionViewModel;

        IShapeDataViewModel shapeDataViewModel;
        #endregion

        public ShapeGradingDescriptionViewModel(IShapeDataViewModel shapeDataViewModel)
        {
            // The injected control is only briefly in use: the ShapeDataViewModel assignment below
            // runs UpdateProperties, which cleans it up and replaces it with a new
            // ModificationHistoryControl.
            modificationHistoryControl = DependencyInjectionFactory.GetInstance<IModificationHistoryControl>();
            // Must not be null, because UpdateProperties reads the shape's metadata and grading
            // definition without checks.
            ShapeDataViewModel = shapeDataViewModel;
            ArticleImageBrowseCommand = new ActionCommand<string>(OnArticleImageBrowse);
            ArticleImageRemoveCommand = new ActionCommand<string>(OnArticleImageRemove);
        }

        public IShapeDataViewModel ShapeDataViewModel
        {
            get { return shapeDataViewModel; }
            // Unlike the other setters there is no equality check, so assigning even the same
            // instance rebuilds the history, subscribes to ItemChanged again and reloads the
            // images.
            set
            {
                shapeDataViewModel = value;
                UpdateProperties();
                OnAutoPropertyChanged();
            }
        }
        public IModificationHistoryControl ModificationHistoryControl
        {
            get { return modificationHistoryControl; }
            set
            {
                // The notification is raised only when a different control is assigned.
                if (modificationHistoryControl != value)
                {
                    modificationHistoryControl = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Returns FabricType.Unknown while no ShapeData is loaded; otherwise reads it from the
        /// grading configuration.
        /// </summary>
        public FabricType FabricType => ShapeDataViewModel.ShapeData == null ? FabricType.Unknown : ShapeDataViewModel.ShapeData.Grading.GradingConfiguration.FabricType;

        /// <summary>
        /// The first history entry is taken as the creation time and only its date part is kept;
        /// the result is null when ShapeData is null or the history is empty.
        /// </summary>
        public string CreationDateTime => ShapeDataViewModel.ShapeData?.MetaData.ModificationHistory.FirstOrDefault()?.Timestamp.ToShortDateString();

        /// <summary>
        /// Gauge used for this shape
        /// </summary>
        public GaugeElement Gauge
        {
            get
            {
                // Looks up the element by Id in a freshly built Gauges list; returns null when the
                // stored GaugeId matches no element of the gauge definition.
                return ShapeDataViewModel == null ? null : Gauges.FirstOrDefault(gau => gau.Id == ShapeDataViewModel.GradingDataViewModel.GradingDefinitionViewModel.GradingDefinition.GaugeId);
            }

            set
            {
                // A null value is ignored, so the stored GaugeId is kept.
                if (value != null)
                {
                    // Writes straight into the grading definition, so the selection is stored with
                    // the shape's grading data rather than in this view model.
                    ShapeDataViewModel.GradingDataViewModel.GradingDefinitionViewModel.GradingDefinition.GaugeId = value.Id;
                    OnAutoPropertyChanged();
                }
            }
        }

        #region ArticleImages

        /// <summary>
        /// Image1 for the article image control
        /// </summary>
        public BitmapImage ArticleImage1
        {
            get { return articleImage1; }
            set
            {
                // The check also passes when both old and new values are null, so clearing an
                // already empty image still writes null into the grading definition and raises the
                // notification.
                if (ArticleImage1 == null || !ArticleImage1.Equals(value))
                {
                    articleImage1 = value;

                    if (value != null)
                    {
                        // The grading definition receives a converted copy limited to 300 by 200,
                        // while the field keeps the full-size image the user picked, so the
                        // displayed and stored images can differ in size until the images are
                        // reloaded from the grading definition.
                        ShapeDataViewModel.GradingDataViewModel.GradingDefinitionViewModel.Image1 = GetBitmapFromBitmapImage(articleImage1);
                    }
                    else
                    {
                        ShapeDataViewModel.GradingDataViewModel.GradingDefinitionViewModel.Image1 = null;
                    }
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Image2 for the article image control
        /// </summary>
        public BitmapImage ArticleImage2
        {
            get { return articleImage2; }
            set
            {
                // Same flow as ArticleImage1, targeting Image2 of the grading definition.
                if (ArticleImage2 == null || !ArticleImage2.Equals(value))
                {
                    articleImage2 = value;

                    if (value != null)
                    {
                        ShapeDataViewModel.GradingDataViewModel.GradingDefinitionViewModel.Image2 = GetBitmapFromBitmapImage(articleImage2);
                    }
                    else
                    {
                        ShapeDataViewModel.GradingDataViewModel.GradingDefinitionViewModel.Image2 = null;
                    }
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Browse for images
        /// </summary>
        public ActionCommand<string> ArticleImageBrowseCommand { get; private set; }

        /// <summary>
        /// Remove article image
        /// </summary>
        public ActionCommand<string> ArticleImageRemoveCommand { get; private set; }
        #endregion

        /// <summary>
        /// List of available gauges
        /// </summary>
        public IList<GaugeElement> Gauges
        {
            get
            {
                // A new list is built on every read, so adding to or removing from it does not
                // change the gauge definition's elements.
                var gauges = new List<GaugeElement>();
                // add all gauges from the gauge definition
                gauges.AddRange(GaugeDefinition.GaugeElements.Select(gaugeElement => gaugeElement));
                return gauges;
            }
        }

        public override void Cleanup()
        {
            // when the modification history control is not used anymore, cleanup its resources
            ModificationHistoryControl?.Cleanup();
            // Removes the handler added in UpdateProperties from the grading definition reachable
            // through the current ShapeDataViewModel.
            GradingDefinitionViewModel.ItemChanged -= GradingDefinitionViewModel_ItemChanged;
            base.Cleanup();
        }

        #region Images methods

        /// <summary>
        /// Removes the article image that is showed in the image container.
        /// </summary>
        private void OnArticleImageRemove(string imagePosition)
        {
            // The command parameter must be the text "1" or "2"; any other number does nothing and
            // non-numeric text makes int.Parse throw FormatException.
            switch (int.Parse(imagePosition))
            {
                case 1:
                    ArticleImage1 = null;
                    break;
                case 2:
                    ArticleImage2 = null;
                    break;
            }
        }

        /// <summary>
        /// Shows a dialog that lets the user browse for an image file.
        /// Opens the selected image and stores it in the image container.
        /// </summary>
        private void OnArticleImageBrowse(string imagePosition)
        {
            var openFileDialog = new Microsoft.Win32.OpenFileDialog
            {
                Filter = Lanvemex.Translation.TranslationManager.Translation["Properties_Pictures"] + " (*.bmp; *.gif; *.exif; *.jpg; *.png; *.tif)|*.bmp; *.gif; *.exif; *.jpg; *.png; *.tif||",
            };
            // ShowDialog returns a nullable bool; only true, meaning a file was chosen, continues.
            var result = openFileDialog.ShowDialog();

            // check if user has cancelled this dialog
            if (result == true)
            {
                // Only NotSupportedException is handled below; any other failure while loading,
                // and a FormatException from parsing the position, propagates to the command's
                // caller.
                try
                {
                    var img = new BitmapImage();
                    img.BeginInit();
                    // The dialog's FileName is a full path, which is why the Uri is built as
                    // absolute.
                    img.UriSource = new Uri(openFileDialog.FileName, UriKind.Absolute);
                    img.CreateOptions = BitmapCreateOptions.None;
                    img.CacheOption = BitmapCacheOption.Default;
                    img.EndInit();

                    switch (int.Parse(imagePosition))
                    {
                        case 1:
                            // Goes through the property setter, so the picture is also scaled and
                            // stored in the grading definition.
                            ArticleImage1 = img;
                            break;
                        case 2:
                            ArticleImage2 = img;
                            break;
                    }

                }
                catch (NotSupportedException)
                {
                    // An unsupported format is reported through a published error message box
                    // instead of being thrown, and neither image slot is changed.
                    EventAggregator.Publish(new MessageBoxMessage
                    {
                        Title = Translation["NotSupportedImageFormatImageImportMessage"].ToString(),
                        Text = Translation["ImageImport_MessageBoxText_NotSupportedImageFormat"].ToString(),
                        Image = MessageBoxMessageImage.Error
                    }, false, "OnArticleImageBrowse");
                }
            }
        }
        #endregion

        #region Internal methods

        /// <summary>
        /// Updates the properties related to the current shapedata.
        /// </summary>
        private void UpdateProperties()
        {

            // when the modification history control is not used anymore, cleanup its resources
            ModificationHistoryControl?.Cleanup();
            // A fresh control is created for each assignment of ShapeDataViewModel and filled with
            // that shape's history entries in their stored order.
            ModificationHistoryControl = new ModificationHistoryControl();

            foreach (var modificationHistoryItem in ShapeDataViewModel.ShapeMetaDataViewModel.ModificationHistory)
            {
                ModificationHistoryControl.AddHistory(modificationHistoryItem);
            }
            // Image changes made to the grading definition elsewhere reach this view model through
            // this handler.
            ShapeDataViewModel.GradingDataViewModel.GradingDefinitionViewModel.ItemChanged += GradingDefinitionViewModel_ItemChanged;
            // Runs after the subscription so the images shown match the grading definition of the
            // newly assigned shape.
            InitializeArticleImages();
        }

        void GradingDefinitionViewModel_ItemChanged(object sender, EventArgs<GradingDefinitionProperties> e)
        {
            // Only the two image properties need work here; every other listed property is
            // ignored, and any enum value not listed throws ArgumentOutOfRangeException, so a new
            // GradingDefinitionProperties member needs a case added.
            switch (e.Argument)
            {
                case GradingDefinitionProperties.DeliverDate:
                case GradingDefinitionProperties.KnittingTechnology:
                    break;
                case GradingDefinitionProperties.Season:
                case GradingDefinitionProperties.StyleNumber:
                case GradingDefinitionProperties.CustomerNumber:
                case GradingDefinitionProperties.GaugeId:
                case GradingDefinitionProperties.Customer:
                case GradingDefinitionProperties.ArticleDescription:
                case GradingDefinitionProperties.Retailer:
                case GradingDefinitionProperties.Technician:
                case GradingDefinitionProperties.LinkingGauge:
                case GradingDefinitionProperties.LinkingMaterial:
                case GradingDefinitionProperties.Comment:
                case GradingDefinitionProperties.Art:
                    break;
                case GradingDefinitionProperties.Image1AsData:
                case GradingDefinitionProperties.Image2AsData:

                    InitializeArticleImages();
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        void InitializeArticleImages()
        {
            // Writes the backing fields instead of going through the setters, so the loaded images
            // are not converted and stored back into the grading definition; the change
            // notifications are raised by hand instead.
            this.articleImage1 = GetBitmapImageFromBitmap(ShapeDataViewModel.GradingDataViewModel.GradingDefinitionViewModel.Image1);
            OnPropertyChanged(() => ArticleImage1);
            this.articleImage2 = GetBitmapImageFromBitmap(ShapeDataViewModel.GradingDataViewModel.GradingDefinitionViewModel.Image2);
            OnPropertyChanged(() => ArticleImage2);
        }

        /// <summary>
        /// Converts a given bitmapImage into a bitmap and returns it.
        /// </summary>
        /// <param name="bitmapImage">Bitmap for the selected item is transformed.</param>
        /// <returns>returns a bitmap image.</returns>
        private Bitmap GetBitmapFromBitmapImage(BitmapImage bitmapImage)
        {
            if (bitmapImage != null)
            {
                //transform from BitmapImage into Bitmap
                using (var outStream = new MemoryStream())
                {
                    // The WPF image is encoded as BMP into memory so that System.Drawing can
                    // decode it into a Bitmap.
                    BitmapEncoder enc = new BmpBitmapEncoder();
                    enc.Frames.Add(BitmapFrame.Create(bitmapImage));
                    enc.Save(outStream);
                    var tempBitmap = new Bitmap(outStream);
                    // A Bitmap read from a stream needs that stream for its whole life; copying it
                    // detaches the result from outStream, which is disposed when the using block
                    // ends, and the scaling below likewise draws from tempBitmap inside the block.
                    var result = new Bitmap(tempBitmap);
                    //Check if image is bigger than the maximum size
                    if (tempBitmap.Width > MAX_IMAGE_WIDTH || tempBitmap.Height > MAX_IMAGE_HEIGHT)
                    {
                        int xOffset, yOffset, newWidth, newHeight;
                        //calculate offset and new height/width of the picture
                        if (tempBitmap.Height * MAX_IMAGE_WIDTH > tempBitmap.Width * MAX_IMAGE_HEIGHT)
                        {
                            // Pictures taller than the 300 by 200 frame's shape are fitted to the height. For 400 by 800
                            // that gives 400 * 200 / 800 = 100 wide, centred with xOffset (300 -
                            // 100) / 2 = 100.
                            newWidth = tempBitmap.Width * MAX_IMAGE_HEIGHT / tempBitmap.Height;
                            newHeight = MAX_IMAGE_HEIGHT;
                            xOffset = (MAX_IMAGE_WIDTH - newWidth) / 2;
                            yOffset = 0;
                        }
                        else
                        {
                            // Wide pictures are fitted to the width. For 900 by 300 that gives 300
                            // * 300 / 900 = 100 high, centred with yOffset (200 - 100) / 2 = 50.
                            newWidth = MAX_IMAGE_WIDTH;
                            newHeight = tempBitmap.Height * MAX_IMAGE_WIDTH / tempBitmap.Width;
                            xOffset = 0;
                            yOffset = (MAX_IMAGE_HEIGHT - newHeight) / 2;
                        }
                        // Replaces the plain copy made above, so an oversized picture always comes
                        // back as exactly 300 by 200 with the scaled image drawn at the computed
                        // offset.
                        result = new Bitmap(MAX_IMAGE_WIDTH, MAX_IMAGE_HEIGHT);
                        using (Graphics g = Graphics.FromImage(result))
                        {
                            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                            g.DrawImage(tempBitmap, xOffset, yOffset, newWidth, newHeight);
                        }
                    }
                    return result;
                }
            }
            return null;
        }

        /// <summary>
        /// Converts a given bitmap into a bitmapImage and returns it.
        /// </summary>
        /// <param name="origBitmap">Bitmap for the selected item is transformed.</param>
        /// <returns>returns a bitmap image.</returns>
        private BitmapImage GetBitmapImageFromBitmap(Bitmap origBitmap)
        {
            if (origBitmap != null)
            {
                // Bitmaps within 300 by 200 are converted as they are; only larger ones are
                // redrawn.
                Bitmap result = origBitmap;
                //Check if image is bigger than the maximum size
                if (origBitmap.Width > MAX_IMAGE_WIDTH || origBitmap.Height > MAX_IMAGE_HEIGHT)
                {
                    // Comparing Height * 300 with Width * 200 compares aspect ratios without
                    // division: for 600 by 300, 90000 is not greater than 120000, so the width
                    // branch runs, giving newHeight 300 * 300 / 600 = 150 and yOffset (200 - 150)
                    // / 2 = 25.
                    int xOffset, yOffset, newWidth, newHeight;
                    //calculate offset and new height/width of the picture
                    if (origBitmap.Height * MAX_IMAGE_WIDTH > origBitmap.Width * MAX_IMAGE_HEIGHT)
                    {
                        newWidth = origBitmap.Width * MAX_IMAGE_HEIGHT / origBitmap.Height;
                        newHeight = MAX_IMAGE_HEIGHT;
                        xOffset = (MAX_IMAGE_WIDTH - newWidth) / 2;
                        yOffset = 0;
                    }
                    else
                    {
                        newWidth = MAX_IMAGE_WIDTH;
                        newHeight = origBitmap.Height * MAX_IMAGE_WIDTH / origBitmap.Width;
                        xOffset = 0;
                        yOffset = (MAX_IMAGE_HEIGHT - newHeight) / 2;
                    }
                    //draw the new picture
                    result = new Bitmap(MAX_IMAGE_WIDTH, MAX_IMAGE_HEIGHT);
                    using (Graphics g = Graphics.FromImage(result))
                    {
                        g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                        g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                        // Draws from origBitmap into the new canvas, so the caller's Bitmap is not
                        // modified.
                        g.DrawImage(origBitmap, xOffset, yOffset, newWidth, newHeight);
                    }
                }

                //transform the bitmap into a BitmapImage
                var image = new BitmapImage();
                if (result != null)
                {
                    // The stream is not disposed in this method; it is handed to the image as its
                    // StreamSource.
                    MemoryStream memory = new MemoryStream();
                    result.Save(memory, System.Drawing.Imaging.ImageFormat.Bmp);
                    // Save leaves the position at the end of the data, so it is reset to let the
                    // decoder read from the first byte.
                    memory.Position = 0;
                    image.BeginInit();
                    image.StreamSource = memory;
                    image.CreateOptions = BitmapCreateOptions.None;
                    image.CacheOption = BitmapCacheOption.Default;
                    image.EndInit();
                    return image;
                }
            }
            return null;
        }
        #endregion
    }
}
