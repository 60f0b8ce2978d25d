/*
 * Declares a bindable folder of knitting elements identified by a Guid, with a name, full path and
 * local flag.
 */
using System.Collections.ObjectModel;
using System;
using System.ComponentModel;

namespace Lanvemex.Components.ViewModelFactory
{
    public interface IKnittingElementFolderViewModel : IRepositoryItem, IRepositoryBindingBase, INotifyPropertyChanged
    {
        ReadOnlyObservableCollection<IKnittingElementItemViewModel> Elements { get; }
        Guid Id { get; }
        bool IsLocalFolder { get; }
        string Name { get; }
        /// <summary>
        /// Subfolders are folder view models of this same type, so folders form a tree read through
        /// nested read-only observable collections.
        /// </summary>
        ReadOnlyObservableCollection<IKnittingElementFolderViewModel> SubFolders { get; }
        string FullPath { get; }
    }
}
