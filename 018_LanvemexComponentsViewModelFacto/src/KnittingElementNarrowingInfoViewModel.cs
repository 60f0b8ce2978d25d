using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// The KnittingElementInfo view model.
    /// </summary>
    public class KnittingElementNarrowingInfoViewModel : BindingBase, IKnittingElementNarrowingInfoViewModel
    {
        #region Fields

        /// <summary>
        /// The regionized knitting element.
        /// </summary>
        private readonly IRegionizedKnittingElementData regionizedKnittingElement;

        /// <summary>
        /// The shape narrowing look.
        /// </summary>
        private IList<ShapeNarrowingLook> shapeNarrowingLook;
        /// <summary>
        /// Like the look list, this stays null unless something assigns it.
        /// </summary>
        private IList<ShapeOverlapWidthNarrowing> shapeNarrowingOverlapWidth;

        #endregion

        #region Constructors and Destructors
        /// <summary>
        /// Initializes a new instance of the <see cref="KnittingElementNarrowingInfoViewModel"/> class.
        /// </summary>
        public KnittingElementNarrowingInfoViewModel(IRegionizedKnittingElementData regionizedKnittingElement)
        {
            this.regionizedKnittingElement = regionizedKnittingElement;

            this.LoadInformation();
        }

        #endregion

        #region Properties
        /// <summary>
        /// Exposes the stored list itself, so callers see the same instance rather than a copy.
        /// </summary>
        public IList<ShapeNarrowingLook> PossibleShapeNarrowingLook => this.shapeNarrowingLook;

        public IList<IShapeNarrowingLookItemViewModel> PossibleShapeNarrowingLookItemViewModels
        {
            get
            {
                var factory = ViewModel.Factory;
                var shapeNarrowingItems = factory.GetShapeNarrowingLookViewModel().Items.ToList();

                // Filters the factory's look items against the possible looks and is recomputed on
                // each access. A null possible list yields no items.
                return shapeNarrowingItems.Where(itm => this.PossibleShapeNarrowingLook?.Contains(itm.Value) == true).ToList();
            }
        }

        public IList<ShapeOverlapWidthNarrowing> PossibleShapeOverlapWidthNarrowing => this.shapeNarrowingOverlapWidth;

        public IList<IShapeOverlapWidthNarrowingItemViewModel> PossibleShapeOverlapWidthNarrowingItemViewModels 
        {
            get
            {
                var factory = ViewModel.Factory;
                var shapeNarrowingItems = factory.GetShapeOverlapWidthNarrowingViewModel().Items.ToList();

                // Items with a null value are skipped before the lookup, because the possible list
                // holds non-nullable values.
                return shapeNarrowingItems.Where(itm => itm.Value != null && this.PossibleShapeOverlapWidthNarrowing?.Contains(itm.Value.Value) == true).ToList();
            }
        }
        #endregion

        #region Private

        /// <summary>
        /// Loads the information.
        /// </summary>
        private void LoadInformation()
        {

        }

        #endregion
    }
}
