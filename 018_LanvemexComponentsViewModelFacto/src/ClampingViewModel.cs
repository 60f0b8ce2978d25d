/*
 * Builds the fixed list of clamping choices offered for selection, one ClampingItemViewModel per
 * Clamp value, held in the order the constructor adds them.
 */
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Static repository for <see cref="Clamp"/>
    /// </summary>
    public class ClampingViewModel : StaticRepository<IClampingItemViewModel, Clamp>, IClampingViewModel
    {
        #region Constuct
        public ClampingViewModel()
        {
            InternalItems = new AsyncObservableCollection<IClampingItemViewModel>();

            // The values are added one by one rather than by enumerating Clamp, so this sequence
            // is the list order and only these seven values appear.
            InternalItems.Add(CreateNewItem(Clamp.Automatic));
            InternalItems.Add(CreateNewItem(Clamp.Clamp));
            InternalItems.Add(CreateNewItem(Clamp.ClampAfterDesignRows));
            InternalItems.Add(CreateNewItem(Clamp.ClampAfterTechnicRows));
            InternalItems.Add(CreateNewItem(Clamp.ClampEndPattern));
            InternalItems.Add(CreateNewItem(Clamp.ClampOnStartEnd));
            InternalItems.Add(CreateNewItem(Clamp.NotClamp));
        }
        #endregion

        internal sealed override IClampingItemViewModel CreateNewItem(Clamp value)
        {
            return new ClampingItemViewModel(value);
        }

        /// <summary>
        /// No repository-level information is set for this list.
        /// </summary>
        protected override void SetBaseInformation()
        {
            // Empty by intend
        }
    }
}
