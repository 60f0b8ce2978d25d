using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// The KnittingElementWideningInfo view model.
    /// </summary>
    public class KnittingElementWideningInfoViewModel : IKnittingElementWideningInfoViewModel
    {
        #region Fields

        /// <summary>
        /// The regionized knitting element.
        /// </summary>
        private readonly IRegionizedKnittingElementData regionizedKnittingElement;

        /// <summary>
        /// The shape overlap width widening.
        /// </summary>
        private IList<ShapeOverlapWidthWidening> shapeOverlapWidthWidening;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="KnittingElementWideningInfoViewModel"/> class.
        /// </summary>
        public KnittingElementWideningInfoViewModel(IRegionizedKnittingElementData regionizedKnittingElement)
        {
            this.regionizedKnittingElement = regionizedKnittingElement;

            this.LoadInformation();
        }

        #endregion

        #region Properties
        public IList<IShapeOverlapWidthWideningItemViewModel> PossibleShapeOverlapWidthWideningItemViewModels
        {
            get
            {
                var factory = ViewModel.Factory;
                // Builds the list again on every read from the factory's full item list, keeping
                // only values present in the possible list.
                var shapeOverlapItems = factory.GetShapeOverlapWidthWideningViewModel().Items.ToList();

                // A null possible list yields no items.
                return shapeOverlapItems.Where(itm => this.PossibleShapeOverlapWidthWidening?.Contains(itm.Value) == true).ToList();
            }
        }

        /// <summary>
        /// Stays null unless assigned, which the shown code never does.
        /// </summary>
        public IList<ShapeOverlapWidthWidening> PossibleShapeOverlapWidthWidening => this.shapeOverlapWidthWidening;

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
