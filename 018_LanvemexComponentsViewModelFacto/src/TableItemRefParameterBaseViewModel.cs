/*
 * Views a parameter table item and owns one node view model for each data node. The constructor
 * subscribes to node change events and passes each existing node to the abstract OnNodeAdded. It
 * then takes as main node the node view model whose region key equals Key16.Empty. Node add and
 * remove calls pass straight to the data item; the change handler then adds through OnNodeAdded or
 * removes and cleans up the matching view model. Setters use the compare-then-transaction pattern,
 * ordering follows SortIndex, and Cleanup detaches the node event.
 */
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI;
using Lanvemex.ExtensionMethods;
using Lanvemex.Translation;
using Lanvemex.Vision;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;

namespace Lanvemex.Components.ViewModelFactory
{
    public abstract class TableItemRefParameterBaseViewModel<TViewModel, TDataTableItem, TNodeViewModel, TDataNode> : TableItemRefBaseViewModel<TViewModel, TDataTableItem>,
        ITableItemRefParameterBaseViewModel<TDataTableItem, TNodeViewModel, TDataNode>, ITableItemRefParameterBaseViewModelT
        where TViewModel : TableRefBaseViewModel
        where TDataTableItem : ITableItemRefParameterBase<TDataNode>
        where TNodeViewModel : ITableItemNodeBaseViewModel<TDataNode>
        where TDataNode : ITableItemRefNodeBase
    {
        protected TableItemRefParameterBaseViewModel(TViewModel parentViewModel, TDataTableItem tableDataItem) : base(parentViewModel, tableDataItem)
        {
            NodeViewModels = new AsyncObservableCollection<TNodeViewModel>();

            tableDataItem.NodesCollectionChanged += OnNodesCollectionChanged;

            // The main node lookup below sees only what OnNodeAdded implementations place in
            // NodeViewModels.
            foreach (var dataItem in DataItem.Nodes)
            {
                // The true flag marks construction-time nodes; the created view model returned
                // here is not used.
                OnNodeAdded(dataItem, true);
            }

            // First throws InvalidOperationException when no node has the empty region key, so
            // such a node must exist at construction. The result stays fixed for the object's
            // lifetime.
            MainNodeViewModel = NodeViewModels.First(nodeVm => nodeVm.NodeItem.RegionKey.Key == Key16.Empty.Key);

            NodeViewModelCollection = new ReadOnlyObservableCollection<TNodeViewModel>(NodeViewModels);
        }

        public abstract string IndicatorText { get; }

        /// <summary>
        /// Reads and writes go through ItemColor, so a color change is recorded in the same
        /// transaction-wrapped setter.
        /// </summary>
        public Color Color
        {
            get => ItemColor.Color;
            set
            {
                // The raw Color values are compared, and a differing value is wrapped in a new
                // DataColor.
                if (ItemColor.Color != value)
                    ItemColor = new DataColor(value);
            }
        }

        /// <summary>
        /// Determines if this item can be used in a Sintral function call.
        /// </summary>
        public bool IsUsedInSintralFunction
        {
            get => DataItem.IsUsedInSintralFunction;
            set
            {
                if (IsUsedInSintralFunction != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.SetViewModelValue, () => DataItem.IsUsedInSintralFunction = value);
                }
            }
        }

        /// <summary>
        /// Determines if the item is a favorite for the user.
        /// </summary>
        public bool IsFavorite
        {
            get => DataItem.IsFavorite;
            set
            {
                if (IsFavorite != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.SetViewModelValue, () => DataItem.IsFavorite = value);
                }
            }
        }

        /// <summary>
        /// Determines if the item can be overwritten.
        /// </summary>
        public bool IsOverwritable
        {
            get => DataItem.IsOverwritable;
            set
            {
                if (IsOverwritable != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.SetViewModelValue, () => DataItem.IsOverwritable = value);
                }
            }
        }

        public bool IsInSetup
        {
            get => DataItem.IsInSetup;
            set
            {
                if (IsInSetup != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.SetViewModelValue, () => DataItem.IsInSetup = value);
                }
            }
        }

        public DataColor ItemColor
        {
            get => DataItem.ItemColor;
            set
            {
                if (ItemColor != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.SetViewModelValue, () => DataItem.ItemColor = value);
                }
            }
        }

        public TNodeViewModel MainNodeViewModel { get; }
        public ReadOnlyObservableCollection<TNodeViewModel> NodeViewModelCollection { get; }

        public AsyncObservableCollection<TNodeViewModel> NodeViewModels { get; }

        public ushort SortIndex
        {
            get => DataItem.SortIndex;
            set
            {
                if (SortIndex != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.SetViewModelValue, () => DataItem.SortIndex = value);
                }
            }
        }

        /// <summary>
        /// Gives the non-generic interface the same main node as the typed property.
        /// </summary>
        ITableItemNodeBaseViewModel ITableItemRefParameterBaseViewModelT.MainNodeViewModel => MainNodeViewModel;

        public override int CompareTo(object obj)
        {
            var otherParameterRef = obj as ITableItemRefParameterBaseViewModel;
            // Both ushort values are promoted to int, so the difference cannot overflow; for
            // example SortIndex 3 against 10 gives -7. Unlike the base comparison, an object of
            // any other type throws instead of returning 1.
            if (otherParameterRef != null)
                return SortIndex - otherParameterRef.SortIndex;
            throw new ArgumentException($"{nameof(obj)} is not a valid type");
        }

        public override void OnLanguageChanged()
        {
            // Only node view models that derive from RepositoryBindingBase are notified, and they
            // are notified before the base handling runs.
            NodeViewModels.OfType<RepositoryBindingBase>().ForEach(itm => itm.OnLanguageChanged());
            base.OnLanguageChanged();
        }

        public virtual TDataNode CreateNode(Key16 designRegionKey)
        {
            return DataItem.CreateNode(designRegionKey);
        }

        /// <summary>
        /// NodeViewModels is not touched here; it changes only in OnNodesCollectionChanged.
        /// </summary>
        public void AddNode(TDataNode node)
        {
            DataItem.AddNode(node);
        }

        public void RemoveNode(TDataNode node)
        {
            DataItem.RemoveNode(node);
        }

        public void RemoveNode(TNodeViewModel node)
        {
            DataItem.RemoveNode(node.NodeItem);
        }

        public void RemoveNode(IDesignRegionData region)
        {
            DataItem.RemoveNode(region);
        }

        public void RemoveNode(Key16 designRegionKey)
        {
            DataItem.RemoveNode(designRegionKey);
        }

        public override void Cleanup()
        {
            // Once detached, node changes in the data item no longer reach NodeViewModels.
            DataItem.NodesCollectionChanged -= OnNodesCollectionChanged;
        }

        protected abstract TNodeViewModel OnNodeAdded(TDataNode newItem, bool initial);

        protected virtual void OnNodeRemoved(TDataNode nodeToRemove)
        {
            // The node view model is matched through Equals on its NodeItem; if nothing matches,
            // nothing is removed.
            TNodeViewModel nodeViewModel = NodeViewModels.FirstOrDefault(itm => itm.NodeItem.Equals(nodeToRemove));

            if (nodeViewModel != null)
            {
                // Removal goes through Factory.RemoveSyncToUiThread, and the view model is cleaned
                // up only after that call.
                Factory.RemoveSyncToUiThread(NodeViewModels, nodeViewModel);
                nodeViewModel.Cleanup();
            }
        }

        private void OnNodesCollectionChanged(object sender, EventArgs<TableItemRefNodesChangeType, TDataNode> e)
        {
            var node = e.SecondArgument;
            // Change types other than Added and Removed are ignored.
            switch (e.FirstArgument)
            {
                case TableItemRefNodesChangeType.Added:
                    // The false flag separates later additions from those made during
                    // construction.
                    OnNodeAdded(node, false);
                    break;
                case TableItemRefNodesChangeType.Removed:

                    OnNodeRemoved(node);
                    break;
            }
        }
    }
}
