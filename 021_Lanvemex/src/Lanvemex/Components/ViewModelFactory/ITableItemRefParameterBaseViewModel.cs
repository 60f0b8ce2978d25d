namespace Lanvemex.Components.ViewModelFactory
{
    using System.Windows.Media;

    using JetBrains.Annotations;

    using Lanvemex.Components.Business;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.State;
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// Interface to all items in <see cref="ITableParameterBaseViewModel"/> and <see cref="ITableItemRefParameterBaseViewModelT"/>
    /// </summary>
    public interface ITableItemRefParameterBaseViewModel : ITableItemRefBaseViewModel
    {
        /// <summary>
        /// Color is a WPF System.Windows.Media.Color value, and ItemColor below is a DataColor.
        /// They are two separately settable properties.
        /// </summary>
        Color Color
        {
            get; set;
        }

        bool IsFavorite
        {
            get; set;
        }

        bool IsOverwritable
        {
            get; set;
        }

        /// <summary>
        /// All of these flags are plain settable bools with no null state.
        /// </summary>
        bool IsInSetup
        {
            get; set;
        }

        bool IsUsedInSintralFunction
        {
            get; set;
        }

        DataColor ItemColor
        {
            get; set;
        }

        // ReSharper disable once UnusedMember.Global
        ushort SortIndex
        {
            // SortIndex is a ushort, so sort positions are limited to 0..65535.
            get; set;
        }

        /// <summary>
        /// Gets the text which is rendered in table displays
        /// </summary>
        string IndicatorText { get; }
    }

    /// <summary>
    /// Interface to all items in <see cref="ITableParameterBaseViewModel"/>
    /// </summary>
    public interface ITableItemRefParameterBaseViewModelT : ITableItemRefParameterBaseViewModel
    {
        /// <summary>
        /// This untyped main node is hidden by the TNodeViewModel-typed one in the generic
        /// interface below.
        /// </summary>
        ITableItemNodeBaseViewModel MainNodeViewModel
        {
            get;
        }
    }

    /// <summary>
    /// Interface to all items in <see cref="ITableParameterBaseViewModel" />
    /// </summary>
    /// <typeparam name="TDataTableItem">The type of the data table item.</typeparam>
    /// <typeparam name="TNodeViewModel">The type of the node view model.</typeparam>
    /// <typeparam name="TDataNode">The type of the data node.</typeparam>
    public interface ITableItemRefParameterBaseViewModel<out TDataTableItem, TNodeViewModel, TDataNode> : ITableItemRefBaseViewModel<TDataTableItem>, ITableItemRefParameterBaseViewModelT
        where TDataTableItem : ITableItemRefParameterBase
        where TDataNode : ITableItemRefNodeBase
        where TNodeViewModel : ITableItemNodeBaseViewModel<TDataNode>
    {
        /// <summary>
        /// Only TDataTableItem can be covariant. TDataNode and TNodeViewModel appear as parameters
        /// of AddNode and RemoveNode, so they have to stay invariant.
        /// </summary>
        new TDataTableItem DataItem
        {
            get;
        }

        /// <summary>
        /// The new keyword hides the untyped MainNodeViewModel with the typed one.
        /// </summary>
        new TNodeViewModel MainNodeViewModel
        {
            get;
        }

        /// <summary>
        /// Gets the collection of node view models.
        /// </summary>
        System.Collections.ObjectModel.ReadOnlyObservableCollection<TNodeViewModel> NodeViewModelCollection
        {
            // The collection is read-only, so nodes are added and removed only through the methods
            // of this interface.
            get;
        }

        /// <summary>
        /// The [NotNull] attribute means passing null breaks the contract.
        /// </summary>
        void AddNode([NotNull] TDataNode node);

        /// <summary>
        /// The [NotNull] attribute means CreateNode must return an instance for the given design
        /// region key. It must never return null.
        /// </summary>
        [NotNull]
        TDataNode CreateNode(Key16 designRegionKey);

        void RemoveNode([NotNull] TDataNode node);

        /// <summary>
        /// Nodes can be removed by data node, by node view model, by design region or by design
        /// region key.
        /// </summary>
        void RemoveNode([NotNull] TNodeViewModel node);

        /// <summary>
        ///     Removes the node associated to the specified design region.
        /// </summary>
        /// <param name="region">The design region.</param>
        void RemoveNode([NotNull] IDesignRegionData region);

        /// <summary>
        ///     Removes the node associated to the specified design region.
        /// </summary>
        /// <param name="designRegionKey">The design region key.</param>
        void RemoveNode(Key16 designRegionKey);
    }
}
