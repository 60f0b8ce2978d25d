using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Represents a nullable wrapper for <see cref="IShapeNarrowingLookItemViewModel"/>.
    /// </summary>
    public class ShapeNarrowingLookItemWrapperViewModel : BindingBase
    {
        /// <summary>
        /// Gets or sets the <see cref="IShapeNarrowingLookItemViewModel"/>.
        /// </summary>
        public IShapeNarrowingLookItemViewModel ShapeNarrowingLookItemViewModel
        {
            // Wraps a narrowing-look item so a list can also offer an empty or default entry.
            // Value is nullable to stand for "no look", and IsDefaultValue marks that entry.
            get { return shapeNarrowingLookItemViewModel; }
            set
            {
                // The check is reference inequality, so a notification is raised only when a
                // different object is assigned.
                if (shapeNarrowingLookItemViewModel != value)
                {
                    shapeNarrowingLookItemViewModel = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the value flag for default values.
        /// </summary>
        public bool IsDefaultValue
        {
            get { return isDefaultValue; }
            // Unlike the wrapped item, this setter and the Value setter raise no notification, so
            // a bound view keeps the old value until it rebinds.
            set
            {
                isDefaultValue = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="ShapeNarrowingLook"/>.
        /// </summary>
        public ShapeNarrowingLook? Value
        {
            get { return value; }
            set
            {
                this.value = value;
            }
        }

        private IShapeNarrowingLookItemViewModel shapeNarrowingLookItemViewModel;
        private bool isDefaultValue;
        private ShapeNarrowingLook? value;

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="ShapeNarrowingLookItemWrapperViewModel"/> class.
        /// </summary>
        /// <param name="shapeNarrowingLookItemViewModel">
        /// The <see cref="IShapeNarrowingLookItemViewModel"/> to be wrapped.
        /// </param>
        public ShapeNarrowingLookItemWrapperViewModel(IShapeNarrowingLookItemViewModel shapeNarrowingLookItemViewModel)
        {
            // Goes through the property setter, so a PropertyChanged event is raised during
            // construction when the argument is not null; at that point no listener can be
            // attached yet.
            this.ShapeNarrowingLookItemViewModel = shapeNarrowingLookItemViewModel;
        }
    }
}
