using Lanvemex.Components.Data.PatternData.KnittingElement;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Represents the KnittingElementData view model.
    /// </summary>
    public class KnittingElementDataViewModel : TablePresenterViewModel, IKnittingElementDataViewModel
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="KnittingElementDataViewModel"/> class.
        /// </summary>
        /// <param name="knittingElementData">
        /// The knitting element data.
        /// </param>
        public KnittingElementDataViewModel(IKnittingElementData knittingElementData)
            : base(knittingElementData, TableDataPresenterType.KnittingElementData, true)
        {
            // The same data is also handed to the base table presenter, which shows all
            // attributes.
            this.KnittingElementData = knittingElementData;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the knittingElementData.
        /// </summary>
        public IKnittingElementData KnittingElementData { get; }
        #endregion

        #region Methods

        /// <summary>
        /// Fills the information of the viewmodel.
        /// </summary>
        protected override void SetBaseInformation()
        {
        }
        #endregion
    }
}
