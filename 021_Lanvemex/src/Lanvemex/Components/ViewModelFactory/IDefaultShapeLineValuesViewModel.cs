/*
 * Bindable view over an IDefaultShapeLineValues object, with settable fillings as UnionKeyOrId,
 * widths as ushort and increases as int for narrowing, widening, multi-step and fade out. The
 * shape element and grading properties view models are marked CanBeNull, so callers must check
 * them before use. Changes are announced through ItemChanged, typed by
 * DefaultShapeLineValuesProperties.
 */
using System;
using JetBrains.Annotations;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    public interface IDefaultShapeLineValuesViewModel : IRepositoryBindingBase
    {
        UnionKeyOrId BindOffKnittingElement { get; set; }

        ushort BindingOffFromStepWidth { get; set; }

        UnionKeyOrId FadeOutFillingUnionKeyOrId { get; set; }

        ushort FadeOutWidth { get; set; }

        UnionKeyOrId MultiStepNarrowingFillingUnionKeyOrId { get; set; }

        UnionKeyOrId MultiStepWideningFillingUnionKeyOrId { get; set; }

        UnionKeyOrId NarrowingFillingUnionKeyOrId { get; set; }

        /// <summary>
        /// The increases are int and may be negative, while the widths beside them are ushort.
        /// </summary>
        int NarrowingIncrease { get; set; }

        ShapeNarrowingLook NarrowingShapeNarrowingLook { get; set; }

        ushort NarrowingWidth { get; set; }

        RibType RibType { get; set; }

        UnionKeyOrId WideningFillingUnionKeyOrId { get; set; }

        int WideningIncrease { get; set; }

        ShapeOverlapWidthWidening WideningShapeOverlapWidthWidening { get; set; }

        ushort WideningWidth { get; set; }

        [CanBeNull]
        IShapeElementViewModel ShapeElementViewModel { get; }

        IDefaultShapeLineValues DefaultShapeLineValues { get; }

        [CanBeNull]
        IGradingPropertiesDataViewModel GradingPropertiesDataViewModel { get; }

        event EventHandler<EventArgs<DefaultShapeLineValuesProperties>> ItemChanged;
    }
}
