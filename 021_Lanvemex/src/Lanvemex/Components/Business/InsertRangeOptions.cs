using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Business
{

    #region InsertRangeOptions
    /// <summary>
    /// Used as argument for FillInsertModeAttributesRange. 
    /// Caller tells if he is in insert mode (and which direction) or not (and which direction).
    /// </summary>
    public class InsertRangeOptions
    {

        public InsertRangeOptions()
        {
            // IsInsertActive stays false, so a default instance means "not inserting" with row
            // direction.
            this.Direction = StateDirection.Rows;
        }
        public InsertRangeOptions(bool isInsertActive, StateDirection direction)
        {
            this.IsInsertActive = isInsertActive;
            this.Direction = direction;
        }


        /// <summary>
        /// The property IsInsertActive determines if insert mode is active.
        /// </summary>
        public bool IsInsertActive { get; private set; }

        /// <summary>
        /// The direction of the insert operation.
        /// </summary>
        public StateDirection Direction { get; private set; }
    }

    #endregion
}
