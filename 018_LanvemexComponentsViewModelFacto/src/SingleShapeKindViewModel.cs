namespace Lanvemex.Components.ViewModelFactory
{
    using System;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.UI;

    /// <summary>
    /// Represents the single shape kind view model.
    /// </summary>
    /// <seealso cref="StaticRepository{ISingleShapeKindItemViewModel, SingleShapeKind}" />
    /// <seealso cref="ISingleShapeKindViewModel" />
    public class SingleShapeKindViewModel : StaticRepository<ISingleShapeKindItemViewModel, SingleShapeKind>, ISingleShapeKindViewModel
    {
        /// <summary>
        /// One entry per SingleShapeKind value, including None, ordered by underlying number.
        /// </summary>
        public SingleShapeKindViewModel()
        {
            InternalItems = new AsyncObservableCollection<ISingleShapeKindItemViewModel>();
            foreach (SingleShapeKind type in System.Enum.GetValues(typeof(SingleShapeKind)))
            {
                // Adding an enum member adds an entry here; its text needs a case in the item
                // class.
                InternalItems.Add(this.CreateNewItem(type));
            }
        }

        /// <summary>
        /// Creates a new item using a specific value.
        /// </summary>
        /// <param name="value">The value being represented by the new view model item.</param>
        /// <returns>
        /// New item.
        /// </returns>
        internal sealed override ISingleShapeKindItemViewModel CreateNewItem(SingleShapeKind value)
        {
            return new SingleShapeKindItemViewModel(value);
        }

        /// <summary>
        /// Sets the base information.
        /// </summary>
        protected override void SetBaseInformation()
        {
        }
    }
}
