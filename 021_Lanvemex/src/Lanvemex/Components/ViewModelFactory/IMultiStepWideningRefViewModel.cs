/*
 * Declares the bindable view of a multi-step widening. It has a nullable filling key beside a
 * non-nullable default, each with an element view model, and a read-only collection of step view
 * models. Steps are created, added and deleted through the methods, and ItemChanged reports which
 * MultiStepWideningRefProperties member changed.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using JetBrains.Annotations;

namespace Lanvemex.Components.ViewModelFactory
{
    public interface IMultiStepWideningRefViewModel : IRepositoryBindingBase, INotifyPropertyChanged
    {
        IMultiStepWideningRef DataItem { get; }

        IKnittingElementItemViewModel DefaultFillingKnittingElementViewModel { get; }
        UnionKeyOrId DefaultFillingUnionKeyOrId { get; }
        /// <summary>
        /// Marked CanBeNull, unlike the default filling view model above, so callers must
        /// null-check it.
        /// </summary>
        [CanBeNull]
        IKnittingElementItemViewModel FillingKnittingElementViewModel { get; }

        UnionKeyOrId? FillingUnionKeyOrId { get; set; }
        ReadOnlyObservableCollection<IMultiStepWideningItemRefViewModel> MultiStepWideningItemCollection { get; }

        void AddMultiStepWideningItem(IMultiStepWideningItemRef item);
        /// <summary>
        /// Creates a step data item. AddMultiStepWideningItem is the separate call that adds it.
        /// </summary>
        IMultiStepWideningItemRef CreateMultiStepWideningItem();
        /// <summary>
        /// Deletion has overloads for the data item and for its view model.
        /// </summary>
        void DeleteMultiStepWideningItem(IMultiStepWideningItemRef item);
        void DeleteMultiStepWideningItem(IMultiStepWideningItemRefViewModel item);

        event EventHandler<EventArgs<MultiStepWideningRefProperties>> ItemChanged;
    }
}
