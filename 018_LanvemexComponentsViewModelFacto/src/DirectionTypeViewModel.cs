/*
 * Builds the list of the three direction choices, Left, Right and Static, in that order, each
 * wrapped by CreateNewItem in a DirectionTypeItemViewModel.
 */
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Static repository for <see cref="DirectionType"/>
    /// </summary>
    public class DirectionTypeViewModel : StaticRepository<IDirectionTypeItemViewModel, DirectionType?>, IDirectionTypeViewModel
    {
        #region Constuct

        public DirectionTypeViewModel()
        {
            InternalItems = new AsyncObservableCollection<IDirectionTypeItemViewModel>();

            InternalItems.Add(CreateNewItem(DirectionType.Left));
            InternalItems.Add(CreateNewItem(DirectionType.Right));
            InternalItems.Add(CreateNewItem(DirectionType.Static));
        }
        #endregion

        /// <summary>
        /// The repository is typed on DirectionType?, but the item needs a plain value. Reading
        /// value.Value therefore requires a non-null argument and throws InvalidOperationException
        /// on null.
        /// </summary>
        internal sealed override IDirectionTypeItemViewModel CreateNewItem(DirectionType? value)
        {
            return new DirectionTypeItemViewModel(value.Value);
        }

        protected override void SetBaseInformation()
        {
            // Empty by intend
        }
    }
}
