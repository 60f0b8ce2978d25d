/*
 * Declares the bindable view of a multi-step narrowing. It holds its steps as item view models,
 * pleat and spike settings as unsigned shorts, and a filling knitting element. The filling is a
 * nullable UnionKeyOrId beside a non-nullable default, each with its element view model. Steps are
 * created, added and deleted through the methods, and ItemChanged reports which
 * MultiStepNarrowingRefProperties member changed.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using JetBrains.Annotations;

namespace Lanvemex.Components.ViewModelFactory
{
    public interface IMultiStepNarrowingRefViewModel : IRepositoryBindingBase, INotifyPropertyChanged
    {
        IMultiStepNarrowingRef DataItem { get; }

        /// <summary>
        /// The default filling has a non-nullable key. The chosen filling's key is nullable, and
        /// its view model is marked CanBeNull, so callers check it before use.
        /// </summary>
        IKnittingElementItemViewModel DefaultFillingKnittingElementViewModel { get; }
        UnionKeyOrId DefaultFillingUnionKeyOrId { get; }
        [CanBeNull]
        IKnittingElementItemViewModel FillingKnittingElementViewModel { get; }

        UnionKeyOrId? FillingUnionKeyOrId { get; set; }

        /// <summary>
        /// Read-only observable collection of step view models, so steps change through the methods
        /// below.
        /// </summary>
        ReadOnlyObservableCollection<IMultiStepNarrowingItemRefViewModel> MultiStepNarrowingItemCollection { get; set; }
        ushort PleatDistance { get; set; }
        ushort PleatNumber { get; set; }
        ushort PleatOverlap { get; set; }
        ushort SpikeDistance { get; set; }
        ushort SpikeDistanceToCenter { get; set; }
        ushort SpikeRibWidth { get; set; }
        ShapeMultiStepSpikeType SpikeType { get; set; }

        void AddMultiStepNarrowingItem(IMultiStepNarrowingItemRef item);
        /// <summary>
        /// Creates a step data item. Adding it is the separate AddMultiStepNarrowingItem call.
        /// </summary>
        IMultiStepNarrowingItemRef CreateMultiStepNarrowingItem();
        /// <summary>
        /// Deleting a step works from either the data item or its view model.
        /// </summary>
        void DeleteMultiStepNarrowingItem(IMultiStepNarrowingItemRef item);
        void DeleteMultiStepNarrowingItem(IMultiStepNarrowingItemRefViewModel item);

        event EventHandler<EventArgs<MultiStepNarrowingRefProperties>> ItemChanged;
    }


}
