/*
 * Declares the bindable view of one grading point dependency. The wrapped
 * IGradingPointDependencyRef, its Kind and its mirroring flag are read-only, while the referenced
 * points, orientation and IsIgnored are settable. Each referenced point is a nullable Key16 paired
 * with a read-only row view model. Changes are raised through PropertyChanged and a Changed event
 * typed by GradingPointDependencyRefProperties.
 */
using System;
using System.ComponentModel;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using JetBrains.Annotations;

namespace Lanvemex.Components.ViewModelFactory
{
    public interface IGradingPointDependencyViewModel : IRepositoryBindingBase, INotifyPropertyChanged
    {
        IGradingPointDependencyRef GradingPointDependencyData { get; }
        bool IsMirroredOnVerticalOriginAxis { get; }
        /// <summary>
        /// Kind has no setter, so through this interface a dependency cannot be switched to another
        /// kind.
        /// </summary>
        GradingPointDependendyKind Kind { get; }
        /// <summary>
        /// The Key16 is nullable, so no point set is a legal state. The paired view model below is
        /// marked CanBeNull, and callers must check it before use; the same holds for every key and
        /// view-model pair in this interface.
        /// </summary>
        Key16? KindAxisGradingPoint1 { get; set; }
        [CanBeNull]
        ITableItemGradingPointViewModel KindAxisGradingPoint1ViewModel { get; }
        Key16? KindAxisGradingPoint2 { get; set; }
        [CanBeNull]
        ITableItemGradingPointViewModel KindAxisGradingPoint2ViewModel { get; }
        Key16? KindMirrorGradingPointAxis { get; set; }
        [CanBeNull]
        ITableItemGradingPointViewModel KindMirrorGradingPointAxisViewModel { get; }
        Key16? KindMirrorGradingPointMirrored { get; set; }
        [CanBeNull]
        ITableItemGradingPointViewModel KindMirrorGradingPointMirroredViewModel { get; }
        Key16? KindPositionGradingPoint { get; set; }
        [CanBeNull]
        ITableItemGradingPointViewModel KindPositionGradingPointViewModel { get; }
        GradingPointDependencyOrientation Orientation { get; set; }

        /// <summary>
        /// Whether the single shape business's dependency update passes skip the dependency (kept as
        /// set; false until set).
        /// </summary>
        bool IsIgnored { get; set; }

        /// <summary>
        /// Named Changed, unlike the ItemChanged events of the sibling view models, so subscribers
        /// must use this name.
        /// </summary>
        event EventHandler<EventArgs<GradingPointDependencyRefProperties>> Changed;
    }
}
