/*
 * Declares the bindable settings of a single narrowing: filling element, increase, look and width.
 */
using System;
using System.ComponentModel;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using JetBrains.Annotations;

namespace Lanvemex.Components.ViewModelFactory
{
    public interface INarrowingRefViewModel : IRepositoryBindingBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Each nullable settable property here (filling, increase, look, width) has a non-nullable
        /// Default counterpart of the same type. When a nullable value is null, the Default value
        /// can still be read.
        /// </summary>
        UnionKeyOrId DefaultFillingUnionKeyOrId { get; }
        int DefaultIncrease { get; }
        ShapeNarrowingLook DefaultShapeNarrowingLook { get; }
        ushort DefaultWidth { get; }
        UnionKeyOrId? FillingUnionKeyOrId { get; set; }
        int? Increase { get; set; }
        ShapeNarrowingLook? ShapeNarrowingLook { get; set; }
        ushort? Width { get; set; }
        IKnittingElementItemViewModel DefaultFillingKnittingElementViewModel { get; }
        /// <summary>
        /// Marked CanBeNull, while the default filling view model above carries no such mark.
        /// </summary>
        [CanBeNull]
        IKnittingElementItemViewModel FillingKnittingElementViewModel { get; }

        event EventHandler<EventArgs<NarrowingRefProperties>> ItemChanged;
    }
}
