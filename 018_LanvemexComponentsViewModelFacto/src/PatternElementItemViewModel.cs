/*
 * Wraps one pattern element for display, passing most properties straight through to its metadata
 * and giving rows and needles as Height and Width. Bitmaps are built from the state data on first
 * request and cached, one per requested size plus a separate preview. A handler on the metadata
 * Changed event maps each changed metadata property to the matching property notification, moving
 * itself onto the UI dispatcher when needed, and empties the bitmap caches when the thumbnail
 * changes. Cleanup removes that handler and must be the last call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.ViewModelFactory
{
    internal class PatternElementItemViewModel : BindingBase, IPatternElementItemViewModel
    {
        private IPatternElementData patternElement;

        /// <summary>
        /// Preview bitmap cache; stays null until the first PreviewThumbnail read and is reset when
        /// the thumbnail metadata changes.
        /// </summary>
        private BitmapSource previewThumbnail;

        /// <summary>
        /// Thumbnails keyed by requested size, so each size is rendered once until the thumbnail
        /// metadata changes.
        /// </summary>
        private readonly Dictionary<Dimension<int>, BitmapSource> thumbnails = new Dictionary<Dimension<int>, BitmapSource>();

        public PatternElementItemViewModel(PatternElementContainerViewModel parentViewModel, IPatternElementData patternElement)
        {   this.ParentViewModel = parentViewModel;
            this.patternElement = patternElement;
            // Paired with the unsubscription in Cleanup.
            this.patternElement.MetaData.Changed += this.OnMetaDataOnChanged;
        }
        
        #region ..

        public DataColor Color
        {
            get { return this.PatternElement.MetaData.Color; }
            set
            {
                // Writes and notifies only on a real change; the other setters here follow the
                // same pattern.
                if (this.PatternElement.MetaData.Color != value)
                {
                    this.PatternElement.MetaData.Color = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        public string Description
        {
            get { return this.PatternElement.MetaData.Description; }
            set
            {
                if (this.PatternElement.MetaData.Description != value)
                {
                    this.PatternElement.MetaData.Description = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        public string FilePath
        {
            get { return this.PatternElement.MetaData.FilePath; }
        }

        public int Height
        {
            get { return this.PatternElement.StateData.NrOfRows; }
        }

        public bool IsFirmware
        {
            get { return this.PatternElement.MetaData.IsFirmware; }
        }

        public bool IsFromDb
        {
            get { return this.PatternElement.MetaData.IsFromDb; }
        }

        public bool IsThumbnailFixed
        {
            get { return this.PatternElement.MetaData.IsThumbnailFixed; }
            set
            {
                if (this.PatternElement.MetaData.IsThumbnailFixed != value)
                {
                    this.PatternElement.MetaData.IsThumbnailFixed = value;
                    OnAutoPropertyChanged();
                }
            }
        }


        public bool IsUsed
        {
            get { return this.PatternElement.MetaData.IsUsed; }
        }

        public IPatternElementModificationHistoryItem[] ModificationHistory
        {
            get { return this.PatternElement.MetaData.ModificationHistory; }
        }

        public string Name
        {
            get { return this.PatternElement.MetaData.Name; }
            set
            {
                if (this.PatternElement.MetaData.Name != value)
                {
                    this.PatternElement.MetaData.Name = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        public PatternElementContainerViewModel ParentViewModel { get; }

        public IPatternElementData PatternElement
        {
            get { return this.patternElement; }
        }

        public byte[] Thumbnail
        {
            get { return this.PatternElement.MetaData.Thumbnail; }
            set
            {
                // Arrays compare by reference, so assigning a new array with equal bytes still
                // counts as a change.
                if (this.PatternElement.MetaData.Thumbnail != value)
                {
                    this.PatternElement.MetaData.Thumbnail = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        public BitmapSource Thumbnail128X128
        {
            get
            {
                var dimension = new Dimension<int>(128, 128);
                return this.GetThumbnail(dimension);
            }
        }

        public BitmapSource PreviewThumbnail
        {
            get
            {
                if(previewThumbnail == null)
                {
                    // The preview uses 20 pixels per row and per needle, capped to the virtual
                    // screen: 50 rows and 100 needles ask for 1000 by 2000, and on a
                    // 1920-pixel-wide virtual screen the width becomes 1920.
                    var height = (int)Math.Min(SystemParameters.VirtualScreenHeight, this.PatternElement.StateData.NrOfRows * 20);
                    var width = (int)Math.Min(SystemParameters.VirtualScreenWidth, this.PatternElement.StateData.NrOfNeedles * 20);
                    // Dimension takes width first and height second.
                    previewThumbnail = this.PatternElement.StateData.CreateThumbnail(new Dimension<int>(width, height), false);
                }

                return previewThumbnail;
            }
        }

        public ImageSource ThumbnailImage
        {
            get { return this.PatternElement.MetaData.ThumbnailImage; }
        }

        public int Width
        {
            get { return this.PatternElement.StateData.NrOfNeedles; }
        }

        #endregion ..

        #region ..

        public void Cleanup()
        {   this.patternElement.MetaData.Changed -= this.OnMetaDataOnChanged;
            // After this, getters that read through PatternElement meet a null element, so nothing
            // should read from the item again.
            this.patternElement = null;
        }
        #endregion ..

        #region .. ICompareable

        /// <summary>
        /// Compares the current object with another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>A value that indicates the relative order of the objects being compared. The return value has the following meanings: Value Meaning Less than zero This object is less than the other parameter.Zero This object is equal to other. Greater than zero This object is greater than other. </returns>
        public int CompareTo(IPatternElementItemViewModel other)
        {
            // Every pair of items compares as equal.
            return 0;
        }
        #endregion ..

        public void OnLanguageChanged()
        {
            this.OnPropertyChanged(() => this.Translation);
        }

        private BitmapSource GetThumbnail(Dimension<int> size)
        {
            // With no state data the result is null and nothing is cached, so a later read tries
            // again.
            if (this.PatternElement.StateData == null)
            {
                return null;
            }

            if (!this.thumbnails.ContainsKey(size))
            {
                this.thumbnails[size] = this.PatternElement.StateData.CreateThumbnail(size, false);
            }

            return this.thumbnails[size];
        }

        /// <summary>
        /// Raises notifications only on the UI thread and drops the change entirely when no
        /// dispatcher is set.
        /// </summary>
        private void OnMetaDataOnChanged(object sender, MetaDataChangedEvent e)
        {
            if (ApplicationSettings.UIDispatcher == null)
            {
                return;
            }

            if (ApplicationSettings.UIDispatcher.CheckAccess())
            {   var metaData = e.MetaData as IPatternElementMetaData;
                if (metaData != null)
                {   if (e.Value.IsProperty(() => metaData.Thumbnail))
                    {   this.thumbnails.Clear();
                        this.previewThumbnail = null;
                        this.OnPropertyChanged(() => this.ThumbnailImage);
                        this.OnPropertyChanged(() => this.Thumbnail);
                        this.OnPropertyChanged(() => this.Thumbnail128X128);
                        this.OnPropertyChanged(() => this.PreviewThumbnail);
                    }

                    // The checks are independent, so one change can raise several notifications.
                    if (e.Value.IsProperty(() => metaData.IsUsed))
                    {   this.OnPropertyChanged(() => this.IsUsed);
                    }

                    if (e.Value.IsProperty(() => metaData.IsFromDb))
                    {   this.OnPropertyChanged(() => this.IsFromDb);
                    }

                    if (e.Value.IsProperty(() => metaData.IsFirmware))
                    {   this.OnPropertyChanged(() => this.IsFirmware);
                    }

                    if (e.Value.IsProperty(() => metaData.Color))
                    {   this.OnPropertyChanged(() => this.Color);
                    }

                    if (e.Value.IsProperty(() => metaData.Name))
                    {   this.OnPropertyChanged(() => this.Name);
                    }

                    if (e.Value.IsProperty(() => metaData.FilePath))
                    {   this.OnPropertyChanged(() => this.FilePath);
                    }

                    if (e.Value.IsProperty(() => metaData.Description))
                    {   this.OnPropertyChanged(() => this.Description);
                    }

                    if (e.Value.IsProperty(() => metaData.ModificationHistory))
                    {   this.OnPropertyChanged(() => this.ModificationHistory);
                    }

                    if (e.Value.IsProperty(() => metaData.IsThumbnailFixed))
                    {   this.OnPropertyChanged(() => this.IsThumbnailFixed);
                    }
                }
            }
            else
            {
                // Calls are re-posted asynchronously to the UI thread, and the same method runs
                // again there and takes the branch above.
                ApplicationSettings.UIDispatcher.BeginInvoke(new Action(() => this.OnMetaDataOnChanged(sender, e)));
            }
        }
    }
}
