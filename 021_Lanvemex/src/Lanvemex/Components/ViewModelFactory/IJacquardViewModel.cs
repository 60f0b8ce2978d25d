/*
 * Declares the table repository of jacquard item views and its batch operations. The check,
 * update, remove and select calls each take a HashSet of Key16 jacquard keys, so a key named twice
 * is acted on once. GetErrorText maps a JacquardErrorState to display text.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    public interface IJacquardViewModel : ITableRepository<ITableJacquard, IJacquardItemViewModel>, IRepositoryBindingBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Returns a jacquard item view model from the repository.
        /// </summary>
        IJacquardItemViewModel GetJacquardItemContainer();
        string GetErrorText(JacquardErrorState error);
        void CheckAndUpdateJacquards(HashSet<Key16> jacquardKeys);
        void RemoveJacquards(HashSet<Key16> jacquardKeys);

        void SelectJacquardsInPattern(HashSet<Key16> jacquardKeys);
    }
}
