/*
 * Pairs a ShapeNarrowingLook value with the base class's display and indicator fields. The value
 * is not nullable, so it starts at the type's default, and its setter raises no change
 * notification.
 */
using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Components.ViewModelFactory
{
    public class DefaultShapeNarrowingLookItemViewModel : DefaultStaticRepositoryItemViewModel, IShapeNarrowingLookItemViewModel
    {
        #region private fields

        private ShapeNarrowingLook	value;

        #endregion

        #region Properties

        public ShapeNarrowingLook Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }

        #endregion
    }
}
