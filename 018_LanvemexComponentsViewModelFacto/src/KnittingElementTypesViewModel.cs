/*
 * Builds the selectable list of knitting element types, with one KnittingElementTypesItemViewModel
 * for every KnittingElementTypes member, so members added to the enum appear without changes here.
 */
using System;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI;
using Lanvemex.Components.Data.PatternData.KnittingElement;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Static repository for <see cref="KnittingElementTypes"/>
    /// </summary>
    public class KnittingElementTypesViewModel : StaticRepository<IKnittingElementTypesItemViewModel, KnittingElementTypes>, IKnittingElementTypesViewModel
    {
        #region Constuct

        public KnittingElementTypesViewModel()
        {
            InternalItems = new AsyncObservableCollection<IKnittingElementTypesItemViewModel>();

            // Enum.GetValues returns the members sorted by underlying value, which fixes the list
            // order.
            foreach (KnittingElementTypes knittingElementType in Enum.GetValues(typeof(KnittingElementTypes)))
            {
                InternalItems.Add(CreateNewItem(knittingElementType));
            }
        }
        #endregion

        internal sealed override IKnittingElementTypesItemViewModel CreateNewItem(KnittingElementTypes value)
        {
            return new KnittingElementTypesItemViewModel(value);
        }

        /// <summary>
        /// No repository-level information is set for this list.
        /// </summary>
        protected override void SetBaseInformation()
        {
            // Empty by intend
        }
    }
}
