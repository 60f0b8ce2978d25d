/*
 * Base for folder nodes in a knitting element tree, holding child folders and element items in two
 * collections that WPF can bind to from other threads. Each collection has its own lock object
 * registered with BindingOperations. Every add, remove and clear takes that same lock before
 * passing the change to Factory's SyncToUiThread helpers. Callers only get read-only wrappers, so
 * changes must go through the methods here. Subclasses supply Id, Name, FullPath and
 * IsLocalFolder.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Data;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// The KnittingElement folder.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("Folder Name = {Name} SubFolders={SubFolders.Count}")]
    public abstract class KnittingElementFolderViewModel : UI.BindingBase, IKnittingElementFolderViewModel
    {
        #region Fields

        /// <summary>
        /// The _elements.
        /// </summary>
        private readonly AsyncObservableCollection<IKnittingElementItemViewModel> elements = new AsyncObservableCollection<IKnittingElementItemViewModel>();

        /// <summary>
        /// The _sub folders.
        /// </summary>
        private readonly AsyncObservableCollection<IKnittingElementFolderViewModel> subFolders = new AsyncObservableCollection<IKnittingElementFolderViewModel>();

        /// <summary>
        /// The _elements lock object.
        /// </summary>
        private readonly object elementsLockObject = new object();

        /// <summary>
        /// The _sub folders lock object.
        /// </summary>
        private readonly object subFoldersLockObject = new object();

        #endregion


        #region Constructors and Destructors

        protected KnittingElementFolderViewModel()
        {
            // Registering each lock lets the WPF binding engine take the same lock when it reads
            // the collection, so the mutating methods below must keep locking exactly these
            // objects.
            BindingOperations.EnableCollectionSynchronization(this.elements, this.elementsLockObject);
            BindingOperations.EnableCollectionSynchronization(this.subFolders, this.subFoldersLockObject);

            // The read-only wrappers observe the private collections, so items added later still
            // appear and raise change notifications through them.
            this.SubFolders = new ReadOnlyObservableCollection<IKnittingElementFolderViewModel>(this.subFolders);
            this.Elements = new ReadOnlyObservableCollection<IKnittingElementItemViewModel>(this.elements);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the elements.
        /// </summary>
        public ReadOnlyObservableCollection<IKnittingElementItemViewModel> Elements { get; }

        /// <summary>
        /// Gets the sub folders.
        /// </summary>
        public ReadOnlyObservableCollection<IKnittingElementFolderViewModel> SubFolders { get; }

        public abstract string FullPath { get; }

        public abstract Guid Id { get; }

        public abstract bool IsLocalFolder { get; }

        public abstract string Name { get; }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Clears sub folders first, then elements; each step holds only its own lock, so the two
        /// clears are not one atomic operation.
        /// </summary>
        public void Cleanup()
        {
            this.ClearSubFolders();
            this.ClearElements();
        }

        /// <summary>
        /// Raises change notifications so bindings re-read the translated Name and FullPath and the
        /// Translation property after a language switch.
        /// </summary>
        public void OnLanguageChanged()
        {
            this.OnPropertyChanged(() => this.Name);
            this.OnPropertyChanged(() => this.FullPath);
            this.OnPropertyChanged(() => Translation);
        }

        /// <summary>
        /// The add element.
        /// </summary>
        /// <param name="newItem">
        /// The new item.
        /// </param>
        public void AddElement(IKnittingElementItemViewModel newItem)
        {
            lock (this.elementsLockObject)
            {
                // An item of the StitchSymbolConfigurationFileFatKE subtype is added only when the
                // KERepair right is granted, and is otherwise dropped silently; any other subtype
                // is always added.
                if (newItem.KnittingElementSubType != KnittingElementSubTypes.StitchSymbolConfigurationFileFatKE)
                {
                    Factory.AddSyncToUiThread(this.elements, newItem);
                }
                else if (AccessSecurity.IsRightGranted(SecurityRights.KERepair))
                {
                    Factory.AddSyncToUiThread(this.elements, newItem);
                }
            }
        }

        /// <summary>
        /// The add sub folder.
        /// </summary>
        /// <param name="newItem">
        /// The new item.
        /// </param>
        public void AddSubFolder(IKnittingElementFolderViewModel newItem)
        {
            lock (this.subFoldersLockObject)
            {
                Factory.AddSyncToUiThread(this.subFolders, newItem);
            }
        }

        /// <summary>
        /// The remove element.
        /// </summary>
        /// <param name="oldItem">
        /// The old item.
        /// </param>
        public void RemoveElement(IKnittingElementItemViewModel oldItem)
        {
            lock (this.elementsLockObject)
            {
                // Removal takes the same lock as adding, so it cannot interleave with an add or
                // with a binding read of the collection.
                Factory.RemoveSyncToUiThread(this.elements, oldItem);
            }
        }

        /// <summary>
        /// The remove sub folder.
        /// </summary>
        /// <param name="oldItem">
        /// The old item.
        /// </param>
        public void RemoveSubFolder(IKnittingElementFolderViewModel oldItem)
        {
            lock (this.subFoldersLockObject)
            {
                Factory.RemoveSyncToUiThread(this.subFolders, oldItem);
            }
        }
        #endregion

        #region Class Methods

        /// <summary>
        /// The clear elements.
        /// </summary>
        internal void ClearElements()
        {
            lock (this.elementsLockObject)
            {
                Factory.ClearSyncToUiThread(this.elements);
            }
        }

        /// <summary>
        /// The clear sub folders.
        /// </summary>
        internal void ClearSubFolders()
        {
            // Internal, so only code in this assembly can empty the folder outside of Cleanup.
            lock (this.subFoldersLockObject)
            {
                Factory.ClearSyncToUiThread(this.subFolders);
            }
        }

        #endregion
    }
}
