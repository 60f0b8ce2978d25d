using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// The KnitInOutInfo view model.
    /// </summary>
    public class KnittingElementKnitInOutInfoViewModel : BindingBase, IKnittingElementKnitInOutInfoViewModel
    {
        #region Fields

        /// <summary>
        /// The regionizedKnittingElementData.
        /// </summary>
        private readonly IRegionizedKnittingElementData regionizedKnittingElementData;

        /// <summary>
        /// The repetitions width.
        /// </summary>
        private IEnumerable<int> repetitionsWidth;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="KnittingElementKnitInOutInfoViewModel"/> class.
        /// </summary>
        public KnittingElementKnitInOutInfoViewModel(IRegionizedKnittingElementData regionizedKnittingElementData)
        {
            this.regionizedKnittingElementData = regionizedKnittingElementData;
            // Called once during construction, so values are not refreshed if the element data
            // changes later.
            this.LoadInformation();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets a value indicating whether has attribute in separate row.
        /// </summary>
        public bool HasAttributeInSeparateRow
        {
            get
            {
                return hasAttributeInSeparateRow;
            }
            private set
            {
                // Raises a change notification only when the value really differs, so repeated
                // assignments do not make bindings refresh.
                if (this.HasAttributeInSeparateRow != value)
                {
                    this.hasAttributeInSeparateRow = value;
                    this.OnAutoPropertyChanged();
                }
            }
        }

        private bool hasAttributeInSeparateRow;

        /// <summary>
        /// Gets the repetitions width.
        /// </summary>
        public IEnumerable<int> RepetitionsWidth
        {
            get
            {
                return this.repetitionsWidth;
            }
            private set
            {
                // Compares by reference, so assigning a new sequence with equal contents still
                // raises a notification.
                if (this.RepetitionsWidth != value)
                {
                    this.repetitionsWidth = value;
                    this.OnAutoPropertyChanged();
                }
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
