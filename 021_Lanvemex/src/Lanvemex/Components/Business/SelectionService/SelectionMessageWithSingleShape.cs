/*
 * Extends the base selection message with one ISingleShape. It passes sender, items and flag to
 * the base constructor, which applies the same null check to the items.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Components.Business.SelectionService
{
    public class SelectionMessageWithSingleShape<T>:SelectionMessageBase<T>
    {
        public SelectionMessageWithSingleShape(object sender, [NotNull]IEnumerable<T> selectedItems, bool hasAdditionalSelection, ISingleShape singleShape)
            : base(sender, selectedItems, hasAdditionalSelection)
        {
            this.SingleShape = singleShape;
        }

        public ISingleShape SingleShape { get; private set; }
    }
}
