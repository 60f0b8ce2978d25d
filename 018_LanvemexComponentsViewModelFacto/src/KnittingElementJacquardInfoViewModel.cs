/*
 * Collects the jacquard picture sides set on the tiles of a regionized knitting element. They are
 * computed once in the constructor and exposed as a list afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// The KnittingElementJacquardInfo view model.
    /// </summary>
    public class KnittingElementJacquardInfoViewModel : IKnittingElementJacquardInfoViewModel
    {
        #region Fields

        /// <summary>
        /// The regionized knitting element.
        /// </summary>
        private readonly IRegionizedKnittingElementData regionizedKnittingElement;

        /// <summary>
        /// Starts empty, so PossiblePictureSides is an empty list rather than null when the element
        /// is null or is not a jacquard element.
        /// </summary>
        private IList<JacquardPictureSide> possiblePictureSides = new List<JacquardPictureSide>();

        #endregion
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="KnittingElementJacquardInfoViewModel"/> class.
        /// </summary>
        public KnittingElementJacquardInfoViewModel(IRegionizedKnittingElementData regionizedKnittingElement)
        {
            this.regionizedKnittingElement = regionizedKnittingElement;

            // The list is built only here, so later changes to the element are not reflected.
            this.LoadInformation();
        }
        #endregion
        #region Properties
        public IList<JacquardPictureSide> PossiblePictureSides => this.possiblePictureSides;
        #endregion
        #region Private

        /// <summary>
        /// Loads the information.
        /// </summary>
        private void LoadInformation()
        {
            if (this.regionizedKnittingElement != null)
            {
                if (this.regionizedKnittingElement.KnittingElementType != KnittingElementTypes.JacquardElement)
                {
                    return;
                }

                // Requests tiles from row 0 to NrOfRows - 1 so every row is covered; with 10 rows
                // the call passes 0 and 9.
                var tiles = this.regionizedKnittingElement.GetTilesOfKe(0, this.regionizedKnittingElement.StateData.NrOfRows - 1).ToList();

                // Tiles without a picture side are skipped, and duplicates are kept, so two tiles
                // with the same side give two entries.
                this.possiblePictureSides = tiles.Where(tile => tile.AttribValues.PictureSide != null).Select(tile => tile.AttribValues.PictureSide.Value).ToList();
            }          
        }
        #endregion
    }
}
