using System;
using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    public interface IDefaultShapeLineValues : IDataContractRef
    {
        /// <summary>
        /// Copies every default into the target, which must not be null.
        /// </summary>
        void CopyTo([NotNull] IDefaultShapeLineValues target);

        UnionKeyOrId BindOffKnittingElement { get; set; }

        ushort FadeOutWidth { get; set; }

        UnionKeyOrId FadeOutFillingUnionKeyOrId { get; set; }

        ShapeNarrowingLook NarrowingShapeNarrowingLook { get; set; }

        ushort NarrowingWidth { get; set; }

        int NarrowingIncrease { get; set; }

        UnionKeyOrId NarrowingFillingUnionKeyOrId { get; set; }

        ShapeOverlapWidthWidening WideningShapeOverlapWidthWidening { get; set; }

        ushort WideningWidth { get; set; }

        int WideningIncrease { get; set; }

        UnionKeyOrId WideningFillingUnionKeyOrId { get; set; }

        UnionKeyOrId MultiStepNarrowingFillingUnionKeyOrId { get; set; }

        UnionKeyOrId MultiStepWideningFillingUnionKeyOrId { get; set; }

        Key16 RangeAttributeTableItemKey { get; set; }

        ushort BindingOffFromStepWidth { get; set; }

        RibType RibType { get; set; }
        event EventHandler<EventArgs<DefaultShapeLineValuesProperties>> Changed;

        /// <summary>
        /// Gets or sets the context the values are kept for in the layout's list (an armhole's
        /// are tagged with the ushort maximum; kept as set).
        /// </summary>
        ushort ContextKey { get; set; }

        /// <summary>
        /// The key of the element's left line that is not to be edited (A's shape rasterizer checks
        /// it against the known line keys); kept as set, empty until set.
        /// </summary>
        Key16 Left { get; set; }

        /// <summary>
        /// The knitting element of a line that names none of its own (A's shape rasterizer resolves
        /// the knitting elements of a shape's cells by it); kept as set, empty until set.
        /// </summary>
        UnionKeyOrId KnittingElement { get; set; }
    }
}
