/*
 * Builds the selectable list of cycle behaviour types, creating one CycleBehaviorTypeItemViewModel
 * for every CycleBehaviorType member, so the list follows the enum without further edits here.
 */
using System;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Static repository for <see cref="CycleBehaviorType"/>
    /// </summary>
    public class CycleBehaviorTypeViewModel : StaticRepository<ICycleBehaviorTypeItemViewModel, CycleBehaviorType>, ICycleBehaviorTypeViewModel
    {
        #region Constuct

        public CycleBehaviorTypeViewModel()
        {
            InternalItems = new AsyncObservableCollection<ICycleBehaviorTypeItemViewModel>();

            // Enum.GetValues returns the members sorted by underlying value, which sets the list
            // order, and Empty is included.
            foreach (CycleBehaviorType cycleBehaviorType in Enum.GetValues(typeof(CycleBehaviorType)))
            {
                InternalItems.Add(CreateNewItem(cycleBehaviorType));
            }
        }
        #endregion

        internal sealed override ICycleBehaviorTypeItemViewModel CreateNewItem(CycleBehaviorType value)
        {
            return new CycleBehaviorTypeItemViewModel(value);
        }

        protected override void SetBaseInformation()
        {
            // Empty by intend
        }
    }
}
