/*
 * Holds one item view model for every member of KnittingElementSubTypes. It adds three filtered
 * views over that list: drawing attribute types, Jacquard types and technic types. Each view
 * selects items by the matching flag on the item.
 */
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.UI;
using Lanvemex.Translation;

namespace Lanvemex.Components.ViewModelFactory
{
    public class KnittingElementSubTypesViewModel : StaticRepository<IKnittingElementSubTypesItemViewModel, KnittingElementSubTypes>, IKnittingElementSubTypesViewModel
    {
        public KnittingElementSubTypesViewModel()
        {
            InternalItems = new AsyncObservableCollection<IKnittingElementSubTypesItemViewModel>();

            // Enum.GetValues gives every defined member, Undefined included, in order of the
            // underlying value. The list therefore follows the enum's order and includes all its
            // members.
            foreach (var value in System.Enum.GetValues(typeof(KnittingElementSubTypes)))
            {
                InternalItems.Add(this.CreateNewItem((KnittingElementSubTypes)value));
            }
        }

        /// <summary>
        /// Each read runs the filter again and returns a new list. Callers get a snapshot, not a
        /// live view of InternalItems.
        /// </summary>
        public IReadOnlyList<IKnittingElementSubTypesItemViewModel> DrawingAttributeTypes
        {
            get
            {
                return InternalItems.Where(itm => itm.IsDrawingAttributeType).ToList();
            }
        }

        public IReadOnlyList<IKnittingElementSubTypesItemViewModel> JacquardTypes
        {
            get
            {
                return InternalItems.Where(itm => itm.IsJacquardType).ToList();
            }
        }

        public IReadOnlyList<IKnittingElementSubTypesItemViewModel> TechnicTypes
        {
            get
            {
                return InternalItems.Where(itm => itm.IsTechnicType).ToList();
            }
        }

        #region Overrides

        /// <summary>
        /// Create a new item used in internal repository.
        /// </summary>
        internal sealed override IKnittingElementSubTypesItemViewModel CreateNewItem(KnittingElementSubTypes value)
        {
            return new KnittingElementSubTypesItemViewModel(value);
        }

        /// <summary>
        /// Set base data for this view model.
        /// </summary>
        protected override void SetBaseInformation()
        {
        }
        #endregion
    }
}
