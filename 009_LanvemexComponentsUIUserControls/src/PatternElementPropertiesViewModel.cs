/*
 * Backs the pattern element properties panel by exposing needle and row counts, a modification
 * history control, a thumbnail image, and commands to pick or reset the element color and to
 * import or regenerate the thumbnail. Setting the item is the entry point: it rebuilds the history
 * control from the item's recorded changes, refreshes the thumbnail and raises change
 * notifications for the derived properties. The thumbnail is generated from the element's state
 * data, or taken from the item's stored image while IsThumbnailFixed is true. Cleanup cleans up
 * the history control and drops the cached bitmap.
 */
#region

using System;
using System.Drawing;
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.ExtensionMethods;
using Microsoft.Win32;
using Lanvemex.Translation;

#endregion

namespace Lanvemex.Components.UI.UserControls
{
    public class PatternElementPropertiesViewModel : BindingBase, ICleanup
    {
        private IPatternElementItemViewModel patternElementItemViewModel;
        private IModificationHistoryControl modificationHistoryControl;

        public PatternElementPropertiesViewModel(IPatternElementItemViewModel patternElementItemViewModel)
        {
            // Runs the setter's full setup of history control, thumbnail and notifications before
            // the commands are created.
            this.PatternElementItemViewModel = patternElementItemViewModel;

            this.ColorBrowseCommand = new ActionCommand(this.OnColorBrowseCommandExecute);
            this.ResetColorCommand = new ActionCommand(this.OnResetColorCommandExecute);
            this.ThumbnailBrowseCommand = new ActionCommand(this.OnThumbnailBrowse);
            this.ThumbnailRefreshCommand = new ActionCommand(this.OnThumbnailRefresh);
        }

        private BitmapSource bitmapSource;

        public void Cleanup()
        {
            this.ModificationHistoryControl?.Cleanup();
            this.bitmapSource = null;
        }

        public ActionCommand ColorBrowseCommand { get; private set; }

        public ActionCommand ResetColorCommand { get; private set; }

        public ActionCommand ThumbnailBrowseCommand { get; }

        public ActionCommand ThumbnailRefreshCommand { get; }

        public IPatternElementItemViewModel PatternElementItemViewModel
        {
            get { return this.patternElementItemViewModel; }
            set
            {
                // Assigning the same instance again does nothing, so the history and thumbnail are
                // rebuilt only when the item really changes.
                if (this.patternElementItemViewModel != value)
                {
                    this.patternElementItemViewModel = value;
                    // The previous history control is cleaned up before a new one replaces it, and
                    // each entry of the new item's history is added in its existing order.
                    this.ModificationHistoryControl?.Cleanup();
                    this.ModificationHistoryControl = new ModificationHistoryControl();
                    value.ModificationHistory
                        .ForEach(c => this.ModificationHistoryControl.AddHistory(c));
                    this.UpdateThumbnail();
                    // Needles and Rows are read through the item and have no setters of their own,
                    // so their bindings are refreshed by name here.
                    this.OnPropertyChanged(() => this.Needles);
                    this.OnPropertyChanged(() => this.Rows);
                    this.OnPropertyChanged(() => this.ModificationHistoryControl);
                    this.OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Read from the current item's state data on every access; nothing is cached.
        /// </summary>
        public int Needles => this.PatternElementItemViewModel.PatternElement.StateData.NrOfNeedles;

        public int Rows => this.PatternElementItemViewModel.PatternElement.StateData.NrOfRows;

        public IModificationHistoryControl ModificationHistoryControl
        {
            get { return this.modificationHistoryControl; }
            set
            {
                if (this.modificationHistoryControl != value)
                {
                    this.modificationHistoryControl = value;
                    this.OnAutoPropertyChanged();
                }
            }
        }

        public BitmapSource BitmapSource
        {
            get
            {
                // The first read after Cleanup regenerates the image through UpdateThumbnail,
                // which assigns it through the setter below.
                if (this.bitmapSource == null)
                {
                    this.UpdateThumbnail();
                }

                return this.bitmapSource;
            }
            set
            {
                if (this.bitmapSource != value)
                {
                    this.bitmapSource = value;
                    this.OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Opens the registered color dialog modally over the main window, preselected with the
        /// item's color, or gray when the item has none. The item color is replaced only on an Ok
        /// exit, and the dialog is cleaned up after it closes, whatever its exit state.
        /// </summary>
        public void OnColorBrowseCommandExecute()
        {
            if (this.patternElementItemViewModel != null)
            {
                var colorSelectionDialog = DependencyInjectionFactory.GetInstance<Dialogs.IColorSelectionDialog>();
                colorSelectionDialog.SelectedColor = this.patternElementItemViewModel.Color?.Color ?? System.Windows.Media.Colors.Gray;
                colorSelectionDialog.DoModal(Application.Current.MainWindow);
                if (colorSelectionDialog.ExitState == Dialogs.DialogExitState.Ok)
                {
                    this.patternElementItemViewModel.Color = new DataColor(colorSelectionDialog.SelectedColor);
                }

                colorSelectionDialog.Cleanup();
            }
        }

        public void OnResetColorCommandExecute()
        {
            if (this.patternElementItemViewModel != null)
            {
                // The default color is derived from the element's metadata Id through ToColor, so
                // the same Id gives the same reset color.
                this.patternElementItemViewModel.Color = this.patternElementItemViewModel.PatternElement.MetaData.Id.ToColor();
            }
        }

        private void OnThumbnailBrowse()
        {
            // Only the filter's display text is translated; the list of extensions is fixed.
            var openDialog = new OpenFileDialog
            {
                Filter = $"{TranslationManager.Translation["Properties_Pictures"]} (*.bmp; *.gif; *.exif; *.jpg; *.png; *.tif)|*.bmp; *.gif; *.exif; *.jpg; *.png; *.tif||",
            };
            var dialogResult = openDialog.ShowDialog();
            if (dialogResult.HasValue && dialogResult.Value)
            {
                try
                {
                    // The chosen image is loaded at 64 by 64, encoded as interlaced PNG bytes and
                    // stored on the item. IsThumbnailFixed is then set, so later UpdateThumbnail
                    // calls show this image instead of generating one.
                    var image = BitmapSourceExtension.LoadSizedImage(openDialog.FileName, 64, 64);

                    PngBitmapEncoder encoder = new PngBitmapEncoder();
                    encoder.Interlace = PngInterlaceOption.On;
                    encoder.Frames.Add(BitmapFrame.Create(image));
                    using (MemoryStream ms = new MemoryStream())
                    {
                        encoder.Save(ms);
                        this.PatternElementItemViewModel.Thumbnail = ms.GetBuffer();
                        this.PatternElementItemViewModel.IsThumbnailFixed = true;
                    }

                    // Clearing the cached field before UpdateThumbnail makes the stored image go
                    // through the BitmapSource setter, which raises the change notification.
                    this.bitmapSource = null;
                    this.UpdateThumbnail();
                }
                catch (NotSupportedException)
                {
                    // An image that cannot be decoded ends up here and is reported as a warning
                    // message box through the event aggregator.
                    EventAggregator.Publish(new MessageBoxMessage
                    {
                        Title = this.Translation["NotSupportedImageFormatImageImportMessage"].ToString(),
                        Text = this.Translation["ImageImport_MessageBoxText_NotSupportedImageFormat"].ToString(),
                        Image = MessageBoxMessageImage.Warning,
                    });
                }
            }

        }

        private void OnThumbnailRefresh()
        {
            // Clearing the fixed flag makes the update below generate the thumbnail from state
            // data again instead of using the imported image.
            if (this.PatternElementItemViewModel != null)
            {
                this.PatternElementItemViewModel.IsThumbnailFixed = false;
            }

            this.UpdateThumbnail();
        }

        public void UpdateThumbnail()
        {
            if (!this.PatternElementItemViewModel.IsThumbnailFixed)
            {
                this.PatternElementItemViewModel.PatternElement.UpdateThumbnail();
                // Each size is raised to at least 299: a count below 300 becomes 299 and anything
                // from 300 up is kept, so 120 needles by 450 rows gives a 299 by 450 image.
                var xxx = this.PatternElementItemViewModel.PatternElement.StateData.NrOfNeedles < 300 ? 299 : this.PatternElementItemViewModel.PatternElement.StateData.NrOfNeedles;
                var yyy = this.PatternElementItemViewModel.PatternElement.StateData.NrOfRows < 300 ? 299 : this.PatternElementItemViewModel.PatternElement.StateData.NrOfRows;
                this.BitmapSource = this.PatternElementItemViewModel.PatternElement.StateData.CreateThumbnail(new Dimension<int>(xxx, yyy));
            }
            else
            {
                // For a fixed thumbnail, the item's ThumbnailImage is cast to BitmapSource, so it
                // has to be one.
                this.BitmapSource = (BitmapSource)this.PatternElementItemViewModel.ThumbnailImage;
            }
        }
    }
}
