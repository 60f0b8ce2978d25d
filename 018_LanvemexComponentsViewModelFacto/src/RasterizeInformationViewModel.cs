/*
 * Presents the stepping lists of a rasterize information object as Point arrays for the UI.
 * Getters convert the stored positions on each read, and setters convert the points back inside a
 * ChangeShapeLine transaction. Change notifications come from the data object's Changed event,
 * which is mapped to property notifications and republished through ItemChanged. Call Cleanup to
 * detach that handler.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI;
using System;
using System.Windows;
using Lanvemex.Extensions;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    ///     Represents the view model representation of a rasterize information.
    /// </summary>
    public class RasterizeInformationViewModel : BindingBase, IRasterizeInformationViewModel
    {
        #region Fields

        /// <summary>
        /// Stores the ItemChanged subscribers that OnRasterizeInformationChanged fires.
        /// </summary>
        private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

        #endregion

        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="RasterizeInformationViewModel"/> class.
        /// </summary>
        /// <param name="parentViewModel">The parent view model.</param>
        /// <param name="rasterizeInformation">The rasterize information.</param>
        public RasterizeInformationViewModel([JetBrains.Annotations.NotNull] TableItemShapeLineViewModel parentViewModel, [JetBrains.Annotations.NotNull] IRasterizeInformation rasterizeInformation)
        {
            this.ParentViewModel = parentViewModel;
            this.RasterizeInformation = rasterizeInformation;
            // Edits reach the UI only through this handler, because the setters raise nothing
            // themselves.
            this.RasterizeInformation.Changed += this.OnRasterizeInformationChanged;
        }

        #endregion

        #region Properties

        /// <inheritdoc />
        public TableItemShapeLineViewModel ParentViewModel { get; }

        /// <inheritdoc />
        public IRasterizeInformation RasterizeInformation { get; }

        /// <inheritdoc />
        [JetBrains.Annotations.NotNull]
        public Point[] SteppingsInCm
        {
            // Each read runs ToPoints on the stored steppings.
            get { return this.RasterizeInformation.SteppingsInCm.ToPoints(); }

            set
            {
                // On arrays, != compares references, not the points they hold, so this test skips
                // only the same array instance.
                if (this.SteppingsInCm != value)
                {
                    Lanvemex.Components.Data.TransactionManagerHelper.UseTransaction(TransactionId.ChangeShapeLine, () => this.RasterizeInformation.SteppingsInCm = value.ToPositions());
                }
            }
        }

        /// <inheritdoc />
        [JetBrains.Annotations.NotNull]
        public Point[] SteppingsInStitches
        {
            get { return this.RasterizeInformation.SteppingsInStitches.ToPoints(); }

            set
            {
                if (this.SteppingsInStitches != value)
                {
                    // The stitch steppings are stored through ToPositionInts, while the cm
                    // steppings use ToPositions.
                    Lanvemex.Components.Data.TransactionManagerHelper.UseTransaction(TransactionId.ChangeShapeLine, () => this.RasterizeInformation.SteppingsInStitches = value.ToPositionInts());
                }
            }
        }

        #endregion

        #region Events

        /// <inheritdoc />
        public event EventHandler<EventArgs<RasterizeInformationProperties>> ItemChanged
        {
            add
            {
                this.itemChangedUiWeakEvent.Add(value);
            }

            remove
            {
                this.itemChangedUiWeakEvent.Remove(value);
            }
        }

        #endregion

        #region Methods

        /// <inheritdoc />
        public void Cleanup()
        {
            // Removes the one subscription made in the constructor.
            this.RasterizeInformation.Changed -= this.OnRasterizeInformationChanged;
        }

        /// <inheritdoc />
        public void OnLanguageChanged()
        {
            this.OnPropertyChanged(() => this.Translation);
        }

        private void OnRasterizeInformationChanged(Object sender, EventArgs<RasterizeInformationProperties> e)
        {
            switch (e.Argument)
            {
                case RasterizeInformationProperties.SteppingsInStitches:
                    this.OnPropertyChanged(() => this.SteppingsInStitches);
                    break;
                case RasterizeInformationProperties.SteppingsInCm:
                    this.OnPropertyChanged(() => this.SteppingsInCm);
                    break;
            }

            // Every argument is republished, including arguments that match neither case.
            this.itemChangedUiWeakEvent.FireEvent(this, e);
        }

        #endregion
    }
}
