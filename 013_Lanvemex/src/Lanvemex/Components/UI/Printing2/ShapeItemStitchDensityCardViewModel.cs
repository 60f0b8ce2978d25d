using System;
using System.Collections.Generic;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Components.Infrastructure;


namespace Lanvemex.Components.UI.Printing2
{
    /// <summary>
    /// A shape card view model for the <see cref="Lanvemex.Components.UI.Printing.KnittingRanges.ShapeItemStitchDensityCardView"/>.
    /// </summary>
    internal sealed class ShapeItemStitchDensityCardViewModel : PrintableShapeCardViewModel
    {
        #region Fields

        private readonly ShapeItemStitchDensitiesViewModel shape;

        #endregion

        #region Constructor

        /// <summary>
        /// Holds the stitch density view-model that supplies the items and name for the card.
        /// </summary>
        public ShapeItemStitchDensityCardViewModel(ShapeItemStitchDensitiesViewModel shape)
        {
            this.shape = shape;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Bound as the row source. The items are returned straight from the shape, so changes to
        /// the shape show up on the card.
        /// </summary>
        [System.ComponentModel.Bindable(true)]
        public IEnumerable<ITableItemStitchDensityViewModel> TableItems
        {
            get { return shape.TableItems; }
        }
        
        [System.ComponentModel.Bindable(true)]
        public String Caption
        {
            // The caption joins the knitting ranges title and the shape name with a single space.
            get { return Lanvemex.Components.Infrastructure.General.Join(" ", Lanvemex.Components.Resources.Language.Translation.ResourceFunctions.GlobalResourceManager.KnittingRanges.ToString(), this.shape.Name); }
        }
        #endregion

    }
}
